/*
 * Collects media usage ids as an ordered set, skipping empty ids and the blank placeholder id.
 */
using ZalmeLin.Framework.CommonUtils;
using System.Collections;

namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaUsageIdCollection : IEnumerable
	{
		private ArrayList ids = new ArrayList();

		public MediaUsageIdCollection() {}
		

		public void Add(string mediaUsageId)
		{
			if ( StringUtils.IsEmpty(mediaUsageId) || MediaUtils.IsBlank(mediaUsageId))
			{
				return;
			}

			if (!ids.Contains(mediaUsageId))
			{
				ids.Add(mediaUsageId);
			}
		}
    
		public void AddRange(ICollection mediausagesIds)
		{
			// Each element is cast to string, so a non-string element throws InvalidCastException.
			foreach (string mediaUsagesId in mediausagesIds)
			{
				Add(mediaUsagesId);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return ids.GetEnumerator();
		}
	}
}
