/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: the selection commands of SyntaxEdit, on its TextBox.
 */
using System;
using System.Windows.Forms;

namespace QWhale.Editor
{
	public class EditSelection
	{
		internal EditSelection(SyntaxEdit owner)
		{
			this.owner = owner;
		}

		private readonly SyntaxEdit owner;

		public bool CanCopy()
		{
			return owner.SelectionLength > 0;
		}

		public bool CanCut()
		{
			return owner.SelectionLength > 0 && !owner.ReadOnly;
		}

		public bool CanPaste()
		{
			try
			{
				return !owner.ReadOnly && Clipboard.ContainsText();
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Cut()
		{
			owner.Cut();
		}

		public void Copy()
		{
			owner.Copy();
		}

		public void Paste()
		{
			owner.Paste();
		}

		public void SelectAll()
		{
			owner.SelectAll();
		}
	}
}
