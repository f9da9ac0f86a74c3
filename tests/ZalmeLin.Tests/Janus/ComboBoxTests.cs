using System;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Xunit;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Tests.Janus
{
	/// <summary>
	/// The framework's combo box helpers (WinUtils) on the combo stand-in, as the product editor fills
	/// its category and price rule lists: the box holds the given objects as item values, selecting
	/// a value selects its item and raises SelectedValueChanged, and the objects come back in order.
	/// </summary>
	[Collection("WinForms")]
	public class ComboBoxTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly UIComboBox combo = new UIComboBox();

		public ComboBoxTests()
		{
			combo.ComboStyle = ComboStyle.DropDownList;
			form.Controls.Add(combo);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		[Fact]
		public void TheBoxHoldsTheObjectsAndSelectsByValue()
		{
			object[] rules = new object[] { "Per item", 5, DayOfWeek.Monday };
			int changes = 0;
			combo.SelectedValueChanged += delegate { changes++; };

			WinUtils.AddObjectsToCombobox(combo, rules);
			combo.SelectedValue = DayOfWeek.Monday;

			Assert.Equal(DayOfWeek.Monday, combo.SelectedValue);
			Assert.Equal("Monday", combo.Text);
			Assert.Equal(1, changes);
			Assert.Equal(rules, WinUtils.GetObjectsFromCombobox(combo));
		}
	}
}
