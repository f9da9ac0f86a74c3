/*
 * Each test writes a page to its own temp file, points an HtmlPreview at it and pumps Windows
 * messages until the DocumentComplete count or the Html text shows the load. The form shown in the
 * constructor gives the control a live window. Dispose removes both the form and the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.Tests.Browser
{
	/// <summary>
	/// The framework's page preview (Components/HtmlPreview) on the browser stand-in: it shows a
	/// generated page and reports it loaded, and shows the page again after it changed on disk.
	/// </summary>
	public class HtmlPreviewTests : IDisposable
	{
		private readonly string page = Path.Combine(Path.GetTempPath(), "preview-" + Guid.NewGuid().ToString("N") + ".html");
		private readonly Form form = new Form();
		private readonly HtmlPreview preview = new HtmlPreview();
		/// <summary>
		/// Raised by the DocumentComplete handler; it stays above zero after the first load, so
		/// later waits must test the content instead.
		/// </summary>
		private int completed;

		public HtmlPreviewTests()
		{
			preview.DocumentComplete += delegate { completed++; };
			form.Controls.Add(preview);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			File.Delete(page);
		}

		/// <summary>
		/// Returns quietly once ten seconds have passed, leaving the asserts that follow to report
		/// a load that never came.
		/// </summary>
		private void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
			}
		}

		[Fact]
		public void ShowsGeneratedPageAndReportsItComplete()
		{
			File.WriteAllText(page, "<html><head><title>Home</title></head><body><h1>Welcome</h1><p>Our <b>shop</b></body></html>");

			preview.Uri = new Uri(page);
			WaitFor(delegate { return completed > 0; });

			// Exactly one completion is expected for one navigation, not one per frame or repeat.
			Assert.Equal(1, completed);
			// Html holds the body's inner markup as the browser normalised it, so the unclosed p
			// comes back closed.
			Assert.Equal("<h1>Welcome</h1><p>Our <b>shop</b></p>", preview.Html);
		}

		[Fact]
		public void RefreshViewShowsThePageAsChangedOnDisk()
		{
			File.WriteAllText(page, "<html><body><p>before</p></body></html>");
			preview.Uri = new Uri(page);
			WaitFor(delegate { return completed > 0; });

			File.WriteAllText(page, "<html><body><p>after</p></body></html>");
			preview.RefreshView();
			// Waits on the text, since completed is already above zero from the first load.
			WaitFor(delegate { return preview.Html == "<p>after</p>"; });

			Assert.Equal("<p>after</p>", preview.Html);
		}
	}
}
