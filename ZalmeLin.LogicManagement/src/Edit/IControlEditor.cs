/*
 * Defines the contract for clipboard-style copy, cut and paste on a WinForms control.
 */
namespace ZalmeLin.LogicManagement.Edit
{
	using System.Windows.Forms;

	public interface IControlEditor
	{
		Control Control { get; set; }
		bool CanCopy();
		bool CanPaste();
		bool CanCut();
		void Copy();
		void Paste();
		void Cut();
	}
}
