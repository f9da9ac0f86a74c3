/*
 * ProductOptionValue is one value of a product option, carrying a price and an id drawn from a
 * shared generator. The collection loads a product's option rows and writes the values of each
 * option to XML. It also keeps each option's ProductId in step with the parent product.
 * Constructing a collection resets the generator that later values take their ids from.
 */
using System;
using System.Xml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Syncronization;

namespace ZalmeLin.ProductManagement.ProductOptions
{
	public class ProductOptionValue : AbstractEntity
	{
		private ProductOption owner;
		private object val;
		private int id;
		private double price;

		public ProductOptionValue(ProductOption owner, object val, double price)
		{
			this.owner = owner;
			this.val = val;
			this.price = price;
			// The id comes from the singleton generator when the value is constructed, so it
			// depends on how many values were created since the last reset.
			id = ProductOptionValueIdGenerator.GetInstance().Next();
		}

		public object Value
		{
			get { return val; }
		}

		public int Id
		{
			get { return id; }
		}

		public double Price
		{
			get { return price; }
		}

		public int ProductOptionId
		{
			// Read from the owner on every call, so the owner must not be null.
			get { return owner.Id; }
		}
	}

	public class ProductOptionValueCollection : AbstractDbObjectEntity
    {
		private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductOption, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

        public ProductOptionValueCollection()
            : base()
        {
			// Every new collection resets the generator shared with ProductOptionValue.
			ProductOptionValueIdGenerator.GetInstance().Reset();
        }

		protected override string RowClassName
		{
			get { return ROW_CLASS_NAME; }
		}

		protected override string GetDefaultSelectQuery()
		{
			// Limits loading to option rows whose ProductId equals the :Id parameter.
			return base.GetDefaultSelectQuery() + " WHERE ProductId = :Id";
		}

		public override XmlElement ToXml(IEntityMaper maper, OperationType operationType)
		{
			XmlElement thisEntityElement = XmlUtils.CreateElement(maper.GenerateAs);
			// Outside a delete, the element lists every value of every option row instead of the
			// rows themselves. A delete falls back to the base serialisation.
			if (operationType != OperationType.Delete)
			{
				foreach (ProductOption option in Rows)
				{
					foreach (ProductOptionValue optionValue in option.ProductOptionValueEntity.OptionValues)
					{
						XmlUtils.AppendNotEmptyElement(thisEntityElement, optionValue.ToXml(maper, operationType));
					}
				}
			}
			else
			{
				thisEntityElement = base.ToXml (maper, operationType);
			}
			return thisEntityElement;
		}

		protected override void AfterParentEntityChanged()
		{
			foreach (ProductOption option in rows)
			{
				// Copies the parent's Id into each option row; ParentEntity must be a Product or
				// the cast throws.
				option.ProductId = ((Product)ParentEntity).Id;
			}
		}


	}
}
