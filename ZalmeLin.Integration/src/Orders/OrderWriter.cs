/*
 * Gathers the entities of one downloaded order (order, customer, totals, products and product
 * options), which the parse handlers add one by one, and writes them to the order database. It
 * also updates purchase statistics and stock counts, and flags products that are missing or under
 * a stock alert. The handlers link new entities to the current Order.Id, so ResetEntities must run
 * before each order is parsed. SaveOrder then persists that order, but only if its server id is
 * not yet stored, and raises OrderSaved with a running count. EndParsing is called once at the end
 * and shows any collected errors in a dialog.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.OrderManagement;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.Integration.Orders
{
  public class OrderWriter
  {
    /// <summary>
    /// The constructor calls Insert on these first entities; ResetEntities replaces them with fresh
    /// ones for every later order.
    /// </summary>
    private Order order = new Order();
    private ArrayList totals = new ArrayList();
    private Customer customer = new Customer();
    private ArrayList orderProducts = new ArrayList();
    private ArrayList productOptions = new ArrayList();

    /// <summary>
    /// Holds the errors set by CheckOrderErrors for every order this writer saves, so EndParsing
    /// can show them in one dialog.
    /// </summary>
    OrderErrorWindow errorWnd = new OrderErrorWindow();
    int savedOrderCount = 0;

    public OrderWriter()
    {
      this.order.Insert();
      this.customer.Insert();
    }

    #region Public Methods

    /// <summary>
    /// Call after the last order is saved. If the call comes from a thread other than the owner's,
    /// it re-enters itself through Invoke on the owner's thread and returns, so the dialog only
    /// opens on that thread.
    /// </summary>
    public void EndParsing()
    {
      // the orders are written on the download thread; the error window opens on the thread of the dialog it is shown under
      System.Windows.Forms.Form owner = BaseForm.DefaultDailogOwner;
      if(errorWnd.HasError && owner != null && owner.InvokeRequired)
      {
        owner.Invoke(new System.Windows.Forms.MethodInvoker(EndParsing));
        return;
      }
      if(errorWnd.HasError)
        errorWnd.ShowDialogUnderTopFrame();
    }

    /// <summary>
    /// Saving is skipped when the catalogue already holds an order with the same ServerId, so
    /// downloading an order twice stores it once and does not raise the count. After each saved
    /// order, listeners get the new count, for example 3 after the third.
    /// </summary>
    public void SaveOrder()
    {
      if(!OrderCatalogue.ActiveInstance.ExistsOrder(order.ServerId))
      {
        this.SaveOrderToDb();
        savedOrderCount++;
        this.OnOrderSaved(new OrderSavedEventArgs(savedOrderCount));
        // Saves the order again so that an error recorded on it while its products were written is
        // stored.
        if(errorWnd.HasError)
          UpdateOrderError();
      }
    }

    #endregion

    #region OrderSaved and OrderCountLoaded Events

    private OrderSavedHandler OrderSavedEvent;
    public event OrderSavedHandler OrderSaved 
    {
      // Synchronized accessors lock on the instance, so subscribers can be added or removed from
      // any thread.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add 
      {
        OrderSavedEvent += value;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove 
      {
        OrderSavedEvent -= value;
      }
    }

    protected virtual void OnOrderSaved(OrderSavedEventArgs e) 
    {
      if (OrderSavedEvent != null)
        OrderSavedEvent(this, e);
    }

    private OrderCountLoadedHandler OrderCountLoadedEvent;
    public event OrderCountLoadedHandler OrderCountLoaded 
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add 
      {
        OrderCountLoadedEvent += value;
      }
      
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove 
      {
        OrderCountLoadedEvent -= value;
      }
    }

    protected virtual void OnOrderCountLoaded(OrderCountLoadedEventArgs e) 
    {
      if (OrderCountLoadedEvent != null)
        OrderCountLoadedEvent(this, e);
    }

    #endregion

    /// <summary>
    /// Order of writes: the order (after choosing a fallback shipping method), the customer, the
    /// totals, then each product with its statistics, stock and error checks, and finally the
    /// options. At the end the catalogue hash is reset and listeners hear that the new-order count
    /// changed.
    /// </summary>
    private void SaveOrderToDb()
    {
      IConnection connection = OrderCatalogue.ActiveInstance.Connection;
      OrderCatalogue orderCatalogue = OrderCatalogue.ActiveInstance;
      Catalogue productCatalogue = Catalogue.ActiveInstance;

      Shipping shipping = Catalogue.ActiveInstance.GetShippingById(order.ShippingMethodId);
      // An Id of 0 means the shipping method was not found. When the catalogue has any shipping
      // methods, the first one is used instead and a warning is logged; with none, the order keeps
      // its unknown id.
      if(shipping.Id == 0)
      {
        ShippingCollection shippings = ZalmeLin.ProductManagement.Catalogue.ActiveInstance.Shippings;
        if(shippings.Rows.Count > 0)
        {
          order.ShippingMethodId = ((Shipping)shippings.Rows[0]).Id;
          Logger.Warn("Order (ServerId={0}) replaced ShippingMethodId because (ShippingMethodId={1}) not exist", order.ServerId, order.ShippingMethodId);
        }
      }
      // Clears the error before the first save; CheckOrderErrors may set it again for any product,
      // and the last product with an error decides the stored value.
      order.Error = Enum.GetName(typeof(OrderErrors), OrderErrors.Empty);
      order.Save(true);
      customer.Save(true);
      
      foreach(OrderTotal orderTotal in totals)
        orderTotal.Save(true);
      
      Product product;
      foreach(OrderProduct orderProduct in orderProducts)
      {
        product = productCatalogue.GetProductById(orderProduct.ProductId);
        if(product != null)
        {
          orderProduct.ProductCategory = product.Category.Name;
          // The category is cut to its first 50 characters, so a 60-character name keeps
          // characters 1 to 50.
          if(orderProduct.ProductCategory.Length > 50)
            orderProduct.ProductCategory = orderProduct.ProductCategory.Substring(0, 50);
        }

        // Statistics and stock are updated before CheckOrderErrors, because that method sets
        // ProductId to -1 for unknown products, and that would hide the real id from these
        // updates.
        this.UpdateStitics(orderProduct, connection);
        UpdateProductCount(productCatalogue, orderProduct);
        CheckOrderErrors(productCatalogue, orderProduct);
        orderProduct.Save(true);
        UpdateOrderError();
      }

      foreach(OrderProductOption productOption in productOptions)
        productOption.Save(true);

      OrderCatalogue.ActiveInstance.ResetHash();
      orderCatalogue.NotifyNewOrderCountChanged();
    }
    
    /// <summary>
    /// Adds one ordered line to the purchase statistics of its product: price 2.5 and quantity 4
    /// add 10 to Subtotal and 4 to ProductCount. A product without statistics gets a new record,
    /// with its name and category cut to 50 characters. Either record is then written through a
    /// reader on its default select query.
    /// </summary>
    public void UpdateStitics(OrderProduct orderProduct, IConnection connection)
    {
      PurchasedStatistics purchasedStatistics = OrderCatalogue.ActiveInstance.GetPurchasedStatistics(orderProduct.ProductId);
      if(purchasedStatistics != null)
      {
        purchasedStatistics.Subtotal += orderProduct.Price*orderProduct.Quantity;
        purchasedStatistics.ProductCount += orderProduct.Quantity;
        purchasedStatistics.Category = orderProduct.ProductCategory;
      }
      else
      {
        purchasedStatistics = new PurchasedStatistics();
        purchasedStatistics.Insert();
        
        purchasedStatistics.ProductId = orderProduct.ProductId;
        purchasedStatistics.Name = orderProduct.Name;
        if(purchasedStatistics.Name.Length > 50)
          purchasedStatistics.Name = purchasedStatistics.Name.Substring(0, 50);
        purchasedStatistics.Category = orderProduct.ProductCategory;
        if(purchasedStatistics.Category.Length > 50)
          purchasedStatistics.Category = purchasedStatistics.Category.Substring(0, 50);
        purchasedStatistics.StockItemId = orderProduct.StockItemId;
        purchasedStatistics.Subtotal += orderProduct.Price*orderProduct.Quantity;
        purchasedStatistics.ProductCount += orderProduct.Quantity;
      }
      using(DBReader reader = new DBReader(connection, purchasedStatistics.DefaultSelectQuery))
      {
        purchasedStatistics.Write(reader);
      }
    }

    private void SaveStatistics(IConnection connection, PurchasedStatisticsCollection statistics)
    {
      using(DBReader reader = new DBReader(connection, statistics.DefaultSelectQuery))
      {
        statistics.Write(reader);
      }
    }

    /// <summary>
    /// Finds the product by stock item code, not by product id, and lowers its stock by the ordered
    /// quantity, never below zero: stock 3 with 5 ordered becomes 0. Products not found are left
    /// alone.
    /// </summary>
    private void UpdateProductCount(Catalogue catalogue, OrderProduct orderProduct)
    {
      Product product = catalogue.GetProductByStockItemId(orderProduct.StockItemId);
      if(product == null) 
        return;
      product.Quantity -= orderProduct.Quantity;
      if(product.Quantity < 0)
        product.Quantity = 0;
      product.Save(true);
    }
    
    private void UpdateOrderError()
    {
      Order.Save(true);
    }

    /// <summary>
    /// A product that cannot be found by id gets ProductId -1, and the order is marked
    /// ProductNotFound with the product's name. A product found with a stock control alert marks
    /// the order QuantityInStock, giving its name and current quantity.
    /// </summary>
    private void CheckOrderErrors(Catalogue catalogue, OrderProduct orderProduct)
    {
      Product product = catalogue.GetProductById(orderProduct.ProductId);
      if(product == null || product.Id != orderProduct.ProductId)
      {
        orderProduct.ProductId = -1;
        errorWnd.SetError(OrderErrors.ProductNotFound, new string[]{orderProduct.Name});
        Order.Error = Enum.GetName(typeof(OrderErrors), OrderErrors.ProductNotFound);
      }
      else if(product.StockControlAlert)
      {
        errorWnd.SetError(OrderErrors.QuantityInStock, new string[]{product.Name, product.Quantity.ToString()});
        Order.Error = Enum.GetName(typeof(OrderErrors), OrderErrors.QuantityInStock);
      }
    }

    #region Properties

    public Order Order
    {
      get { return order; }
      set { order = value; }
    }

    public ArrayList OrderTotals
    {
      get { return totals; }
      set { totals = value; }
    }

    public Customer Customer
    {
      get { return customer; }
      set { customer = value; }
    }

    public ArrayList OrderProducts
    {
      get { return orderProducts; }
      set { orderProducts = value; }
    }

    public ArrayList OrderProductsOption
    {
      get { return productOptions; }
      set { productOptions = value; }
    }
    #endregion

    #region Write entities
    /// <summary>
    /// Starts a new order: a fresh Order marked as new, a fresh Customer linked to its Id, and
    /// empty lists, so the next handlers attach their entities to this order.
    /// </summary>
    public void ResetEntities()
    {
      this.order = new Order();
      this.order.Insert();
      this.order.IsNew = true;

      this.customer = new Customer();
      this.customer.Insert();
      this.customer.OrderId = order.Id;

      this.productOptions = new ArrayList();
      this.orderProducts = new ArrayList();
      this.totals = new ArrayList();
    }

    public void AddOrderProduct(OrderProduct orderProduct)
    {
      orderProducts.Add(orderProduct);
    }

    public void AddProductOption(OrderProductOption productOption)
    {
      productOptions.Add(productOption);
    }

    public void AddTaxOrTotal(OrderTotal orderTotal)
    {
      totals.Add(orderTotal);
    }
    #endregion

    /// <summary>
    /// Counts only the orders that SaveOrder actually wrote, not the skipped duplicates.
    /// </summary>
    public int SavedOrderCount
    {
      get { return savedOrderCount; }
    }

    #region Fields
    static private NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(OrderWriter));
    #endregion
  }
}
