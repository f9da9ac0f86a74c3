/*
 * Mirrors a copy of the image top to bottom, since Rotate180FlipX equals a plain vertical flip.
 */
using System.Drawing;

namespace ZalmeLin.ImageEditor.Actions
{
  class FlipVerticalAction : AbstractImageAction
  {
    protected override void DoApply()
    {
      System.Drawing.Image image = newState.CreateOriginalImageCopy();
      image.RotateFlip(RotateFlipType.Rotate180FlipX);
      newState.UpdateImage(image);
    }
  }
}
