using System;
using System.Windows.Forms;
namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Used for composing efficient layout operations, i.e. 
	/// setsizes or udpate regions also.
	/// Example: 
	/// using(BatchControlLayoutChange c = new BatchControlLayoutChange(control)) 
	/// {
	/// control.Columns.Width = 100;
	/// }
	/// </summary>
	public class BatchControlLayoutChange : IDisposable
	{
		/// <summary>
		/// controls - controls under repair - namely suspended for layout.
		/// </summary>
		private Control[] controls;

		/// <summary>
		/// Constructor, suspends the layout of any given control.
		/// </summary>
		/// <param name="controls">controls to batch repair of the layout</param>
		public BatchControlLayoutChange(params Control[] controls)
		{
			this.controls = controls;
			for(int i = 0; i < controls.Length; ++i)
			{
				Control current = controls[i];
				current.SuspendLayout();
			}
		}

		/// <summary>
		/// Gets the controls, under batched control - original set.
		/// </summary>
		public Control[] Contols
		{
			get
			{
				return controls;
			}
		}
		#region Implementation of IDisposable
		public void Dispose()
		{
			if (controls == null)
			{
				return;
			}			
			for(int i = controls.Length -1; i >= 0; --i)
			{
				Control current = controls[i];
				current.ResumeLayout(true);
			}
			controls = null;
		}
		#endregion
	}
}
