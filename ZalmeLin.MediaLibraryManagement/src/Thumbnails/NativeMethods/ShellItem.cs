/*
 * Wraps one shell item, a PIDL relative to a ShellFolder, and turns it into a preview image.
 * CreateThumbnailImage first asks the folder for an IExtractImage object sized to the folder's
 * DesiredThumbnailSize. If any step of that throws, it asks for an IExtractIcon instead and
 * centres the icon on a transparent bitmap; if that also fails, it writes the exception message in
 * red onto the bitmap. The item owns its PIDL and frees it through the folder's allocator on
 * Dispose. A null folder reference marks it disposed, so Path and CreateThumbnailImage throw
 * ObjectDisposedException afterwards, and Name fails too because it goes through Path.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using NLog;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	/// <summary>
	/// ShellItem
	/// </summary>
	public class ShellItem : IDisposable
	{
		//======================================================================
		// VARIABLES
		//======================================================================
		private static Logger Logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Interface IDs passed to GetUIObjectOf; GenerateGuidForType returns the Guid attribute
		/// declared on each interop interface type, so these match the shell's interface IDs.
		/// </summary>
		private static Guid IidExtractImage = Marshal.GenerateGuidForType(typeof(IExtractImage));
		private static Guid IidExtractIcon = Marshal.GenerateGuidForType(typeof(IExtractIcon));
		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);
		private ShellFolder shellFolder;
		/// <summary>
		/// Child PIDL owned by this item; Dispose frees it once and then sets it to zero.
		/// </summary>
		private IntPtr pidl;

		//======================================================================
		public ShellItem(ShellFolder shellFolder, IntPtr pidl)
		{
			// A null folder is rejected here because a null shellFolder field is what IsDisposed
			// treats as disposed.
			if (shellFolder == null)
			{
				throw new ArgumentNullException("shellFolder");
			}
			this.shellFolder = shellFolder;
			this.pidl = pidl;
		}

		//======================================================================
		~ShellItem()
		{
			// Frees the PIDL when the owner never called Dispose; Dispose returns early if already
			// disposed.
			Dispose();
		}

		//======================================================================
		/// <summary>
		/// Gets the full path of this shell item.
		/// </summary>
		public string Path
		{
			get
			{
				this.CheckDisposed();
				STRRET str = new STRRET();
				// SHGDN_FORPARSING requests the parsing name, which for a file system item is its
				// full path; the STRRET result is then converted to a string.
				this.shellFolder.ComInterface.GetDisplayNameOf(this.pidl, ESHGDN.SHGDN_FORPARSING, ref str);
				string retVal;
				Api.StrRetToBSTR(ref str, this.pidl, out retVal);
				return retVal;
			}
		}

		//======================================================================
		private void CheckDisposed()
		{
			if (this.IsDisposed)
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}
		}

		//======================================================================
		private IUnknown GetUIObject(Guid guid)
		{
			IUnknown retVal = null;
			int reserved = 0;
			// Requests the interface for exactly one child, this item's PIDL, with no owner
			// window.
			this.shellFolder.ComInterface.GetUIObjectOf(IntPtr.Zero, 1, ref this.pidl, ref guid, out reserved, ref retVal);

			// Throwing here, rather than returning null, lets CreateThumbnailImage's catch move on
			// to the icon fallback.
			if (retVal == null)
			{
				throw new NullReferenceException("IExtractImage is null");
			}

			return retVal;
		}

		//======================================================================
		public void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}
			if (this.pidl != IntPtr.Zero)
			{
				this.shellFolder.Allocator.Free(this.pidl);
				this.pidl = IntPtr.Zero;
			}
			// Clearing the folder is what flips IsDisposed, so a second Dispose or the finalizer
			// does nothing.
			this.shellFolder = null;
			GC.SuppressFinalize(this);
		}

		//======================================================================
		private bool IsDisposed
		{
			get { return (this.shellFolder == null); }
		}

		//======================================================================
		public Image CreateThumbnailImage()
		{
			this.CheckDisposed();
			// The bare catch covers every failure of the image path, including GetUIObject
			// throwing, and retries with the icon path.
			try
			{
				return this.CreateThumbnailImageByExtractImage();
			}
			catch
			{
				return this.CreateThumbnailImageByExtractIcon();
			}
		}

		//======================================================================
		private Icon ExtractIcon()
		{
			IExtractIcon extractIcon = (IExtractIcon)this.GetUIObject(IidExtractIcon);
			try
			{
				StringBuilder iconFile = new StringBuilder(ShellConst.MAX_PATH, ShellConst.MAX_PATH);
				int iconIndex = -1;
				GIL_PWFLAGS flags = (GIL_PWFLAGS)0;
				extractIcon.GetIconLocation((GIL_UFLAGS)0, iconFile, iconFile.Capacity, ref iconIndex, ref flags);
				IntPtr largeIcon = IntPtr.Zero;
				IntPtr smallIcon = IntPtr.Zero;
				// Large size in the low 16 bits, small size in the high 16 bits.
				uint iconSize = ShellItem.CreateIconSize(48, 16);
				extractIcon.Extract(iconFile.ToString(), iconIndex, ref largeIcon, ref smallIcon, iconSize);
				try
				{
					Icon retVal = null;
					// The large icon is preferred; the small one is used only when no large handle
					// came back.
					if (largeIcon != IntPtr.Zero)
					{
						retVal = Icon.FromHandle(largeIcon);
					}
					else
					{
						if (smallIcon != IntPtr.Zero)
						{
							retVal = Icon.FromHandle(smallIcon);
						}
						else
						{
							throw new Exception("Icon not found.");
						}
					}
					// A clone is returned because the finally block below passes both raw handles
					// to DestroyIcon.
					return (Icon)retVal.Clone();
				}
				finally
				{
					if (largeIcon != IntPtr.Zero)
					{
						DestroyIcon(largeIcon);
					}
					if (smallIcon != IntPtr.Zero)
					{
						DestroyIcon(smallIcon);
					}
				}
			}
			finally
			{
				Marshal.ReleaseComObject(extractIcon);
			}
		}

		//======================================================================
		/// <remarks>
		/// Sometimes IExtractImage fails to extract image. In such case we can try extract icon.
		/// </remarks>
		private Image CreateThumbnailImageByExtractIcon()
		{
			// The canvas always has the folder's desired size, whatever the icon size turns out to
			// be.
			Bitmap image = new Bitmap(this.shellFolder.DesiredThumbnailSize.Width, this.shellFolder.DesiredThumbnailSize.Height, PixelFormat.Format32bppArgb);
			image.MakeTransparent(Color.Transparent);
			Graphics g = Graphics.FromImage(image);
			try
			{
				using (Icon icon = this.ExtractIcon())
				{
					IntPtr hdc = g.GetHdc();
					try
					{
						// Centres the icon: on a 96 by 96 canvas, a 48 by 48 icon is drawn at (24,
						// 24).
						Api.DrawIconEx(hdc, (image.Width - icon.Width) / 2, (image.Height - icon.Height) / 2, icon.Handle, 0, 0, 0, IntPtr.Zero, Api.DI_FLAGS.DI_MASK | Api.DI_FLAGS.DI_IMAGE | Api.DI_FLAGS.DI_COMPAT | Api.DI_FLAGS.DI_DEFAULTSIZE);
					}
					finally
					{
						g.ReleaseHdc(hdc);
					}
				}
			}
			catch (Exception e)
			{
				Logger.WarnException("CreateThumbnailImageByExtractIcon Failed", e);
				Logger.Warn("Shell Item: {0}", this.Path);
				// The error is drawn onto the canvas and the bitmap is still returned, so the
				// caller gets an image rather than an exception from this path.
				using (Font font = new Font("Tahoma", 8))
				{
					g.DrawString(e.Message, font, Brushes.Red, new RectangleF(0, 0, image.Width, image.Height));
				}
			}
			finally
			{
				g.Dispose();
			}
			return image;
		}

		//======================================================================
		private static uint CreateIconSize(int largeIconDimension, int smallIconDimension)
		{
			// Example: 48 and 16 give 48 + 16 * 65536 = 1048624.
			return (uint)(((int)(0xffff & largeIconDimension)) + ((int)(0xffff & smallIconDimension)) * 65536);
		}

		//======================================================================
		private Image CreateThumbnailImageByExtractImage()
		{
			IExtractImage extractedImage = (IExtractImage)this.GetUIObject(ShellItem.IidExtractImage);
			try
			{
				SIZE imageSize = new SIZE();
				imageSize.cx = shellFolder.DesiredThumbnailSize.Width;
				imageSize.cy = shellFolder.DesiredThumbnailSize.Height;

				StringBuilder location = new StringBuilder(ShellConst.MAX_PATH, ShellConst.MAX_PATH);
				int priority = 0;

				int requestedColorDepth = 32;
				// IEIFLAG_ASPECT travels in the in/out flags argument of GetLocation.
				EIEIFLAG flags = EIEIFLAG.IEIFLAG_ASPECT;
				int context = (int)flags;

				// GetLocation must run before Extract; it passes the desired size and a 32-bit
				// colour depth to the extractor.
				extractedImage.GetLocation(location, location.Capacity, ref priority, ref imageSize, requestedColorDepth, ref context);

				IntPtr hBmp = IntPtr.Zero;
				extractedImage.Extract(out hBmp);

				if (hBmp == IntPtr.Zero)
				{
					throw new NullReferenceException("IntPtr hBmp is null");
				}

				// Builds a GDI+ Bitmap from the handle the extractor returned.
				try
				{
					return Image.FromHbitmap(hBmp);
				}
				finally
				{
					Api.DeleteObject(hBmp);
				}
			}
			finally
			{
				Marshal.ReleaseComObject(extractedImage);
			}
		}

		//======================================================================
		public string Name
		{
			get
			{
				// Only the file name part of the parsing path is kept, in lower case.
				string name = System.IO.Path.GetFileName(this.Path);
				return name.ToLower();
			}
		}
	}
}
