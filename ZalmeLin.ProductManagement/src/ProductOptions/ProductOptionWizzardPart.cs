using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	/// <summary>
	/// Summary description for ProductOptionWizzardPart.
	/// </summary>
	public class ProductOptionWizzardPart : UiPart
	{
		private System.ComponentModel.Container components = null;

		public ProductOptionWizzardPart()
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
				if (components != null) 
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
			Name = "ProductOptionWizzardPart";
			Size = new System.Drawing.Size(520, 504);
		}
		#endregion

		/// <summary>
		/// The wizard's steps (the option type choice, then the option's editor) show in this part.
		/// </summary>
		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();
			RegistryTargetUi(TaskUiPartName.Center, this);
		}
	}
}
