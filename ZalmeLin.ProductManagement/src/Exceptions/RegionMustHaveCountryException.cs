/*
 * Validation error whose message is loaded from resources under the key
 * error_region_must_have_country.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.Exceptions
{
  public class RegionMustHaveCountryException : ValidationException
  {
    public RegionMustHaveCountryException()
      : base(ResourceMgr.GetRS(typeof(RegionMustHaveCountryException), "error_region_must_have_country"))
    {
    }
  }
}
