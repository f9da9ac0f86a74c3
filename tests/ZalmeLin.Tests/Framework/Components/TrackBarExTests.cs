using Xunit;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.Tests.Framework.Components
{
	/// <summary>
	/// The colour adjustment slider of the image and template editors: a new value is reported once,
	/// so the bound adjustment is applied once.
	/// </summary>
	public class TrackBarExTests
	{
		[Fact]
		public void ANewValueIsReportedOnce()
		{
			TrackBarEx slider = new TrackBarEx();
			int changes = 0;
			slider.ValueChanged += delegate { changes++; };

			slider.Value = 120;

			Assert.Equal(1, changes);
			Assert.Equal(120, slider.Value);
			Assert.Equal(120, slider.ValueDrag);
			slider.Dispose();
		}
	}
}
