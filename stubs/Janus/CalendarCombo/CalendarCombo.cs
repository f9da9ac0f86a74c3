// Stand-in for Janus.Windows.CalendarCombo (commercial library, not available): CalendarCombo is a
// date picker between MinDate and MaxDate that raises ValueChanged; it takes any dates, keeping the
// picker within the range the Windows Forms picker can show. Its drop-down calendar and button
// styles hold the designer's visual settings.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.CalendarCombo
{
	public enum ThemedArea
	{
		None,
		All
	}

	public enum VisualStyle
	{
		Standard,
		Office2003,
		VS2005
	}

	public class FormatStyle
	{
		private Color backColor = Color.Empty;

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		private Color backColorGradient = Color.Empty;

		public Color BackColorGradient
		{
			get { return backColorGradient; }
			set { backColorGradient = value; }
		}
	}

	public class ButtonsStyle
	{
		private readonly FormatStyle formatStyle = new FormatStyle();

		public FormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		private readonly FormatStyle hotFormatStyle = new FormatStyle();

		public FormatStyle HotFormatStyle
		{
			get { return hotFormatStyle; }
		}

		private readonly FormatStyle pressedFormatStyle = new FormatStyle();

		public FormatStyle PressedFormatStyle
		{
			get { return pressedFormatStyle; }
		}
	}

	public class Calendar : Control
	{
		private VisualStyle visualStyle;

		public VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}
	}

	public class CalendarCombo : DateTimePicker
	{
		public CalendarCombo()
		{
			Format = DateTimePickerFormat.Short;
		}

		public new DateTime MinDate
		{
			get { return base.MinDate; }
			set { base.MinDate = Clamp(value); }
		}

		public new DateTime MaxDate
		{
			get { return base.MaxDate; }
			set { base.MaxDate = Clamp(value); }
		}

		public new DateTime Value
		{
			get { return base.Value; }
			set
			{
				DateTime date = Clamp(value);
				base.Value = date < base.MinDate ? base.MinDate : (date > base.MaxDate ? base.MaxDate : date);
			}
		}

		private static DateTime Clamp(DateTime date)
		{
			if (date < DateTimePicker.MinimumDateTime)
			{
				return DateTimePicker.MinimumDateTime;
			}
			return date > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : date;
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private ThemedArea themedAreas;

		public ThemedArea ThemedAreas
		{
			get { return themedAreas; }
			set { themedAreas = value; }
		}

		/// <summary>
		/// The stub stores the visual style, themed areas and flat border colour without using
		/// them, so the native picker looks the same for any value; Janus draws the combo in the
		/// chosen style.
		/// </summary>
		private VisualStyle visualStyle;

		public VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		private readonly ButtonsStyle buttonsStyle = new ButtonsStyle();

		public ButtonsStyle ButtonsStyle
		{
			get { return buttonsStyle; }
		}

		private readonly Calendar dropDownCalendar = new Calendar();

		public Calendar DropDownCalendar
		{
			get { return dropDownCalendar; }
		}
	}
}
