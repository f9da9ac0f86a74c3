/*
 * Builds the negative of a copy of the image by drawing the copy onto itself through a colour
 * matrix, then stores the result in the state.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ZalmeLin.ImageEditor.Actions
{
  class MakeNegativeAction : AbstractImageAction
  {
    protected override void DoApply()
    {
      Image image = newState.CreateOriginalImageCopy();
      ImageAttributes attributes = new ImageAttributes();
      // In this row-vector matrix the -1 diagonal scales red, green and blue by -1 and the last
      // row adds 1 to each of them, giving 1 - value. Alpha keeps a factor of 1.
      attributes.SetColorMatrix(
        new ColorMatrix(
          new[]
            {
              new[] { -1f,  0,  0,  0, 0 }, 
              new[] {  0, -1f,  0,  0, 0 },
              new[] {  0,  0, -1f,  0, 0 },
              new[] {  0,  0,  0,  1f, 0 },
              new[] { 1f, 1f, 1f,  0, 1f }
            }));

      // Source and target are the same bitmap, so the drawn pixels replace the copy's own pixels
      // in place.
      var graphics = Graphics.FromImage(image);
      graphics.DrawImage(
        image,
        new Rectangle(0, 0, image.Width, image.Height),
        0,
        0,
        image.Width,
        image.Height,
        GraphicsUnit.Pixel,
        attributes);
      newState.UpdateImage(image);
    }
  }
}
