/*
 * Walks a control tree depth first and hands each frame it reaches to the visitor. It does not
 * descend into frames, so only the outermost frames are visited.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.Navigation

{
	public class PageControlsTraverser
	{
		public PageControlsTraverser()
		{
		}

		public void Traverse(Control control, IPageControlsVisitor visitor)
		{
			if (control is IFrame)
			{
				visitor.VisitFrame((IFrame)control);
			}
			else 
			{
				Traverse(control.Controls, visitor);
			}
		}

		public void Traverse(Control.ControlCollection controls, IPageControlsVisitor visitor)
		{
			foreach (Control control in controls)
			{
				Traverse(control, visitor);
			}
		}
	}

}
