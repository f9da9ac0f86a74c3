/*
 * Task that edits the order archive period stored in IOrderSettings. SetUp fetches the settings
 * model and copies its ArchivedPeriod into the task. Validate requires that value to convert to an
 * int from 1 to 365, and Commit writes it back as an int before saving the settings.
 */
namespace ZalmeLin.OrderManagement.OrderSettingsEditor
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Janus.Windows.EditControls;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.CommonUtils.Settings;
	using ZalmeLin.Framework.EditFlow;

	public class OrderSettingsEditorTask: Task
	{
		/// <summary>
		/// Starts at 7 and is replaced by the stored value in SetUp; it is held as object, so it
		/// can carry any value until Validate or Commit converts it.
		/// </summary>
		private object archivedPeriod = 7;
		
		private IOrderSettings orderSettings;
		#region Initialize===========================================================
		public OrderSettingsEditorTask()
		{
			InitializeComponent();
		}
		protected override void SetUp()
		{
			base.SetUp ();
			orderSettings = (IOrderSettings)ObjectEditor.RequireModel (typeof(IOrderSettings));
			this.archivedPeriod = orderSettings.ArchivedPeriod;
		}
		#endregion
		#region Commit===============================================================
		protected override void Commit()
		{
			orderSettings.ArchivedPeriod = Convert.ToInt32(this.archivedPeriod);
			base.Commit ();
			// Settings are saved last, after the new period has been written to orderSettings and
			// the base commit has run.
			SettingsUtils.Save();
		}
		#endregion
		#region Component Designer generated code		
		private void InitializeComponent()
		{
			this.TaskTitle = "Order Settings";			
		}
		#endregion
		#region Validate===========================================================
		public override void Validate()
		{
			base.Validate ();
			int val = -1;
			try
			{
				val = Convert.ToInt32(this.archivedPeriod);
			}
			catch
			{
				throw new ValidationException("#archivedPeriod_must_be_integer");
			}
			// A null value converts to 0 and fails here; conversion failures and out-of-range
			// values both report the same message key.
			if(val > 365 || val <= 0 )
				throw new ValidationException("#archivedPeriod_must_be_integer");
		}
		#endregion
		#region Properties
		public object ArchivedPeriod
		{
			get
			{
				return archivedPeriod;
			}
			set
			{
				this.archivedPeriod = value;
			}
		}
		#endregion
	}
}
