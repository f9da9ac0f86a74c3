using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.OrderManagement {
    public enum OrderState {
        Placed,
        InProgress,
        Dispatched,
        Completed,
        Returned,
        Cancelled,
        Archived
    }
}
