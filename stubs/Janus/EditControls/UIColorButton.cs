// Stand-in for Janus.Windows.EditControls.UIColorButton and its UIColorPicker (commercial library,
// not available): a button showing its selected colour; a click opens the colour dialog and a new
// choice raises SelectedColorChanged.
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.EditControls
{
	/// <summary>
	/// A button that paints its selected colour as a strip along its bottom edge and opens the
	/// standard colour dialog on click, starting from the picker's colour while none is chosen; a
	/// changed choice repaints and raises SelectedColorChanged, while the other style settings are
	/// only stored.
	/// </summary>
	public class UIColorButton : Button
	{
		private Color selectedColor = Color.Empty;
		private UIColorPicker colorPicker = new UIColorPicker();

		public event EventHandler SelectedColorChanged;

		public Color SelectedColor
		{
			get { return selectedColor; }
			set
			{
				if (selectedColor != value)
				{
					selectedColor = value;
					Invalidate();
					if (SelectedColorChanged != null)
					{
						SelectedColorChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		public UIColorPicker ColorPicker
		{
			get { return colorPicker; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private Color imageReplaceableColor;

		public Color ImageReplaceableColor
		{
			get { return imageReplaceableColor; }
			set { imageReplaceableColor = value; }
		}

		private string toolTipText;

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; }
		}

		private bool useColorName;

		public bool UseColorName
		{
			get { return useColorName; }
			set { useColorName = value; }
		}

		private bool useThemes;

		public bool UseThemes
		{
			get { return useThemes; }
			set { useThemes = value; }
		}

		private UI.VisualStyle visualStyle;

		public UI.VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		private bool wordWrap;

		public bool WordWrap
		{
			get { return wordWrap; }
			set { wordWrap = value; }
		}

		private readonly StateStyles stateStyles = new StateStyles();

		public StateStyles StateStyles
		{
			get { return stateStyles; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = selectedColor.IsEmpty ? colorPicker.SelectedColor : selectedColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SelectedColor = dialog.Color;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (!selectedColor.IsEmpty)
			{
				Rectangle swatch = new Rectangle(4, Height - 8, Width - 8, 4);
				using (SolidBrush brush = new SolidBrush(selectedColor))
				{
					pevent.Graphics.FillRectangle(brush, swatch);
				}
			}
		}
	}

	public class UIColorPicker : Control
	{
		private string moreColorsButtonText;

		public string MoreColorsButtonText
		{
			get { return moreColorsButtonText; }
			set { moreColorsButtonText = value; }
		}

		private Color selectedColor;

		public Color SelectedColor
		{
			get { return selectedColor; }
			set { selectedColor = value; }
		}
	}
}
