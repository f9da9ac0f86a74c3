/*
 * Mirrors a copy of the image left to right, since Rotate180FlipY equals a plain horizontal flip.
 */
using System.Drawing;

namespace ZalmeLin.ImageEditor.Actions
{
  class FlipHorizontalAction : AbstractImageAction
  {
    protected override void DoApply()
    {
      System.Drawing.Image image = newState.CreateOriginalImageCopy();
      image.RotateFlip(RotateFlipType.Rotate180FlipY);
      newState.UpdateImage(image);
    }
  }
}
