// Stand-in for Janus.Windows.GridEX.EditControls.IntegerUpDown (commercial library, not available):
// an up-down box of whole numbers between Minimum and Maximum; ValueChanged comes from the base.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
	public class IntegerUpDown : NumericUpDown
	{
		private TextAlignment textAlignment = TextAlignment.Near;

		public IntegerUpDown()
		{
			base.Maximum = int.MaxValue;
			base.Minimum = 0;
		}

		public new int Value
		{
			get { return (int)base.Value; }
			set { base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, value)); }
		}

		protected override void UpdateEditText()
		{
			base.UpdateEditText();
			// Mono keeps ChangingText set when the text stays the same, and the next typed text is then not taken as a value
			ChangingText = false;
		}

		public new int Maximum
		{
			get { return (int)base.Maximum; }
			set { base.Maximum = value; }
		}

		public new int Minimum
		{
			get { return (int)base.Minimum; }
			set { base.Minimum = value; }
		}

		public new BorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle; }
			set { base.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public TextAlignment TextAlignment
		{
			get { return textAlignment; }
			set
			{
				textAlignment = value;
				TextAlign = EditControlUtils.ToHorizontalAlignment(value);
			}
		}

		private int maxLength;

		public int MaxLength
		{
			get { return maxLength; }
			set { maxLength = value; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}
	}
}
