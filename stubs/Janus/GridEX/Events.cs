// Stand-in for the row events of Janus.Windows.GridEX (commercial library, not available).
using System;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);

	public delegate void RowDragEventHandler(object sender, RowDragEventArgs e);

	public class RowActionEventArgs : EventArgs
	{
		private GridEXRow row;

		public RowActionEventArgs(GridEXRow row)
		{
			this.row = row;
		}

		public GridEXRow Row
		{
			get { return row; }
		}
	}

	public class RowDragEventArgs : EventArgs
	{
		private MouseButtons button;

		public RowDragEventArgs(MouseButtons button)
		{
			this.button = button;
		}

		public MouseButtons Button
		{
			get { return button; }
		}
	}
}
