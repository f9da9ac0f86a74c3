/*
 * Represents content block pattern paths as '/'-separated strings, passing path work to
 * AbstractPath with one SeparatedPath shared by every instance.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.WebsiteManagement;


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ContentBlockPatternPath : AbstractPath
	{
		public ContentBlockPatternPath( string path ) : base( path )
		{		
		}

		public ContentBlockPatternPath( ContentBlockPatternPath basePath, string subpath ) : base( basePath, subpath )
		{		
		}

		protected override SeparatedPath Impl 
		{ 
			get { return impl; } 
		}

		/// <summary>
		/// Hides the base method so callers get the derived type without casting it themselves.
		/// </summary>
		public new ContentBlockPatternPath RemoveLast()
		{
			return (ContentBlockPatternPath) base.RemoveLast();
		}

		// implementation
		public static readonly char SeparatorChar = '/';
		public static readonly string Separator = new String( SeparatorChar, 1 );
		/// <summary>
		/// Declared after SeparatorChar because static initializers run in textual order, so the
		/// separator is already '/' when this runs.
		/// </summary>
		static private SeparatedPath impl = new SeparatedPath(SeparatorChar);	
	}
}
