/*
 * Provides the shared behaviour of the application's dialog forms: named access to editable input
 * controls, reflection-based routing of toolbar clicks, per-form persistence of window state,
 * control geometry and list-view column widths in the application's settings file, and a static
 * stack of open modal dialogs that picks the owner for the next one. On Load, editors are adjusted
 * first (AlterContents) and then the Janus edit controls get a resize pass. Settings sections are
 * keyed by GetFormNameForIniFile, so two forms with the same name share saved settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using System.Reflection;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Base class for the application's dialog forms.
	/// </summary>
	public class BaseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so one logger serves every BaseForm subclass.
		/// </summary>
		private static Logger Logger = ZalmeLin.Framework.CommonUtils.LogUtils.GetEnabledLoggerFor(typeof(BaseForm));
		/// <summary>
		/// Holds the form's AcceptButton while a rich-text editor has focus, so that it can be put
		/// back when focus leaves.
		/// </summary>
		protected System.Windows.Forms.IButtonControl acceptButton = null;
		protected bool firstActivate = true;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseForm));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(291, 272);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BaseForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BaseForm";
			this.Load += new System.EventHandler(this.CxBaseForm_Load);

		}
		#endregion

		/// <summary>
		/// Indexer over input fields by name. For example, form["Price"] reads or writes the first
		/// editable control whose prefix-trimmed name matches "Price" case-insensitively. It throws
		/// ControlNotFoundException when nothing matches.
		/// </summary>
		public virtual object this[string name]
		{
			get { return GetField(name); }
			set { SetField(name, value); }
		}

		protected virtual object GetField(string name)
		{
			Control control = FindControlOrThrow(name);
			return GetControlValue(control);
		}

		protected virtual void SetField(string name, object value)
		{
			Control control = FindControlOrThrow(name);
			SetControlValue(control, value);
		}

		protected virtual object GetControlValue(Control control)
		{
            return DialogUtils.GetControlValue(control);
		}

		protected virtual void SetControlValue(Control control, object value)
		{
			DialogUtils.SetControlValue(control, value);
		}

		/// <summary>
		/// Compares the full control name, ignoring case, and does not check whether the control is
		/// editable. It returns the first match in AllControls order, or null.
		/// </summary>
		protected virtual Control FindWinFormControl(string name)
		{
			foreach (Control control in AllControls)
			{
				if (control.Name.ToUpper() == name.ToUpper())
					return control;
			}

			return null;
		}

		/// <summary>
		/// Unlike FindWinFormControl, it compares names after StringUtils.TrimPrefix and skips
		/// controls that DialogUtils does not treat as editable. A label and an editor that share a
		/// trimmed name therefore resolve to the editor.
		/// </summary>
		protected virtual Control FindControl(string name)
		{
			foreach (Control control in AllControls)
			{
				if (StringUtils.TrimPrefix(control.Name).ToUpper() == name.ToUpper()
                    && DialogUtils.IsEditableControl(control))
					return control;
			}

			return null;
		}

		protected virtual Control FindControlOrThrow(string name)
		{
			Control control = FindControl(name);
			if (control == null)
				throw new ControlNotFoundException(name);
			return control;
		}

		/// <summary>
		/// Builds the handler name from the button's Tag, so Tag "Save" calls Save_Click(sender, e)
		/// on the runtime type. If several overloads share that name, GetMethod throws. Exceptions
		/// thrown inside the handler arrive wrapped in TargetInvocationException.
		/// </summary>
		protected virtual void HandleToolBarButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string methodName = ((string)e.Button.Tag) + "_Click";
			MethodInfo myMethod = GetType().GetMethod(methodName, ReflectionUtils.PrivatePublicBindingVisibility);
			
			if (myMethod != null)
			{
				myMethod.Invoke(this, new object[] {sender, e });
			}
			else
			{
				throw new BaseException("Method " + methodName + " not found in " + GetType().FullName + " class."); 
			}
		}

			/// <summary>
			/// Looks for a Label whose prefix-trimmed name matches the control's trimmed name,
			/// ignoring case. If no such label exists, it returns the trimmed name itself.
			/// </summary>
			public virtual string FindCaption(Control control)
		{
			string name = StringUtils.TrimPrefix(control.Name);
			
			foreach (Control ctrl in AllControls)
			{
				if (ctrl is System.Windows.Forms.Label 
					&& StringUtils.TrimPrefix(ctrl.Name).ToUpper() == name.ToUpper())
				{
					return ((Label)ctrl).Text;
				}
			}

			return name;
		}

		#region Protected section
		/// <summary>
		/// Event wiring is done here rather than in the constructor, so controls that subclasses
		/// create in their own InitializeComponent already exist.
		/// </summary>
		private void CxBaseForm_Load(object sender, System.EventArgs e)
		{
			AlterContents();

			SearchJanusEditControl(this.Controls);
		}

		#endregion

		/// <summary>
		/// Each call walks the full control tree again and adds handlers without removing old ones.
		/// Calling it more than once attaches duplicate Enter, Leave and Leave handlers.
		/// </summary>
		protected virtual void AlterContents()
		{
			foreach (Control control in AllControls)
			{
				if (control is System.Windows.Forms.TextBox && ((TextBox)control).Multiline)
				{
					((TextBox)control).AcceptsReturn = true;
				}
				else if (control is System.Windows.Forms.RichTextBox)
				{
					RichTextBox rtf = (RichTextBox)control;
					rtf.Enter += new EventHandler(RichEdit_Enter);
					rtf.Leave += new EventHandler(RichEdit_Leave);

					// Do not convert url to link
					rtf.DetectUrls = false;
				}
				else if (control is System.Windows.Forms.NumericUpDown)
				{
					((NumericUpDown)control).Leave += new EventHandler(NumericUpDown_Leave);
				}
			}
		}

		/// <summary>
		/// Clearing AcceptButton lets the Enter key insert a line in the rich-text box instead of
		/// closing the dialog.
		/// </summary>
		protected virtual void RichEdit_Enter(object sender, System.EventArgs e)
		{
			acceptButton = AcceptButton;
			AcceptButton = null;
		}

		protected virtual void RichEdit_Leave(object sender, System.EventArgs e)
		{
			AcceptButton = acceptButton;
		}

		/// <summary>
		/// Clamps a value that lies outside [Minimum, Maximum] back into range when focus leaves.
		/// For example, 150 with Maximum 100 becomes 100.
		/// </summary>
		protected virtual void NumericUpDown_Leave(object sender, System.EventArgs e)
		{
			NumericUpDown numUpDown = (NumericUpDown)sender;
			if (numUpDown.Value < numUpDown.Minimum)
				numUpDown.Value = numUpDown.Minimum;
			else if (numUpDown.Value > numUpDown.Maximum)
				numUpDown.Value = numUpDown.Maximum;
		}

		/// <summary>
		/// Recomputed on every access. Each name lookup is therefore a full tree walk, and the
		/// result reflects controls added at runtime.
		/// </summary>
		public System.Collections.IList AllControls
		{
			get { return GetAllControls(); }
		}

		protected virtual System.Collections.IList GetAllControls()
		{
			return DialogUtils.ListAllChildControls(this);
		}

		/// <summary>
		/// Set enabled states for corresponding menu and toolbar items
		/// </summary>
		public void SetEnabledState(MenuItem menuItem1, MenuItem menuItem2, ToolBarButton button, bool enabled)
		{
			if (menuItem1 != null)
				menuItem1.Enabled = enabled;
			if (menuItem2 != null)
				menuItem2.Enabled = enabled;
			if (button != null)
				button.Enabled = enabled;
		}

		/// <summary>
		/// Set enabled states for corresponding menu and toolbar items
		/// </summary>
		public void SetEnabledState(MenuItem menuItem, ToolBarButton button, bool enabled)
		{
			SetEnabledState(menuItem, null, button, enabled);
		}


		public enum EnumDialogViewMode { New, Edit }

		/// <summary>
		/// Intended for a using block. The previous cursor is captured in the constructor and
		/// restored in Dispose, so nested instances unwind in reverse order.
		/// </summary>
		public class CxWaitCursor : IDisposable
		{
			private Cursor m_Cursor;

			#region IDisposable Members
			public CxWaitCursor()
			{
				m_Cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
			}

			public virtual void Dispose()
			{
				Cursor.Current = m_Cursor;
			}
			#endregion
		}

		virtual protected string GetFormNameForIniFile()
		{
			return Name;
		}

		/// <summary>
		/// The section is deleted before writing, so stale keys do not survive. Geometry is saved
		/// only in Normal state, which keeps the maximized or minimized bounds from overwriting the
		/// restore size.
		/// </summary>
		virtual protected void SaveFormPosition()
		{
			string fileName = IniFile.GetAppIniFileName();
			string sectionName = GetFormNameForIniFile() + ".Form Position";
			IniFile.DeletePrivateProfileSection(sectionName, fileName);
			IniFile.WritePrivateProfileInt(sectionName, "State", (int) WindowState, fileName);
			if (WindowState == FormWindowState.Normal)
				SaveControlGeometry(this);
		}

		/// <summary>
		/// The current WindowState is the default when nothing is saved. A saved Minimized state
		/// opens as Normal without restoring geometry, and a saved Maximized state leaves the
		/// designer bounds as they are.
		/// </summary>
		virtual protected void RestoreFormPosition()
		{
			string fileName = IniFile.GetAppIniFileName();
			string sectionName = GetFormNameForIniFile() + ".Form Position";
			WindowState = (FormWindowState) IniFile.GetPrivateProfileInt(sectionName, "State", (int) WindowState, fileName);
			if (WindowState == FormWindowState.Normal)
				RestoreControlGeometry(this); 
			else if (WindowState == FormWindowState.Minimized) 
				WindowState = FormWindowState.Normal;
		}

		/// <summary>
		/// Uses the section "&lt;form&gt;.&lt;control&gt;.Geometry". Forms call it with this, so
		/// the form's own bounds share the scheme with child controls.
		/// </summary>
		protected void SaveControlGeometry(Control control)
		{
			string fileName = IniFile.GetAppIniFileName();
			string sectionName = GetFormNameForIniFile() + "." + control.Name + ".Geometry";
			IniFile.DeletePrivateProfileSection(sectionName, fileName);
			IniFile.WritePrivateProfileInt(sectionName, "Left", control.Left, fileName);
			IniFile.WritePrivateProfileInt(sectionName, "Top", control.Top, fileName);
			IniFile.WritePrivateProfileInt(sectionName, "Width", control.Width, fileName);
			IniFile.WritePrivateProfileInt(sectionName, "Height", control.Height, fileName);
		}

		/// <summary>
		/// Only Left and Top are clamped at zero, so a saved Left of -20 becomes 0. Width and
		/// Height are applied exactly as read.
		/// </summary>
		protected void RestoreControlGeometry(Control control)
		{
			string fileName = IniFile.GetAppIniFileName();
			string sectionName = GetFormNameForIniFile() + "." + control.Name + ".Geometry";
			control.Left = Math.Max(0, IniFile.GetPrivateProfileInt(sectionName, "Left", control.Left, fileName));
			control.Top = Math.Max(0, IniFile.GetPrivateProfileInt(sectionName, "Top", control.Top, fileName));
			control.Width = IniFile.GetPrivateProfileInt(sectionName, "Width", control.Width, fileName);
			control.Height = IniFile.GetPrivateProfileInt(sectionName, "Height", control.Height, fileName);
		}

		/// <summary>
		/// Widths are keyed by position ("0", "1", …), not by column name. Reordering or inserting
		/// columns shifts which width each column receives on restore.
		/// </summary>
		protected void SaveListViewProps(ListView listView)
		{
			string fileName = IniFile.GetAppIniFileName();
			string sectionName = GetFormNameForIniFile() + "." + listView.Name;
			IniFile.DeletePrivateProfileSection(sectionName, fileName);
			for (int i = 0; i < listView.Columns.Count; i++)
			{
				ColumnHeader columnHeader = listView.Columns[i];
				// Always use i as index
				IniFile.WritePrivateProfileInt(sectionName, "" + i, columnHeader.Width, fileName);
			}
		}

		/// <summary>
		/// Columns beyond the saved count keep their current width as the default.
		/// </summary>
		protected void RestoreListViewProps(ListView listView)
		{
			string fileName = IniFile.GetAppIniFileName();
			string sectionName = GetFormNameForIniFile() + "." + listView.Name;
			for (int i = 0; i < listView.Columns.Count; i++)
			{
				ColumnHeader columnHeader = listView.Columns[i];
				int width = IniFile.GetPrivateProfileInt(sectionName, "" + i, columnHeader.Width, fileName);
				columnHeader.Width = width;
			}
		}

		public new DialogResult ShowDialog()
		{
			return base.ShowDialog();
		}

		public new DialogResult ShowDialog(IWin32Window owner)
		{
			return base.ShowDialog(owner);
		}

		/// <summary>
		/// Static stack of the dialogs currently shown through ShowDialogUnderTopFrame. Its last
		/// entry is the topmost one.
		/// </summary>
		private static IList /*Form*/ modalDialogs = new ArrayList();

		public DialogResult ShowDialogUnderTopFrame()
		{
			DialogResult result;
			
			try
			{
                Logger.Info("ShowDialogUnderTopFrame Begin {0}", GetType());
                // The owner is read before this form is pushed, so the dialog is owned by the
                // previous top dialog, or by the application form when none is open.
                Form owner = BaseForm.DefaultDailogOwner;
				modalDialogs.Add(this);
				if (owner != null && !owner.IsDisposed)
				{
                    Logger.Info("ShowDialog({0})", owner);
					result = base.ShowDialog(owner);
				}
				else
				{
                    Logger.Info("ShowDialog()");
                    result = base.ShowDialog();
				}
                Logger.Info("ShowDialogUnderTopFrame End {0}, result {1}", GetType(), result);
			}
			finally
			{
                Logger.Info("ShowDialogUnderTopFrame {0} End", GetType());
                // The pop in finally keeps the stack consistent even when ShowDialog throws.
                modalDialogs.Remove(this);
			}
			
			return result;
		}

        /// <summary>
        /// Prefers the most recently pushed dialog over WinUtils.ApplicationForm. It returns null
        /// when the candidate has no handle yet or is disposed, and callers then show the dialog
        /// unowned.
        /// </summary>
        public static Form DefaultDailogOwner
        {
            get
            {
                Form owner = WinUtils.ApplicationForm;
                if (modalDialogs.Count > 0)
                {
                    owner = (Form)modalDialogs[modalDialogs.Count - 1];
                }

                if (owner != null && owner.IsHandleCreated && !owner.IsDisposed)
                    return owner;
                else
                    return null;
            }
        }

        /// <summary>
        /// Empty hook that subclasses override to switch between New and Edit layouts.
        /// </summary>
        virtual public void PrepareViewMode(EnumDialogViewMode viewMode)
        {
        }
		protected static int GRID_INDICATOR_WIDTH = 10;

        /// <summary>
        /// Shrinks the height by one pixel and then restores it. The final size is unchanged, but
        /// the control goes through two resize passes.
        /// </summary>
        private void FixJanusControlsBug(Control ctr)
        {
            ctr.Size = new Size(ctr.Width, ctr.Height - 1);
            ctr.Size = new Size(ctr.Width, ctr.Height + 1);
        }

        /// <summary>
        /// Recurses into children before testing the parent, so nested Janus edit controls anywhere
        /// in the tree receive the resize pass.
        /// </summary>
        private void SearchJanusEditControl(Control.ControlCollection ctrs)
        {
            foreach (Control ctr in ctrs)
            {
                if (ctr.Controls.Count > 0)
                {
                    SearchJanusEditControl(ctr.Controls);
                }

                if (ctr is Janus.Windows.GridEX.EditControls.IntegerUpDown
                    || ctr is Janus.Windows.GridEX.EditControls.MaskedEditBox
                    || ctr is Janus.Windows.GridEX.EditControls.NumericEditBox
                    || ctr is Janus.Windows.GridEX.EditControls.EditBox)
                {
                    FixJanusControlsBug(ctr);
                }
            }
        }

	}
}
