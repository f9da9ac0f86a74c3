/*
 * Validation error whose message is loaded from resources under the key
 * error_shipping_must_have_region.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.Exceptions
{
  public class ShippingMustHaveRegionException : ValidationException
  {
    public ShippingMustHaveRegionException()
      : base(ResourceMgr.GetRS(typeof(ShippingMustHaveRegionException), "error_shipping_must_have_region"))
    {
    }
  }
}
