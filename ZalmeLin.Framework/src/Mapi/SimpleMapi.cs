/*
 * Wraps a Mapi session for sending mail. The constructor logs on and throws SimpleMapiException
 * with the session's error if that fails. Callers then add recipients and attachments and call
 * Send. Dispose or the finalizer logs off.
 */
using System;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Mapi
{
	/// <summary>
	/// Sends e-mail through the simple MAPI interface.
	/// </summary>
	public class SimpleMapi:IDisposable
	{
		private ZalmeLin.Framework.Mapi.Mapi mapi=new ZalmeLin.Framework.Mapi.Mapi();

		public SimpleMapi(Form owner)
		{
			// Log On to MAPI
			if (!mapi.Logon(owner != null ? owner.Handle : IntPtr.Zero))
			{
				// Handle failed log on
				throw new SimpleMapiException(mapi.Error);
			}

		}
		~SimpleMapi()
		{
			Dispose();
		}

		// The Dispose method performs the same
		// action as the Finalize method.
		public void Dispose()
		{
			mapi.Logoff();
			System.GC.SuppressFinalize(this);
		}


		public void Attach(string fileName)
		{
			mapi.Attach(fileName);
		}

		public void AddRecipient(string name, string address)
		{
			// Each address gets the SMTP: prefix before it is handed to the session.
			mapi.AddRecip(name, "SMTP:" + address, false);
		}

		public void Send(string subject, string message)
		{
			if (!mapi.Send(subject, message))
			{
				// Handle send error
				throw new SimpleMapiException(mapi.Error);
			}
		}

	}
}
