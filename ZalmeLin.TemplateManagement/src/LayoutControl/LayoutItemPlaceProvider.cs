/*
 * Finds where an item may sit inside a given container, using the places the item's description
 * declares.
 */
namespace ZalmeLin.TemplateManagement.LayoutControl
{
	using ZalmeLin.TemplateManagement.Layout;
	
	/// <summary>
	/// Summary description for LayoutItemPlaceProvider.
	/// </summary>
	public class LayoutItemPlaceProvider
	{

		public LayoutItemPlace GetPlaceFor(ILayoutItemDescription itemDescription, ILayoutItemDescription containerDescription)
		{
			// Returns the first declared place whose ContainerId equals the container
			// description's Id, or null if none matches. Callers take null to mean the item does
			// not belong in that container.
			LayoutItemPlace[] avaliablePlaces = itemDescription.AvaliablePlaces;
			foreach(LayoutItemPlace place in avaliablePlaces)
			{
				if(place.ContainerId==containerDescription.Id)
					return place;
			}
			return null;
		}
	}
}
