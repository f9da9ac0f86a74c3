/*
 * Adds to an attached-resources owner its image catalogue, the ids of images it uses, and text
 * reference refreshing.
 */
using System.Collections;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ImageEditor
{
	public interface IAttachedImagesOwner : IAttachedResourcesOwner
	{
		IImageCatalogue ImageCatalogue
		{
			get;
		}

		IList UsedImagesIds
		{
			get;
		}

		string RefreshMediaReferences(string text);
	}
}
