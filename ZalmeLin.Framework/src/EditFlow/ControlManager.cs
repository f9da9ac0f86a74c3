/*
 * Walks a UI part's control tree once and passes each control to the overridable Handle hook. It
 * stops at nested IUiPart controls, so each part handles only its own controls. GetId builds
 * registry paths from the owner part, so Registry must run first.
 */
using System.IO;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace ZalmeLin.Framework.EditFlow
{
	public class ControlManager
	{
		private IUiPart ownerPart = null;
		
		public ControlManager()
		{
		}

		protected string GetId(Control control)
		{
			return Path.Combine(ownerPart.RegistryPath, control.Name);
		}
		public void Registry(IUiPart part)
		{
			// A second registration is ignored, so the tree is walked only once per manager.
			if(ownerPart != null)
			{
				return;
			}
			ownerPart = part;
			Traverse(part.Control);
		}

		private void Traverse(Control control)
		{
			Handle(control);
			foreach(Control child in control.Controls)
			{
				if(IsTraversable(child))
				{
					Traverse(child);
				}
			}
		}
		virtual protected void Handle(Control control)
		{
		}
		private bool IsTraversable(Control control)
		{
			return ((control is IUiPart) == false);
		}
	}
}
