/*
 * Adapts a content block for the layout system, reading id, text, constraints, editability and
 * allowed places from the block and its pattern. The pattern and the place array are loaded by
 * Init on first use and then cached, so the owner's pattern must be resolvable by then.
 */
using System;

using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class LayoutItemDescription : ILayoutItemDescription
	{
		private ContentBlock owner;
		private LayoutItemPlace[] avaliablePlaces;
		private IContentBlockPattern pattern = null;

		public LayoutItemDescription(ContentBlock owner)
		{
			this.owner = owner;
		}

		private IContentBlockPattern Pattern
		{
			get
			{
				// After the first load, a later change to the owner's pattern is not picked up.
				if (pattern == null) Init();
				return pattern;
			}
		}

		private void Init()
		{
			pattern = owner.Pattern;
			ContentBlockLocationCollection locations = pattern.TemplateLayoutInformation.AvaliableLocations;
			// One place for each available location, in the same order. For example, three
			// locations give a three-element array.
			avaliablePlaces = new LayoutItemPlace[locations.Count];
			for (int i = 0; i < avaliablePlaces.Length; i++)
			{
				ContentBlockLocation loc = locations[i];
				avaliablePlaces[i] = new LayoutItemPlace(loc.ContainerId, loc.Index);
			}
		}

		public string Id
		{
			get
			{
				// A container whose pattern is marked unique reports the template's fixed block id
				// instead of its own instance id.
				if (owner is ContentBlockContainer && Pattern.CoreLayoutInformation.Unique)
				{
					return Pattern.TemplateLayoutInformation.ContentBlockId;
				}

				return owner.Id;
			}
		}
		public string Text { get { return owner.Name; } }
		public virtual string PatternName { get { return owner.PatternName; } }
		public ContentConstrains ContentConstrains { get { return Pattern.TemplateLayoutInformation.ContentConstrains; } }
		public bool IsEditable { get { return Pattern.IsEditable; } }
		public int MaximumChildrenCount { get { return Pattern.TemplateLayoutInformation.MaximumChildCount; } }
		public ContainerTypes ContainerType { get { return Pattern.TemplateLayoutInformation.ContainerType; } }
		public LayoutItemPlace[] AvaliablePlaces { get { if (avaliablePlaces == null) Init(); return avaliablePlaces; } }
		public object Owner { get { return owner; } }
		/// <summary>
		/// True only while the owner has a template that has not been disposed.
		/// </summary>
		public bool IsReady { get { return owner.Template != null && !owner.Template.IsDisposed; } }
	}
}
