using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// A panel that lays the controls of Ctrs out one after another, left to right, starting a new
	/// row when a control does not fit.
	/// </summary>
	public class FlowPanel : Panel
	{
		private Control[] ctrs = new Control[0];

		public Control[] Ctrs
		{
			get { return ctrs; }
			set
			{
				ctrs = value == null ? new Control[0] : value;
				PerformLayout();
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int x = 0;
			int y = 0;
			int rowHeight = 0;
			foreach (Control control in ctrs)
			{
				if (control == null)
				{
					continue;
				}
				if (x > 0 && x + control.Width > ClientSize.Width)
				{
					x = 0;
					y += rowHeight;
					rowHeight = 0;
				}
				control.Location = new System.Drawing.Point(x, y);
				x += control.Width;
				if (control.Height > rowHeight)
				{
					rowHeight = control.Height;
				}
			}
		}
	}
}
