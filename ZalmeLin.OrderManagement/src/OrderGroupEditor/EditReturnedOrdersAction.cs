namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for EditReturnedOrdersAction.
  /// </summary>
  public class EditReturnedOrdersAction : AbstractOrdersAction
  {
    public override OrderState OrderState{get{return OrderState.Returned;}}
  }
}
