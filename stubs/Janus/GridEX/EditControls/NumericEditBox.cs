// Stand-in for Janus.Windows.GridEX.EditControls.NumericEditBox (commercial library, not
// available): a text box for a number. Its ValueType decides whether it holds whole numbers. Value
// gives the number boxed as the type of the value last assigned to it (or, before that, the type its
// ValueType names), as a double where a whole type would cut off the fraction; a percentage shows
// its value times 100. The typed text is taken when the box is left and raises ValueChanged.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
	public class NumericEditBox : TextBox
	{
		#region Fields

		private double number;
		private Type valueClass;
		private NumericEditValueType valueType = NumericEditValueType.Double;
		private NumericEditFormatMask formatMask = NumericEditFormatMask.Default;
		private int decimalDigits = -1;
		private TextAlignment textAlignment = TextAlignment.Near;

		#endregion

		public event EventHandler ValueChanged;

		public NumericEditBox()
		{
			ShowNumber();
		}

		#region Properties

		public object Value
		{
			get
			{
				Type type = valueClass != null ? valueClass : NaturalType();
				return Convert.ChangeType(number, IsWholeType(type) && !IsWhole() ? typeof(double) : type, CultureInfo.InvariantCulture);
			}
			set
			{
				if (value != null && value != DBNull.Value)
				{
					valueClass = value.GetType();
				}
				SetNumber(value == null || value == DBNull.Value ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture));
			}
		}

		public NumericEditValueType ValueType
		{
			get { return valueType; }
			set { valueType = value; ShowNumber(); }
		}

		public NumericEditFormatMask FormatMask
		{
			get { return formatMask; }
			set { formatMask = value; ShowNumber(); }
		}

		public int DecimalDigits
		{
			get { return decimalDigits; }
			set { decimalDigits = value; ShowNumber(); }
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

		private NumericEditMode editMode;

		/// <summary>
		/// Only stored: this stub reads and shows every number the same way whatever the mode,
		/// unlike the library control, whose editing follows this setting.
		/// </summary>
		public NumericEditMode EditMode
		{
			get { return editMode; }
			set { editMode = value; }
		}

		private Size autoScrollMargin;

		public Size AutoScrollMargin
		{
			get { return autoScrollMargin; }
			set { autoScrollMargin = value; }
		}

		private Size autoScrollMinSize;

		public Size AutoScrollMinSize
		{
			get { return autoScrollMinSize; }
			set { autoScrollMinSize = value; }
		}

		private ControlThemedAreas controlThemedAreas;

		public ControlThemedAreas ControlThemedAreas
		{
			get { return controlThemedAreas; }
			set { controlThemedAreas = value; }
		}

		private Color flatBorderColor;

		/// <summary>
		/// Only stored: this stub paints no border in this colour, unlike the library control,
		/// which uses it for its flat border.
		/// </summary>
		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		#endregion

		#region Methods

		private Type NaturalType()
		{
			switch (valueType)
			{
				case NumericEditValueType.Int32:
					return typeof(int);
				case NumericEditValueType.Byte_short:
					return typeof(short);
				case NumericEditValueType.Currency:
					return typeof(decimal);
				default:
					return typeof(double);
			}
		}

		private static bool IsWholeType(Type type)
		{
			return type == typeof(int) || type == typeof(short) || type == typeof(byte) || type == typeof(long);
		}

		private bool IsWhole()
		{
			return IsWholeType(NaturalType());
		}

		private void SetNumber(double value)
		{
			if (IsWhole())
			{
				value = Math.Round(value);
			}
			bool changed = value != number;
			number = value;
			ShowNumber();
			if (changed && ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		private void ShowNumber()
		{
			base.Text = Format(number);
		}

		private string Format(double value)
		{
			if (IsWhole())
			{
				return value.ToString("0", CultureInfo.CurrentCulture);
			}
			int digits = decimalDigits >= 0 ? decimalDigits : 2;
			if (valueType == NumericEditValueType.Percentage)
			{
				return (value * 100).ToString("N" + digits, CultureInfo.CurrentCulture) + " %";
			}
			if (formatMask == NumericEditFormatMask.Currency)
			{
				return value.ToString("C" + digits, CultureInfo.CurrentCulture);
			}
			if (valueType == NumericEditValueType.Currency || decimalDigits >= 0)
			{
				return value.ToString("N" + digits, CultureInfo.CurrentCulture);
			}
			return value.ToString("G", CultureInfo.CurrentCulture);
		}

		/// <summary>Takes the typed text as the new value; text that is no number shows the old value again.</summary>
		private void ParseText()
		{
			string text = base.Text.Replace("%", "").Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, "").Trim();
			double value;
			if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
			{
				if (valueType == NumericEditValueType.Percentage && !IsWhole())
				{
					value = value / 100;
				}
				SetNumber(value);
			}
			else
			{
				ShowNumber();
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			ParseText();
			base.OnLeave(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				ParseText();
			}
			base.OnKeyDown(e);
		}

		#endregion
	}
}
