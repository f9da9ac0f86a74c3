/*
 * Restores an entity's contents from an XML file attached either to the entity's type or to the
 * calling assembly. The one-argument overloads name the file after the entity's full type name
 * plus ".xml". An IEntityObject is loaded through EntityDumpHelper.LoadObject, while an IEntity is
 * loaded through ObjectUtils.LoadEntityFromStream.
 */
using System.Reflection;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;


namespace ZalmeLin.Framework
{
	/// <summary>
	/// Helpers to restore built-in entities from attached files
	/// </summary>
    public class EntityUtils
    {
		
		public static void RestoreBuiltInEntity(IEntityObject entity)
		
		

		{
string entityName             = entity.GetType().FullName;
// For example, an entity of type A.B.Customer is read from "A.B.Customer.xml".
string attachedFileName = entityName + ".xml";
			
     EntityDumpHelper.LoadObject(entity, FileUtils.RequireAttachedFile(
     entity.GetType(),attachedFileName));

		}

		public static void RestoreBuiltInEntity(IEntity entity)

		{
			string entityName             = entity.GetType().FullName;
			string attachedFileName = entityName + ".xml";

			ObjectUtils.LoadEntityFromStream(entity, FileUtils.RequireAttachedFile(entity.GetType(),attachedFileName));
		}

    	public static void RestoreBuiltInEntity(IEntity entity, string attachedFileName)
    	{
            // The file is looked up in the assembly that called this method, not the entity's
            // type, so that assembly must carry the file.
            ObjectUtils.LoadEntityFromStream(entity, 
                FileUtils.RequireAttachedFile(Assembly.GetCallingAssembly(), attachedFileName));
        }
    }
}
