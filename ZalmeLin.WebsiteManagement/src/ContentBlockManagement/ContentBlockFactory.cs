/*
 * Creates content blocks for one template by looking up the named pattern, instantiating its
 * support type by reflection, and stamping the result with the pattern name and the template.
 */
using System;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.TemplateManagement;

using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ContentBlockFactory : IContentBlockFactory
	{
		private ITemplate template = null;

		public ContentBlockFactory(ITemplate template)
		{
			this.template = template;
		}

		public IContentBlock CreateContentBlock(string patternName)
		{
			IContentBlockPattern pattern = template.ContentBlockPatterns[patternName];
			// A pattern with no support type cannot be instantiated, so creation throws instead of
			// returning null.
			if (!pattern.HasSupportType)
			{
				throw new NotImplementedException("Pattern \"" + patternName + "\" not yet implemented.");
			}

			ContentBlock result = (ContentBlock)ReflectionUtils.CreateObject(pattern.SupportType);
			result.PatternName = pattern.Name;
			result.Template = template;

			return result;
		}
	}
}
