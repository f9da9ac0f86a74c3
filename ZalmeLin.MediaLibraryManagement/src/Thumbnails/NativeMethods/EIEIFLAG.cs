/*
 * Option bits passed through IExtractImage.GetLocation pdwFlags.
 */
namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	public enum EIEIFLAG
	{
		/// <summary>
		/// Bits combine; for example, IEIFLAG_ASPECT | IEIFLAG_QUALITY is 0x0204.
		/// </summary>
		IEIFLAG_ASYNC		=	0x0001,
		IEIFLAG_CACHE		=	0x0002,
		IEIFLAG_ASPECT		=	0x0004,
		IEIFLAG_OFFLINE		=	0x0008,
		IEIFLAG_GLEAM		=	0x0010,
		IEIFLAG_SCREEN		=	0x0020,
		IEIFLAG_ORIGSIZE	=	0x0040,
		IEIFLAG_NOSTAMP		=	0x0080,
		IEIFLAG_NOBORDER	=	0x0100,
		IEIFLAG_QUALITY		=	0x0200
	}
}
