/*
 * Resizes to a given width and derives the height from the original aspect ratio, rejecting
 * results above ImageEditorState.MaxDimension.
 */
using System.Drawing;
using ZalmeLin.Framework;

namespace ZalmeLin.ImageEditor.Actions
{
  class ResizeByWidthImageAction : AbstractImageAction
  {
    private int width;

    public ResizeByWidthImageAction(int width)
    {
      this.width = width;
    }

    protected override void DoApply()
    {
      int height = CalcHeight();
      newState.Size = new Size(width, height);
    }

    protected override void CheckConditions()
    {
      base.CheckConditions();
      // Both the requested width and the derived height are checked before DoApply runs. Exceeding
      // either one throws ValidationException.
      if (width > ImageEditorState.MaxDimension || CalcHeight() > ImageEditorState.MaxDimension)
        throw new ValidationException(string.Format("Image dimension cannot be greater than {0}", ImageEditorState.MaxDimension));
    }

    private int CalcHeight()
    {
      // For example, an original of 800x600 asked for width 200 gives 600*200/800 = 150. Width 1
      // gives 0 after truncation, which is raised to 2.
      int height = (newState.OriginalSize.Height*width)/newState.OriginalSize.Width;
      height = height > 2 ? height : 2;
      return height;
    }
  }
}
