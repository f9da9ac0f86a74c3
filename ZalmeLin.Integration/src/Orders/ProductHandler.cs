/*
 * Turns one product node of a downloaded order into an OrderProduct linked to the writer's current
 * order. It reads the id, amount, price and taxable-total attributes, plus the name and code
 * elements cut to 255 characters. Next it runs a ProductOptionHandler for each option-list/option
 * child, passing the new product's Id. The product is added to the writer after its options.
 * Errors are logged and rethrown to the caller.
 */
using System;
using System.Data;
using System.Xml.XPath;

using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.OrderManagement;

namespace ZalmeLin.Integration.Orders
{
  public class ProductHandler : AbstractHandler
  {
    public ProductHandler(OrderParsingContext context) : base(context)
    {}

    #region AbstractHandler implementation

    protected override void PerformHandle()
    {
      try
      {
        OrderProduct orderProduct = new OrderProduct();
        // Insert comes before the product's Id is used as OrderId by the option handlers below.
        orderProduct.Insert();
        orderProduct.OrderId = Writer.Order.Id;

        this.CopyProperty(orderProduct, "ProductId", "@id");
        this.CopyProperty(orderProduct, "Quantity", "@amount");
        this.CopyProperty(orderProduct, "ServerPrice", "@price");
        this.CopyProperty(orderProduct, "ServerPriceWithTax", "@taxable-total");
        
        this.CopyTextProperty(orderProduct, "Name", "name", 255);
        this.CopyTextProperty(orderProduct, "StockItemId", "code", 255);

        XPathNodeIterator productOptionsNodeIter = this.navigator.Select("option-list/option");
        while(productOptionsNodeIter.MoveNext())
        {
          ProductOptionHandler productOptionHandler = new ProductOptionHandler(this.Context, orderProduct.Id);
          productOptionHandler.Handle(productOptionsNodeIter);
        }

        Writer.AddOrderProduct(orderProduct);
      }
      catch(Exception e)
      {
        Logger.InfoException("ProductHandler.PerformHandle failed", e);
        throw;
      }

    }

    #endregion

    #region Fields

    private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractHandler));

    #endregion
  }
}
