namespace ZalmeLin.Framework.EditFlow.Descriptions{
	/// <summary>
	/// Базовый интерфейс для обработчиков, которые выполняют определенные действия над единичными
	/// объектами описаний элементов графического интерфейса.
	/// Как правило, обработчики задаются в объектах описаний, методы которых
	/// вызывают метод Handle обработчика для каждого описания.
	/// </summary>
	public interface IControlItemDescriptionHandler{
		/// <summary>
		/// Выполняет заранее определенную операцию с описанием элемента графического интерфейса.
		/// </summary>
		/// <param name="item">Описание элемента графического интерфейса.</param>
		/// <returns>true, если следует продолжать обработку, иначе false.</returns>
		bool Handle(IControlItemDescription item);
	}
}
