/*
 * A dialog window that hosts a task's screen through a docked TaskFromUiContext. The first time
 * that context reports Installed, the form takes the owning task, finds the default OK and Cancel
 * buttons, adapts window state, border and size to the main part, and follows the task's title and
 * disposal. Closing is routed through the task: OK finishes it, anything else cancels it, and the
 * form only closes once the task is no longer alive. When the task is disposed while the form is
 * shown, DialogResult is set from the task's result, which closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for TaskForm.
	/// </summary>
	public class TaskForm : BaseForm
	{
		TaskFromUiContext taskUiContext;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TaskForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Subscribed after InitializeComponent, which creates taskUiContext.
			taskUiContext.Installed += new EventHandler(taskUiContext_Installed);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.taskUiContext = new TaskFromUiContext();
			this.SuspendLayout();
			// 
			// taskUiContext
			// 
			this.taskUiContext.BackColor = System.Drawing.Color.White;
			this.taskUiContext.Description = null;
			this.taskUiContext.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskUiContext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.taskUiContext.Location = new System.Drawing.Point(0, 0);
			this.taskUiContext.Name = "taskUiContext";
			this.taskUiContext.ParentFrame = null;
			this.taskUiContext.Size = new System.Drawing.Size(292, 286);
			this.taskUiContext.TabIndex = 0;
			// 
			// TaskForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(292, 286);
			this.Controls.Add(this.taskUiContext);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaskForm";
			this.Text = "Task Form";
			this.ResumeLayout(false);

		}
		#endregion
		#region Public properties

		public ITaskUiContext TaskUiContext 
		{
			get 
			{
				return taskUiContext;
			}
		}

		#endregion
		#region Private

		private void SetSmartClientSize(Size size)
		{
			ClientSize = size;
		}

		#endregion

		#region QueryClose

		/// <summary>
		/// Set by the first Installed event and cleared in OnClosed.
		/// </summary>
		ITask task = null;

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);

			if(task != null)
			{
				if(task.IsAlive)
				{
					// The close is cancelled first and only allowed if Finish or Cancel leaves the
					// task no longer alive.
					e.Cancel = true;
					if(DialogResult == DialogResult.OK)
					{
						// A refused Finish (validation) is shown here and keeps the dialog open: thrown
						// out of the closing events it would leave the form unable to close again.
						try
						{
							task.Finish();
						}
						catch(Exception exception)
						{
							ExceptionHandler.HandleException(this, exception);
						}
					}
					else
					{
						task.Cancel();
					}
					e.Cancel = task.IsAlive;
				}
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			if(task != null)
			{
				// Detaching here and nulling task keeps a closed form from reacting to later title
				// or disposal events.
				task.TaskTitleChanged -= new EventHandler(Task_TaskTitleChanged);
				task.Disposed -= new EventHandler(Task_Disposed);
			}
			task = null;
		}
		#endregion
		
		#region DialogResult
		bool taskUiContextInstalledFirst = true;
		private void taskUiContext_Installed(object sender, EventArgs e)
		{
			// Only the first installation configures the form.
			if(!taskUiContextInstalledFirst) return;

			task = ((ITaskDependedObject)taskUiContext.TaskUi).OwnerTask;

			// The accept button is skipped for the one task type named in NeedAcceptButton.
			if(NeedAcceptButton)
			{
				AcceptButton = (IButtonControl)WinUtils.FindFirstControl(
					this, 
					new DefaultButtonFindCondition(
					DialogResult.OK
					)
					);
			}
			CancelButton = (IButtonControl)WinUtils.FindFirstControl(
				this, 
				new DefaultButtonFindCondition(
				DialogResult.Cancel)
				);

			taskUiContextInstalledFirst = false;
			IUiPart mainPart = taskUiContext.TaskUi.Parts.MainPart;
			WindowState = mainPart.WindowState;
			// Maximize stays enabled if it already was, and is turned on when the main part starts
			// maximized.
			MaximizeBox = WindowState == FormWindowState.Maximized || MaximizeBox;
			// A minimum size is applied only to sizeable parts that declare a non-empty one.
			if(mainPart.Sizeable && mainPart.MininumSize != Size.Empty)
			{
				MinimumSize = mainPart.MininumSize;
			}
			if(!mainPart.Sizeable)
			{
				FormBorderStyle = FormBorderStyle.FixedDialog;
			}
			SetSmartClientSize(taskUiContext.PrefferedSize);
			task.TaskTitleChanged += new EventHandler(Task_TaskTitleChanged);
			task.Disposed += new EventHandler(Task_Disposed);
			// Called directly so the title is shown before any change event fires.
			Task_TaskTitleChanged(null, null);
		}

		private bool NeedAcceptButton
		{
			get
			{
				// Compares the hosted task's exact type against this one type name (by name, so the
				// assembly of that type need not be loaded).
				return this.task.GetType().FullName != "ZalmeLin.ProductManagement.CategoryEditors.CategoryEditorTask";
			}
		}

		private void Task_Disposed(object sender, EventArgs e)
		{
			if(this.Visible && !IsDisposed)
			{
				// Setting DialogResult on a dialog closes it; a Finished result maps to OK, any
				// other to Cancel.
				DialogResult = ((ITask)sender).TaskResult == TaskResult.Finished ? DialogResult.OK : DialogResult.Cancel;
			}
		}

		private void Task_TaskTitleChanged(object sender, EventArgs e)
		{
			if(task != null)
			{
				this.Text = task.TaskTitle;
			}
		}
		#endregion
	}
}
