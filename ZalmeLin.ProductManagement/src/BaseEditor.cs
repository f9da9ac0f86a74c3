/*
 * Base editor control that restores grid layouts when it loads and configures grid columns from
 * resources. On load it runs a subclass hook, then walks the whole control tree and applies each
 * GridEX's saved layout from the registry under RegistryPath. Saving walks the same tree. Column
 * captions, visibility, formats and positions come from resource strings in the model's assembly,
 * where a lookup that returns its own key means no entry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement
{
	public class BaseEditor : UiPart
	{
		protected System.Windows.Forms.ImageList ilMain;
		private System.ComponentModel.IContainer components;

		public BaseEditor()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseEditor));
			this.ilMain = new System.Windows.Forms.ImageList(this.components);
			// 
			// ilMain
			// 
			this.ilMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ilMain.ImageSize = new System.Drawing.Size(16, 16);
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			this.ilMain.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// BaseEditor
			// 
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "BaseEditor";
			this.Size = new System.Drawing.Size(328, 208);
		}
		#endregion

		protected virtual void FixDotNetBugs()
		{}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Runs before RestoreLayout, so subclass adjustments are in place before saved layouts
			// are applied.
			FixDotNetBugs();

			RestoreLayout();
		}

		/// <summary>
		/// Saves the current grid layouts to the registry.
		/// </summary>
		public void ForceSaveLayout()
		{
			SaveLayout();
		}

		protected virtual void SaveLayout()
		{
			FindGridAndSaveLayout(this);
		}

		/// <summary>
		/// Loads the last saved grid layouts from the registry.
		/// </summary>
		public void ForceRestoreLayout()
		{
			RestoreLayout();
		}

		protected virtual void RestoreLayout()
		{
			FindGridAndRestoreLayout(this);
		}

		protected void FindGridAndSaveLayout(Control parent)
		{
			// Recurses into every child, so grids nested inside panels or tabs are also found.
			foreach (Control c in parent.Controls)
			{
				if (c is GridEX)
				{
					ZalmeLin.Framework.CommonUtils.RegUtils.SaveGridLayout((GridEX)c, RegistryPath);
				}
				FindGridAndSaveLayout(c);
			}
		}

		protected void FindGridAndRestoreLayout(Control parent)
		{
            // Only restore checks DesignMode, so the designer never applies registry layouts.
            if (DesignMode) return;
			
			foreach (Control c in parent.Controls)
			{
				if (c is GridEX)
				{
					ZalmeLin.Framework.CommonUtils.RegUtils.RestoreGridLayout((GridEX)c, RegistryPath);
				}
				FindGridAndRestoreLayout(c);
			}
		}
		
		protected virtual void ReadInitialGridSettings(GridEX grid, object model, bool sortAllowed, bool groupAllowed)
		{
			int visibleColumnCounter=0;
			
			// Read captions and visibility
			foreach (GridEXColumn col in grid.RootTable.Columns)
			{
				// Keys are lowercased, for example root table "Products" and column "Name" give
				// "products.name".
				string searchKey = string.Format("{0}.{1}", grid.RootTable.Key.ToLower(), col.Key.ToLower());
				string valueFromResource = ResourceMgr.GetRS(
					System.Reflection.Assembly.GetAssembly(model.GetType()),
					searchKey);
				
				col.Caption = (valueFromResource!=searchKey) ? valueFromResource : col.Caption;
				// A column with no caption resource is hidden, so only columns listed in resources
				// show.
				col.Visible = valueFromResource!=searchKey;
				col.AllowSort = sortAllowed;
				col.FormatString = GetGridColumnFormat(searchKey, model);

				if (col.Visible) visibleColumnCounter++;
			}
			
			// The group-by box appears only with more than two visible columns: two visible
			// columns keep it hidden.
			grid.GroupByBoxVisible = groupAllowed && visibleColumnCounter>2;
		}

		protected static int GetGridColumnPosition(string columnKey, object model)
		{
			string searchKey = columnKey + ".position";
			string result = ResourceMgr.GetRS(
				System.Reflection.Assembly.GetAssembly(model.GetType()),
				searchKey);
			
			// A missing entry gives position 0. A non-numeric resource value makes Convert.ToInt32
			// throw.
			return Convert.ToInt32(result != searchKey ? result : "0");
		}
		protected static string GetGridColumnFormat(string columnKey, object model)
		{
			string searchKey = columnKey + ".format";
			string result = ResourceMgr.GetRS(
				System.Reflection.Assembly.GetAssembly(model.GetType()),
				searchKey);
			
			// A missing format resource yields an empty format string.
			return result != searchKey ? result : "";
		}
		
	}
}
