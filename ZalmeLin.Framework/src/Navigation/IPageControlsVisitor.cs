/*
 * Declares a visitor called for the controls and frames of a page.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.Navigation{
	public interface IPageControlsVisitor{
		void VisitControl(Control control);
		void VisitFrame(IFrame frame);
	}
}
