/*
 * Actions share one template: Apply takes a clone of the given state from CloneAllWoImage, runs
 * CheckConditions, then DoApply, and returns that clone.
 */
namespace ZalmeLin.ImageEditor.Actions
{
  public abstract class AbstractImageAction
  {
    protected ImageEditorState newState;

    public AbstractImageAction()
    {
    }

    protected abstract void DoApply();

    public ImageEditorState Apply(ImageEditorState state)
    {
      newState = state.CloneAllWoImage();
      CheckConditions();
      DoApply();
      return newState;
    }

    protected virtual void CheckConditions()
    {
    }
  }
}
