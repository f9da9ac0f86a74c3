/*
 * Order lifecycle states. NotSelected is -1, and Placed through Archived take 0 to 6 in the order
 * listed.
 */
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.OrderManagement {
    public enum OrderState {
        NotSelected = -1,
        Placed,
        InProgress,
        Dispatched,
        Completed,
        Returned,
        Cancelled,
        Archived
    }
}
