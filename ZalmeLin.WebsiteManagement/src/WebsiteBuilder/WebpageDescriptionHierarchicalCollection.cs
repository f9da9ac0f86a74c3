/*
 * Arranges page descriptions into a tree by BaseDescriptionId. A description whose base is already
 * in the tree becomes a child of it, and any other becomes a root. Lookup by id walks every root
 * depth-first.
 */
using System.Collections;

namespace ZalmeLin.WebsiteManagement.WebsiteBuilder
{	
	public class WebpageDescriptionHierarchicalCollection : IEnumerable
	{
		private IList hierarchicalCollection = new ArrayList();

		/// <summary>
		/// A single pass in list order, so a base description must come before the descriptions
		/// derived from it; otherwise the derived one becomes a root. A null base id matches an
		/// earlier description whose id is also null.
		/// </summary>
		public void CreateHierarchy(WebpageDescriptionCollection descriptions)
		{
			foreach( WebpageDescription description in descriptions )
			{
				WebpageDescription parent = GetDescriptionById(description.BaseDescriptionId);
				if (parent != null)
				{
					description.Parent = parent;
					parent.Children.Add(description);
				}
				else
				{
					this.Add(description);
				}
			}
		}

		public WebpageDescription GetDescriptionById(string descriptionId)
		{
			if ( this.hierarchicalCollection.Count == 0 )
			{
				return null;
			}

			foreach( WebpageDescription rootDescription in this.hierarchicalCollection )
			{
				WebpageDescription result = GetDescriptionById(descriptionId, rootDescription);

				if (result != null)
				{
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Checks this node, then each child subtree in turn, returning the first match found.
		/// </summary>
		private WebpageDescription GetDescriptionById(string descriptionId, WebpageDescription parentDescription)
		{
			if ( parentDescription.DescriptionId == descriptionId )
			{
				return parentDescription;
			}

			foreach( WebpageDescription childDescription in parentDescription.Children )
			{
				WebpageDescription result = GetDescriptionById(descriptionId, childDescription);

				if (result != null)
				{
					return result;
				}
			}
			return null;
		}

		public void Add(WebpageDescription description)
		{
			this.hierarchicalCollection.Add(description);
		}

		public IEnumerator GetEnumerator()
		{
			return this.hierarchicalCollection.GetEnumerator();
		}

		public WebpageDescription this[int index]
		{
			get
			{
				return (WebpageDescription) this.hierarchicalCollection[index];
			}
		}

	}
}
