/*
 * Tests the back and forward history of NavigationHistoryManager, using Place items that log each
 * Navigate call into a shared list and return a fixed allow flag. GetInstance is called in both
 * tests, and nothing clears the history between them, so the assertions only check the newest
 * entries and the enabled state.
 */
using System.Collections;
using Xunit;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.NavigationHistory;

namespace ZalmeLin.Tests.Framework.EditFlow
{
	[Collection("EditFlow")]
	public class NavigationHistoryTests
	{
		private class Place : AbstractHistoryItem
		{
			private ArrayList visits;
			private bool allowed;

			public Place(string name, ArrayList visits, bool allowed) : base(name)
			{
				this.visits = visits;
				this.allowed = allowed;
			}

			/// <summary>
			/// Records the visit even when navigation is refused; a false result means the move
			/// failed.
			/// </summary>
			public override bool Navigate()
			{
				visits.Add(Text);
				return allowed;
			}
		}

		[Fact]
		public void BackAndForwardItemsMoveThroughTheVisitedPlaces()
		{
			RootTask root = TaskFlowTests.StartRootTask();
			GoBackwardNavigationItem back = new GoBackwardNavigationItem();
			GoForwardNavigationItem forward = new GoForwardNavigationItem();
			back.Initialize(root);
			forward.Initialize(root);
			NavigationHistoryManager manager = NavigationHistoryManager.GetInstance();
			ArrayList visits = new ArrayList();
			manager.RegistryNavigate(new Place("A", visits, true));
			manager.RegistryNavigate(new Place("B", visits, true));
			manager.RegistryNavigate(new Place("C", visits, true));

			Assert.True(back.Enabled);
			Assert.False(forward.Enabled);
			Assert.True(back.Navigate());
			Assert.True(back.Navigate());
			// Starting at C, two steps back visit B and then A.
			Assert.Equal(new object[] { "B", "A" }, visits.ToArray());
			Assert.True(forward.Enabled);
			// From A, the forward list holds B and then C, nearest first.
			Assert.Equal(new object[] { "B", "C" }, ToTexts(manager.ForwardHistoryItems));

			Assert.True(forward.Navigate());
			Assert.Equal("B", visits[2]);

			manager.RegistryNavigate(new Place("D", visits, true));
			Assert.False(forward.Enabled);
			// Registering D drops the forward entries; B, the place current before D, is now first
			// going back.
			Assert.Equal("B", ToTexts(manager.BackwardHistoryItems)[0]);
			root.Cancel();
		}

		[Fact]
		public void RefusedNavigationKeepsThePlaceInHistory()
		{
			NavigationHistoryManager manager = NavigationHistoryManager.GetInstance();
			ArrayList visits = new ArrayList();
			manager.RegistryNavigate(new Place("Locked", visits, false));
			manager.RegistryNavigate(new Place("Here", visits, true));

			Assert.False(manager.GoBackward(1));
			Assert.Equal("Locked", ToTexts(manager.BackwardHistoryItems)[0]);
			// The refused move to Locked leaves it first in the back list and creates no forward
			// entry.
			Assert.False(manager.HasForward);
		}

		/// <summary>
		/// Turns history items into their texts, so they can be compared with object arrays.
		/// </summary>
		private static object[] ToTexts(IList items)
		{
			object[] texts = new object[items.Count];
			for (int i = 0; i < items.Count; i++)
			{
				texts[i] = ((AbstractHistoryItem)items[i]).Text;
			}
			return texts;
		}
	}
}
