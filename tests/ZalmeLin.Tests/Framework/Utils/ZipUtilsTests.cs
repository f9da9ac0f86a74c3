/*
 * Builds a small site folder with a text file and a binary file in a subfolder, zips the files,
 * unzips them elsewhere and compares the contents. The first test uses the ZipUtils helpers. The
 * second uses the compress and decompress operations with ZipUtils.Key as the password and checks
 * that extracting without it fails. xUnit creates a new instance for each test, so each test gets
 * its own temp folder, and Dispose deletes that folder recursively.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZalmeLin.Framework.CommonUtils.Zip;

namespace ZalmeLin.Tests.Framework.Utils
{
	public class ZipUtilsTests : IDisposable
	{
		/// <summary>
		/// The GUID in "N" form gives each instance a folder name that repeated or parallel runs do
		/// not share.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "zl-zip-" + Guid.NewGuid().ToString("N"));

		public ZipUtilsTests()
		{
			Directory.CreateDirectory(Path.Combine(Path.Combine(folder, "site"), "images"));
			File.WriteAllText(Path.Combine(Path.Combine(folder, "site"), "Website.xml"), "<Website/>");
			// The bytes include a zero and 255, so the round trip is checked for binary content
			// and not only for text.
			File.WriteAllBytes(Path.Combine(Path.Combine(Path.Combine(folder, "site"), "images"), "a.gif"), new byte[] { 71, 73, 70, 0, 255 });
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		private string[] SiteFiles()
		{
			// Returns full paths of every file under site, including subfolders. The tests below
			// expect entries to come out relative to site: Website.xml at the output root and
			// a.gif under images.
			return Directory.GetFiles(Path.Combine(folder, "site"), "*", SearchOption.AllDirectories);
		}

		[Fact]
		public void ZippedFolderUnzipsWithItsSubfolders()
		{
			string zip = Path.Combine(folder, "site.zip");
			ZipUtils.AddFilesToZip(zip, SiteFiles());

			string output = Path.Combine(folder, "out");
			// The output folder does not exist before this call, so DecompressZip has to create it
			// and the images subfolder.
			ZipUtils.DecompressZip(zip, output);

			Assert.Equal("<Website/>", File.ReadAllText(Path.Combine(output, "Website.xml")));
			Assert.Equal(new byte[] { 71, 73, 70, 0, 255 }, File.ReadAllBytes(Path.Combine(Path.Combine(output, "images"), "a.gif")));
		}

		[Fact]
		public void PasswordZipOpensOnlyWithThePassword()
		{
			string zip = Path.Combine(folder, "site.uws");
			CompressFilesToZipOperation compress = new CompressFilesToZipOperation(zip, SiteFiles());
			compress.Password = ZipUtils.Key;
			compress.Execute();

			DecompressFilesFromZipOperation withoutPassword = new DecompressFilesFromZipOperation(zip, Path.Combine(folder, "bad"));
			// Extracting with no Password set must throw some ZipException. It uses its own "bad"
			// target folder, so nothing it writes can affect the check on "out".
			Assert.ThrowsAny<ZipException>(() => withoutPassword.Execute());

			DecompressFilesFromZipOperation decompress = new DecompressFilesFromZipOperation(zip, Path.Combine(folder, "out"));
			decompress.Password = ZipUtils.Key;
			decompress.Execute();
			Assert.Equal("<Website/>", File.ReadAllText(Path.Combine(Path.Combine(folder, "out"), "Website.xml")));
		}
	}
}
