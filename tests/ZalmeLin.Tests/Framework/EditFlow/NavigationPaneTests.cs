using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems;
using ZalmeLin.Framework.EditFlow.Descriptions.NavigationPanes;

namespace ZalmeLin.Tests.Framework.EditFlow
{
	/// <summary>
	/// A navigation pane shown as links in a link table, as on the orders page: the links are
	/// controls of the window's thread, which the garbage collector's thread leaves alone when the
	/// pane is dropped without being disposed.
	/// </summary>
	[Collection("WinForms")]
	public class NavigationPaneTests
	{
		private static ArrayList disposingThreads = ArrayList.Synchronized(new ArrayList());

		[Fact]
		public void LinksOfADroppedPaneAreNotDisposedByTheCollectorsThread()
		{
			disposingThreads.Clear();
			for (int i = 0; i < 3; i++)
			{
				InstallLinks();
			}

			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			GC.WaitForPendingFinalizers();

			Assert.DoesNotContain(disposingThreads.ToArray(), delegate(object id) { return (int)id != Thread.CurrentThread.ManagedThreadId; });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void InstallLinks()
		{
			LinkTableNavigationPane pane = new LinkTableNavigationPane();
			string[] texts = { "New Orders", "Orders in Progress", "Dispatched Orders" };
			for (int i = 0; i < texts.Length; i++)
			{
				ActionNavigationItem item = new ActionNavigationItem();
				item.Key = "Link" + i;
				item.Text = texts[i];
				item.ImageIndex = i;
				pane.Children.Add(item);
			}
			LinkTablePane linkTable = new LinkTablePane();
			pane.Install(linkTable);
			foreach (Control panel in linkTable.Controls[0].Controls)
			{
				foreach (Control link in panel.Controls)
				{
					if (link is ItemDescription)
					{
						link.Disposed += delegate { disposingThreads.Add(Thread.CurrentThread.ManagedThreadId); };
					}
				}
			}
		}
	}
}
