using System;
using System.IO;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Provides backslash separated path utilities, used for functionality, i.e. IRepository, or
    /// ICompositeItem
	/// </summary>
	public class BackSlashSeparatedPathUtils
	{
        /// <summary>
        /// The separator character used.
        /// </summary>
        public static readonly char SeparatorChar = '\\';

        /// <summary>
        /// A string containing the separator character. 
        /// </summary>
        public static readonly string Separator = new String(SeparatorChar, 1);

        /// <summary>
        /// Path utility working with the backslash separator. 
        /// </summary>
        private static SeparatedPath SeparatedPath = new SeparatedPath(SeparatorChar);

        /// <summary>
        /// Break a (root) path into its constituent parts.
        /// </summary>
        /// <param name="path">the (root) path to break into its parts.</param>
        /// <returns>an array of strings representing the path in its parts.</returns>
        public static string[] BreakAParts(string path)
        {
            return SeparatedPath.BreakAParts(path);
        }

        /// <summary>
        /// Get the Name 
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetName(string path)
        {
            return SeparatedPath.GetName(path);
        }

        /// <summary>
        /// Gets the path without its last part. 
        /// </summary>
        /// <param name="path">to break.</param>
        /// <returns>the name of path without the name itself.</returns>
        public static string GetPathWithOutName(string path)
        {
            return SeparatedPath.GetPathWithOutName(path);
        }

        /// <summary>
        /// Creates a path from the given parts. 
        /// </summary>
        /// <param name="pathParts">what to create path from.</param>
        /// <returns></returns>
        public static string CreatePath(string[] pathParts)
        {
            return SeparatedPath.CreatePath(pathParts);
        }

        /// <summary>
        /// Creates a path from the given range of parts. 
        /// </summary>
        /// <param name="pathParts"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static string CreatePath(string[] pathParts, int startIndex, int endIndex)
        {
            return SeparatedPath.CreatePath(pathParts, startIndex, endIndex);
        }

        /// <summary>
        /// With the start seperator if needed ...
        /// </summary>
        /// <param name="pathParts"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="hasStartSeparator"></param>
        /// <returns></returns>
        public static string CreatePath(string[] pathParts, int startIndex, int endIndex, bool hasStartSeparator)
        {
            return SeparatedPath.CreatePath(pathParts, startIndex, endIndex, hasStartSeparator);
        }
        
        /// <summary>
        /// This one is a bit complex - combines the basePath and relativePath.
        /// This uri suppports the separator paths and bi-directional navigation, meaning '../' is also a valid string.
        /// </summary>
        /// <param name="basePath"></param>
        /// <param name="relativePath"></param>
        /// <returns></returns>
        public static string Combine(string basePath, string relativePath)
        {
            return SeparatedPath.Combine(basePath, relativePath);
        }
	}
}
