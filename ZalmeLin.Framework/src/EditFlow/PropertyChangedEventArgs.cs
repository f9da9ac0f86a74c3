using System;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Аргументы PropertyChanged события объекта-контроллера ориентированного на редактирование свойств.
	/// </summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		private Enum propertyName;
		private object oldValue;
		private object newValue;
		
		/// <summary>
		/// Конструктор <see cref="PropertyChangedEventArgs"/>.
		/// </summary>
		/// <param name="propertyName"> Свойство объекта-контроллера. </param>
		/// <param name="oldValue"> старое значение свойства. </param>
		/// <param name="newValue"> новое значение свойства. </param>
		public PropertyChangedEventArgs(Enum propertyName, object newValue, object oldValue)
		{
			this.propertyName = propertyName;
			this.newValue = newValue;
			this.oldValue = oldValue;
		}

		/// <summary>
		/// Свойство объекта-контроллера.
		/// </summary>
		public Enum PropertyName
		{
			get	{ return propertyName;	}
		}

		/// <summary>
		/// Устаревшее значение свойства объекта-контроллера.
		/// </summary>
		public object OldValue
		{
			get {	return oldValue;  }
		}

		/// <summary>
		/// Обновленное значением свойства объекта-контроллера.
		/// </summary>
		public object NewValue
		{
			get {	return newValue; }
		}
	}
}
