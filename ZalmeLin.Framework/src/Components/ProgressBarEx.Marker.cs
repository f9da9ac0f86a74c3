/*
 * The other half of ProgressBarEx: its construction and the placing of the marker at the left of
 * the inner panel, as wide as MarkerLength and as high as the panel.
 */
using System;
using System.Drawing;

namespace ZalmeLin.Framework.Components
{
	public partial class ProgressBarEx
	{
		public ProgressBarEx()
		{
			this.markerColor = Color.DodgerBlue;
			this.markerLength = 60;
			InitializeComponent();
			InitMarker();
		}

		/// <summary>
		/// Puts the marker just left of the panel, so it enters from the left.
		/// </summary>
		private void InitMarker()
		{
			if (this.pnlBack == null)
				return;
			float height = Math.Max(1, this.pnlBack.ClientRectangle.Height);
			float width = Math.Max(1, this.markerLength);
			this.marker = new RectangleF(-width, 0, width, height);
		}
	}
}
