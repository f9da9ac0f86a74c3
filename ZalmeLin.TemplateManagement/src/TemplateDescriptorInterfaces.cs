/*
 * Declares the template descriptor contract. It covers name, version and schema name and version,
 * each as text and as System.Version, plus category, menu level, preview image, files and
 * compatibility checks. ITemplateFileDescriptor adds a checksum, storage names and a descriptor
 * state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement
{
	public interface ITemplateDescriptor : ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.IComparable, System.IDisposable
	{
		string             TemplateName { get; set; }
		string             TemplateVersion { get; set; }
		/// <summary>
		/// TemplateDescriptor parses this from TemplateVersion on every read.
		/// </summary>
		System.Version     TemplateVersionObj { get; }
		string             TemplateSchemaName { get; set; }
		string             TemplateSchemaVersion { get; set; }
		System.Version     TemplateSchemaVersionObj { get; }
		string             Category { get; set; }
		/// <summary>
		/// TemplateDescriptor raises any value below 2 to 2.
		/// </summary>
		int                MenuLevel { get; set; }
		/// <summary>
		/// TemplateDescriptor loads this on first read and caches it; its base implementation gives
		/// null.
		/// </summary>
		System.Drawing.Image Preview { get; }
		ZalmeLin.Framework.CommonUtils.Files.TemplateFiles    Files { get; }

        /// <summary>
        /// TemplateDescriptor returns true for any argument.
        /// </summary>
        bool CompatibleWith( ZalmeLin.TemplateManagement.ITemplateDescriptor other);
        bool CanApply(ZalmeLin.TemplateManagement.ITemplateDescriptor other);
        /// <summary>
        /// TemplateDescriptor compares its own schema name with the given one, ignoring case, and
        /// then compares parsed versions when both version strings are non-empty.
        /// </summary>
        bool CanApply(string schemaName, string shemaVersion);
		
	}
	
	public interface ITemplateFileDescriptor : ZalmeLin.TemplateManagement.ITemplateDescriptor, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.IComparable, System.IDisposable
	{
		string                          CheckSum { get; }
		string                          StorageFullName { get; }
		string                          StorageShortName { get; set; }
		ZalmeLin.TemplateManagement.EnumTemplateFileDescriptorState State { get; }
		ZalmeLin.TemplateManagement.EnumTemplateFileDescriptorState DescriptorStateOf { get; set; }
        ZalmeLin.TemplateManagement.EnumTemplateFileDescriptorState GetState();


	}
}
