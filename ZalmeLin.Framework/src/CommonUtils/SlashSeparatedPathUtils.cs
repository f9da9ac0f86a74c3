using System;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Slash separated path utilities (server paths), like BackSlashSeparatedPathUtils with '/'.
	/// </summary>
	public class SlashSeparatedPathUtils
	{
		/// <summary>
		/// The separator character used.
		/// </summary>
		public static readonly char SeparatorChar = '/';

		/// <summary>
		/// A string containing the separator character.
		/// </summary>
		public static readonly string Separator = new String(SeparatorChar, 1);

		private static SeparatedPath SeparatedPath = new SeparatedPath(SeparatorChar);

		public static string[] BreakAParts(string path)
		{
			return SeparatedPath.BreakAParts(path);
		}

		public static string CreatePath(string[] pathParts, int startIndex, int endIndex)
		{
			return SeparatedPath.CreatePath(pathParts, startIndex, endIndex);
		}

		public static string Combine(string basePath, string relativePath)
		{
			return SeparatedPath.Combine(basePath, relativePath);
		}
	}
}
