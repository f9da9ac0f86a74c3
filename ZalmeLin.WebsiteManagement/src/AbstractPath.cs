/*
 * Holds a path as an ordered list of string parts; the subclass's Impl does the splitting and
 * joining. Parts come either from splitting one string or from copying a base path's parts and
 * appending a split subpath. ToString joins every part, and RemoveLast builds a new instance of
 * the same concrete type from all parts but the last.
 */
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.WebsiteManagement
{
	public abstract class AbstractPath: IEnumerable
	{
		private ArrayList pathParts = new ArrayList();

		public AbstractPath( string path )
		{
			pathParts = new ArrayList( Impl.BreakAParts( path ) );
		}

		public AbstractPath( AbstractPath basePath, string subpath )
		{
			pathParts = new ArrayList( basePath.pathParts );
			pathParts.AddRange( Impl.BreakAParts( subpath ) );
		}

		public override string ToString()
		{
			return Impl.CreatePath( (string[])pathParts.ToArray(typeof(string)) );
		}

		protected abstract SeparatedPath Impl
		{
			get;
		}

		public IEnumerator GetEnumerator()
		{
			return pathParts.GetEnumerator();
		}

		public string this[ int n ]
		{
			get { return (string) pathParts[ n ]; }
		}

		public int Length
		{
			get { return pathParts.Count; }
		}

		public AbstractPath RemoveLast()
		{
			// For parts a, b, c this joins only parts 0 and 1, so the result is the path built
			// from a and b.
			string path = Impl.CreatePath( (string[])pathParts.ToArray(typeof(string)), 0, pathParts.Count - 1 );
			// The shortened path string is passed as the only constructor argument of the runtime
			// type.
			return (AbstractPath) ReflectionUtils.CreateObject( GetType(), new object[] { path } );
		}
	}
}
