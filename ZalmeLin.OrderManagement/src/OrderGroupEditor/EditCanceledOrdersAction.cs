namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for EditCanceledOrdersAction.
  /// </summary>
  public class EditCanceledOrdersAction : AbstractOrdersAction
  {
    public override OrderState OrderState{get{return OrderState.Cancelled;}}
  }
}
