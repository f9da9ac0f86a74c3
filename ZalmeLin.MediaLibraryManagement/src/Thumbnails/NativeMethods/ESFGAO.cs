/*
 * Attribute bits that IShellFolder.GetAttributesOf reads and returns (the shell's SFGAO_ values).
 */
using System;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	/// <summary>
	/// Flags lets the values be combined with bitwise OR, as GetAttributesOf reads and returns
	/// them, for example SFGAO_FOLDER | SFGAO_HASSUBFOLDER.
	/// </summary>
	[Flags()]
	public enum ESFGAO
	{
		SFGAO_CANCOPY           = 0x00000001,
		SFGAO_CANMOVE           = 0x00000002,
		SFGAO_CANLINK           = 0x00000004,
		SFGAO_CANRENAME         = 0x00000010,
		SFGAO_CANDELETE         = 0x00000020,
		SFGAO_HASPROPSHEET      = 0x00000040,
		SFGAO_DROPTARGET        = 0x00000100,
		SFGAO_LINK              = 0x00010000,
		SFGAO_SHARE             = 0x00020000,
		SFGAO_READONLY          = 0x00040000,
		SFGAO_HIDDEN            = 0x00080000,
		SFGAO_FILESYSANCESTOR   = 0x10000000,
		SFGAO_FOLDER            = 0x20000000,
		SFGAO_FILESYSTEM        = 0x40000000,
		/// <summary>
		/// 0x80000000 is above int.MaxValue, so unchecked casts it to the negative int that has
		/// only the top bit set.
		/// </summary>
		SFGAO_HASSUBFOLDER      = unchecked((int)0x80000000),
	}
}
