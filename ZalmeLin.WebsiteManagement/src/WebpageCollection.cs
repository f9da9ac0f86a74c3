/*
 * Holds the child pages of one owner page. Registration makes each inserted page share the owner's
 * template. Add, Insert and Remove first call AsynchronizedManager.BreakAll, then change the list,
 * then notify the owning website when one is reachable. Lookups match children by Id, normalized
 * name or PublishName. Two views filter the children by the visibility flags of their patterns.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Asynchronized;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement
{
	/// <summary>	 
	/// Webpage collection.
	/// </summary>
	public class WebpageCollection : ListEntityObject, IWebpageCollection
	{
		#region IWebpageCollection
		public WebpageCollection(Webpage owner) : base (typeof (Webpage), true)
		{
			SetOwner(owner);
		}

		protected IWebpage Owner
		{
			get	{ return (IWebpage)GetOwner();}
		}
		protected override void RegistryItem (object item)
		{
			base.RegistryItem (item);
			IWebpage webpage = (IWebpage)item;
			// A page without a template adopts the owner's template. A page with a different
			// template is rejected with ArgumentException.
			if (webpage.Template == null)
			{
				webpage.Template = Owner.Template;
			}
			else if (webpage.Template != Owner.Template)
			{
				throw new ArgumentException ("Inserted page has another template. Owner template \"" + Owner.Template +
					"\" inserted block template \"" + webpage.Template + "\"");
			}
		}
		#endregion

		#region
		public IWebpage this[int index]
		{
			get{ return (Webpage)InternalGetItem (index);}
		}

		public Website OwnerWebsite
		{
			get	{ 
				if (Owner == null)
					return null;
				return (Website)Owner.Website;
			}
		}
		#endregion

		#region	Modification	
		public int Add (IWebpage page)
		{
			// Unlike Insert and Remove, Add notifies the website of the new page but does not ask
			// it to reset previews.
			AsynchronizedManager.BreakAll ();
			page.Remove ();
			int result = InternalAdd (page);
			Website website = OwnerWebsite;
			if (website != null)
				website.NotifyWebpageAdded (page);
			return result;
		}
		
		public void Remove (IWebpage page)
		{
			// The index is read before removal because it is passed to NotifyWebpageRemoved after
			// the page has left the list.
			int index = page.Index;
			AsynchronizedManager.BreakAll ();
			InternalRemove (page);
			Website website = OwnerWebsite;
			if (website != null)
			{
				website.NotifyWebpageRemoved (page, this.Owner, index);
				website.NotifyResetWebsitePreviews ();
			}
		}
		
		public void Insert (int index, IWebpage page)
		{
			AsynchronizedManager.BreakAll ();
			page.Remove ();
			InternalInsert (index, page);
			Website website = OwnerWebsite;
			if (website != null)
			{
				website.NotifyWebpageAdded (page);
				website.NotifyResetWebsitePreviews ();
			}
		}
		#endregion

		#region Lookup
		public int IndexOf(IWebpage page)
		{
			return InternalIndexOf (page);			
		}

		/// <summary>
		/// Names are normalized before comparing. The page itself is skipped by Id, so keeping its
		/// own name is not a conflict.
		/// </summary>
		public bool HasUnconflictedName (IWebpage page)
		{
			string name = NamingUtils.NormalizeName (page.Name);
			foreach (IWebpage child in this)
			{				
				if (child.Id != page.Id  && name.Equals (NamingUtils.NormalizeName (child.Name)))
					return false;
			}
			return true;
		}

		public string CreateUnconflictedName (string baseName)
		{
			// Raw names are collected here, not the normalized names used by HasUnconflictedName.
			// A later child with the same name overwrites the earlier entry.
			Hashtable names = new Hashtable ();
			foreach (IWebpage child in this)
			{
				names[child.Name] = child;
			}
			return NamingUtils.CreateUnconflictedName (names, baseName);
		}

		public Webpage FindWebpgage(string name)
		{
			foreach (Webpage child in this)
			{
				// This matches PublishName, not Name, and returns the first match. A null name
				// throws NullReferenceException.
				if (name.Equals(child.PublishName))
					return child;
			}
			return null;
		}

		public Webpage this [string name]
		{
			get
			{
				Webpage result = FindWebpgage (name);
				// Unlike FindWebpgage, the indexer throws IndexOutOfRangeException instead of
				// returning null.
				if (result == null)
					throw new IndexOutOfRangeException ("Webpage with name \"" + name + "\".");
				return result;
			}
		}
		#endregion

		#region	IWebpageCollection		
		public System.Collections.IEnumerable LocalUserVisibleChildren
		{
			// Each read builds a new wrapper over a fresh enumerator of the children.
			get	{ return new LocalUserChildrenEnumerable (GetEnumerator(), PatternVisibilities.LocalUserVisible);}
		}

		public System.Collections.IEnumerable BrowsableChildren
		{
			get	{ return new LocalUserChildrenEnumerable (GetEnumerator(), PatternVisibilities.Browsable);}
		}
		#endregion

		/// <summary>
		/// This wrapper is both the sequence and its enumerator. GetEnumerator resets the children
		/// and returns the same object, so two loops over one wrapper share a single position.
		/// </summary>
		private class LocalUserChildrenEnumerable:IEnumerable, IEnumerator
		{
			private IEnumerator children;
			private PatternVisibilities visibility;

			public LocalUserChildrenEnumerable (IEnumerator children, PatternVisibilities visibility)
			{
				this.children = children;
				this.visibility = visibility;
			}
			
			public object Current
			{
				get	{ return children.Current; }
			}
			
			public bool MoveNext()
			{
				while (children.MoveNext())
				{
					Webpage child = (Webpage)Current;
					// A child is yielded when its pattern's visibility shares any flag bit with
					// the requested visibility.
					if ((child.Pattern.Visibility & visibility) != 0)
						return true;
				}
				return false;
			}
			
			public void Reset()
			{
				children.Reset ();
			}
			
			public IEnumerator GetEnumerator()
			{
				children.Reset ();
				return this;
			}
		}
	}
}
