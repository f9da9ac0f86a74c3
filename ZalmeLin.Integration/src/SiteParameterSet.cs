/*
 * Gives read-only access to the active website's shop settings and its products-per-page values.
 * The website, its settings and a ProductsPerPage are taken once in the constructor, so one
 * instance keeps reading from those objects even if the active website changes later. Most
 * properties pass a settings value through unchanged.
 */
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement;

namespace ZalmeLin.Integration
{
  public class SiteParameterSet : AbstractEntity
  {
    private Website website;
    private Settings settings;
    private ProductsPerPage productsPerPage;

    /// <summary>
    /// The constructor needs WebsiteManager to have an active website, because it reads that site's
    /// product catalogue straight away.
    /// </summary>
    public SiteParameterSet()
    {
      website = WebsiteManager.Instance.ActiveWebsite;
      settings = website.ProductCatalogue.GetSettings();
      productsPerPage  =  new ProductsPerPage(website);
    }

    public string ShopOwnerEmail
    {
      get { return settings.ShopOwnerEmail;  }
    }

    public string FeedbackEmail
    {
      get { return settings.FeedbackEmail;  }
    }

    public int DefaultRegionId
    {
      get { return settings.DefaultRegionId;  }
    }

    public string ShippingTaxCalcTypeCode
    {
      get { return settings.ShippingTaxCalcTypeCode;  }
    }

    public int RowsPerPageShop
    {
      get { return productsPerPage.ProductsPerSearchPage; }
    }

    public int RowsPerPageCategory
    {
      get { return productsPerPage.ProductsPerCategoryPage; }
    }

    public int RowsPerPageBrand
    {
      get { return productsPerPage.ProductsPerBrandPage; }
    }

    public int CurrencyId
    {
      get { return settings.CurrencyId; }
    }

    public bool StockMonitoring
    {
      get { return settings.StockMonitoring; }
    }

    /// <summary>
    /// Returns an empty string while stock monitoring is off; otherwise it returns the default
    /// quantity as text, for example "5".
    /// </summary>
    public string DefaultItemQuantity4Monitoring
    {
      get 
      {
        if(!this.StockMonitoring)
          return string.Empty;
        return settings.DefaultItemQuantity4Monitoring.ToString(); 
      }
    }

    public double MinOrderValueServer
    {
      get { return settings.MinOrderValueServer; }
    }

    public string PaymentProviderId
    {
      get { return settings.PaymentProviderId; }
    }

    public string CountryCode
    {
      get { return settings.CountryCode; }
    }

    public string ProductDetailsPrice
    {
      get { return settings.ProductDetailsPrice; }
    }
  }
}
