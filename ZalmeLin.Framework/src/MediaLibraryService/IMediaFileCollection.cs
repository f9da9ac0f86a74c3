using System.Collections;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaFileCollection : IEnumerable{
		IMediaFile this[string id]{get;}
		bool Exists(string id);
        IMediaFile AddNew(string externalFileName);
        void Remove(IMediaFile mediaFile);
        IMediaFile Duplicate(IMediaFile mediaFile);

        int Count{get;}

		/// <summary>
		/// Создает коллекцию, которая может использоваться
		/// при неявных модификациях исходной коллекции.
		/// </summary>
		/// <returns>Пошаговая коллекция.</returns>
		IEnumerable CreateStableEnumeration();

		/// <summary>
		/// подпуть уже присоединен к коллекции
		/// localPath может быть и пустым
		/// </summary>
		bool ExistsWithName(string fullFileName);
	}
}
