/*
 * Sets an explicit width and height, which need not keep the original aspect ratio, after checking
 * both against ImageEditorState.MaxDimension.
 */
using System.Drawing;
using ZalmeLin.Framework;

namespace ZalmeLin.ImageEditor.Actions
{
  public class ResizeImageAction : AbstractImageAction
  {
    private int width;
    private int height;

    public ResizeImageAction(int width, int height)
    {
      this.width = width;
      this.height = height;
    }

    protected override void DoApply()
    {
      newState.Size = new Size(width, height);
    }

    protected override void CheckConditions()
    {
      base.CheckConditions();
      // Only the upper bound is checked here. The values are stored as given, with no minimum
      // applied.
      if (width > ImageEditorState.MaxDimension || height > ImageEditorState.MaxDimension)
        throw new ValidationException(string.Format("Image dimension cannot be greater than {0}", ImageEditorState.MaxDimension));
    }
  }
}
