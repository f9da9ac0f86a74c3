namespace ZalmeLin.OrderManagement.OrderGroupEditor
{
  /// <summary>
  /// Summary description for EditArchivedOrdersAction.
  /// </summary>
  public class EditArchivedOrdersAction : AbstractOrdersAction
  {
    public override OrderState OrderState{get{return OrderState.Archived;}}
  }
}
