/*
 * Validation error whose message is loaded from resources under the key
 * error_tax_must_have_region.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.Exceptions
{
  public class TaxMustHaveRegionException : ValidationException
  {
    public TaxMustHaveRegionException()
      : base(ResourceMgr.GetRS(typeof(TaxMustHaveRegionException), "error_tax_must_have_region"))
    {
    }
  }
}
