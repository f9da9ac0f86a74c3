/*
 * Creates IInternetConnector instances by loading a connector type by name through reflection and
 * then applying an open behavior. DelayOpenConnection returns the connector untouched. The two
 * keep-alive behaviors switch the close behavior to KeepAlive; the message variant first asks the
 * user to connect when the status isn't Alive. Every other behavior, including Default, goes on to
 * CheckSettings before returning.
 */
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework
{
    public class InternetConnectionUtils
    {
        /// <summary>
        /// The private constructor leaves only the static factory methods.
        /// </summary>
        private InternetConnectionUtils()
        {
        }

        public static IInternetConnector CreateInternetConnector()
        {
            return CreateInternetConnector(InternetConnectorActionOpenBehavior.Default);
        }


        public static IInternetConnector CreateInternetConnector(InternetConnectorActionOpenBehavior actionOpenBehavior)
        {
            // The concrete type is named by a string, so this assembly has no compile-time
            // reference to it; the result is cast to IInternetConnector.
            IInternetConnector connector = (IInternetConnector)ReflectionUtils.CreateObject(
                "ZalmeLin.LogicManagement.InternetConnection.InternetConnector", typeof(IInternetConnector));

            switch (actionOpenBehavior)
            {
                case InternetConnectorActionOpenBehavior.DelayOpenConnection:
                    return connector;
                case InternetConnectorActionOpenBehavior.OpenAndKeepAlive:
                case InternetConnectorActionOpenBehavior.OpenAndKeepAliveWithMessages:
                    // Short-circuit evaluation means the dialog appears only for the message
                    // variant and only when the status isn't Alive; any answer other than Yes
                    // throws.
                    if (actionOpenBehavior == InternetConnectorActionOpenBehavior.OpenAndKeepAliveWithMessages &&
                        connector.GetConnectionStatus() != InternetConnectionStatus.Alive
                        && (DialogResult.Yes != 
                        ZalmeLin.Framework.DialogUtils.ShowYesNoDialog(string.Format(
                        "Internet connection is required for this action to proceed. Would you like {0} to connect to the Internet?" ,
                        FeatureSet.Features.ProductName))))
                    {
                        throw new InfoException("Please connect to the Internet before using this feature.");
                    }

                    connector.ActionCloseBehavior = InternetConnectorActionCloseBehavior.KeepAlive;
                    break;
            }
            
            // DelayOpenConnection returns earlier, so its connector skips this settings check.
            connector.CheckSettings();
            return connector;
        }
    }
}
