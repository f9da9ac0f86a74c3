/*
 * Lets the user pick a from/to date pair with two calendar combos that constrain each other:
 * choosing a start raises the end's minimum, and choosing an end lowers the start's maximum. Each
 * change is then passed on as DateFromValueChanged or DateToValueChanged. A start date set through
 * DateFromValue is remembered and reapplied in OnLoad, because per the workaround note the combo
 * reads 1.1.0001 when Load occurs.
 */
namespace ZalmeLin.ReportManagement
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	using ZalmeLin.Framework.Components;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Framework.Navigation;
	
	using Janus.Windows.EditControls;
	using Janus.Windows.CalendarCombo;

	public class DatePeriodPicker : ZalmeLin.Framework.Navigation.Page
	{
		private System.Windows.Forms.Label lblFrom;
		private Janus.Windows.CalendarCombo.CalendarCombo clnFrom;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.CalendarCombo.CalendarCombo clnTo;
		private System.ComponentModel.Container components = null;

		private System.DateTime periodMaxDate = DateTime.Now;
		private System.DateTime periodMinDate = DateTime.MinValue;
		
		/// <summary>
		/// Start date last assigned through DateFromValue. MinValue means none was set, and in that
		/// case OnLoad leaves the combo alone.
		/// </summary>
		private DateTime firstDateFrom = DateTime.MinValue;


		#region Construction and destruction

		public DatePeriodPicker()
		{
			/// <remarks> 
			/// Required for Windows Forms Designer support 
			/// </remarks> 
			InitializeComponent();

			// Both combos start one year after the earliest DateTime. The start may go up to two
			// years before the latest DateTime, while the end may not be later than the moment the
			// control was constructed.
			clnFrom.MinDate = DateTime.MinValue.AddYears(1);
			clnFrom.MaxDate = DateTime.MaxValue.AddYears(-2);
			clnTo.MinDate = DateTime.MinValue.AddYears(1);
			clnTo.MaxDate = DateTime.Now;
		}

		protected override void Dispose( bool disposing )
		{ /// <summary> 
			/// Clean up any resources being used.
			/// </summary>
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
        
		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFrom = new System.Windows.Forms.Label();
			this.clnFrom = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.label1 = new System.Windows.Forms.Label();
			this.clnTo = new Janus.Windows.CalendarCombo.CalendarCombo();
			this.SuspendLayout();
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(0, 0);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(64, 20);
			this.lblFrom.TabIndex = 0;
			this.lblFrom.Text = "Period from ";
			this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// clnFrom
			// 
			this.clnFrom.ButtonsStyle.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnFrom.ButtonsStyle.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			this.clnFrom.ButtonsStyle.HotFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnFrom.ButtonsStyle.HotFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			this.clnFrom.ButtonsStyle.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnFrom.ButtonsStyle.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			// 
			// 
			// 
			this.clnFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.clnFrom.DropDownCalendar.Name = "";
			this.clnFrom.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
			this.clnFrom.DropDownCalendar.TabIndex = 0;
			this.clnFrom.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			this.clnFrom.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(45)), ((System.Byte)(150)));
			this.clnFrom.Location = new System.Drawing.Point(68, 0);
			this.clnFrom.Name = "clnFrom";
			this.clnFrom.Size = new System.Drawing.Size(130, 20);
			this.clnFrom.TabIndex = 1;
			this.clnFrom.ThemedAreas = Janus.Windows.CalendarCombo.ThemedArea.None;
			this.clnFrom.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			this.clnFrom.ValueChanged += new System.EventHandler(this.clnFrom_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(204, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 20);
			this.label1.TabIndex = 2;
			this.label1.Text = "to";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// clnTo
			// 
			this.clnTo.ButtonsStyle.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnTo.ButtonsStyle.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			this.clnTo.ButtonsStyle.HotFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnTo.ButtonsStyle.HotFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			this.clnTo.ButtonsStyle.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(221)), ((System.Byte)(236)), ((System.Byte)(254)));
			this.clnTo.ButtonsStyle.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(178)), ((System.Byte)(230)));
			// 
			// 
			// 
			this.clnTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.clnTo.DropDownCalendar.Name = "";
			this.clnTo.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
			this.clnTo.DropDownCalendar.TabIndex = 0;
			this.clnTo.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			this.clnTo.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(45)), ((System.Byte)(150)));
			this.clnTo.Location = new System.Drawing.Point(228, 0);
			this.clnTo.Name = "clnTo";
			this.clnTo.Size = new System.Drawing.Size(130, 20);
			this.clnTo.TabIndex = 3;
			this.clnTo.ThemedAreas = Janus.Windows.CalendarCombo.ThemedArea.None;
			this.clnTo.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
			this.clnTo.ValueChanged += new System.EventHandler(this.clnTo_ValueChanged);
			// 
			// DatePeriodPicker
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(200)), ((System.Byte)(232)));
			this.Controls.Add(this.clnTo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.clnFrom);
			this.Controls.Add(this.lblFrom);
			this.Name = "DatePeriodPicker";
			this.Size = new System.Drawing.Size(360, 20);
			this.ResumeLayout(false);
		}
		#endregion

		#region Event Handlers
		private void clnFrom_ValueChanged(object sender, EventArgs e)
		{
			// Moving the start raises the end's lower bound, so the end can't be picked before the
			// start. The end's handler does the same for the start's upper bound.
			this.clnTo.MinDate = this.clnFrom.Value;
			OnDateFromValueChanged();
		}

		private void clnTo_ValueChanged(object sender, EventArgs e)
		{
			// Mirrors the start handler: the chosen end becomes the latest date the start combo
			// accepts.
			this.clnFrom.MaxDate = this.clnTo.Value;
			OnDateToValueChanged();
		}
		#endregion

		#region Raise events

		public event EventHandler DateFromValueChanged;
		public event EventHandler DateToValueChanged;
		
		protected virtual void OnDateFromValueChanged()
		{
			if (DateFromValueChanged != null)
				DateFromValueChanged(this, EventArgs.Empty);
		}

		protected virtual void OnDateToValueChanged()
		{
			if (DateToValueChanged != null)
				DateToValueChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Properties

		public Janus.Windows.CalendarCombo.CalendarCombo CalendarComboFrom 
		{
			get
			{
				return this.clnFrom;
			}
			set
			{
				this.clnFrom = value;
			}
		}

		public Janus.Windows.CalendarCombo.CalendarCombo CalendarComboTo 
		{
			get
			{
				return this.clnTo;
			}
			set
			{
				this.clnTo = value;
			}
		}

		public System.DateTime DateFromValue
		{
			get
			{
				return this.clnFrom.Value;
			}
			set
			{
				this.clnFrom.Value = value;
				// Remembered so that OnLoad can put it back.
				firstDateFrom = value;
			}
		}

		public System.DateTime DateToValue
		{
			get
			{
				return this.clnTo.Value;
			}
			set
			{
				this.clnTo.Value = value;
			}
		}

		#endregion

		/// <summary>
		/// Reapplies the remembered start only when one was set. Otherwise the combo keeps whatever
		/// value it has.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			//Work around: value of clnFrom is 1.1.0001 when Load occurs
			if (this.firstDateFrom != DateTime.MinValue)
				this.clnFrom.Value = firstDateFrom;
		}
	}
}
