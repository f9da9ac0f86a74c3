/*
 */
namespace mshtml
{
	public interface IHTMLWindow2
	{
		IHTMLEventObj @event { get; }
	}
}
