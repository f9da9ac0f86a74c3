/*
 * Resizes to a given height and derives the width from the original aspect ratio, rejecting
 * results above ImageEditorState.MaxDimension.
 */
using System.Drawing;
using ZalmeLin.Framework;

namespace ZalmeLin.ImageEditor.Actions
{
  class ResizeByHeightImageAction : AbstractImageAction
  {
    private int height;

    public ResizeByHeightImageAction(int height)
    {
      this.height = height;
    }

    protected override void DoApply()
    {
      int width = CalcWidth();
      newState.Size = new Size(width, height);
    }

    private int CalcWidth()
    {
      // Integer math truncates. For example, an original of 800x600 asked for height 300 gives
      // 800*300/600 = 400. A tiny result such as 0 is raised to the minimum of 2.
      int width = (newState.OriginalSize.Width*height)/newState.OriginalSize.Height;
      width = width > 2 ? width : 2;
      return width;
    }

    protected override void CheckConditions()
    {
      base.CheckConditions();
      // Apply calls this before DoApply, so an oversize height or derived width throws
      // ValidationException and no new state is returned.
      if (height > ImageEditorState.MaxDimension || CalcWidth() > ImageEditorState.MaxDimension)
        throw new ValidationException(string.Format("Image dimension cannot be greater than {0}", ImageEditorState.MaxDimension));
    }
  }
}
