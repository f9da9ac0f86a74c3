using System;
using System.Collections;
namespace ZalmeLin.Framework.EntityFlow{
	/// <summary>
	/// Объект, предоставляющий динамическую информацию об объекте
	/// и позволяющий копировать и сравнивать объекты без знания их подробной
	/// структуры.
	/// </summary>
	public interface IPropertiesOperations{
		/// <summary>
		/// Тип объекта, с которым динамически работают методы
		/// объекта.
		/// </summary>
		Type EntityType {get;}

		/// <summary>
		/// Имена свойств объекта.
		/// </summary>
		ICollection PropertyNames {get;}

		IEnumerable SimplePropertyNames {get;}
		IEnumerable ComplexPropertyNames {get;}
		IEnumerable PrimaryKeyPropertyNames {get;}

		bool IsReadOnly(string name);

		/// <summary>
		/// Значение свойства объекта.
		/// </summary>
		object GetProperty(string name);
		object GetDefaultValue(string name);

		/// <summary>
		/// Тип свойства объекта.
		/// </summary>
		Type GetPropertyType(string name);

		/// <summary>
		/// Значение сложного свойства объекта.
		/// </summary>
		IEntityObject GetComplexProperty(string name);

		/// <summary>
		/// Устанавливает значение свойства объекта.
		/// </summary>
		void SetProperty(string name, object value);

		/// <summary>
		/// Полное сравнение объектов.
		/// Происходит сравнение свойств объекта и всех сложных объектов, которые он содержит,
		/// включая коллекции.
		/// </summary>
		/// <param name="other">Сравниваемый объект.</param>
		bool DeepEquals(IEntityObject other);

		/// <summary>
		/// Клонирует простую часть данного объекта и создает простую копию его простых свойств
		/// в новом объекте.
		/// </summary>
		/// <returns>Новый объект. Это не тот же объект, что был создан через IEntityObject.Clone().
		/// Это объект, который создается операциями IPropertiesOperations.</returns>
		IEntityObject SimpleClone();

		/// <summary>
		/// Копирует простую часть данного объекта в простое свойство другого объекта.
		/// </summary>
		void SimpleCopyTo(IEntityObject other);

		string ParentPropertyName {get;}
		bool HasParent {get;}
		void SetParent(IEntityObject parent);
		IEntityObject GetParent();
		bool HasProperty(string propertyName);

		/// <summary>
		/// Список имен свойств, которые возвращаются из функции StorablePropertyEnumerator.
		/// Это кэшированное значение списка свойств.
		/// </summary>
		IList StorablePropertyNames { get; }

		/// <summary>
		/// Создает полную копию объекта, т.е. копирует объект со всеми сложными объектами,
		/// которые находятся в свойствах и коллекциях.
		/// </summary>
		/// <returns>Полная копия объекта.</returns>
		IEntityObject FullClone();

		/// <summary>
		/// Копирует полностью данный объект в свойство другого объекта.
		/// </summary>
		void FullCopyTo(IEntityObject other);

		bool IsSimple(string propertyName);
		bool IsStorable(string propertyName);
		bool HasDefaultValue(string propertyName);
	}
}
