/*
 * The other half of HtmlPreview: the zoom update that follows a loaded document or a new size.
 * The page is not scaled here (there is no renderer to ask); the update succeeds once the
 * document has a body.
 */
using System;

namespace ZalmeLin.Framework.Components
{
	public partial class HtmlPreview
	{
		/// <summary>
		/// Updates the zoom of the shown document; false while there is no document body yet.
		/// </summary>
		private bool UpdateZoom(bool fitToWidth)
		{
			lock (this)
			{
				return DocumentBody != null;
			}
		}
	}
}
