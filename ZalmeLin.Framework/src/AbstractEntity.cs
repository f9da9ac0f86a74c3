namespace ZalmeLin.Framework {
using System;
using System.Reflection;
using System.Text;


    /// <summary>
    /// Abstract base class for entities.
    /// </summary>
    public abstract class AbstractEntity : IEntity, IValidatableObject, System.ComponentModel.IEditableObject, System.ICloneable, IUpdatableObject {
        #region Private members

        /// <summary>
        /// Member grave for type EntityDescriptor2, stores instance of type.
        /// </summary>
        private ZalmeLin.Framework.Entity.EntityDescriptor2 entityDescripor;
        #endregion Private members
        #region Protected members

        protected IEntity copy4Update = null;

        /// <summary>
        /// Repository of all CompositeStorablePropertyNames. This mean all properties which are store in complex way, 
        /// like xml nodes.
        /// </summary>
        protected System.Collections.IList compositeStorablePropertyNames = null;

        /// <summary>
        /// Repository of all SimpleStorablePropertyNames. This mean all storable properties which are not
        /// store in complex way.
        /// </summary>
        protected System.Collections.IList simpleStorablePropertyNames = null;

        /// <summary>
        /// Member grave for type Hashtable, stories instance of type.
        /// </summary>
        protected System.Collections.Hashtable defaultValues = null;

        /// <summary>
        /// Member grave for type Hashtable, stories instance of type.
        /// </summary>
        protected System.Collections.Hashtable identicalPropertyValues = new System.Collections.Hashtable();

        /// <summary>
        /// Member grave for type EntityStatus, stories instance of type.
        /// </summary>
        protected EntityStatus status = EntityStatus.New;
        #endregion Protected members

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractEntity"/> class
        /// </summary>
        public AbstractEntity() {
			this.entityDescripor = Entity.EntityDescriptorManager2.GetEntityDescriptor( this.GetType() );

            System.Collections.Hashtable defaults = new System.Collections.Hashtable();

			foreach( string propertyName in this.StorablePropertiesNames ) {
				object propertyDefaultValue = this.CreateDefaultValue( propertyName );
					
				propertyDefaultValue = CommonUtils.ReflectionUtils.EnsurePropertyValueType( this.entityDescripor.GetPropertyDescriptor( propertyName ), propertyDefaultValue);

				defaults.Add( propertyName, propertyDefaultValue );
			}

			this.defaultValues = defaults;
			this.Clear();
        }

        #region Properties

        /// <summary>
        /// Read only property. Sets/Gets member <see cref="status"/>
        /// </summary>
        public EntityStatus Status {
            get {
                if (status != EntityStatus.Deleted && status != EntityStatus.New) {
                    if (IsChanged) {
                        status = EntityStatus.Updated;
                    }
                }
                return status;
            }
        }
 
        /// <summary>
        /// Read only property. Returns true if at least one of the storable property  
        /// value has been changed.
        /// </summary>
        public virtual Boolean IsChanged {
            get {
                System.Collections.IEnumerator e = StorablePropertiesNames.GetEnumerator();

                while (e.MoveNext()) {
                    string propertyName = (string)e.Current;
                    object identicalValue = GetIdenticalPropertyValue(propertyName);
                    object value = GetProperty(propertyName);

                    if (ObjectUtils.IsEquals(identicalValue, value) == false) {
                        return true;
                    }
                }

                return false;
            }
        }
        #endregion Properties

        #region Public methods

        /// <summary>
        /// Sets the status of the object
        /// </summary>
        /// <param name="status">The specified status.</param>
        public void SetStatus(EntityStatus status) {
            this.status = status;
            if (status == EntityStatus.Identical || status == EntityStatus.New) {
                RememberIdenticalValues();
            }
        }

        /// <summary>
        /// Get the value of a property that is Identical or/and New
        /// </summary>
        /// <param name="name">the name of the property</param>
        /// <returns>the value of the property</returns>
        public object GetIdenticalPropertyValue(string name) {
            if (!identicalPropertyValues.ContainsKey(name)) {
                return GetProperty(name);
            }
            return identicalPropertyValues[name];
        }

        public static CommonUtils.Performance.TimeSpentCounter ClearCounter = new CommonUtils.Performance.TimeSpentCounter();

        public delegate bool IsPropertyApplicableDelegate(PropertyInfo property);

        private ExtraDataColumnVisibilityState GetPropertyExtraDataColumnVisibilityState(PropertyInfo property) {
            if (SimpleStorablePropertyNames.Contains(property.Name)) {
                return ExtraDataColumnVisibilityState.Show;
            } else {
                object[] attributes = System.Attribute.GetCustomAttributes(property, true);
                foreach (System.Attribute attribute in attributes) {
                    if (attribute.GetType() == typeof(ExtraDataColumnVisibilityStateAttribute)) {
                        return ((ExtraDataColumnVisibilityStateAttribute)attribute).Visibility;
                    }
                }
                return ExtraDataColumnVisibilityState.Hide;
            }
        }

        public virtual PropertyInfo[] GetExtraDataColumns() {
            System.Collections.ArrayList propertyList = new System.Collections.ArrayList();
            PropertyInfo[] properties = this.GetType().GetProperties();

            foreach (PropertyInfo property in properties) {
                if ((!this.StorablePropertiesNames.Contains(property.Name)) &&
                    (GetPropertyExtraDataColumnVisibilityState(property) == ExtraDataColumnVisibilityState.Show)) {
                    propertyList.Add(property);
                }
            }

            PropertyInfo[] propertyArray = new PropertyInfo[propertyList.Count];
            propertyList.CopyTo(propertyArray);

            return propertyArray;
        }

        /// <summary>
        /// Gets the default value of the speciefed property.
        /// </summary>
        /// <param name="name">the name of the property</param>
        /// <returns>The default value of the property</returns>
        public object GetDefaultValue(string name) {
            return this.defaultValues[name];
        }

        /// <summary>
        /// Creates the default value of the speciefed property.
        /// </summary>
        /// <param name="name">the name of the property</param>
        /// <returns>The default value of the property</returns>
        protected virtual object CreateDefaultValue(string name) {
            return ObjectUtils.GetDefaultValue(this.entityDescripor.GetPropertyDescriptor(name).PropertyType);
        }

        /// <summary>
        /// Gets the value of the speciefed name of the property
        /// </summary>
        /// <param name="name">the name of the property</param>
        /// <returns>the value of the property</returns>
        public object GetProperty(string name) {
            return entityDescripor.GetValue(this, name);
        }

        /// <summary>
        /// Sets the value of the speciefed name of the property
        /// </summary>
        /// <param name="name">the name of the property</param>
        /// <param name="value">the new value of the property</param>
        public void SetProperty(string name, object value) {
            entityDescripor.SetValue(this, name, value);
        }

        /// <summary>
        /// Delete Entity
        /// </summary>
        public void Delete() {
            status = EntityStatus.Deleted;
        }

        /// <summary>
        /// Searches all entity properties (including the embedded ones) for a property with the specified name.
        /// </summary>
        /// <param name="name">Complex name of the property ( object0.object1.objectN-1).</param>
        /// <param name="property">The property info.</param>
        /// <param name="owner">The object which should contain searched property.</param>
        public virtual void FindPropertyOrThrow(string name, out System.Reflection.PropertyInfo property, out object owner) {
            owner = this;
            property = entityDescripor.FindPropertyOrThrow(name);
        }

        /// <summary>
        /// Reads the Entity.
        /// </summary>
        /// <param name="reader">The <see cref="IReader"/> object.</param>
        public virtual void Read(IReader reader) {
            if (reader == null) {
                throw new PlannedException(System.String.Format("To developer. Try to read entity <{0}> with empty reader.", base.GetType().Name));
            }

            reader.ReadData(this);
            if (!reader.IsTemporaryStorage) {
                SetStatus(EntityStatus.Identical);
            }
        }

        /// <summary>
        /// Rememebers the identical values of the entity.
        /// </summary>
        protected void RememberIdenticalValues() {
            System.Collections.IEnumerator e = StorablePropertiesNames.GetEnumerator();
            while (e.MoveNext()) {
                string propertyName = (string)e.Current;
                object value = GetProperty(propertyName);
                identicalPropertyValues[propertyName] = value;
            }
        }

        /// <summary>
        /// Returns true if the property has both a getter and a setter.
        /// </summary>
        protected virtual Boolean IsPropertyStorable(PropertyInfo property) {
            if (null == property.GetSetMethod()) {
                return false;
            }
            if (null == property.GetGetMethod()) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Convert the specified <paramref name="value"/> to <see cref="System.Xml.XmlElement"/> object.
        /// </summary>
        /// <param name="property"><see cref="PropertyInfo"/> object.</param>
        /// <param name="value">The value to be convert.</param>
        /// <returns>The converted <see cref="System.Xml.XmlElement"/> object.</returns>
        protected virtual System.Xml.XmlElement ConvertPropertyToXml(PropertyInfo property, object value) {
            return ObjectUtils.ConvertPropertyValueToXmlElement(value, property);
        }

        /// <summary>
        /// Convert a XmlElement to a primitive object representing a property of the entity
        /// </summary>
        /// <param name="property">the name of the property to convert</param>
        /// <param name="element">XmlElement from which we must read</param>
        protected virtual object ConvertXmlToProperty(PropertyInfo property, System.Xml.XmlElement element) {
            return ObjectUtils.ConvertXmlElementToParameterValue(element, property);
        }
        #endregion Protected methods

        #region IEntity Members

        /// <summary>
        /// Gets the names of all storable properties.
        /// </summary>
        /// <value>All names of storable properties</value>
        public virtual System.Collections.IList StorablePropertiesNames {
            get {
                return this.entityDescripor.StorablePropertiesNames;
            }
        }

        /// <summary>
        /// Write the given entity.
        /// </summary>
        /// <param name="reader">WARNING: Supplied object will be reset.</param>
        public virtual void Write(IReader reader) {
            if (reader == null) {
                throw new PlannedException(System.String.Format("To developer. Try to write entity <{0}> with empty reader.", base.GetType().Name));
            }
            if (Status != EntityStatus.Deleted) {
                Validate();
            }
            reader.WriteData(this);
            if (!reader.IsTemporaryStorage) {
                SetStatus(EntityStatus.Identical);
            }
        }
        #endregion

        /// <summary>
        /// Gets the element name for the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        /// <returns>Its name</returns>
        protected virtual string GetElementName(string propertyName) {
            return propertyName;
        }
        #region ICloneable Members

        /// <summary>
        /// Clone the current entity : do a shallow copy.
        /// </summary>
        public virtual object Clone() {
            AbstractEntity clone = (AbstractEntity)this.MemberwiseClone();
            clone.identicalPropertyValues = (System.Collections.Hashtable)this.identicalPropertyValues.Clone();
            return clone;
        }
        #endregion

        /// <summary>
        /// Clear the entity
        /// </summary>
        public void Clear() {
            System.Collections.IEnumerator e = StorablePropertiesNames.GetEnumerator();

            while (e.MoveNext()) {
                string propertyName = (string)e.Current;
                object defaultValue = GetDefaultValue(propertyName);
                if (defaultValue is System.ICloneable) {
                    defaultValue = ((System.ICloneable)defaultValue).Clone();
                }
                SetProperty(propertyName, defaultValue);
            }
        }

        /// <summary>
        /// Creates a deep copy of the instance.
        /// </summary>
        /// <returns>Copy of the instance</returns>
        public virtual IEntity DeepCopy() {
            IEntity newInstance = (IEntity)ObjectUtils.CreateInstance(this.GetType());

            // Create copy using the streaming capabilities of the object.
            System.Xml.XmlDocument newDocument = CommonUtils.XmlUtils.CreateDocument("root");
            EntityXmlReader xmlReader = new EntityXmlReader(newDocument.DocumentElement);
            xmlReader.WriteData(this);
            xmlReader.ReadData(newInstance);

            return newInstance;

        }

        /// <summary>
        /// Override Equals function to test two entities equality, used for creation screen
        /// </summary>
        /// <param name="obj">the other object to compare</param>
        public override bool Equals(object obj) {
            if (obj is AbstractEntity) {
                AbstractEntity second = (AbstractEntity)obj;
                if (second == this) {
                    return true;
                }

                //compare whether one of them has implemented more properties than the other
                if (!ObjectUtils.ObjectEquals(second.StorablePropertiesNames, this.StorablePropertiesNames))
                    return false;

                // Compare each property within the entity
                System.Collections.IEnumerator e = second.StorablePropertiesNames.GetEnumerator();

                while (e.MoveNext()) {
                    string propertyName = (string)e.Current;
                    object thisValue = GetProperty(propertyName);
                    object otherValue = second.GetProperty(propertyName);
                    if (thisValue != otherValue) {
                        if (thisValue == null || otherValue == null) {
                            return false;

                        } else if (!IsPropertyEqual(thisValue, otherValue)) {
                            return false;
                        }
                    }
                }

                return true;

            } else
                return false;
        }

        #region Protected Members

        /// <summary>
        /// Returns CompositeStorablePropertyNames.
        /// </summary>
        public System.Collections.IList CompositeStorablePropertyNames {
            get {
                if (this.compositeStorablePropertyNames == null) {
                    this.compositeStorablePropertyNames = GetCompositeStorablePropertyNames();
                }
                return this.compositeStorablePropertyNames;
            }
        }

        /// <summary>
        /// Returns SimpleStorablePropertyNames.
        /// </summary>
        public System.Collections.IList SimpleStorablePropertyNames {
            get {
                if (this.simpleStorablePropertyNames == null) {
                    this.simpleStorablePropertyNames = GetSimpleStorablePropertyNames();
                }
                return this.simpleStorablePropertyNames;
            }
        }
        #endregion

        private System.Collections.IList GetSimpleStorablePropertyNames() {
            System.Collections.IList list = new System.Collections.ArrayList(StorablePropertiesNames);
            System.Collections.IEnumerator e = CompositeStorablePropertyNames.GetEnumerator();
            while (e.MoveNext()) {
                string propertyName = (string)e.Current;
                if (list.Contains(propertyName)) {
                    list.Remove(propertyName);
                }
            }
            return list;
        }

        private System.Collections.IList GetCompositeStorablePropertyNames() {
            System.Collections.IList list = new System.Collections.ArrayList();
            System.Collections.IEnumerator e = StorablePropertiesNames.GetEnumerator();
            while (e.MoveNext()) {
                string propertyName = (string)e.Current;
                PropertyInfo property;
                object owner;

                FindPropertyOrThrow(propertyName, out property, out owner);

                if (property.PropertyType.Equals(System.Type.GetType(IEntityTypeName)) || property.PropertyType.GetInterface(IEntityTypeName) != null) {
                    list.Add(propertyName);
                }
            }
            return list;
        }

        /// <summary>
        /// Test whether two properties values are equal.
        /// </summary>
        /// <param name="first">First object to test.</param>
        /// <param name="second">Second object to test.</param>
        protected virtual bool IsPropertyEqual(object first, object second) {
            return ObjectUtils.ObjectEquals(first, second);
        }

        public override int GetHashCode() {
            return 0;
        }
        #region IEditableObject Members

        public virtual void BeginEdit() {
        }

        public virtual void EndEdit() {
        }

        public virtual void CancelEdit() {
        }
        #endregion

        /// <summary>
        /// Performs a shallow copy of one IEntity into other.
        /// </summary>
        /// <param name="entity">The destination entity.</param>
        public void CopyTo(IEntity entity) {
            if (entity != null) {
                System.Collections.IList propertyList = entity.StorablePropertiesNames;
                System.Collections.IEnumerator e = this.StorablePropertiesNames.GetEnumerator();
                while (e.MoveNext()) {
                    string propertyName = (string)e.Current;
                    if (propertyList.Contains(propertyName)) {
                        entity.SetProperty(propertyName, GetProperty(propertyName));
                    }
                }
            }
        }

        public void CopyTo(IEntity entity, System.Collections.IList propertyList) {
            if (entity != null) {
                System.Collections.IList propertyNamesList = entity.StorablePropertiesNames;
                System.Collections.IEnumerator e = this.StorablePropertiesNames.GetEnumerator();
                while (e.MoveNext()) {
                    string propertyName = (string)e.Current;
                    if (propertyNamesList.Contains(propertyName) && (propertyList == null || propertyList.Contains(propertyName))) {
                        entity.SetProperty(propertyName, GetProperty(propertyName));
                    }
                }
            }
        }

        public virtual void CreateCopy(IEntity entity) {
            this.CopyTo(entity);
        }

        /// <summary>
        /// Check if a property is mandatory
        /// </summary>
        protected virtual bool IsMandatory(string name) {
            return false;
        }

        /// <summary>
        /// Test whether this entity is valid or not. Throws an exception
        /// if this entity is not valid.
        /// </summary>
        public virtual void Validate() {
            System.Collections.IEnumerator e = StorablePropertiesNames.GetEnumerator();
            while (e.MoveNext()) {
                string propName = (string) e.Current;
                if (IsMandatory(propName) && ObjectUtils.IsEmpty(GetProperty(propName))) {
                    string errPropName = propName;
                    throw new PropertyMustHaveValueException(errPropName, this);
                }
            }
        }

        /// <summary>
        /// Overridden ToString to include the Dump method
        /// </summary>
        public override string ToString() {
            return this.Dump();
        }
        /// <summary>
        /// Dump a string representation of this entity to log file.
        /// </summary>
        public string Dump() {
            StringBuilder sb = new StringBuilder();
            sb.Append("Entity \"" + this.GetType().FullName + "\" {\n");
            System.Collections.IEnumerator e = StorablePropertiesNames.GetEnumerator();
            while (e.MoveNext()) {
                string name = (string)e.Current;
                object property = GetProperty(name);
                sb.Append(name + " == " + (property == null ? "[Null]" : property.ToString()) + '\n');
            } // while
            sb.Append('\n');
            sb.Append("}\n");
			return sb.ToString();
		}

        /// <summary>
        /// Test wether a property is unique
        /// </summary>
        /// <param name="name">the name of the property to test</param>
        public virtual bool IsUnique(string name) {
            return false;
        }

        /// <summary>
        /// Generates a xml file representation of the object
        /// </summary>
        /// <param name="maper">the IEntityMaper</param>
        /// <param name="operationType">the current operation</param>
        /// <returns>the xmlElement representing the object</returns>
        public virtual System.Xml.XmlElement ToXml(ZalmeLin.Framework.Syncronization.IEntityMaper maper, OperationType operationType) {
            System.Xml.XmlElement entityRow;
            entityRow = CommonUtils.XmlUtils.CreateElement("Element");
            switch (operationType) {
                case OperationType.Insert:
                    this.AddInsertXml(ref entityRow, maper);
                    break;
                case OperationType.Update:
                    this.AddUpdateXml(ref entityRow, maper);
                    break;
                case OperationType.Delete:
                    this.AddDeleteXml(ref entityRow, maper);
                    break;
            }
            return entityRow;
        }

            /// <summary>
            /// Builds a xml element from this entity, when we realise an Insert operation.
            /// </summary>
            /// <param name="parent">the parent element</param>
            /// <param name="maper">the SIMapper</param>
            protected virtual void AddInsertXml(ref System.Xml.XmlElement parent, ZalmeLin.Framework.Syncronization.IEntityMaper maper) {
                if (maper.UpdateType == UpdateType.Full) {
                    if (maper.GenerateAsElement) {
                        parent = CommonUtils.XmlUtils.CreateElement(maper.GenerateAs);
                        foreach (AttributeMaper atm in maper.Attributes) {
                            if (atm.PerformMap(this)) {
                                System.Xml.XmlElement element = CommonUtils.XmlUtils.CreateElement("Element");
                                System.Xml.XmlElement propName = CommonUtils.XmlUtils.CreateElement("Name");
                                System.Xml.XmlElement propValue = CommonUtils.XmlUtils.CreateElement("Value");
                                propName.InnerText = atm.GenerateAs;
                                propValue.InnerText = atm.MapAttribute(this);
                                CommonUtils.XmlUtils.AppendElement(element, propName);
                                CommonUtils.XmlUtils.AppendElement(element, propValue);
                                CommonUtils.XmlUtils.AppendNotEmptyElement(parent, element);
                            }
                        }
                    } else {
                        foreach (AttributeMaper atm in maper.Attributes) {
                            if (atm.PerformMap(this)) {
                                System.Xml.XmlElement propValue = CommonUtils.XmlUtils.CreateElement(atm.GenerateAs);
                                propValue.InnerText = atm.MapAttribute(this);
                                CommonUtils.XmlUtils.AppendElement(parent, propValue);
                            }
                        }
                    }
                } else {
                    throw new NotImplementedException("To Developer: Not implemented Incremental Update.");
                }
            }

            /// <summary>
            /// Builds a xml element from this entity, when we realise an Update operation.
            /// </summary>
            /// <param name="parent">the parent element</param>
            /// <param name="maper">the SIMapper</param>
            protected virtual void AddUpdateXml(ref System.Xml.XmlElement parent, ZalmeLin.Framework.Syncronization.IEntityMaper maper) {
                if (maper.UpdateType != UpdateType.Full) {
                    this.AddInsertXml(ref parent, maper);
                }
            }

            /// <summary>
            /// Builds a xml element from this entity, when we realise a Delete operation.
            /// </summary>
            /// <param name="parent">the parent element</param>
            /// <param name="maper">the SIMapper</param>
            protected virtual void AddDeleteXml(ref System.Xml.XmlElement parent, ZalmeLin.Framework.Syncronization.IEntityMaper maper) {
            if (maper.UpdateType == UpdateType.Full) {
                    System.Xml.XmlElement propValue;
                    if (maper.GenerateAsElement) {
                        parent = CommonUtils.XmlUtils.CreateElement(maper.GenerateAs);
                        CommonUtils.XmlUtils.AddAttributes(parent, "deleteAll", "true");
                    } else {
                        foreach (AttributeMaper atm in maper.Attributes) {
                            propValue = CommonUtils.XmlUtils.CreateElement(atm.GenerateAs);
                            propValue.InnerText = atm.MapAttribute(this);
                            CommonUtils.XmlUtils.AppendNotEmptyElement(parent, propValue);
                        }
                    }
                } else {
                    throw new NotImplementedException("To Developer: Not implemented Incremental Update.");
                }
            }

            /// <summary>
            /// Returns type for the specified property.
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            /// <returns>Property type.</returns>
            public Type GetPropertyType(string propertyName) {
			return this.entityDescripor.GetPropertyDescriptor( propertyName ).PropertyType;
            }
        private static readonly String IEntityTypeName = "ZalmeLin.Framework.IEntity";

    }
}
