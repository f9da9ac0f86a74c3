/*
 * Base entity whose equality, cloning and text form are delegated to a PropertiesOperations helper
 * created for each instance.
 */
using System;
using System.Text;
using ZalmeLin.Framework.Relations;
namespace ZalmeLin.Framework.EntityFlow
{
	public class EntityObject : IEntityObject, ICloneable
	{
		private IPropertiesOperations operationsProperties = null;

		public EntityObject()
		{
			operationsProperties = new PropertiesOperations(this);
		}
	
		[HideProperty]
		public virtual IPropertiesOperations OperationsProperties
		{
			get	{ return operationsProperties; }
		}

		/// <summary>
		/// Any EntityObject, including one of a different subclass, is passed to DeepEquals; null
		/// and other types give false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ( !(obj is EntityObject) )
				return false;
			else
				return OperationsProperties.DeepEquals((EntityObject)obj);
		}
		
		/// <summary>
		/// Every instance returns the same hash, which stays consistent with the deep Equals but
		/// puts all entities in one bucket of a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

		public virtual object Clone()
		{
			return OperationsProperties.FullClone();
		}
		
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(OperationsProperties.EntityType.FullName+"{\n");
			object value;
            // Simple properties print their value, for example "Name" = "Logo"; other properties
            // print only whether they are null.
            foreach (string propertyName in OperationsProperties.StorablePropertyNames)
			{
				value = OperationsProperties.GetProperty(propertyName);
				if (OperationsProperties.IsSimple(propertyName) )
                    sb.Append("\"" + propertyName + "\" = \"" + value + "\";\n");
				else
				{
                    sb.Append("\"" + propertyName + "\"");
					sb.Append(value == null ? " is null" : " is not null");
					sb.Append(";\n");
				}
			}
			sb.Append("}");
            return sb.ToString();
		}
	}
}
