/*
 * Models a checkbox product option as an entity holding a single price, with an editor task that
 * reads and writes that price through the entity it edits. On validation, the task runs the base
 * checks and then rejects a price above CommonConstraints.PriceMax. The entity names the task as
 * its editor type, reports its price as PriceServer and has no option values.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	public class CheckboxOptionEditorTask : OptionEditorTask
	{
		public CheckboxOptionEditorTask( ) 
		{
		}

		/// <summary>
		/// The cast means every Price access throws InvalidCastException if the edited entity is
		/// not a CheckboxOptionEntity.
		/// </summary>
		protected CheckboxOptionEntity TypeCheckbox 
		{
			get { return (CheckboxOptionEntity)this.ProductOptionValueEntity; }
		}

		public double Price
		{
			get { return TypeCheckbox.Price; }
			set { TypeCheckbox.Price = value; }
		}

		public override void Validate()
		{
			base.Validate ();
			if(Price > CommonConstraints.PriceMax)
			{
				throw new PropertyMustBeLess("Check Box Option","Price",CommonConstraints.PriceMax.ToString());
			}
		}
	}

	public class CheckboxOptionEntity : AbstractProductOptionValueEntity
	{
        protected double price;
        public override Type OptionEditorType
        {
            get { return typeof(CheckboxOptionEditorTask); }
        }


        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        public override double PriceServer
        {
            get { return Price; }
        }

        public override IList OptionValues
        {
            get
            {
                return CollectionUtils.EmptyArrayList;
            }
        }

	}
}
