namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for EditDispatchedOrdersAction.
  /// </summary>
  public class EditDispatchedOrdersAction : AbstractOrdersAction
  {
    public override OrderState OrderState{get{return OrderState.Dispatched;}}
  }
}
