/*
 * Drives a template switch for a whole website. Switch validates the new template descriptor,
 * extracts the destination template, walks every page with a WebpageTemplateSwitcher, then applies
 * the template to the site. During the walk the page switcher and mergers call back into this
 * class to create destination pages and blocks, to pick a merger for each source block, and to
 * record blocks that could not be moved. Those callbacks read sourceTemplate and
 * destinationTemplate, so they work only after Switch has set both fields.
 */
using System;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.Exceptions;
using NLog;

namespace ZalmeLin.TemplateManagement.TemplateSwitching
{
	/// <summary>
	/// Control the process of switching.
	/// </summary>
	public class TemplateSwitcher: ITemplateSwitcher
	{        
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(TemplateSwitcher));
		WebpageTemplateSwitcher pageSwitcher;
		ITemplate sourceTemplate = null;
		ITemplate destinationTemplate = null;
		ArrayList messages = new ArrayList();
		
		public TemplateSwitcher()
		{
			pageSwitcher = new WebpageTemplateSwitcher(this);
		}
		
		public IWebpage CreateDestinationPage(string patternName)
		{
			return destinationTemplate.WebpageFactory.CreateWebpage(patternName);
		}

		public bool IsGeneratedByDestinationPage(Cms.IContentBlock block)
		{
			return pageSwitcher.IsGeneratedByDestinationPage(block);
		}

		public void MarkAsBlockFromSourcePage(Cms.IContentBlock block)
		{
			pageSwitcher.MarkAsBlockFromSourcePage(block);
		}

		public Cms.IContentBlock CreateDestinationContentBlock(string patternName)
		{
			return destinationTemplate.ContentBlockFactory.CreateContentBlock(patternName);
		}

		public void Switch(IWebsite website, ITemplateDescriptor newTemplateDescriptor)
		{
			try
			{
				// The source template is captured before validation so the version checks below
				// can compare against it.
				this.sourceTemplate = website.Template;
				
                if(!TemplateManager.GetInstance().IsValide(newTemplateDescriptor))
				{
					throw new ValidationException(ResourceMgr.GetRS(this.GetType(), "#templateswitcher_canntswitch"));
				}


				// Same template name, ignoring case: an older descriptor is rejected, and an
				// identical version returns without touching the site.
				if (String.Compare(newTemplateDescriptor.TemplateName, this.sourceTemplate.TemplateName, true) == 0)
				{
					if (this.sourceTemplate.CompareTo(newTemplateDescriptor) > 0)
					{
						throw new ValidationException(ResourceMgr.GetRS(this.GetType(), "#templateswitcher_older"));
					}

					if (this.sourceTemplate.CompareTo(newTemplateDescriptor) == 0)
					{
						return;
					}
				}

				this.destinationTemplate = TemplateManager.GetInstance().Extract(newTemplateDescriptor);
				website.RootPage.Traverse(pageSwitcher);
				website.ApplyTemplate(destinationTemplate);		
			}
			catch (ValidationException)
			{
				// Validation failures pass through unchanged; any other exception is logged and
				// wrapped.
				throw;
			}
			catch (Exception e)
			{
				Logger.WarnException("ZalmeLin.TemplateManagement.TemplateSwitching.TemplateSwitcher.Switch", e);
				throw new TemplateApplyCrashException(
					e,
					ResourceMgr.GetRS(this.GetType(), "#templateswitcher_canntswitch")
					);
			}
		}

		public IContentBlockMerger FindMergerFor(Cms.IContentBlock sourceBlock)
		{
            // The pattern is looked up in the source template; Container is tested before Unique,
            // so a pattern flagged as both gets ContainerMerger.
            IContentBlockPattern pattern = this.sourceTemplate.ContentBlockPatterns[sourceBlock.PatternName];
			TemplateManagement.Layout.ICoreLayoutInformation coreInfo = pattern.CoreLayoutInformation;
			if (coreInfo.Container)
			{
				return new ContainerMerger(this);
			}

			if (coreInfo.Unique)
			{
				return new UniqueContentBlockMerger(this);
			}

			return new MultipleContentBlockDataMerger(this);
		}

		public void AddMessage(SwitchMessagesTypes messagesType, Cms.IContentBlock block)
		{
			SwitchMessage message = new SwitchMessage(messagesType, block);
			messages.Add(message);
		}
	}
}
