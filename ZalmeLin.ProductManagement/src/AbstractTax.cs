/*
 * Describes a tax as either a percentage or a flat amount. Through the setters both cannot be
 * nonzero at once, because assigning a nonzero value to one property resets the other to zero.
 * TaxType, TaxValue, FormattedTaxValue and Calc all choose their branch through IsTaxPercentage.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	public abstract class AbstractTax :DbRowEntity
	{
		protected double percentage = 0.0;
		protected double flatValue = 0.0;
		
		public double Percentage
		{
			get
			{
				return percentage;
			}
			set
			{
				percentage = value;
				// FlatValue then assigns 0.0, and its own setter stops there, so the two setters
				// do not keep calling each other.
				if (percentage != 0.0)
				{
					FlatValue =0.0;
				}
			}
		}
	
		public virtual string PercentageString
		{
			get
			{
				return Percentage.ToString();
			}
		}

		public double FlatValue
		{
			get
			{
				return flatValue;
			}
			set
			{
				flatValue = value;
				if (flatValue != 0.0)
				{
					Percentage = 0.0;
				}
			}
		}

		public bool IsTaxPercentage
		{
			get
			{
				// Only a strictly positive percentage counts. A zero or negative one selects the
				// flat branch everywhere else.
				return Percentage > 0.0;
			}
		}

		public string TaxType
		{
			get
			{
				if(!IsTaxPercentage)
				{
					return "F";
				}
				return "P";
			}
		}

		public double TaxValue
		{
			get
			{
				if(!IsTaxPercentage)
				{
					return FlatValue;
				}
				else
				{
					return Percentage;
				}
			}
		}

		public void SetTaxValue(double value,bool taxPercentage)
		{
			if(taxPercentage)
			{
				Percentage = value;
			}
			else
			{
				FlatValue = value;
			}
		}

		public void ValidateTaxValue()
		{
			// The checks run in this order. Both values zero, then both nonzero, then either one
			// negative, then a percentage over 100, then a flat value over
			// CommonConstraints.PriceMax.
			if ( percentage == 0 && flatValue == 0)
			{
				throw new PlannedException(ResourceMgr.GetRS(this.GetType(), "error_tax_flat_or_percentage_must_be_greater_zerro"));
			}
			if((percentage != 0)&&(flatValue != 0))
			{
				throw new PlannedException(ResourceMgr.GetRS(this.GetType(),"error_tax_flat_or_percentage"));
			}
			if((percentage < 0) || (flatValue < 0))
			{ 
				throw new PropertyMustBeGraterOrEqualZerro("Value", this);
			}
			if(percentage > 100)
			{
				throw new PropertyValueException ("Percentage", this, "Tax Percentage must be less or equal 100%.");
			}
			if(flatValue > CommonConstraints.PriceMax)
			{
				throw new PropertyValueException("Value", this, "Value must be less or equal 1000000000.00.");
			}
		}
		public string FormattedTaxValue
		{
			get
			{
				return string.Format(this.IsTaxPercentage?"{0}%":"{0}",this.TaxValue);
			}
		}
		
		public virtual double Calc(double price)
		{
			if(IsTaxPercentage)
			{
				// The amount is truncated to whole cents. For example, a price of 19.99 at 7.5
				// gives 149.925, which is floored to 149 and returns 1.49.
				return Math.Floor(price*Percentage)/100.0;
			}
			else
			{
				// A flat tax returns the same amount whatever the price.
				return FlatValue;
			}
		}
	}
}
