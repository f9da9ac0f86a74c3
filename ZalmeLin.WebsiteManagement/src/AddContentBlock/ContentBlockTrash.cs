/*
 * A trash-bin control that accepts layout items dragged from the page layout and removes them when
 * they are dropped. On drag enter and drag over, the same check sets the cursor effect. A single
 * item needs a parent and, when a task is attached, the task's approval. A container is accepted
 * only while its root is in move-items mode. On drop, the accepted item is removed from its
 * layout.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.TemplateManagement.LayoutControl;

namespace ZalmeLin.WebsiteManagement.AddContentBlock
{
	public class ContentBlockTrash : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pbPicture;
 		
		private AddContentBlockTask addRemoveContentBlockTask;

		private System.ComponentModel.Container components = null;
		
		public ContentBlockTrash() : base()
		{
			InitializeComponent();		
			// InitializeComponent runs first and sets the Control colour. This style must be
			// enabled before the transparent colour can replace it.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		[BrowsableAttribute(false)]
		public AddContentBlockTask AddRemoveContentBlockTask
		{
			get { return addRemoveContentBlockTask; }
			set { addRemoveContentBlockTask = value; }
		}

		/// <summary>
		/// Returns the item to delete, or null after setting the effect to None. A dragged item
		/// without a parent is refused.
		/// </summary>
		protected LayoutItem DrapDropToLayoutItem(DragEventArgs drgevent)
		{
			if (drgevent.Data.GetDataPresent(typeof(LayoutItem)))
			{
				LayoutItem item = (LayoutItem) drgevent.Data.GetData(typeof(LayoutItem));
				if (item.Parent != null)
				{
					if (AddRemoveContentBlockTask != null)
					{
						if (AddRemoveContentBlockTask.CanRemove(item))
						{
							drgevent.Effect = drgevent.AllowedEffect;
							return item;
						}
						else
						{
							drgevent.Effect = DragDropEffects.None;
							return null;
						}
					}
					else
					{
						// With no task attached, any item that has a parent is accepted.
						drgevent.Effect = drgevent.AllowedEffect;
						return item;
					}
				}
			}			
			else if (drgevent.Data.GetDataPresent(typeof(LayoutItemContainer)))
			{
				LayoutItemContainer container = (LayoutItemContainer) drgevent.Data.GetData(typeof(LayoutItemContainer));
				if (container.RootEditMode == LayoutEditMode.MoveItems)
				{
					drgevent.Effect = drgevent.AllowedEffect;
					return container;
				}
			}
			drgevent.Effect = DragDropEffects.None;
			return null;
		}

		#region Вспомогательный код. Не изменяйте содержимое этого метода в редакторе кода.
		private void InitializeComponent()
		{
		
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContentBlockTrash));
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pbPicture
            // 
            this.pbPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbPicture.Image = ((System.Drawing.Image)(resources.GetObject("pbPicture.Image")));
            this.pbPicture.Location = new System.Drawing.Point(0, 0);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(32, 32);
            this.pbPicture.TabIndex = 0;
            this.pbPicture.TabStop = false;
            // 
            // ContentBlockTrash
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pbPicture);
            this.Name = "ContentBlockTrash";
            this.Size = new System.Drawing.Size(32, 32);
            this.ResumeLayout(false);

        }

		#endregion
		
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			// The checks run again at drop time, so an item refused during the drag is not
			// removed.
			LayoutItem item = DrapDropToLayoutItem(drgevent);
			if (item != null)
			{
				item.Remove();
			}
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			DrapDropToLayoutItem(drgevent);
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			DrapDropToLayoutItem(drgevent);
		}
	}
}
