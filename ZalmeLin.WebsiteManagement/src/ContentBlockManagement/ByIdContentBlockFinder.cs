/*
 * Block handler that keeps the block whose Id equals the given id; Handle returns false on that
 * match and true otherwise.
 */
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ByIdContentBlockFinder: IContentBlockHandler
	{
		private string id;
		private IContentBlock result = null;

		public ByIdContentBlockFinder( string id )
		{
			this.id = id;
		}

		public bool Handle( IContentBlock block )
		{
			if( block.Id == id )
			{
				result = block;
				return false;
			}
			return true;
		}

		public IContentBlock Result
		{
			// Null until a block with the id has been handled.
			get { return result; }
		}
	}
}
