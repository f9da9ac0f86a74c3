/*
 * Rewrites a link's href to the address the generator context resolves and sets its title to the
 * file name.
 */
using System.IO;

namespace ZalmeLin.HtmlEditor.AttributesUpdaters
{
	public class AnchorAttributesUpdater : AbstractAttributesUpdater
	{
		protected override void PerformUpdate()
		{
			string resolvedHref = CurrentContext.ResolveHref(CurrentAttributes);

			// A null result leaves the attributes untouched; "/media/docs/report.pdf" would give
			// title "report.pdf".
			if (resolvedHref == null)
				return;


			CurrentAttributes["href"] = resolvedHref;
			CurrentAttributes["title"] = Path.GetFileName(resolvedHref);
		}
	}
}
