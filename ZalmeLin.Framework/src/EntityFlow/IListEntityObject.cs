using System;
using System.Collections;

namespace ZalmeLin.Framework.EntityFlow{
	/// <summary>
	/// Специализированный интерфейс иектных объектов для нужд
	/// привязки методов ListControlBindHelper.
	/// В общем случае объекты этого интерфейса как правило являются коллекциями
	/// других объектов предметной области.
	/// И хранение, и редактирование объекта должно быть осуществлено с помощью одного и
	/// того же объекта, который управляется объектом ListEditor.
	/// </summary>
	public interface IListEntityObject:IEntityObject, IEnumerable{
		IListEntityObjectEditor CreateListEntityObjectEditor();
		int Count{get;}
		[Relations.HideProperty]
		Type ItemType{get;}
		void Clear();

		/// <summary>
		/// Создает коллекцию, которая может использоваться
		/// при неявных модификациях исходной коллекции.
		/// </summary>
		/// <returns>Пошаговая коллекция.</returns>
		IEnumerable CreateStableEnumeration();
	}
}
