/*
 * Hosts a PropertyGrid beneath a bold label for editing one SchemeItem. Assigning SchemeItem sets
 * the label to the item's display name and rebuilds the grid's tabs through the configurator. Only
 * after that does it select the item, falling back to the system tab when no tab could be
 * configured.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
	/// <summary>
	/// Description of TemplateSchemeModelSchemeItemPropertyPage.
	/// </summary>
	public class SchemeItemPropertyPage : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PropertyGrid pgTemplateScheme;
		private System.Windows.Forms.Label lblSchemeItemName;
        PropertyGridForTemplateSchemeItemConfigurator propertyGridConfigurator = new PropertyGridForTemplateSchemeItemConfigurator();

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SchemeItemPropertyPage()
		{
			InitializeComponent();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region
		private void InitializeComponent()
		{
            this.pgTemplateScheme = new System.Windows.Forms.PropertyGrid();
            this.lblSchemeItemName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pgTemplateScheme
            // 
            this.pgTemplateScheme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pgTemplateScheme.CommandsVisibleIfAvailable = true;
            this.pgTemplateScheme.LargeButtons = false;
            this.pgTemplateScheme.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgTemplateScheme.Location = new System.Drawing.Point(0, 32);
            this.pgTemplateScheme.Name = "pgTemplateScheme";
            this.pgTemplateScheme.Size = new System.Drawing.Size(200, 152);
            this.pgTemplateScheme.TabIndex = 0;
            this.pgTemplateScheme.Text = "PropertyGrid";
            this.pgTemplateScheme.ViewBackColor = System.Drawing.SystemColors.Window;
            this.pgTemplateScheme.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // lblSchemeItemName
            // 
            this.lblSchemeItemName.AutoSize = true;
            this.lblSchemeItemName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblSchemeItemName.Location = new System.Drawing.Point(0, 8);
            this.lblSchemeItemName.Name = "lblSchemeItemName";
            this.lblSchemeItemName.Size = new System.Drawing.Size(0, 16);
            this.lblSchemeItemName.TabIndex = 1;
            // 
            // SchemeItemPropertyPage
            // 
            this.Controls.Add(this.lblSchemeItemName);
            this.Controls.Add(this.pgTemplateScheme);
            this.Name = "SchemeItemPropertyPage";
            this.Size = new System.Drawing.Size(200, 184);
            this.ResumeLayout(false);

        }
		#endregion
		public void BuildTest()
		{
		}

		/// <summary>
		/// Reads back the grid's current selection, cast to SchemeItem.
		/// </summary>
		public SchemeItem SchemeItem
		{
			get
			{
				return (SchemeItem)this.pgTemplateScheme.SelectedObject;
			}
			set
			{
				try
				{
					// A null item clears the label but leaves ShowedTabs as the previous
					// assignment set it.
					if ( value == null )
					{
						this.lblSchemeItemName.Text = "";
					}
					else
					{
						this.lblSchemeItemName.Text = value.DislpayName;
						propertyGridConfigurator.ShowedTabs = PropertyTabTypes.String | PropertyTabTypes.Typified;
		            }

					// The selection is cleared before reconfiguring so the tabs are rebuilt with
					// no object attached; the new object is selected afterwards.
					this.pgTemplateScheme.SelectedObject = null;
					propertyGridConfigurator.Configure(this.pgTemplateScheme);
					// If the String and Typified tabs produced none, the System tab is used so the
					// grid still shows something; exceptions in this block are caught and
					// discarded, so the setter never throws.
					if (this.pgTemplateScheme.PropertyTabs.Count == 0)
					{
						propertyGridConfigurator.ShowedTabs = PropertyTabTypes.System;
						propertyGridConfigurator.Configure(this.pgTemplateScheme);
					}
                                            
					this.pgTemplateScheme.SelectedObject = value;
				}
				catch (Exception)
                {
				}
			}
		}
	}
}
