/*
 * Builds a four-sided composite from the one prototype information named by the single child name.
 * For each side it clones the prototype once, formats its HtmlName with the side and caches the
 * clone per side. It then adds an attribute created from that clone to the rect composite.
 */
using System;
using ZalmeLin.Framework.CommonUtils.Cash;
using ZalmeLin.Framework.DataFlow;

namespace ZalmeLin.TemplateManagement.CssModel.Factory
{
	/// <summary>
	/// Создает прямоуголники.
	/// Предполагается, что дочерние атрибуты имеют вид {name}-[top|right|bottom|left]. Например, border-width-left, border-width-bottom.
	/// </summary>
	public class RectCssAttributeInformation:AbstractCssAttributeInformation
	{
		private ObjectCash objectCash = new ObjectCash();
		private ICssAttributeInformation itemPrototypeInformation = null;

		public RectCssAttributeInformation()
		{
			this.AttributeClassName = "RectComposite.RectCssAttribute";
		}

		protected override void Configure()
		{
			// Single throws InvalidOperationException unless exactly one child name is listed.
			// Sides are then added in the order top, right, bottom, left.
			itemPrototypeInformation = CssAttributeFactory.Instance[base.ChildrenAttributeNames.Single];
			AddChildrenRectAttribute("top");
			AddChildrenRectAttribute("right");
			AddChildrenRectAttribute("bottom");
			AddChildrenRectAttribute("left");
		}
		private void AddChildrenRectAttribute(string subName)
		{
			CssAttributeInformation childInformation = (CssAttributeInformation)objectCash[subName];
			if (childInformation == null)
			{
				childInformation = new CssAttributeInformation();
				EntityDumpHelper.RevertFromDumpObject(childInformation, EntityDumpHelper.DumpObject(itemPrototypeInformation));
				// The prototype name is a format string: a name such as border-{0}-width gives
				// border-top-width for top.
				childInformation.HtmlName = string.Format(itemPrototypeInformation.HtmlName, subName);
				objectCash[subName] = childInformation;
			}
			((Attributes.RectComposite.RectCssAttribute)CurrentCssAttribute).Children.Add(childInformation.Create(CurrentCssStyleOwner));
		}
	}
}
