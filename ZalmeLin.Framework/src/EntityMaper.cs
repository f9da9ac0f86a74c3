/*
 * Holds the settings for mapping an object class to output: names, whether it is generated as an
 * element, the update type and a list of attribute mappings. Everything is plain get/set state,
 * and the class performs no mapping itself.
 */
using System.Collections;
using ZalmeLin.Framework.Syncronization;

namespace ZalmeLin.Framework
{
	/// <summary>
	/// Summary description for EntityMaper.
	/// </summary>
	public class EntityMaper : AbstractEntity, IEntityMaper
	{
		protected static readonly string DefaultInsertNodeName = "Insert";
		protected static readonly string DefaultUpdateNodeName = "Update";
		protected static readonly string DefaultDeleteNodeName = "Delete";
		protected static readonly string DefaultRowNodeName = "Element";
		protected static readonly UpdateType DefaultUpdateType = UpdateType.Full;

		string objectClassName;
		string updatableObjectPropertyName;
		string className;
		string generateAs;
		bool generateAsElement;
		/// <summary>
		/// Starts as an empty ArrayList, but the setter accepts any IList, including null, so code
		/// that iterates Attributes cannot assume a non-null list after assignment.
		/// </summary>
		IList attributes = new ArrayList();
		UpdateType updateType = EntityMaper.DefaultUpdateType;

		public EntityMaper()
		{
		}

		public string ObjectClassName
		{
			get { return this.objectClassName; }
			set { this.objectClassName = value; }
		}

		public string UpdatableObjectPropertyName
		{
			get { return this.updatableObjectPropertyName; }
			set { this.updatableObjectPropertyName = value; }
		}

		public string ClassName
		{
			get { return this.className; }
			set { this.className = value; }
		}

		public string GenerateAs
		{
			get { return this.generateAs; }
			set { this.generateAs = value; }
		}

		public IList Attributes
		{
			get { return this.attributes; }
			set { this.attributes = value; }
		}

		public UpdateType UpdateType
		{
			get { return this.updateType; }
			set { this.updateType = value; }
		}

		public bool GenerateAsElement
		{
			get { return this.generateAsElement; }
			set { generateAsElement = value; }
		}
	}
}
