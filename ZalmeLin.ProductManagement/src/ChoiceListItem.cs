/*
 * A choice with a name and a price that gets a new GUID string as its Id when constructed. On
 * validation it runs the base checks first and then rejects a negative price.
 */
using System;

using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class ChoiceListItem : AbstractEntity
	{
		private string id;
		private string name;
		private double price;

		public ChoiceListItem():base()
		{
			Id = Guid.NewGuid().ToString();
		}

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

  		public string Name
		{
			get { return name;	}
			set { name = value; }
		}

		public double Price
		{
			get { return price;	 }
			set { price = value; }
		}

		/// <summary>
		/// Names are compared in lower case, so "id" or "NAME" also count as mandatory, in addition
		/// to whatever the base accepts.
		/// </summary>
		protected override bool IsMandatory(string name)
		{
			return 
				name.ToLower() == "Id".ToLower() ||
				name.ToLower() == "Name".ToLower() ||
				base.IsMandatory (name);
		}


		public override void Validate()
		{
			base.Validate ();
			if(Price < 0)
			{
				throw new PropertyMustBeGraterOrEqualZerro("Price", this);
			}


		}
	}
}
