/*
 * Shows one of two images according to CurrentState, which starts as Disabled; assigning either
 * image updates the display only when that image belongs to the current state.
 */
using System.Drawing;

namespace ZalmeLin.Framework.Components
{
	public class PictureBox2States : System.Windows.Forms.PictureBox
	{
		private Image enabledImage;
		private Image disabledImage;
		private PictureState currentState =	PictureState.Disabled;

		public PictureBox2States()
		{
			Size=new System.Drawing.Size(25,28);
		}
		public Image EnabledImage
		{
			get { return enabledImage; }
			set
			{
				// A null image is ignored, so a stored image can't be cleared through this
				// property.
				if (value == null)
					return;
				enabledImage = value;
				if (currentState== PictureState.Enabled)
					Image =EnabledImage;
			}
		}
		public Image DisabledImage
		{
			get { return disabledImage; }
			set 
			{
				if (value == null)
					return;
				disabledImage = value;
				if (currentState==PictureState.Disabled)
					Image=DisabledImage;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public new Image Image
		{
			get	{return base.Image;}
			set	{base.Image=value;}
		}
		[System.ComponentModel.Browsable(false)]
		public PictureState CurrentState
		{
			get     		{return currentState;	}
			set     
			{ 
				currentState =value;
				// If the image for the new state was never set, the display becomes empty.
				Image=(currentState==PictureState.Disabled)
					? DisabledImage
					: EnabledImage;
			}
		}
	}
}
