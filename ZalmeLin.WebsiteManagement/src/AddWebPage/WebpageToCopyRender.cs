/*
 * Wraps the base renderer's children in a filtering enumerator, so the copy tree shows only pages
 * whose pattern allows copying.
 */
using System.CodeDom;
using System.Collections;


using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

namespace ZalmeLin.WebsiteManagement.AddWebPage
{	/// <summary>
	/// The Webpage Render Class to WebpageToCopy FormatType
	/// </summary>
	public class WebpageToCopyRender : WebpageRender
	{

		public override IEnumerable GetChildren(object obj)
		{
			return new WebpageToCopyEnumerator(base.GetChildren(obj)); 
		}


		/// <summary>
		/// Acts as both the sequence and its enumerator: GetEnumerator returns this same object, so
		/// every enumeration shares one position.
		/// </summary>
		private class WebpageToCopyEnumerator : IEnumerator, IEnumerable
		{
			private IEnumerator unfiltered = null;

			public WebpageToCopyEnumerator(IEnumerable unfilteredEnumerable)
			{
				unfiltered = unfilteredEnumerable.GetEnumerator();
			}

            #region IEnumerable Members

            public IEnumerator GetEnumerator()
            {
                return this;
            }

            #endregion
            #region IEnumerator Members

            public bool MoveNext()
			{			
				// Skips items until one has a copyable pattern, leaving Current on that item;
				// returns false once the underlying items run out.
				while (unfiltered.MoveNext())
				{
					// An underlying item that is not a Webpage makes this cast throw.
					Webpage page = (Webpage)Current;

					if (page.Pattern.CanCopy)
					{
						return true;
					}
				}

				return false;
			}

			public void Reset()
			{
				unfiltered.Reset();
			}

			public object Current
			{
				get
				{
					return unfiltered.Current; 
				}
			}

            #endregion
        }
	}


}
