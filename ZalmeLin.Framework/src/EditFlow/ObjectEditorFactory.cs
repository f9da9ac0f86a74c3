/*
 * Singleton that chooses an object editor for a model, checking in order for a null model, the
 * View action, IEntityObject and IEntity, and otherwise falling back to reflection.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.EditFlow.ObjectEditors;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for ObjectEditorFactory.
	/// </summary>
	public class ObjectEditorFactory
	{                                     
		private static ObjectEditorFactory singletonInstance = new ObjectEditorFactory();

		public static ObjectEditorFactory Instance
		{
			get {	return singletonInstance; }
		}

		/// <summary>
		/// The order of checks decides the result. View wins over the model's type, so an entity
		/// opened for viewing gets a ViewObjectEditor. An object that is both IEntityObject and
		/// IEntity gets the EntityObjectEditor.
		/// </summary>
		public  IObjectEditor CreateObjectEditor(object model, TaskAction taksAction)
		{
			if(model == null)
			{
				return new NullObjectEditor();
			}

			if(taksAction == TaskAction.View)
			{
				return new ViewObjectEditor(model);
			}
				
			if(model is IEntityObject)
			{
				return new EntityObjectEditor((IEntityObject)model);
            }

			if(model is IEntity)
			{
				return new EnitityEditor((IEntity)model);
            }
				
			return new ReflectionObjectEditor(model);
		}
	}
}
