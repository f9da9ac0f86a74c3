/*
 * Extends a base grid with a layout of a fixed 24-pixel icon column bound to Id, then a Name
 * column.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace ZalmeLin.OrderManagement.UserControls
{
	public class TunedGridWithIcon : ZalmeLin.ProductManagement.TunedGrid
	{
        #region Constructor, Destructor, Initialize
        
		public TunedGridWithIcon() : base()
		{
			InitializeComponent();
		}
        #endregion

		private void InitializeComponent() 
		{
			Janus.Windows.GridEX.GridEXLayout grdData_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZalmeLin.OrderManagement.UserControls.TunedGridWithIcon));
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			this.SuspendLayout();
			// 
			// grdData
			// 
			this.grdData.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Button;
			grdData_DesignTimeLayout.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] {
																															new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.ImageList.ImageStream", ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("resource"))))});
			grdData_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"Id\"><AllowDrag>False</AllowDrag><AllowSize>False</AllowSize><AllowSort>False</AllowSort><ColumnType>Image</ColumnType><DataMember>Id</DataMember><EditType>NoEdit</EditType><Key>Id</Key><Position>0</Position><Selectable>False</Selectable><Width>24</Width><CellStyle><ImageHorizontalAlignment>Center</ImageHorizontalAlignment>" +
				"</CellStyle></Column0><Column1 ID=\"Name\"><DataMember>Name</DataMember><Key>Name</Key><Position>1</Position><Width>222</Width><HeaderStyle><TextAlignment>Near</TextAlignment></HeaderStyle></Column1></Columns><GroupCondition ID=\"\" />" +
				"</RootTable><ImageList.ColorDepth>Depth32Bit</ImageList.ColorDepth><ImageList.ImageSize>16, 16</ImageList.ImageSize><ImageList.ImageStream Reference=\"GridEXLayoutData.ImageList.ImageStream\" /><ImageList.TransparentColor>Transparent</ImageList.TransparentColor></GridEXLayoutData>";
			this.grdData.DesignTimeLayout = grdData_DesignTimeLayout;
			this.grdData.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.grdData.FocusCellFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(157)), ((System.Byte)(185)), ((System.Byte)(214)));
			this.grdData.FocusCellFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(39)), ((System.Byte)(84)), ((System.Byte)(129)));
			this.grdData.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grdData.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(172)), ((System.Byte)(186)));
			this.grdData.GroupByBoxInfoFormatStyle.FontName = "Tahoma";
			this.grdData.GroupByBoxInfoFormatStyle.FontSize = 8F;
			this.grdData.GroupByBoxInfoFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grdData.GroupRowFormatStyle.BackColor = System.Drawing.Color.Silver;
			this.grdData.HeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
			this.grdData.HeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(100)), ((System.Byte)(139)));
			this.grdData.HeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			this.grdData.Name = "grdData";
			this.grdData.RowFormatStyle.BackColor = System.Drawing.Color.White;
			this.grdData.SelectedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(205)), ((System.Byte)(234)));
			this.grdData.SelectedFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(39)), ((System.Byte)(84)), ((System.Byte)(129)));
			this.grdData.TableHeaderFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.grdData.TableHeaderFormatStyle.ForeColor = System.Drawing.Color.White;
			// 
			// TunedGridWithIcon
			// 
            this.Name = "TunedGridWithIcon";

			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			this.ResumeLayout(false);

		}


    }
}
