/*
 * Row entity for a selling type, holding its Id, display Name and SupportClassName. Id is reported
 * as its primary key.
 */
namespace ZalmeLin.ProductManagement
{
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;
using System.Collections;

public class ProductSellingType : ZalmeLin.ProductManagement.Common.DbRowEntity {
        
        protected int id;
        protected string name;
        protected string supportClassName;
        
		public ProductSellingType() {
			
		}
			
		public int Id {
			get {
				return id;
			}
			set {
				id = value;
			}
		}
			
		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		
		public string SupportClassName {
			get {
				return supportClassName;
			}
			set {
				supportClassName = value;
			}
		}
	
/// <summary>
/// Returns a one-element list, so Id is the only key column.
/// </summary>
public override IList GetPkNames() {

		ArrayList names = new ArrayList(1);
		
		names.Add("Id");
		return names;
	}

		/// <summary>
		/// Shows the name, for example in list controls; it is null until Name is set.
		/// </summary>
		public override string ToString() {
			return name;
		}
}
}
