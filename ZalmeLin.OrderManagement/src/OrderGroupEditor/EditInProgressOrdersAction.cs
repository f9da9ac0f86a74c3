namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for EditInProgressOrdersAction.
  /// </summary>
  public class EditInProgressOrdersAction : AbstractOrdersAction
  {
    public override OrderState OrderState{get{return OrderState.InProgress;}}
  }
}
