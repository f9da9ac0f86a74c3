/*
 * Delegates resizing to the state's SetPredefinedSize with the chosen PredefinedSize value.
 */
namespace ZalmeLin.ImageEditor.Actions
{
  public class ResizePredefinedImageAction : AbstractImageAction
  {
    private PredefinedSize predefinedSize;

    public ResizePredefinedImageAction(PredefinedSize predefinedSize)
    {
      this.predefinedSize = predefinedSize;
    }

    protected override void DoApply()
    {
      newState.SetPredefinedSize(predefinedSize);
    }
  }
}
