/*
 * Describes one content block to create for a page and places it into a content tree.
 * CreateAndPlaceContentBlock asks the template's factory for a block of PatternName and fills it
 * from an XML data file when DataName is set. It then assigns an id and adds the block to a
 * container inside the given root. The template is reached through the owning
 * ContentBlockDescriptionCollection, so an instance must sit in such a list before use.
 */
using System;
using System.IO;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.Layout;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;

namespace ZalmeLin.WebsiteManagement.WebsiteBuilder
{
	public class ContentBlockDescription : InListEntityObject
	{
		private string patternName;
		private string id;
		private string dataName;
		private string parentContentBlockId;

		public ContentBlockDescription()
		{

		}

		/// <summary>
		/// Requires the owning list to be a ContentBlockDescriptionCollection, or the cast throws.
		/// </summary>
		public ITemplate Template
		{
			get
			{
				return ((ContentBlockDescriptionCollection) this.List).Template;
			}
		}

		public string PatternName
		{
			get
			{
				return patternName;
			}
			set
			{
				patternName = value;
			}
		}
	
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
	
		public string DataName
		{
			get
			{
				return dataName;
			}
			set
			{
				dataName = value;
			}
		}
	
		public string ParentContentBlockId
		{
			get
			{
				return parentContentBlockId;
			}
			set
			{
				parentContentBlockId = value;
			}
		}

		/// <summary>
		/// Loading must come before placing, because PlaceBlock looks up the pattern by the block's
		/// PatternName, which LoadBlockData restores.
		/// </summary>
		public ContentBlock CreateAndPlaceContentBlock(RootContentBlockContainer context)
		{
			ContentBlock block = (ContentBlock) this.Template.ContentBlockFactory.CreateContentBlock(this.PatternName);
			this.LoadBlockData(block);
			this.PlaceBlock(block, context);
			return block;
		}

		private void LoadBlockData(ContentBlock block)
		{
			// Saved first so a value loaded from the data file cannot replace it; it is written
			// back at the end.
			string blockPatternName = block.PatternName;

			if (! StringUtils.IsEmpty(this.DataName) )
			{
				// Example: a DataName of news loads news.xml from the default content block data
				// folder.
				string localBlockDataFileName = Path.Combine( LocationUtils.DefaultContentBlockDataPath, this.DataName + ".xml" );
				EntityDumpHelper.LoadObject(block, localBlockDataFileName);
			}

			// The id is always assigned after loading, so any id from the data file is replaced.
			// An empty Id gets a newly generated one.
			block.Id = StringUtils.IsEmpty(this.Id) 
				? NamingUtils.CreateId() 
				: this.Id;
			block.PatternName = blockPatternName;
		}

		private void PlaceBlock(ContentBlock block, RootContentBlockContainer context)
		{
			IContentBlockPattern pattern = this.Template.ContentBlockPatterns[block.PatternName];

			ContentBlockLocation location;

			// With no parent id the pattern's default location is required. Its absence is an
			// error whose message says whether the pattern is unique.
			if ( StringUtils.IsEmpty(this.ParentContentBlockId) )
			{
				location = pattern.TemplateLayoutInformation.AvaliableLocations.DefaultLocation;

				if (location == null)
				{						
					if (pattern.CoreLayoutInformation.Unique)
					{
						throw new InvalidOperationException("Unique content block has not default location. Block \"" + block + "\".");
					}
					else
					{
						throw new InvalidOperationException("Content block has not default location. Block \"" + block + "\".");
					}
				}
			}
			else
			{
				// With a parent id, a pattern that allows add and remove must list that container
				// among its available locations. Any other pattern gets a location built directly
				// from the id with position -1.
				if (pattern.AllowAddRemove)
				{
					location = pattern.TemplateLayoutInformation.AvaliableLocations.GetLocationByContainerId(this.ParentContentBlockId);
					
					if (location == null)
					{
						throw new InvalidOperationException("Content block " +
							"(patternName \"" + this.PatternName + "\") " +
							"ParentContentBlockId \"" + this.ParentContentBlockId + "\" " + 
							"is not compatible with AvaliableLocations \"" + pattern.TemplateLayoutInformation.AvaliableLocations + "\"");
					}
				}
				else
				{
					location = new ContentBlockLocation(this.ParentContentBlockId, -1);
				}
			}

			// The container is searched inside the given root by id. A missing id throws, and so
			// does a block that is not a container.
			IContentBlock parentContentBlock = context.FindContentBlockById(location.ContainerId);

			if ( parentContentBlock == null )
			{
				throw new InvalidOperationException("Container not found id \"" + location.ContainerId + "\"");
			}

			if ( ! (parentContentBlock is IContentBlockContainer) )
			{
				throw new InvalidOperationException("Container expected by id \"" + location.ContainerId + "\"");
			}

			((IContentBlockContainer) parentContentBlock).Children.Add(block);

		}
	}
}
