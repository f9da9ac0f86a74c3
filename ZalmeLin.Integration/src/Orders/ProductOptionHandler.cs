/*
 * Turns one option node into an OrderProductOption that belongs to the product whose id was given
 * to the constructor. It copies the price attribute, the name element cut to 50 characters, and
 * the value element, then adds the option to the writer's list. Any error is logged and rethrown.
 */
using System;

using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.OrderManagement;

namespace ZalmeLin.Integration.Orders
{
  public class ProductOptionHandler : AbstractHandler
  {
    private int orderProductId = -1;
    public ProductOptionHandler(OrderParsingContext context, int orderProductId) : base(context)
    {
      this.orderProductId = orderProductId;
    }

    #region AbstractHandler implementation

    protected override void PerformHandle()
    {
      try
      {
        OrderProductOption productOption = new OrderProductOption();
        productOption.Insert();
        productOption.OrderProductId = orderProductId;

        this.CopyProperty(productOption, "ServerPrice", "@price");
        this.CopyTextProperty(productOption, "Name", "name", 50);
        this.CopyProperty(productOption, "OptionValue", "value");

        Writer.AddProductOption(productOption);
      }
      catch(Exception e)
      {
        Logger.InfoException("ProductOptionHandler.PerformHandle failed", e);
        throw;
      }
    }

    #endregion

    #region Fields

    private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractHandler));

    #endregion
  }
}
