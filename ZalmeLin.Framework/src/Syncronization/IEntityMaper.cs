using System.Collections;
using System.ComponentModel;

namespace ZalmeLin.Framework.Syncronization
{
    public interface IEntityMaper : IEntity, IValidatableObject, System.ComponentModel.IEditableObject, System.ICloneable
    {
        /// <summary>
        /// Must be implemented in every Business Framework Entity.
        /// </summary>
        /// <value>The class name.</value>
        string ObjectClassName { get; }

        /// <summary>
        /// Update UniShop Xml file.
        /// </summary>
        string UpdatableObjectPropertyName { get; }

        /// <summary>
        /// Update status for UniShop Xml file.
        /// </summary>
        string ClassName { get; }

        /// <summary>
        /// Generate As For UniShop Xml file.
        /// </summary>
        string GenerateAs { get; }

        /// <summary>
        /// Gets the properties collection.
        /// </summary>
        /// <value>The properties.</value>
        IList Attributes { get; }

        UpdateType UpdateType { get; }

        /// <summary>
        /// if true it generate property name like Element else generate Attribute.
        /// </summary>
        bool GenerateAsElement { get; }
    }
}
