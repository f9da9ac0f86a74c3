/*
 * The test picks a free loopback port, serves one request on a background thread that records the
 * posted body, and points an HtmlPreview with PostData at it. Pumping messages until the returned
 * page shows up also guarantees the body was recorded, because the server only responds after
 * reading it. The fields are then decoded and compared with what was given.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.Tests.Framework.Components
{
	/// <summary>
	/// The page preview posts its form fields, as the website statistics view logs in with the
	/// licence's user name and password: the page on 127.0.0.1 receives each field as it was given.
	/// </summary>
	[Collection("WinForms")]
	public class HtmlPreviewPostTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly HtmlPreview preview = new HtmlPreview();
		private readonly HttpListener listener = new HttpListener();
		private string postedBody;

		public HtmlPreviewPostTests()
		{
			form.Controls.Add(preview);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			listener.Close();
		}

		[Fact]
		public void PostedFieldsReachThePageUnchanged()
		{
			// Port 0 lets the system pick a free port; the socket is stopped again so the
			// HttpListener can take that port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			string url = "http://127.0.0.1:" + port + "/stats/";
			listener.Prefixes.Add(url);
			listener.Start();
			Thread server = new Thread(delegate()
			{
				// Blocks until the preview's request arrives; only this one request is served.
				HttpListenerContext context = listener.GetContext();
				using (StreamReader reader = new StreamReader(context.Request.InputStream))
				{
					postedBody = reader.ReadToEnd();
				}
				byte[] page = System.Text.Encoding.UTF8.GetBytes("<html><body><p>Statistics</p></body></html>");
				context.Response.ContentType = "text/html; charset=utf-8";
				context.Response.OutputStream.Write(page, 0, page.Length);
				context.Response.Close();
			});
			// A background thread does not keep the test process alive if no request ever comes.
			server.IsBackground = true;
			server.Start();

			NameValueCollection fields = new NameValueCollection();
			fields.Add("username", "Anna Smith");
			// The &, + and = must be form-encoded by the preview; otherwise ParseQueryString would
			// split or alter the value.
			fields.Add("password", "salt&pepper+1=2");
			preview.PostData = fields;
			preview.Uri = new Uri(url);
			DateTime end = DateTime.Now.AddSeconds(10);
			// The browser raises its events on the UI thread, so messages are pumped here for at
			// most ten seconds.
			while (preview.Html != "<p>Statistics</p>" && DateTime.Now < end)
			{
				Application.DoEvents();
			}

			Assert.Equal("<p>Statistics</p>", preview.Html);
			NameValueCollection posted = HttpUtility.ParseQueryString(postedBody);
			Assert.Equal("Anna Smith", posted["username"]);
			Assert.Equal("salt&pepper+1=2", posted["password"]);
		}
	}
}
