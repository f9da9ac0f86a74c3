/*
 * A UI part holding one LinkTablePane that fills the control and shows icons from a 32x32, 32-bit
 * image list loaded from resources. The pane is registered as the target UI named "OrdersGroup",
 * after whatever targets the base class registers.
 */
using System.Windows.Forms;
using System.ComponentModel;
using ZalmeLin.Framework.EditFlow;
using System.Drawing;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Components;
using Janus.Windows.ExplorerBar;

namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
	/// <summary>
	/// Summary description for OrderGroupEditorPart.
	/// </summary>
  public class OrderGroupEditorPart : UiPart
	{
    private LinkTablePane paneLinkTable;
    protected ImageList iltIcons_32x32;
    /// <summary>
    /// Owns the image list, and is disposed in Dispose(true).
    /// </summary>
    private System.ComponentModel.IContainer components;
		public OrderGroupEditorPart()
		{
			InitializeComponent();
      new System.Resources.ResourceManager(typeof(OrderGroupEditorPart));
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrderGroupEditorPart));
      this.paneLinkTable = new ZalmeLin.Framework.Components.LinkTablePane();
      this.iltIcons_32x32 = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      // 
      // paneLinkTable
      // 
      this.paneLinkTable.BackColor = System.Drawing.Color.White;
      this.paneLinkTable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.paneLinkTable.ImageList = this.iltIcons_32x32;
      this.paneLinkTable.Location = new System.Drawing.Point(0, 0);
      this.paneLinkTable.Name = "paneLinkTable";
      this.paneLinkTable.TabIndex = 2;
      // 
      // iltIcons_32x32
      // 
      this.iltIcons_32x32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.iltIcons_32x32.ImageSize = new System.Drawing.Size(32, 32);
      this.iltIcons_32x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltIcons_32x32.ImageStream")));
      this.iltIcons_32x32.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // OrderGroupEditorPart
      // 
      this.Controls.Add(this.paneLinkTable);
      this.Name = "OrderGroupEditorPart";
      this.ResumeLayout(false);

    }
    
    
    #endregion


    #region implementation of abstract methods
  
    protected override void RegistryTargetUis()
    {
      base.RegistryTargetUis ();

      // The target name "OrdersGroup" is the key under which this pane is registered.
      RegistryTargetUi("OrdersGroup", this.paneLinkTable);
    }


    #endregion
	}
}
