/*
 * Base task for editing one product option: SetUp opens the option for editing and caches its
 * value entity, Validate rejects a name already used by another option of the owner product, and
 * Commit hands the cached value entity back to the option. OwnerProduct must be set before the
 * task is set up.
 */
using System;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	public abstract class OptionEditorTask : BaseRowBridge
	{
		private ProductOption productOption = null;
		private AbstractProductOptionValueEntity productOptionValueEntity = null;
		private Product ownerProduct = null;
		private bool isWizzardMode = false;
		protected OptionEditorTask(){}



		public Product OwnerProduct
		{
			get { return ownerProduct; }
			set { ownerProduct = value;}
		}



		#region Methods
		#region SetUp
		protected override void SetUp() 
		{
			base.SetUp ();

			// BeginEditAll yields the option model; ProductOption, Name and
			// ProductOptionValueEntity are usable only after this.
			this.productOption = (ProductOption)ObjectEditor.BeginEditAll();
            this.productOptionValueEntity = this.productOption.ProductOptionValueEntity;

			// Editing an existing option is not wizard mode; only Insert is.
			isWizzardMode = (Context.TaskAction == TaskAction.Insert);

			// Checked after the option is opened, so the exception comes after BeginEditAll has
			// run.
			if(this.OwnerProduct == null)
			{
				throw new NullReferenceException("OwnerProduct is null");
			}
		}

        

        public bool IsWizzardMode
        {
            get 
			{
				return isWizzardMode;
			}
        }
		#endregion

		
		#region Commit

		protected override void Commit() 
		{
			base.Commit ();
            this.productOption.ApplyOptionValue(this.productOptionValueEntity);
		}
		#endregion
		public ProductOption ProductOption 
		{
			get
			{
				return this.productOption;
			}
		}

        public AbstractProductOptionValueEntity ProductOptionValueEntity
        {
            get
            {
                return this.productOptionValueEntity;
            }
        }


        #region Input data properties
        public string Name
        {
            get
            {
                return ProductOption.Name;
            }
            set 
            {
                ProductOption.Name = value;
            }
        }
        #endregion
        #endregion
        #region Validate

		public override void Validate()
		{
			base.Validate ();
			foreach(ProductOption optionToCheck in this.ownerProduct.Options)
			{
				// Reference comparison skips the option itself; names are compared by string
				// equality, so names differing only in case count as distinct.
				if(this.productOption != optionToCheck)
				{
					if(this.productOption.Name == optionToCheck.Name)
					{
						throw new ValidationException("option_with_same_name");
					}
				}
			}
		}
		#endregion
		#region Save entitites data into database
		protected override void SaveChangesToDb()
		{
		}

		#endregion
	
	}
}
