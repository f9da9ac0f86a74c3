/*
 * Declares a UI part that is both a controlled UI and a navigation page and carries a control
 * description. It is placed into a host Control or released from it, each optionally in batch
 * mode, and exposes window state, sizing, scaling and a registry path.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.Navigation;

namespace ZalmeLin.Framework.EditFlow{
	public interface IUiPart:IControlledUi, IPage{
		/// <summary>
		/// Browsable(false) hides Description from property grids and designers.
		/// </summary>
		[Browsable(false)]
		IControlItemDescription Description {get; set;}

		void PlaceIn(Control place);
		void PlaceIn(Control place, bool batch);
		void ReleasePlace();
		void ReleasePlace(bool batch);
		bool IsPlaced{get;}
		Control Place {get;}
		FormWindowState WindowState {get;}
		bool Sizeable {get;}
		string RegistryPath {get;}
		Size MininumSize {get;}
		bool IsScaleApplied {get; set;}
		Size ScaledSize {get; set;}
	}
}
