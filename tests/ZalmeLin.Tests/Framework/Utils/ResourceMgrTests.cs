/*
 * Checks ResourceMgr.GetRS lookups for keys prefixed with "#". A known key gives its text, an
 * unknown key comes back unchanged, and PlannedException resolves a key given as its message.
 */
using System;
using Xunit;
using ZalmeLin.Framework;

namespace ZalmeLin.Tests.Framework.Utils
{
	public class ResourceMgrTests
	{
		[Fact]
		public void FrameworkKeyGivesItsText()
		{
			Assert.Equal("Website Builder", ResourceMgr.GetRS(typeof(DialogUtils), "#application_name"));
		}

		[Fact]
		public void UnknownKeyGivesTheKey()
		{
			Assert.Equal("#no_such_key", ResourceMgr.GetRS(typeof(DialogUtils), "#no_such_key"));
		}

		[Fact]
		public void ExceptionMessageKeyIsResolvedInTheFramework()
		{
			PlannedException e = new PlannedException("#save_changes_question");

			Assert.Equal("Do you want to save the changes?", e.Message);
		}
	}
}
