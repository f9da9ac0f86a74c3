using Xunit;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Tests.Start
{
	/// <summary>
	/// Website editor tabs: a group editor activated once by its tab (RunActivateOnce) activates its
	/// own editors while it is being activated, as the product group editor does.
	/// </summary>
	public class ActivationChainTests
	{
		private class Editor
		{
			public Editor Child;
			public int Activations;

			public bool Activate()
			{
				Activations++;
				if (Child != null)
				{
					NonRecursionInvoke.Invoke(false, this, Child, "Activate");
				}
				// activating again from inside its own activation is refused
				NonRecursionInvoke.Invoke(false, this, this, "Activate");
				return true;
			}
		}

		[Fact]
		public void GroupEditorActivatesItsEditorsWhileBeingActivatedButNotItselfAgain()
		{
			Editor productList = new Editor();
			Editor group = new Editor();
			group.Child = productList;

			Assert.True((bool)NonRecursionInvoke.Invoke(false, new object(), group, "Activate"));

			Assert.Equal(1, group.Activations);
			Assert.Equal(1, productList.Activations);
		}
	}
}
