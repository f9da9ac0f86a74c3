/*
 * Collection entity whose Rows are exchange rate rows; it names their type for the base class as a
 * full assembly-qualified name.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Exceptions;
using ZalmeLin.ProductManagement.Common;


namespace ZalmeLin.ProductManagement
{
	public class CurrencyExchangeRateCollection: AbstractDbObjectEntity
	{
    #region Runtime Class Information
    /// <summary>
    /// The string includes the assembly version and key token, so it must match the assembly's
    /// identity.
    /// </summary>
    static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.CurrencyExchangeRate, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
    #endregion

    #region Constructor
    public CurrencyExchangeRateCollection()
		{
		}
    #endregion

    #region Collection API
    public IList CurrencyExchangeRates
    {
      get{return Rows;}
    }

    protected override string RowClassName
    {
      get
      {
        return ROW_CLASS_NAME;
      }
    }
    #endregion
  }
}
