using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ZalmeLin.Framework.EditFlow.TaskTips
{
	/// <summary>
	/// A control that draws a vertical color gradient.
	/// </summary>
	public class GradientBar : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Color firstColor = Color.FromArgb(209,209,209); 
		private Color secondColor = Color.FromArgb(142,142,142);
		private LinearGradientBrush backBrush;

		/// <summary>
		/// Default constructor
		/// </summary>
		public GradientBar()
		{
			UpdateBrush();
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Renew the brush.
		/// </summary>
		private void UpdateBrush()
		{
			if(backBrush != null)
			{
				backBrush.Dispose();
			}
			backBrush=new LinearGradientBrush(this.ClientRectangle,firstColor,secondColor,LinearGradientMode.Vertical);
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
				if(backBrush != null)
				{
					backBrush.Dispose();
					backBrush = null;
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
			// 
			// GradientBar
			// 
			this.Name = "GradientBar";
			this.Size = new System.Drawing.Size(344, 19);

		}
		#endregion

		#region Overloaded methods

		/// <summary>
		/// Does the painting of the control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			e.Graphics.FillRectangle(backBrush,this.ClientRectangle);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			UpdateBrush();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			UpdateBrush();
		}

		#endregion

		#region Public Properties
		public Color FirstColor
		{
			get { return firstColor; }
			set 
			{ 
				firstColor = value; 
				UpdateBrush();
			}
		}
		public Color SecondColor
		{
			get { return secondColor; }
			set 
			{ 
				secondColor = value; 
				UpdateBrush();
			}
		}
		#endregion
	}
}
