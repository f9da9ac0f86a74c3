/*
 * Declares a parameterless factory that creates a UI part.
 */
namespace ZalmeLin.Framework.EditFlow
{
	public interface IUiPartFactory{
		IUiPart Create();
	}
}
