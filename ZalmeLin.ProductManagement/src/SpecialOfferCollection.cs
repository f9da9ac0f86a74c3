/*
 * Collection of SpecialOffer rows, built from a type name given without version, limited to the
 * product list whose id is Catalogue.SpecialOffersProductsListId.
 */
using System;

namespace ZalmeLin.ProductManagement
{
	public class SpecialOfferCollection : ZalmeLin.Framework.AbstractDbObjectEntity
	{
		public SpecialOfferCollection()
		{
			
		}

		static readonly string ROW_CLASS_NAME="ZalmeLin.ProductManagement.SpecialOffer, ZalmeLin.ProductManagement";

		protected override string RowClassName
		{
			get 
			{
				return ROW_CLASS_NAME; 
			}
		}

		protected override String GetDefaultSelectQuery() 
		{
			// The list id is formatted into the query text, so the result is the base query
			// followed by "  WHERE ProductListId = " and the id, e.g. 7.
			return base.GetDefaultSelectQuery()+String.Format(" {0}{1}"," WHERE ProductListId = ",Catalogue.SpecialOffersProductsListId);
		}	
	}
}
