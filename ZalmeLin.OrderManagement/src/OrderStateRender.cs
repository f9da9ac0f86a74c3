/*
 * Turns OrderState values into display text for the framework's control rendering, and fetches an
 * archived-order text from resources.
 */
using System;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework;

namespace ZalmeLin.OrderManagement {
    public class OrderStateRender : ControlRender {

        public OrderStateRender() : base() {
        }

        /// <summary>
        /// Placed is shown as "New". NotSelected and undefined numbers fall to the default case and
        /// show their name or number after "Invalid type.". Any argument that is not an OrderState
        /// yields its type's full name, and a null argument throws when GetType is called.
        /// </summary>
        public override string GetText(object obj) {
 	        if(obj is OrderState) {
                OrderState os = (OrderState)obj;
                switch (os) {

                    case OrderState.Placed:
                        return "New";

                    case OrderState.InProgress:
                        return "In Progress";

                    case OrderState.Dispatched:
                        return "Dispatched";

                    case OrderState.Completed:
                        return "Completed";

                    case OrderState.Returned:
                        return "Returned";

                    case OrderState.Cancelled:
                        return "Canceled";

                    case OrderState.Archived:
                        return "Archived";

                    default:
                        return "Invalid type. " + os.ToString();
                }
            }
            return "Invalid type. " + obj.GetType().FullName;
            
        }

        /// <summary>
        /// Looks up the "archived_order" resource, keyed by this render's runtime type.
        /// </summary>
        public string GetArchivedOrderText()
        {
            return ResourceMgr.GetRS(this.GetType(), "archived_order");
        }
    }
}
