using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.ProductManagement.FeaturedProductEditors
{
	/// <summary>
	/// A FeaturedListsEditorTask controls the edit of a collecton of featured products.
	/// Featured products are "group of interest" lists of products that are exposed on the website for
	/// potential customers to be drawn to. Some examples may be "top selling products" or 
	/// "hot new products".
	/// </summary>
	public class FeaturedProductListEditorTask : BaseRowBridge
	{

		public FeaturedProductListEditorTask()
		{
		}
		protected override void SetUp()
		{
			base.SetUp (); 

			this.productList = (ProductList)this.ObjectEditor.BeginEditAll();
		}

		
		#region properties of the edit object to be bridged

		protected ProductList ProductList
		{
			get{ return this.productList;}
		}
		public int Id
		{
			get
			{
				return this.ProductList.Id;
			}
			set
			{
				this.ProductList.Id = value;
			}
		}
		public string Description
		{
			get{ return this.ProductList.Description; }
			set{ this.ProductList.Description = value; }
		}
		public bool Enabled
		{
			get{ return this.ProductList.Enabled; }
			set{ this.ProductList.Enabled = value; }

		}
		public	object[] ProductsInList
		{
			get
			{ 
				return this.ProductList.ProductsInList;
			}
			set
			{
				this.ProductList.ProductsInList = value;
			}
		}
		public	bool ListChanged
		{
			get
			{
				return ObjectEditor.ChangedExplicit;
			}
			set
			{
				ObjectEditor.ChangedExplicit = value;
			}
		}


		/// <summary>
		/// This serves as an event triggerer to let us know we need to update
		/// some property tips.
		/// </summary>
		public void DoChangedProductsInList()
		{
		}

		/// <summary>
		/// Provides categories for the object to tree node formatter
		/// </summary>
		public ZalmeLin.ProductManagement.CategoryCollection Categories
		{
			get
			{
				return ZalmeLin.ProductManagement.Catalogue.ActiveInstance.Categories.GetRoot();
			}
		}
		#endregion

		ProductList productList = null;
	}
}
