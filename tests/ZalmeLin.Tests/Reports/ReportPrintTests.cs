/*
 * Prints a document twice through a PreviewPrintController and compares the PNG bytes of the first
 * page each time. State left over from the first print, such as a running page or order counter,
 * would make the second first page differ. FirstPage installs a new controller before each print.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using Xunit;
using ZalmeLin.Framework;
using ZalmeLin.ReportManagement;

namespace ZalmeLin.Tests.Reports
{
	/// <summary>
	/// Reports printed from their template, as the preview and then the printer print them.
	/// </summary>
	public class ReportPrintTests
	{
		private static byte[] FirstPage(PrintDocument document)
		{
			PreviewPrintController controller = new PreviewPrintController();
			document.PrintController = controller;
			document.Print();
			using (MemoryStream stream = new MemoryStream())
			{
				controller.GetPreviewPageInfo()[0].Image.Save(stream, ImageFormat.Png);
				return stream.ToArray();
			}
		}

		[Fact]
		public void AReportPrintedAgainNumbersItsPagesFromOneAgain()
		{
			PrintDocument document = new DocumentTemplate().GridEXPrintDocument;

			Assert.Equal(FirstPage(document), FirstPage(document));
		}

		[Fact]
		public void AnOrdersSheetPrintedAgainPrintsItsOrdersFromPageOneAgain()
		{
			try
			{
				// FeatureSet.Features throws InvalidOperationException while no feature set is
				// installed; only then are the design-time features installed, so a set another
				// test installed is left in place.
				Assert.NotNull(FeatureSet.Features);
			}
			catch (InvalidOperationException)
			{
				FeatureSet.Initialize(new DesingTimeFeatures());
			}
			PrintSheet sheet = new PrintSheet();
			sheet.Printable.Add(new DocString("Order Id: 1"));
			sheet.Printable.Add(new DocSeparator());
			sheet.Printable.Add(new DocString("Order Id: 2"));
			sheet.Printable.Add(new DocSeparator());

			Assert.Equal(FirstPage(sheet.Document), FirstPage(sheet.Document));
		}
	}
}
