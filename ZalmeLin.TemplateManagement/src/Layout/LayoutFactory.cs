/*
 * Defines the vocabulary for describing template layout. Enums name container kinds, content
 * ordering rules, the side a block belongs to and where its data comes from. Interfaces expose
 * per-item layout descriptions, the core traits of a block, and template layout information looked
 * up by pattern name.
 */
using System;
using System.Resources;

using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.TemplateManagement.Layout
{
	public enum ContainerTypes
	{
		XBox,
		YBox
	}

	public enum ContentBlockSide
	{
		Client,
		Server
	}

	public enum ContentConstrains
	{
		FreeOrder,
		FixedOrder
	}

	public enum ContentBlockDataType
	{
		Internal,
		Automatic,
		UserCustomization,
		UserData
	}

	public interface ILayoutItemDescription
	{ 
		string				Text						{ get; }
		string				Id							{ get; }
		ContentConstrains	ContentConstrains			{ get; }	
		bool				IsEditable					{ get; }	
		/// <summary>
		/// A count limit on the children of a container item.
		/// ITemplateLayoutInformation.MaximumChildCount carries the same kind of limit per pattern.
		/// </summary>
		int					MaximumChildrenCount		{ get; }	

		ContainerTypes		ContainerType				{ get; }	
		string				PatternName					{ get; }	
		/// <summary>
		/// Array of places the item may occupy. Compare AvaliableLocations, a
		/// ContentBlockLocationCollection, on ITemplateLayoutInformation.
		/// </summary>
		LayoutItemPlace[]	AvaliablePlaces				{ get; }	
		object				Owner						{ get; }	
		bool				IsReady						{ get; }	
	}

	public interface ICoreLayoutInformation
	{
		string				Name						{ get; }
		bool				Unique						{ get; }
		/// <summary>
		/// Unique, AllowAddRemove, Movable and Container are independent flags, so any combination
		/// of them can be reported.
		/// </summary>
		bool				AllowAddRemove				{ get; }

		bool				Movable						{ get; }
		bool				Container					{ get; }

		ContentBlockSide	Side						{ get; }
		ContentBlockDataType DataType					{ get; }
	}

    public interface ITemplateLayoutInformationCollection : ZalmeLin.Framework.EntityFlow.IListEntityObject, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.Collections.IEnumerable
    {
        /// <summary>
        /// The indexer is keyed by pattern name, while each entry exposes ContentBlockId, so
        /// lookups go through the pattern name rather than the block id.
        /// </summary>
        ZalmeLin.TemplateManagement.Layout.ITemplateLayoutInformation this[string patternName] { get; }
    }
    public interface ITemplateLayoutInformation
    {
        string ContentBlockId { get; }
        ContentBlockLocationCollection AvaliableLocations { get; }
        ZalmeLin.TemplateManagement.Layout.ContainerTypes ContainerType { get; }
        ZalmeLin.TemplateManagement.Layout.ContentConstrains ContentConstrains { get; }
        int MaximumChildCount { get; }
    }
}
