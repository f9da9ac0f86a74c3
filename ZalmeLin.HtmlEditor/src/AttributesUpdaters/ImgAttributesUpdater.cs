/*
 * Points an image's src at the address the generator context resolves and sets alt to its file
 * name, e.g. "/media/img/logo.png" gives alt "logo.png"; a null result changes nothing.
 */
using System.IO;

namespace ZalmeLin.HtmlEditor.AttributesUpdaters
{
	public class ImgAttributesUpdater : AbstractAttributesUpdater
	{
		protected override void PerformUpdate()
		{
			string resolvedHref = CurrentContext.ResolveHref(CurrentAttributes);

			if (resolvedHref == null)
				return;

			CurrentAttributes["src"] = resolvedHref;
			CurrentAttributes["alt"] = Path.GetFileName(resolvedHref);
		}
	}
}
