/*
 * Sets the hue adjustment to an absolute value by applying only the difference from the adjustment
 * the state already has.
 */
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.ImageEditor.Actions
{
  class AdjustImageAction : AbstractImageAction
  {
    private int adjustment;

    public AdjustImageAction(int adjustment)
    {
      this.adjustment = adjustment;
    }

    protected override void DoApply()
    {
      // Example: current 200 and requested 50 give (256 + 50 - 200) % 256 = 106; the added 256
      // keeps the result non-negative when the request is below the current value.
      int hueDifference = (256 + adjustment - newState.Adjustment) % 256;
      newState.UpdateImage(ImageTransformUtils.HueTransform(newState.SmartImage.OriginalImage, hueDifference));
      newState.Adjustment = adjustment;
    }
  }
}
