using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for ControlTaskUiContext.
	/// </summary>
	public class ControlTaskUiContext : System.Windows.Forms.UserControl, ITaskUiContext
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ControlTaskUiContext()
		{
			// This call is required by the Windows.Forms Designer.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		
		public void Install(ITaskUi taskUi)
		{
			taskUi.Parts[TaskUiPartName.Center].PlaceIn(this);
		}
	}
}
