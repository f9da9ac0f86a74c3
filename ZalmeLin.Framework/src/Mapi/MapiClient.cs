using System;
using System.Threading;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Mapi
{
	/// <summary>
	/// Sends one e-mail message through a <see cref="SimpleMapi"/> session.
	/// </summary>
	public class MapiClient
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(MapiClient));

		private Form owner;
		private string recipientName = string.Empty;
		private string recipientAddress = string.Empty;
		private string subject = string.Empty;
		private string message = string.Empty;
		private string attachFile = string.Empty;

		public MapiClient(Form owner)
		{
			this.owner = owner;
		}

		#region Properties

		public string RecipientName
		{
			get { return recipientName; }
			set { recipientName = value; }
		}

		public string RecipientAddress
		{
			get { return recipientAddress; }
			set { recipientAddress = value; }
		}

		public string Subject
		{
			get { return subject; }
			set { subject = value; }
		}

		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		/// <summary>
		/// The file to attach, if any.
		/// </summary>
		public string AttachFile
		{
			get { return attachFile; }
			set { attachFile = value; }
		}

		#endregion

		/// <summary>
		/// Sends the message and waits until it is handed over.
		/// </summary>
		/// <exception cref="SimpleMapiException">the mail session failed.</exception>
		public void Send()
		{
			using (SimpleMapi mapi = new SimpleMapi(owner))
			{
				if (!StringUtils.IsEmpty(recipientAddress))
					mapi.AddRecipient(recipientName, recipientAddress);
				if (!StringUtils.IsEmpty(attachFile))
					mapi.Attach(attachFile);
				mapi.Send(subject, message);
			}
		}

		/// <summary>
		/// Sends the message on a thread of its own, so the mail program doesn't hold the window up.
		/// </summary>
		public void BeginSend()
		{
			Thread thread = new Thread(new ThreadStart(SendSilently));
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
		}

		private void SendSilently()
		{
			try
			{
				Send();
			}
			catch (Exception e)
			{
				Logger.WarnException("BeginSend failed", e);
			}
		}
	}
}
