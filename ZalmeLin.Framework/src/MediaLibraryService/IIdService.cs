using System;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.MediaLibraryService {
	/// <summary>
	/// Генератор идентификаторов для библиотеки.
	/// Позволяет создавать уникальные идентификаторы, которые будут соответствовать
	/// критериям сервера (а может и котроллам).
	/// </summary>
	public interface IIdService : IEntityObject{
		string Create(Type objectType);
	}
}
