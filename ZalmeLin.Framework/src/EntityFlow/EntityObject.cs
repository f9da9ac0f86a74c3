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

		public override bool Equals(object obj)
		{
			if ( !(obj is EntityObject) )
				return false;
			else
				return OperationsProperties.DeepEquals((EntityObject)obj);
		}
		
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
			StringBuilder tseSb = new StringBuilder();
			tseSb.Append(OperationsProperties.EntityType.FullName+"{\n");
			object tseO;
            foreach (string tsePropertyName in OperationsProperties.StorablePropertyNames)
			{
				tseO = OperationsProperties.GetProperty(tsePropertyName);
				if (OperationsProperties.IsSimple(tsePropertyName) )
                    tseSb.Append("\"" + tsePropertyName + "\" = \"" + tseO + "\";\n");
				else
				{
                    tseSb.Append("\"" + tsePropertyName + "\"");
					tseSb.Append(tseO == null ? " is null" : " is not null");
					tseSb.Append(";\n");
				}
			}
			tseSb.Append("}");
            return tseSb.ToString();
		}
	}
}
