/*
 * Declares shared contracts: event delegates, status and option enumerations, two plain structs
 * for ping data, and interfaces for entities, database connections, attached file and image
 * stores, data binding, site generation, settings, type building, data-source patching and
 * edit-flow controls. None of these members carries behavior; implementations supply it. Many
 * enumerations give one value several names. Because Enum.ToString picks an unspecified name among
 * equal values, code that compares enum values by name rather than by value can give surprising
 * results.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DataSource;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.Descriptions;
using ZalmeLin.Framework.Navigation;

namespace ZalmeLin.Framework
{
	public delegate void AllDataLoadHandler(object sender, AllDataLoadEventArgs e);
    /// <summary>
    /// The values are numbered explicitly, so casting stored integers to EntityStatus gives the
    /// same members even if the members are reordered.
    /// </summary>
    public enum EntityStatus
	{
		New = 0,
		Identical = 1,
		Updated = 2,
		Deleted = 3
	}

	/// <summary>
	/// Visible is an alias of Show, so a switch can list only one of them, and ToString on either
	/// may return either name.
	/// </summary>
	public enum ExtraDataColumnVisibilityState
	{
		Show,
		Hide,
		Default,
		Visible = Show
	}
	/// <summary>
	/// The explicit numbers 0 to 4 keep each state's integer value fixed regardless of member
	/// order.
	/// </summary>
	public enum FileSynchronizeState { Start	 = 0, Calculate = 1, InProgress = 2, End = 3, Cancel = 4 }
	
	public delegate void FileSynchronizedEventHandler(object sender, FileSynchronizeEventArgs args);

	public delegate bool FixingDeedDelegate(PlannedException originalException);
	public enum GenerationTypes { LocalPreview = 0, PublishStaticPage = 1, PublishXslt = 2, Draft = 3, EmptyTemplate = 4, ServerPage = 5 }

	/// <summary>
	/// This has the same parameter list as FileSynchronizedEventHandler, so one method can back
	/// both delegates. An instance of one delegate type still cannot be assigned to the other.
	/// </summary>
	public delegate void HttpRequestProgressChangedDelegate(object sender, FileSynchronizeEventArgs args);

	/// <summary>
	/// A database connection that is also an entity and is disposable. Close and Rollback return an
	/// Exception instead of being void. The GetQueryResult and ExecuteCommand overloads take their
	/// values as a trailing params object array.
	/// </summary>
	public interface IConnection : IEntity, IDisposable
	{
        string ConnectionString { get; }
        System.Data.IDbConnection Open();
        System.Data.IDbConnection Connection { get; }
        Exception Close();
        int DefaultCommandTimeout { get; set; }
        System.Data.IDbTransaction Transaction { get; }
        System.Data.IDbTransaction BeginTransaction();
        System.Data.IDbTransaction BeginTransaction(System.Data.IsolationLevel isolationLevel);
        void Commit();
        Exception Rollback();
        string GetPureParamName(string name);
        string PrepareParameterSubstitute(string name, int index);
        string PrepareParameterName(string name, int index);
        DB.DBParameter CreateParameter(string name, object value);
        DB.DBCommand CreateCommand(string sql, params object[] paramValues);
        System.Data.DataTable GetQueryResult(string sql, params object[] paramValues);
        System.Data.DataTable GetQueryResult(string sql, int startRecord, int maxRecords, params object[] paramValues);
        int ExecuteCommand(string sql, params object[] paramValues);
        int ExecuteCommand(DB.DBCommand command, params object[] paramValues);

        /// <summary>
        /// IConnection declares Id directly and does not derive from IEntityWithId, so a connection
        /// is not an IEntityWithId unless its class also implements that interface.
        /// </summary>
        string Id { get; set; }
	}

	public interface IDetailsOrderReport
	{
		void CreateReport(int orderId);
		void CreateAllOrders();
	}

	/// <summary>
	/// BeginEdit, EndEdit and CancelEdit come from IEditableObject, and Clone comes from
	/// ICloneable, so every entity implements them alongside the property, storage and status
	/// members declared here.
	/// </summary>
	public interface IEntity : IValidatableObject, System.ComponentModel.IEditableObject, System.ICloneable
	{
		object GetProperty(string name);
		void SetProperty(string name, object value);
		void Read(IReader reader);
		void Write(IReader reader);
		IList StorablePropertiesNames {get;}
		IList SimpleStorablePropertyNames {get;}
		IList CompositeStorablePropertyNames {get;}
		void FindPropertyOrThrow(string name, out System.Reflection.PropertyInfo property, out object owner);
		object GetDefaultValue(string name);
		object GetIdenticalPropertyValue(string name);
		EntityStatus Status {get;}
		void Delete();
		void CopyTo(IEntity entity);
		bool IsChanged {get;}
		string Dump();
		bool IsUnique(string name);
		Type GetPropertyType(string propertyName);
	}
	
	/// <summary>
	/// A collection is itself an IEntity, so it carries the same status, storage and edit members
	/// as its items. Add and Remove return bool. Items can be reached by int position, by string
	/// id, or by any identifier object through GetItem.
	/// </summary>
	public interface IEntityCollection : IEntity, IEnumerable
	{
		bool Exists(IEntity item);
		bool Add(IEntity item);
		bool Remove(IEntity item);
		int IndexOf(IEntity item);
		IEntity this [int index] {get; set;}
		IEntity this [string id] {get; set;}
		IEntity GetItem(object identifier);
		int Count {get;}
	}
	/// <summary>
	/// IEntityWithId and IEntityWithParent each add one member to IEntity, and one entity class can
	/// implement both.
	/// </summary>
	public interface IEntityWithId : IEntity
	{
		string Id {get; set;}
	}
	
	public interface IEntityWithParent : IEntity
	{
		IEntity Parent {get; set;}
	}
	public interface IFileSynchronizer
	{
		string ServerSynchronizeFolder  {get; set;}
		bool ForceUpload {get; set;}
		event SynchronizedEventHandler Synchronized;
		void Initialiaze();
		void Start();
		bool IsInProgress { get; }
		void Cancel();
		void SetConnector(IInternetConnector connector);
	}
	public interface IReader : IDisposable
	{
		void ReadData(IEntity target);
		void WriteData(IEntity source);
		void SetParameters(object[] parameters);
		void GetEmptyDataTable(ref System.Data.DataTable dt, IEntity entity);
		bool IsTemporaryStorage {get; set;}
	}

	public interface ISupportRequestWizard
	{
		bool Start(Exception ex);
	}
	
	public interface IUpdatableObject
	{
		XmlElement ToXml(Syncronization.IEntityMaper maper, OperationType operationType);	
	}
    /// <summary>
    /// IValidatable and IValidatableObject declare the same Validate member but are unrelated
    /// types. IEntity derives only from IValidatableObject, so casting an entity to IValidatable
    /// can fail.
    /// </summary>
    public interface IValidatable
    {
        void Validate();
    }
    public interface IValidatableObject
    {
        void Validate();
    }
	

	public delegate void NextChunkLoadHandler(object sender, NextChunkLoadEventArgs e);
	/// <summary>
	/// The explicit values 0, 1 and 2 keep these codes fixed. IUpdatableObject.ToXml takes one of
	/// them together with an entity mapper.
	/// </summary>
	public enum OperationType
	{
		Insert = 0,
		Update = 1,
		Delete = 2
	}
	/// <summary>
	/// ResourceMgr.GetRS raises this with a ResolveResourceManagerEventArgs for the assembly being
	/// looked up, then reads e.ResourceManager back once all handlers have run.
	/// </summary>
	public delegate void ResolveResourceManagerEventHandler(object sender, ResolveResourceManagerEventArgs e);
	public delegate void ServerResponseHandler(object sender, ServerResponseEventArgs e);
	/// <summary>
	/// Only 0, 1 and 2 are distinct. ReadOnly, ShadowStorage, Included, None and OBJECTS_ROW all
	/// equal NotStorable, so they cannot be told apart at run time.
	/// </summary>
	public enum StorageState { Storable = 0, NotStorable = 1, Default = 2,
		ReadOnly = NotStorable, ShadowStorage = NotStorable, Included = NotStorable, None = NotStorable, OBJECTS_ROW = NotStorable }
	public delegate void SynchronizedEventHandler(object sender, SynchronizeEventArgs args);
	/// <summary>
	/// With no explicit numbers, Full is 0 and Incremental is 1, so a default-initialized field
	/// reads as Full.
	/// </summary>
	public enum UpdateType {Full, Incremental}
}
namespace ZalmeLin.Framework.AttachedFiles
{
	/// <summary>
	/// A files store that is storable and enumerable. GetEnumerator is redeclared from IEnumerable,
	/// and a single public method on an implementing class satisfies both declarations.
	/// </summary>
	public interface IAttachedFilesStore : DataSource.IStorableObject, System.Collections.IEnumerable
	{
		/// <summary>
		/// The Add overloads accept either a stream with a base id name and extension (optionally
		/// with an owner) or a source file name with an owner; each returns an
		/// AttachedFileInformation.
		/// </summary>
		AttachedFileInformation Add(Stream data, string idBaseName, string extension);
		AttachedFileInformation Add(string sourceFileName, string owner);
		AttachedFileInformation Add(Stream data, string idBaseName, string extension, string owner);
        System.Collections.IEnumerator GetEnumerator();

        void Remove(string id);
		AttachedFileInformation RequireFileInformation(string id);
		Stream GetStream(string id);
		Stream GetCopyStream(string id);
		Stream GetWriteStream(string id);
		string FilesFolder {get;}
		bool Exists(string id);
		bool ExistsInfo(string id);
		AttachedFileInformation CreateCopy(string id);
		void Move(string sourceFileId, string desctinationFileId);
		void Copy(string sourceFileId, string desctinationFileId);
		IList GetFilesIds();
		IList GetFilesIdsForOwner(string owner);
		void BeginTransaction();
		bool InTransaction {get;}
		void CommitTransaction();
		void RollbackTransaction();
		int Count {get;}
        FilesStorageMode StorageMode { get; set; }
        string ExpliciteFilesFolder { get; set; }
    }
	/// <summary>
	/// Embeded is an alias of Embedded (value 1), so either spelling compares equal.
	/// </summary>
	public enum FilesStorageMode
	{
		Folder,
		Embedded,
		Embeded = Embedded
	}
}
namespace ZalmeLin.Framework.AttachedImages
{
	/// <summary>
	/// Extends the files store, so an image store can be passed wherever an IAttachedFilesStore is
	/// expected.
	/// </summary>
	public interface IAttachedImagesStore : AttachedFiles.IAttachedFilesStore
	{
		SmartImage GetImage(string id);
		AttachedFiles.AttachedFileInformation Add(SmartImage image, string baseFileName, string owner);
		void UpdateImage(string id, SmartImage image);
		void ApplyImagesConstraints();
		SmartImageInformation GetOrCreateSmartImageInformation(string id);
	}

	public interface IImageFormatInformation
	{
		System.Drawing.Imaging.ImageFormat RawFormat {get;}
		System.Drawing.Imaging.PixelFormat PixelFormat {get;}
		bool HasAlpha {get;}
		Color AlphaColor {get;}
		int PaletteColorCount {get;}
	}

	/// <summary>
	/// Undefined and Image equal Default (0), and ContentBlock equals FullSize (2), which leaves
	/// three distinct values.
	/// </summary>
	public enum SmartImageType
	{
		Default,
		Thumbnail,
		FullSize,
		Undefined = Default,
		Image = Default,
		ContentBlock = FullSize
	}
}
namespace ZalmeLin.Framework.AttachedImages.FormatHolders
{
	public interface IFormatHolder
	{
		void SaveImage(System.Drawing.Image image, Stream stream);
		IImageFormatInformation FormatInformation {get;}
	}
}
namespace ZalmeLin.Framework.Binding
{
	public delegate void BindedItemEventHandler(object sender, BindedItemEventArgs e);
	/// <summary>
	/// Insert, Remove and Update alias the Item members. PropertyChanged also equals ItemUpdated
	/// (3), so it is distinct from Changed (0), and Validating is 4.
	/// </summary>
	public enum BindedPropertyEventType
	{
		Changed,
		ItemInserted,
		ItemRemoved,
		ItemUpdated,
		Validating,
		Insert = ItemInserted,
		Remove = ItemRemoved,
		Update = ItemUpdated,
		PropertyChanged = ItemUpdated
	}
	/// <summary>
	/// Unknown is 0, so a default-initialized field reads as Unknown.
	/// </summary>
	public enum BindingTypes {Unknown = 0, Event = 1, Property = 2, ViewEvent = 3, ModelEvent = 4 }

	public interface IBinding
	{
		void Break();
		void SuspendEvents();
		void ResumeEvents();
	}

	public interface IEventConverter
	{
		ConvertionResult Convert(object sender, System.EventArgs eventArgs);
	}

	/// <summary>
	/// Extends IViewFormatter, so every items formatter also provides Format and Parse.
	/// </summary>
	public interface IItemsCollectionFormatter :
		Binding.PropertyTypeBridge.IViewFormatter
	{
		void BeginUpdate(System.ComponentModel.IComponent control, object collectionProperty, bool batchUpdate);
		void EndUpdate();
		void Clear();
		void RemoveModelItem(object itemModel);
		void InsertModelItem(object itemModel, int index);
		void UpdateModelItem(object itemModel);
		bool HasNotSelectedItem {get; set;}
		object NotSelectedItemValue {get; set;}
	}
	/// <summary>
	/// Bidirectional (3) is TransfersControlToModel | TransfersModelToControl, and
	/// DontEnsureControlValueIsFresh (4) can be OR-ed with either direction; for example, 2 | 4 =
	/// 6. Auto is 0, so HasFlag(Auto) is true for every value and Auto must be tested by equality.
	/// ModelToPage, PushBinding and IsOneWayDestinationBinding all equal 2.
	/// </summary>
	[Flags]
	public enum PropertyBindingFlags
	{
		Auto                            = 0,
		TransfersControlToModel         = 1,
		TransfersModelToControl         = 2,
		Bidirectional                   = 3,
		DontEnsureControlValueIsFresh   = 4,
		ModelToPage                     = TransfersModelToControl,
		PushBinding                     = TransfersModelToControl,
		IsOneWayDestinationBinding      = TransfersModelToControl,
	}
}
namespace ZalmeLin.Framework.Binding.ControlsRender
{
	public interface IControlRender
	{
		string  GetText(object obj);
		int     GetImageIndex(object obj);
		IEnumerable GetChildren(object obj);
		object  GetParentObject(object obj);
		object  GetObject(object obj);
		bool    GetCanHasChild(object obj);
		bool    HasChild(object obj);
	}
}


namespace ZalmeLin.Framework.Binding.PropertyTypeBridge
{
	public interface IViewFormatter
	{
		object Format(object obj);
		object Parse(object obj);
	}
}
namespace ZalmeLin.Framework.CmsService
{
	/// <summary>
	/// With no explicit numbers, Publish is 0 and LocalPreview is 4, while
	/// GenerationTypes.LocalPreview is 0, so casting between the two enums does not keep the same
	/// member.
	/// </summary>
	public enum GenerationMode
	{
		Publish,
		Local,
		ForEditing,
		Design,
		LocalPreview
	}
	
	public interface ICmsGeneratorContext
	{
		GenerationMode GenerationMode {get;}
		void UpdateManagedAttributes(string elementName, HtmlEditorService.IHtmlAttributeCollection attributes);
		string ResolveHref(string attributeName, string attributeValue);
		string ResolveHref(HtmlEditorService.IHtmlAttributeCollection attributes);
		MediaLibraryService.IMediaLibrary MediaLibrary {get;}
		IWebsitePath Path {get;}
		IWebsitePath PublishPath {get;}
		IWebsitePath LocalPath {get;}
		object Website {get;}
		string RefreshManagedHtmlValues(string htmlText);
	}
	public interface IHrefResolver : EntityFlow.IEntityObject
	{
		string IdName {get;}
		string Resolve(ICmsGeneratorContext generationContext, string resourceId);
	}
	public interface IHrefResolverCollection : EntityFlow.IListEntityObject
	{
		IHrefResolver this[string attributeName] {get;}
		IHrefResolver FindDescriptorByAttributeNames(System.Collections.ICollection names);
	}
	public interface IWebsitePath
	{
		string MediaBase {get;}
		string Base {get;}
		Uri BaseUri {get;}
		string GetMediaFileAbsolutePath(MediaLibraryService.IMediaFile relativeUri);
		string GetWebpageAbsolutePath(string relativeUri);
	}
}
namespace ZalmeLin.Framework.CommonDialog
{
	public enum DialogType {YesNoDialog = 0, YesNoCancelDialog = 1, OkDialog = 2, OkCancelDialog = 3, YesNo = YesNoDialog}
}
namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Backed by uint because GENERIC_READ, 0x80000000, exceeds int.MaxValue. The four generic
	/// values are the Windows generic access-right bits and can be combined with OR.
	/// </summary>
	public enum AccessType : uint
	{
		UNKNOWN         = 0,
		GENERIC_READ    = 0x80000000,
		GENERIC_WRITE    = 0x40000000,
		GENERIC_EXECUTE  = 0x20000000,
		GENERIC_ALL      = 0x10000000
	}
	public interface ICommandManagerOwner
	{
		Janus.Windows.UI.CommandBars.UICommandManager GetCommandManager();
		void UpdateMenu();
		void ExecuteCommand(Janus.Windows.UI.CommandBars.UICommand command);
	}
	
	public interface IExceptionHandler
	{
		System.Threading.ThreadExceptionEventHandler CreateHandler();
	}
	
	public interface IFindCondition
	{
		bool Match(object obj);
	}

	public interface IHtmlOwner
	{
		System.Xml.XPath.XPathNodeIterator UpdateManagedAttributes(string elementName, System.Xml.XPath.XPathNodeIterator attributes);
		bool RemoveMsWordStyles();
	}

	public interface IInternetConnector : IDisposable
	{
		InternetConnectorActionCloseBehavior ActionCloseBehavior {get; set;}
		System.Net.WebRequest CreateWebRequest(string address);
		void CheckSettings();
		void CloseConnection();
		InternetConnectionStatus GetConnectionStatus();
	}
	public enum InternetConnectionStatus {Alive = 0, Dead = 1, DeadAndBreakTest = 2, DeadAndProxyFuilure = 3}
	/// <summary>
	/// Hangup equals AlwaysClose (1), and Default is 0 in both connector behavior enums.
	/// </summary>
	public enum InternetConnectorActionCloseBehavior {Default, AlwaysClose, KeepAlive, Hangup = AlwaysClose}
	/// <summary>
	/// Ask equals OpenAndKeepAliveWithMessages (3).
	/// </summary>
	public enum InternetConnectorActionOpenBehavior {Default, DelayOpenConnection, OpenAndKeepAlive, OpenAndKeepAliveWithMessages, Ask = OpenAndKeepAliveWithMessages}
	public delegate void PreviewNavigateEventHandler(object sender, PreviewNavigateEventArgs e);
	/// <summary>
	/// Error is 0, so an uninitialized field of this type reads as Error.
	/// </summary>
	public enum UserSecurityPermissionsState { Error = 0, CanWork = 1, CanWorkWithLimit = 2 }
}
namespace ZalmeLin.Framework.CommonUtils.DialUpConnection
{
	public interface IRasConnector
	{
		string ConnectionName {get;}
		void Disconnect();
		void Connect(string connection);
		string[] Connections {get;}

	}
}
namespace ZalmeLin.Framework.CommonUtils.Files
{
	public delegate void ResolveAttachedFileStreamEventHandler(object sender, ResolveAttachedFileStreamEventArgs e);
}
namespace ZalmeLin.Framework.CommonUtils.Operations
{
	/// <summary>
	/// IOperation adds only Execute to IOperationInformation. IFilesOperation, IPatch and
	/// IPatchProcess all derive from it.
	/// </summary>
	public interface IOperation : IOperationInformation
	{
		void Execute();
	}
	public interface IOperationInformation
	{
		event EventHandler Started;
		event EventHandler Ended;
		event OperationProgressEventHandler Progress;
		event EventHandler DisplayNameChanged;
		string DisplayName {get;}
		bool IsAlive {get;}
		void Init();
		void Stop();
	}

	public delegate void OperationProgressEventHandler(object sender, OperationProgressEventArgs e);
}
namespace ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors
{
	public interface IPropertyAccessor
	{
		object GetValue(object component);
		void SetValue(object component, object value);
		string Name {get;}
	}
}
namespace ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors
{
	public interface IPropertyAccessorFactory
	{
		IPropertyAccessor CreatePropertyAccessor(Type componentType, string propertyName);
	}
}
namespace ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors.Reflection
{
	public interface IObjectFactory
	{
		object CreateInstance(TypeAccessor typeAccessor, InitContext context);
	}
	public delegate bool IsNullHandler(object obj);
	public delegate object NullValueProvider(Type type);
}
namespace ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors.TypeBuilder
{
	[PropertyChanged]
	public interface IPropertyChanged
	{
		void OnPropertyChanged(System.Reflection.PropertyInfo propertyInfo);
	}
}
namespace ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors.TypeBuilder.Builders
{
	/// <summary>
	/// Type is 0, the abstract getter, setter and method take 1 to 3, the virtual ones take 4 to 6
	/// in the same order, and InterfaceMethod is 7.
	/// </summary>
	public enum BuildElement
	{
		Type = 0,
		AbstractGetter = 1, AbstractSetter = 2, AbstractMethod = 3,
		VirtualGetter = 4, VirtualSetter = 5, VirtualMethod = 6,
		InterfaceMethod = 7
	}
    /// <summary>
    /// With no explicit numbers, Before is 0, Build is 1 and After is 2.
    /// </summary>
    public enum BuildStep {Before, Build, After}
    public interface IAbstractTypeBuilder
	{
		System.Type[] GetInterfaces();
		bool IsCompatible(BuildContext context, IAbstractTypeBuilder typeBuilder);
		bool IsApplied(BuildContext context);
		int GetPriority(BuildContext context);
		void Build(BuildContext context);
		object TargetElement {get; set;}
	}
	public interface ITypeBuilder
	{
		string AssemblyNameSuffix {get;}
        Type Build(Type sourceType, ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors.Reflection.Emit.AssemblyBuilderHelper assemblyBuilder);
	}
}
namespace ZalmeLin.Framework.CommonUtils.Settings
{
	public interface IApplicationSettings
	{
		void InitializeByRunArgs(string[] args);
		bool DeveloperMode {get;}
		bool SkipFtpUpdate {get;}
		bool LocalTest {get;}
		bool Debug {get;}
		string OpenWebsiteFile {get;}
		string InstallTemplateFile {get;}
		IList StartUpArgs {get;}
		OpenApplicationWith OpenApplicationWith {get;}
	}
	public interface IConnectionSettings
	{
		IProxySettings ProxySettings { get;}
		IDialUpSettings DialUpSettings { get; }
		IFtpSettings FtpSettings {get;}
	}
	public interface IDialUpSettings
	{
		bool UseDialUp {get; set;}
		bool HangUpAfterTransfer {get; set;}
		string ConnectionName {get; set;}
		string[] AvaliableConnections {get;}
		void DisconnectIfRequired();
		void Connect();
	}
	public interface IFtpSettings
	{
		int FtpPort  {get;}
		int FtpTimeout  {get;}
		bool FtpPassiveMode  {get; set;}
	}
	public interface IOrderSettings
	{
		int ArchivedPeriod {get; set;}
	}
	public interface IProxySettings
	{
		bool UseProxy {get; set;}
		string ProxyServer {get; set;}
		string ProxyUserName {get; set;}
		int ProxyPort {get; set;}
		string ProxyPassword {get; set;}
		System.Net.WebProxy CreateProxy();
	}
    public interface IUserSettings
	{
		event EventHandler Saved;
		IConnectionSettings GetConnectionSettings();
		IOrderSettings GetOrderSettings();
		bool AutoSaveChanges {get; set;}
		bool AskBeforeClose {get; set;}
		bool RemoveMsWordStyles { get; set; }
		void Save();
	}
	/// <summary>
	/// None is 0, and OpenWebsite and OpenTemplate are aliases of Website (1) and Template (2).
	/// </summary>
	public enum OpenApplicationWith {None, Website, Template, OpenWebsite = Website, OpenTemplate = Template}
}
namespace ZalmeLin.Framework.CommonUtils.Xslt
{
	public enum DocumentType {None, Xhtml, CompleteHtml, Fragment}
	public interface IXsltTransformArg
	{
		void CollectInformation(System.Xml.Xsl.XsltArgumentList args);
	}
	public delegate void ResolveRelativeUriEventHandler(object sender, ResolveRelativeUriEventArgs e);
}
namespace ZalmeLin.Framework.CommonUtils.Zip
{
	public interface IFilesOperation : Operations.IOperation
	{
		int TotalFilesCount {get;}
	}
}
namespace ZalmeLin.Framework.Components
{
	public enum BackgroundImageLayout { LeftTop, Stretch, LeftBottom }
	/// <summary>
	/// Normal and Stateless both equal Active (0), so the four distinct states run from 0 to 3.
	/// </summary>
	public enum ButtonStates { Active = 0, ActiveHover = 1, Inactive = 2, InactiveHover = 3, Normal = Active, Stateless = Active }
	public delegate void ExItemEventHandler(object sender, ExItemEventArgs e);
	public interface ILinkTablePane : System.ComponentModel.IComponent
	{
		void Initialize(Control[] links);
		ItemDescription CreateItemDescription();
		ImageList ImageList {get; set;}
	}
	/// <summary>
	/// Only two values exist: Checked and YES equal Enabled (0), and Unchecked and NO equal
	/// Disabled (1).
	/// </summary>
	public enum PictureState { Enabled = 0, Disabled = 1, Checked = Enabled, Unchecked = Disabled, YES = Enabled, NO = Disabled }
	public delegate void RemoveItemEventHandler(object sender, RemoveItemEventArgs e);
	public delegate void TreeViewExItemCancelHandler(object sender, ItemCancelEventArgs e);
}
namespace ZalmeLin.Framework.DB
{
	public enum DataProviderTypes {Unknown, OleDb, JET}
}
namespace ZalmeLin.Framework.DataFlow
{
	public interface IEntityObjectDump
	{
		XmlWriter CreateStoringStream();
		XmlReader RestoringStream  {get;}
		bool HasDump {get;}
	}
}
namespace ZalmeLin.Framework.DataSource
{
	public delegate void DataSourcePatchEventHandler(object sender, DataSourcePatchEventArgs e);

	public interface IDataEntry
	{
		string Id {get;}
		string LocalPath {get;}
		bool Exists {get;}
	}
	public interface IDataEntryCollection
	{
		IDataEntry this[string id] {get;}
		IDataEntry MaintEntry {get;}
	}
	/// <summary>
	/// Exposes the patches as an IPatchInformationCollection. Its PreparePatchProcess takes a data
	/// source and a target Version and returns an IPatchProcess, an operation that also reports
	/// SupportRollback.
	/// </summary>
	public interface IDataSchemaInformation : EntityFlow.IEntityObject
	{	
		event DataSourcePatchEventHandler BeforePatchDataSource;
		[Relations.PartOfCompositeEntity] IPatchInformationCollection Patches {get;}
		string SchemaId {get;}
		IDataSource CreateDataSource(string dataSourceId);
	}
	public interface IDataSource : IDataEntry
	{
		Version SchemaVersionObj {get;}
		string SchemaId {get;}
		IDataSourceAccessor CreateAccessor();
	}
	public interface IDataSourceAccessor : IDisposable
	{
		IDataEntryCollection Entries {get;}
		IDataSource DataSourceOwner {get;}
	}
	public interface IDataSourceFactory : EntityFlow.IListEntityObject
	{
		event DataSourcePatchEventHandler BeforePatchDataSource;
		IDataSource CreateDataSource(string schemaId, string dataSourceId);
	}
	/// <summary>
	/// IPatch.Initialize and IPatchInformation.Create both take the IDataSource, and
	/// IPatchInformation also exposes FromVersionObj and ToVersionObj as Version objects.
	/// </summary>
	public interface IPatch : CommonUtils.Operations.IOperation
	{
		void Initialize(IDataSource dataSource);
	}
	public interface IPatchInformation : EntityFlow.IEntityObject
	{
		Version FromVersionObj {get;}
		Version ToVersionObj {get;}
		IPatch Create(IDataSource dataSource);
	}
	public interface IPatchInformationCollection : EntityFlow.IListEntityObject
	{
		IPatchProcess PreparePatchProcess(IDataSource dataSource, Version toVersion);
	}
	public interface IPatchProcess : CommonUtils.Operations.IOperation
	{
		bool SupportRollback {get;}
	}

	public interface IStorableObject
	{
		event EventHandler Loaded;
		event System.EventHandler Saved;
		[Relations.IgnoreStoring]IDataSource DataSource {get; set;}
		void Load();
		void Save();
	}
	public interface IXmlDataEntry : IDataEntry
	{
		XmlReader CreateReader();
		XmlWriter CreateWriter();
	}
}
namespace ZalmeLin.Framework.EditFlow
{
	public enum ControlItemProperty { Text, Visible, Enabled }
	public interface IAction : IControlItemDescription, ITaskDependedObject
	{
		event EventHandler Executed;
		bool Execute();
	}
	public interface IActionCollection : EntityFlow.IListEntityObject
	{
		IAction this [string key] {get;}
		bool Contains(string key);
		void Initialize(ITask task);
	}
	public interface IActionNavigationItem : INavigationItem
	{
		IAction Action {get;}
	}
	public interface IControlItemDescription : EntityFlow.IEntityObject, IDisposable
	{
		event PropertyChangedEventHandler PropertyChanged;
		[Relations.PartOfCompositeEntity] IControlItemDescriptionCollection Children {get;}
		string Text {get; set;}
		string DescriptionText {get; set;}
		int ImageIndex {get; set;}
		string ToolTipText {get; set;}
		[Relations.ParentEntity] IControlItemDescription Parent {get; set;}
		string Key {get; set;}
		bool Traverse(IControlItemDescriptionHandler itemDescriptionHandler);
		int Level {get;}
		bool Container {get; set;}
		bool Visible {get; set;}
		bool Enabled {get; set;}
		Janus.Windows.UI.CommandBars.CommandType CommandType {get;}
		string Shortcut {get; set;}
		System.Windows.Forms.Control CustomControl{ get;}
		void CheckOutOfDate();
		bool IsOutOfDate {get;}
	}
	public interface IControlItemDescriptionCollection : EntityFlow.IListEntityObject
	{
		/// <summary>
		/// Redeclared with new so that indexing by int yields an IControlItemDescription. The
		/// string and Enum indexers add keyed access that can both read and assign.
		/// </summary>
		new IControlItemDescription this[int index] {get;}
		IControlItemDescription this[string key] {get; set;}
		IControlItemDescription this[Enum key] {get; set;}
		void Add(IControlItemDescription item);
		void Remove(IControlItemDescription item);
	}
	public interface IControlItemRootDescription : IControlItemDescription
	{
		IControlItemDescription RequireControlItem(string key);
		IControlItemDescription RequireControlItem(Enum key);
	}
	public interface IControlledUi : Navigation.IPage
	{
		void SetController(IUiController uiController);
		IUiController GetController();
		void UpdateControls();
		void UpdateModel();
	}
	public interface IDragDropTarget
	{
		bool IsDragAccepted(DragEventArgs e);
		void Drop(DragEventArgs e);
		Control TargetControl {get; set;}
	}
}

namespace ZalmeLin.Framework
{
	/// <summary>
	/// The fields follow the ICMP header order: type, code, 16-bit checksum, identifier and
	/// sequence number, then the payload. Data is an array reference, so copying the struct shares
	/// the same byte array.
	/// </summary>
	public struct IcmpPacket
	{
   		public byte    Type, SubCode;
   		public ushort CheckSum;
   		public ushort Identifier;
  		public ushort SequenceNumber;
   		public byte[] Data;
	}
	/// <summary>
	/// In default(PingResult), IsSuccessful is false, Server is null and both counts are zero.
	/// </summary>
	public struct PingResult
	{
		public bool    IsSuccessful;
		public string	Server;
		public int      Time;
		public int      ReceivedBytes;
	}
}
