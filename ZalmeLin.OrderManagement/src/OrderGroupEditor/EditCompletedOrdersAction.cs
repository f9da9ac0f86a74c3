namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for EditCompletedOrdersAction.
  /// </summary>
  public class EditCompletedOrdersAction : AbstractOrdersAction
  {
    public override OrderState OrderState{get{return OrderState.Completed;}}
  }
}
