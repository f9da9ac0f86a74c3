/*
 * Rotates a copy of the image 90 degrees clockwise and updates the target size to match.
 */
using System.Drawing;

namespace ZalmeLin.ImageEditor.Actions
{
  class RotateCwAction : AbstractImageAction
  {
    protected override void DoApply()
    {
      System.Drawing.Image image = newState.CreateOriginalImageCopy();
      image.RotateFlip(RotateFlipType.Rotate90FlipNone);
      newState.UpdateImage(image);
      // Width and height swap so the size follows the new orientation; for example, 300x200
      // becomes 200x300.
      newState.Size = new Size(newState.Size.Height, newState.Size.Width);
    }
  }
}
