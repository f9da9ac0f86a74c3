using System;
using System.Collections;
using System.Text;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Path utilities for paths whose parts are separated by a given character.
	/// </summary>
	public class SeparatedPath
	{
		private char separatorChar;

		public SeparatedPath(char separatorChar)
		{
			this.separatorChar = separatorChar;
		}

		/// <summary>
		/// The parts of the path; empty parts (leading, trailing or doubled separators) are left out.
		/// </summary>
		public string[] BreakAParts(string path)
		{
			if (path == null)
				return new string[0];
			ArrayList parts = new ArrayList();
			foreach (string part in path.Split(separatorChar))
			{
				if (part.Length != 0)
					parts.Add(part);
			}
			return (string[])parts.ToArray(typeof(string));
		}

		/// <summary>
		/// The last part of the path.
		/// </summary>
		public string GetName(string path)
		{
			string[] parts = BreakAParts(path);
			return parts.Length == 0 ? string.Empty : parts[parts.Length - 1];
		}

		/// <summary>
		/// The path without its last part.
		/// </summary>
		public string GetPathWithOutName(string path)
		{
			string[] parts = BreakAParts(path);
			return CreatePath(parts, 0, Math.Max(0, parts.Length - 1), IsRooted(path));
		}

		public string CreatePath(string[] pathParts)
		{
			return CreatePath(pathParts, 0, pathParts.Length);
		}

		/// <summary>
		/// Joins the parts from <paramref name="startIndex"/> up to, not including, <paramref name="endIndex"/>.
		/// </summary>
		public string CreatePath(string[] pathParts, int startIndex, int endIndex)
		{
			return CreatePath(pathParts, startIndex, endIndex, false);
		}

		/// <summary>
		/// Joins the parts from <paramref name="startIndex"/> up to, not including, <paramref name="endIndex"/>,
		/// starting with the separator when <paramref name="hasStartSeparator"/> is set.
		/// </summary>
		public string CreatePath(string[] pathParts, int startIndex, int endIndex, bool hasStartSeparator)
		{
			StringBuilder sb = new StringBuilder();
			if (hasStartSeparator)
				sb.Append(separatorChar);
			for (int i = startIndex; i < endIndex; i++)
			{
				if (i > startIndex)
					sb.Append(separatorChar);
				sb.Append(pathParts[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Combines the base path with the relative one: a relative path starting with the separator
		/// stands alone, "." stays and ".." goes one part up.
		/// </summary>
		public string Combine(string basePath, string relativePath)
		{
			if (relativePath == null || relativePath.Length == 0)
				return basePath;
			if (basePath == null || basePath.Length == 0 || IsRooted(relativePath))
				return relativePath;
			ArrayList parts = new ArrayList(BreakAParts(basePath));
			foreach (string part in BreakAParts(relativePath))
			{
				if (part == ".")
					continue;
				if (part == "..")
				{
					if (parts.Count > 0)
						parts.RemoveAt(parts.Count - 1);
					continue;
				}
				parts.Add(part);
			}
			return CreatePath((string[])parts.ToArray(typeof(string)), 0, parts.Count, IsRooted(basePath));
		}

		private bool IsRooted(string path)
		{
			return path != null && path.Length > 0 && path[0] == separatorChar;
		}
	}
}
