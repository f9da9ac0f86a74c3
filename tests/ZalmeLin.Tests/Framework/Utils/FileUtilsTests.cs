using System;
using System.IO;
using Xunit;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Tests.Framework.Utils
{
	public class FileUtilsTests
	{
		/// <summary>
		/// The error report copies the log through CutFileLength with a limit of 100000 bytes; a
		/// shorter log comes back as it is.
		/// </summary>
		[Fact]
		public void ShortLogIsCopiedWithoutPadding()
		{
			string log = Path.Combine(Path.GetTempPath(), "zl-log-" + Guid.NewGuid().ToString("N") + ".log");
			File.WriteAllText(log, "Task Started 1\n");
			try
			{
				Assert.Equal(File.ReadAllBytes(log), FileUtils.CutFileLength(log, 100000));
			}
			finally
			{
				File.Delete(log);
			}
		}

		/// <summary>
		/// A website's name (Website.Name) becomes its file name, so a slash in it must go.
		/// </summary>
		[Fact]
		public void WebsiteNameLosesTheSlash()
		{
			Assert.Equal("Shoes and Boots", FileUtils.RemoveInvalidFileNameChars("Shoes/ and Boots"));
		}
	}
}
