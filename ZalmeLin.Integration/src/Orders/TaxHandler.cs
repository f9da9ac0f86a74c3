/*
 * Turns one tax node into an OrderTotal of the tax total type for the writer's current order, with
 * its name taken from the name attribute. The node's text is read in hundredths: "1750" becomes
 * 17.5. Text that cannot be converted is logged and stored as 0, so a bad number does not stop the
 * order. Other errors are logged and rethrown.
 */
using System;
using System.Xml.XPath;

using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.OrderManagement;

namespace ZalmeLin.Integration.Orders
{
  public class TaxHandler : AbstractHandler
  {
    public TaxHandler(OrderParsingContext context) : base(context)
    {}

    protected override void PerformHandle()
    {
      try
      {
        OrderTotal orderTotal = new OrderTotal();
        orderTotal.Insert();
        orderTotal.OrderId = Writer.Order.Id;
        orderTotal.TotalTypeId = OrderCatalogue.OrderTaxTotalId;
        this.CopyTextProperty(orderTotal, "TaxTotalName", "@name", 255);

        double totalValue = 0;
        try
        {
          totalValue = Convert.ToDouble(navigator.Value)/100.0;
        }
        catch(Exception e)
        {
          Logger.InfoException("TaxHandler.PerformHandle - Convert to Double failed", e);
          totalValue = 0;
        }
        orderTotal.TotalValue = totalValue;

        Writer.AddTaxOrTotal(orderTotal);
      }
      catch(Exception e)
      {
        Logger.InfoException("TaxHandler.PerformHandle failed", e);
        throw;
      }
    }

    #region Fields
    private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractHandler));
    #endregion
  }
}
