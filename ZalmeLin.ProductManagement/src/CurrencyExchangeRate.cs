/*
 * Row entity for one exchange rate from one currency code to another, stored as a double. The pair
 * of codes is its composite primary key, and both codes are mandatory on top of the base class's
 * rules.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	public class CurrencyExchangeRate: DbRowEntity
	{
		#region Constructors
		public CurrencyExchangeRate()
		{  }
		#endregion

		#region Properties
		string fromCurrencyCode;
		public string FromCurrencyCode
		{
			get { return fromCurrencyCode; }
			set { fromCurrencyCode = value; }
		}

		string toCurrencyCode;
		public string ToCurrencyCode
		{
			get { return toCurrencyCode; }
			set { toCurrencyCode = value; }
		}

		double exchangeRate;
		public double ExchangeRate
		{
			get { return exchangeRate; }
			set { exchangeRate = value; }
		}
		#endregion

    #region DbRowEntity
    /// <summary>
    /// Example: a rate row from one code to another is identified by the two-column key
    /// FromCurrencyCode plus ToCurrencyCode.
    /// </summary>
    public override IList GetPkNames()
    {
      IList pkColumns = new ArrayList(2);
      pkColumns.Add("FromCurrencyCode");
      pkColumns.Add("ToCurrencyCode");
      return pkColumns;
    }
    #endregion

    #region AbstractEntity
    protected override bool IsMandatory(string name)
    {
      // Lower-cases both sides, so "fromcurrencycode" matches as well; any other name is left to
      // the base rule.
      return
        name.ToLower() == "FromCurrencyCode".ToLower() ||
        name.ToLower() == "ToCurrencyCode".ToLower()   ||
        base.IsMandatory(name); 
    }
    #endregion
  }
}
