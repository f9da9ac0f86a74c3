/*
 * Builds a MAPI message to a customer about an order, with the subject "Order: <id>", a greeting,
 * ten blank lines for the body and a fixed sign-off. The two methods assemble the same message and
 * differ only in calling BeginSend or Send at the end.
 */
namespace ZalmeLin.OrderManagement
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.Mapi;

	public class EMailUtils
	{
		public static void BeginSendCustomerEMail(string customerName, string customerAddress, int orderId)
		{
			MapiClient client = new MapiClient(BaseForm.DefaultDailogOwner);
			client.RecipientName = customerName;
			client.RecipientAddress = customerAddress;
			client.Subject = string.Format("Order: {0}", orderId);
			StringBuilder sb = new StringBuilder();
			// Ten line breaks leave an empty gap between the "Dear" line and "Yours sincerely,".
			for(int i=0;i<10;i++)
				sb.Append(Environment.NewLine);
			

			client.Message = string.Format("Dear {0}{1}Yours sincerely,{2}Online Customer Services.",
				customerName, sb.ToString(), Environment.NewLine);
			
			client.BeginSend();
		}
		
		public static void SendCustomerEMail(string customerName, string customerAddress, int orderId)
		{
			MapiClient client = new MapiClient(BaseForm.DefaultDailogOwner);
			client.RecipientName = customerName;
			client.RecipientAddress = customerAddress;
			client.Subject = string.Format("Order: {0}", orderId);
			StringBuilder sb = new StringBuilder();
			for(int i=0;i<10;i++)
				sb.Append(Environment.NewLine);
			

			client.Message = string.Format("Dear {0}{1}Yours sincerely,{2}Online Customer Services.",
				customerName, sb.ToString(), Environment.NewLine);
			
			client.Send();
		}

	}
}
