/*
 * The page the site map's Cut or Copy put aside for Paste; Move tells a cut (the page moves) from a
 * copy (a copy of the page is inserted).
 */
namespace ZalmeLin.WebsiteManagement.WebsitePagesEditor
{
	public class WebpageInBuffer
	{
		private Webpage page = null;
		private bool move = false;

		public WebpageInBuffer()
		{
		}

		public Webpage Page
		{
			get { return page; }
			set { page = value; }
		}

		public bool Move
		{
			get { return move; }
			set { move = value; }
		}
	}
}
