// Stand-in for Janus.Windows.EditControls.UIButton, UICheckBox and UIRadioButton (commercial
// library, not available): the Windows Forms button controls with the Janus style settings stored;
// a radio button reports being checked before its siblings report being unchecked.
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.EditControls
{
	public class UIButton : Button
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Mono's button leaves out a text line taller than its inner area (a 21 pixel high
			// button, as the Janus designs have): draw it over the whole button then.
			if (ClientSize.Height - 9 < Font.Height)
			{
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
		}

		private UI.Appearance appearance;

		public UI.Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private bool showFocusRectangle;

		public bool ShowFocusRectangle
		{
			get { return showFocusRectangle; }
			set { showFocusRectangle = value; }
		}

		private string toolTipText;

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; }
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

		private readonly StateStyles stateStyles = new StateStyles();

		public StateStyles StateStyles
		{
			get { return stateStyles; }
		}
	}

	public class UICheckBox : CheckBox
	{
		private int indeterminatedValue;

		public int IndeterminatedValue
		{
			get { return indeterminatedValue; }
			set { indeterminatedValue = value; }
		}

		private bool showFocusRectangle;

		public bool ShowFocusRectangle
		{
			get { return showFocusRectangle; }
			set { showFocusRectangle = value; }
		}

		private UI.VisualStyle visualStyle;

		public UI.VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}
	}

	public class UIRadioButton : RadioButton
	{
		private UI.VisualStyle visualStyle;

		public UIRadioButton()
		{
			AutoCheck = false;
		}

		/// <summary>
		/// A checked button reports its CheckedChanged before its sibling buttons are unchecked
		/// (Mono's radio button unchecks them first, so a RadioButtonGroup bound to a model
		/// passed through its NullChosenTag and went back to the old choice).
		/// </summary>
		public new bool Checked
		{
			get { return base.Checked; }
			set
			{
				base.Checked = value;
				if (value && Parent != null)
				{
					foreach (Control sibling in Parent.Controls)
					{
						if (sibling != this && sibling is RadioButton)
							((RadioButton)sibling).Checked = false;
					}
				}
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// Without AutoCheck Mono's radio button turns its check over on each click: a checked
			// button stays checked.
			if (!Checked)
			{
				base.OnClick(e);
				Checked = true;
			}
		}

		public UI.VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}
	}
}
