/*
 * Block handler that keeps the block whose PatternName equals the given name, returning false from
 * Handle on that match and true otherwise.
 */
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ByPatternNameContentBlockFinder: IContentBlockHandler
	{
		private string patternName;
		private IContentBlock result = null;

		public ByPatternNameContentBlockFinder( string patternName )
		{
			this.patternName = patternName;
		}

		public bool Handle(IContentBlock block)
		{
			if( block.PatternName == patternName )
			{
				result = block;
				return false;
			}
			return true;
		}

		public IContentBlock Result
		{
			// Remains null if no handled block had the pattern name.
			get { return result; }
		}
	}
}
