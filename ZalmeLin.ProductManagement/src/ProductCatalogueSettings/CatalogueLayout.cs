/*
 * Represents a catalogue layout row identified by a single Id and displayed by its Name.
 */
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement.ProductCatalogueSettings
{
	/// <summary>
	/// Catalogue layout.
	/// </summary>
	public class CatalogueLayout : DbRowEntity
	{
		/// <summary>
		/// Starts at 0 until a value is assigned or loaded.
		/// </summary>
		protected int id=0;
		protected string name;
		
		public CatalogueLayout()
		{
			
		}

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		// ----------------------------------------------------------
		public override IList GetPkNames()
		{
			// Id alone forms the primary key.
			ArrayList _retvalArrayList = new ArrayList();
			_retvalArrayList.Add ("Id");
            
			return _retvalArrayList ;
		}
		//-----------------------------------------------------------

		public override string ToString()
		{
			// The display text is the Name, so it is null while no name has been set.
			return this.Name;
		}
	}
}
