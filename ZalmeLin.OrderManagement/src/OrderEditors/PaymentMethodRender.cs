/*
 * Returns a payment method's Name as its display text; any other object gets "Invalid type."
 * followed by its full type name.
 */
using ZalmeLin.ProductManagement;
using Janus.Windows.GridEX;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.OrderManagement.OrderEditors
{
  /// <summary>
  /// Renders the name of a payment method
  /// </summary>
  public class PaymentMethodRender : ControlRender
  {
    public override string GetText(object obj)
    {
      if(obj is PaymentMethod)
      {
        return ((PaymentMethod)obj).Name;
      }
      return "Invalid type. " + obj.GetType().FullName;
    }
  }
}
