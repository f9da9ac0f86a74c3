/*
 * Keeps an ordered list of image ids without duplicates, ignoring empty ids and the blank image
 * id.
 */
using System.Collections;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ImageEditor
{
	public class UsedImageIdCollection
	{
		private ArrayList ids = new ArrayList();

		public UsedImageIdCollection()
		{
		}

		public void Add(string imageId)
		{
			if (StringUtils.IsEmpty(imageId) || imageId == ImageUtils.BlankImageId)
			{
				return;
			}

			if (!ids.Contains(imageId))
			{
				ids.Add(imageId);
			}
		}

		/// <summary>
		/// Returns the internal list itself rather than a copy.
		/// </summary>
		public IList AsList()
		{
			return ids;
		}

		public void AddRange(IList imageIds)
		{
			foreach (string x in imageIds)
			{
				Add(x);
			}
		}
	}
}
