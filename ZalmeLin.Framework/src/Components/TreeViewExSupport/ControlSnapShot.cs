/*
 * Copies a rectangle of a control's current pixels into a managed Bitmap with GDI BitBlt, and
 * later blits it back to the same spot. MakeSnapShot calls Reset first, so only one snapshot and
 * control are held at a time. RestoreSnapShot does nothing until a snapshot exists. All three
 * methods lock the instance. Where the Windows GDI isn't there, no pixels are copied: restoring
 * makes the control repaint the rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using ZalmeLin.Framework.Components.TreeViewExSupport;

namespace ZalmeLin.Framework.Components.TreeViewExSupport
{
	/// <summary>
	/// Summary description for ControlSnapShot.
	/// </summary>
	public class ControlSnapShot : IDisposable
	{
		private Bitmap snapShot = null;
		/// <summary>
		/// Client coordinates on the control: X,Y is where copying starts and Width,Height is the
		/// bitmap size, so (10,20,100,16) covers columns 10 to 109.
		/// </summary>
		private Rectangle spanShotBounds = Rectangle.Empty;
		private Control control = null;

		public ControlSnapShot()
		{			
		}

		~ControlSnapShot()
		{
			this.Dispose();
		}

		public void MakeSnapShot( Control control, Rectangle spanShotBounds )
		{
			lock( this )
			{				
				this.Reset();
				this.control = control;
				this.spanShotBounds = spanShotBounds;

				// Without the Windows GDI the area is repainted by the control instead of copied back.
				if( Environment.OSVersion.Platform != PlatformID.Win32NT )
					return;

				using( Graphics graphics = control.CreateGraphics() )
				{
					IntPtr dc = graphics.GetHdc();
					IntPtr bmp = GdiApi.CreateCompatibleBitmap( dc, spanShotBounds.Width, spanShotBounds.Height );
					IntPtr memoryDC = GdiApi.CreateCompatibleDC( dc );
					// The original object is reselected before DeleteDC, so the memory DC is never
					// deleted while it still holds bmp.
					IntPtr old = GdiApi.SelectObject( memoryDC, bmp );
					GdiApi.BitBlt( memoryDC, 0, 0, spanShotBounds.Width, spanShotBounds.Height, dc, spanShotBounds.X, spanShotBounds.Y, GdiApi.SRCCOPY ); 
					GdiApi.SelectObject( memoryDC, old );
					GdiApi.DeleteDC( memoryDC );

					try
					{
						this.snapShot = Image.FromHbitmap( bmp );
					}
					finally
					{
						// Runs even if conversion throws, so the GDI bitmap and the control's DC
						// are always released.
						GdiApi.DeleteObject( bmp );
						graphics.ReleaseHdc( dc );
					}
				}
			}
		}

		public void RestoreSnapShot()
		{			
			lock( this )
			{
				if( this.snapShot == null && this.control != null && Environment.OSVersion.Platform != PlatformID.Win32NT )
				{
					this.control.Invalidate( this.spanShotBounds );
					this.control.Update();
					return;
				}
				if( this.snapShot == null )
					return;

				using( Graphics graphics = this.control.CreateGraphics() )
				{
					IntPtr dc = graphics.GetHdc();					

					IntPtr backup = this.snapShot.GetHbitmap();
					IntPtr memoryDC = GdiApi.CreateCompatibleDC( dc );
					IntPtr old = GdiApi.SelectObject( memoryDC, backup );

					GdiApi.BitBlt( dc, this.spanShotBounds.X, this.spanShotBounds.Y, this.spanShotBounds.Width, this.spanShotBounds.Height, memoryDC, 0, 0, GdiApi.SRCCOPY ); 
					GdiApi.SelectObject( memoryDC, old );
					GdiApi.DeleteDC( memoryDC );
					GdiApi.DeleteObject( backup );

					graphics.ReleaseHdc( dc );
				}
			}

		}		
	
		public void Reset()
		{
			lock( this )
			{
				this.control = null;

				if( this.snapShot != null )
				{
					this.snapShot.Dispose();
					this.snapShot = null;
				}

				spanShotBounds = Rectangle.Empty;
			}
		}
		#region Membros de IDisposable

		public void Dispose()
		{		
			Reset();			
			GC.SuppressFinalize( this );
		}

		#endregion
	}
}
