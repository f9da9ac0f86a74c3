/*
 * Maintains one shared catalogue of template package files kept in the core template folder and
 * persisted between runs in an index file. Construction requires that folder and at least one
 * subfolder whose name starts with an underscore, then restores the catalogue. With write access,
 * a stale index is rebuilt by scanning the package files and the catalogue is reloaded from the
 * index; without it, the folder is scanned directly. Both paths end with a pass that drops entries
 * whose files are gone. Install, register and remove update the in-memory collection and rewrite
 * the index after each change. Validation checks schema name and version against fixed bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Exceptions;
using ZalmeLin.Framework.EntityFlow;

using ZalmeLin.TemplateManagement.Exceptions;
using ZalmeLin.TemplateManagement.ViewOnlineGallery;


namespace ZalmeLin.TemplateManagement
{
    public class TemplateManager : ITemplateManager
    {
        #region field
        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (TemplateManager));
        #endregion


        #region Fields
        public static readonly string AllTemplatesCategoryName = "All Templates";
        public static readonly string DefaultCategoryName = "Default";
        /// <summary>
        /// The only schema name validation accepts; comparisons ignore case, so 'default' and
        /// 'DEFAULT' also pass.
        /// </summary>
        public static readonly string TemplateSchemaNameDefault = "Default";
        /// <summary>
        /// Inclusive schema version range used by IsValide and CheckTemplateFileDescriptor: '1.0'
        /// through '1.3' pass, while '0.9' and '1.4' fail. Version ranks an absent component below
        /// zero, so '1.3.0' and '1.3.1' both compare above the upper bound.
        /// </summary>
        public static readonly Version TemplateSchemaVersionMinBound = new Version("1.0");
        public static readonly Version TemplateSchemaVersionMaxBound = new Version("1.3");
        #endregion


        #region Private Fields
        /// <summary>
        /// Created on the first GetInstance call and reused after that.
        /// </summary>
        private static TemplateManager singletonInstance = null;

        /// <summary>
        /// Every registered descriptor, including ones in an error state. Each
        /// RestoreGalleryFromIndexFile call replaces it with a new collection, and it is written to
        /// the index file after changes.
        /// </summary>
        private TemplateCollection templates;
        private ITemplate activeTemplate;
        private ITemplate latestLoadedTemplate;
        #endregion


        #region TemplateStore Properties
        /// <summary>
        /// Exposes the collection's ValidTemplates view, which the install checks use for name
        /// lookups; AllTemplates returns the full collection with error-state entries included.
        /// </summary>
        public TemplateCollection Templates
        {
            get { return this.templates.ValidTemplates; }
        }

        public TemplateCollection AllTemplates
        {
            get { return this.templates; }
        }

        public ITemplate LatestLoadedTemplate
        {
            get {return this.latestLoadedTemplate;}
            set {this.latestLoadedTemplate = value;}
        }
        #endregion


        #region Editor Properties
        public ITemplate ActiveTemplate
        {
            get {return this.activeTemplate;}
            set {this.activeTemplate = value;}
        }
        #endregion


        #region Ctor
        /// <summary>
        /// If the constructor throws, singletonInstance stays null, so a later call runs the whole
        /// initialization again.
        /// </summary>
        public static TemplateManager GetInstance()
        {
            if (singletonInstance == null)
            {
                singletonInstance = new TemplateManager();
            }
            return singletonInstance;
        }

        /// <summary>
        /// Throws before loading anything when the core template folder is missing or has no
        /// underscore-prefixed subfolder; the message includes the product's display name.
        /// </summary>
        private TemplateManager()
        {
            Logger.Info("TemplateManager Initialization Started");

            if (!
                (Directory.Exists(ZalmeLin.Framework.CommonUtils.Files.LocationUtils.CoreTemplateFolder)
                  && this.GetCoreTemplatesFolderCollection(CorerTemplatesFolderFilter.System).Length > 0)
                )
            {
                throw new LocalTemplateGalleryException(string.Format("ZalmeLin Template Gallery is not found. Please repair {0} installation using Add/Remove programs in Control Panel.",
                        FeatureSet.Features.DisplayProductName),
                    new Exception("Can not initialize TemplateManager."));
            }

            this.RestoreGalleryFromIndexFile();

            Logger.Info("TemplateManager Initialization Ended");
        }

        #endregion


        #region Silent Install
        /// <summary>
        /// Guard run before install and register operations, turning missing write access into a
        /// TemplateInstallException.
        /// </summary>
        private void CheckWritePermissions()
        {
            if(!SecurityUtils.CanWriteToTemplateFolder)
            {
                throw new TemplateInstallException("Permission denied.");
            }
        }

        /// <summary>
        /// Copies a package into the core template folder, registers it and returns a descriptor
        /// read from the copy. The permission check runs outside the try, so its exception reaches
        /// the caller unwrapped; any later failure is wrapped in a new TemplateInstallException.
        /// </summary>
        public ITemplateDescriptor SilentInstallTemplate(ITemplateFileDescriptor descriptor)
        {
            this.CheckWritePermissions();
            try
            {
                // A same-name template loses both its file and its index entry only when the
                // incoming package is valid. Otherwise nothing is removed here, though
                // RegisterTemplate still replaces a same-name entry in the collection.
                if ((descriptor.State == EnumTemplateFileDescriptorState.IsValid)
                    && (this.templates.Exists(descriptor.TemplateName)))
                {
                    this.DeleteTemplateFileDescriptor((ITemplateFileDescriptor) templates[descriptor.TemplateName]);
                }

                string destFullFileName = Path.Combine(ZalmeLin.Framework.CommonUtils.Files.LocationUtils.CoreTemplateFolder, descriptor.StorageShortName);
                string sourceFullFileName = descriptor.StorageFullName;
                // Overwrites any file with the same short name already in the gallery folder.
                File.Copy(sourceFullFileName, destFullFileName, true);

                // Re-reads the descriptor from the copied file so its storage path points at the
                // gallery copy rather than the caller's source file.
                descriptor = new TemplateFileDescriptor(new FileInfo(destFullFileName));
                this.RegisterTemplate(descriptor);
            }
            catch (Exception exc)
            {
                throw new TemplateInstallException(exc);
            }
        
            return descriptor;
        }
        #endregion


        #region TemplateStore Load


        /// <summary>
        /// Returns true, meaning rebuild, when the index file is missing or its stored application
        /// version differs from the running one. It also returns true when the number of valid
        /// package files on disk differs from the number of index entries. For example, an index
        /// holding 5 entries with 6 valid files on disk is out of date. An index that fails to load
        /// counts as out of date as well.
        /// </summary>
        private bool IsIndexFileOutOfDate()
        {
            bool result = true;
            TemplateCollection tempTemplates = new TemplateCollection();
            try
            {
                result = !File.Exists(LocationUtils.TemplateIndexFullFileName);
                if (!result)
                {
                    EntityDumpHelper.LoadObject(tempTemplates, LocationUtils.TemplateIndexFullFileName);
                    result = tempTemplates.ApplicationVersion != VersionUtils.GetVersionAsString();
                    if (!result)
                    {
                        int validTemplateCount = 0;
                        // Every package file is parsed to learn its state, so this check reads the
                        // whole gallery on each restore with write access.
                        string[] templateFiles = Directory.GetFiles(ZalmeLin.Framework.CommonUtils.Files.LocationUtils.CoreTemplateFolder, "*" + ZalmeLin.Framework.CommonUtils.Files.LocationUtils.TemplateExtension);
                        TemplateFileDescriptor descriptor;
                        foreach (string templateFile in templateFiles)
                        {
                            descriptor = new TemplateFileDescriptor(new FileInfo(templateFile));
                            if (descriptor.GetState() == EnumTemplateFileDescriptorState.IsValid)
                            {
                                     validTemplateCount++;
                            }
                        }
                        // Compares against the total entry count of the index, which includes any
                        // error-state entries it holds.
                        result = !(validTemplateCount == tempTemplates.Count);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TemplateManager.Logger.WarnException("HasRegenericIndexFile. Bad or not found index file", ex);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Skipped without write access; a missing index file is not treated as an error.
        /// </summary>
        private void DeleteTemplateIndexFile()
        {
            if (SecurityUtils.CanWriteToTemplateFolder)
            {
                if (File.Exists(LocationUtils.TemplateIndexFullFileName))
                {
                    File.Delete(LocationUtils.TemplateIndexFullFileName);
                }
            }
        }

        /// <summary>
        /// System selects subfolders whose name starts with an underscore, Templates selects the
        /// rest, and All selects every subfolder.
        /// </summary>
        private enum CorerTemplatesFolderFilter
        {
            All, System, Templates
        }

        /// <summary>
        /// Returns the immediate subfolders of the core template folder. For System or Templates,
        /// the matches are copied into a new array in enumeration order.
        /// </summary>
        private DirectoryInfo[] GetCoreTemplatesFolderCollection(CorerTemplatesFolderFilter filter)
        {
            ArrayList list = new ArrayList();
            DirectoryInfo[] folders = new DirectoryInfo(ZalmeLin.Framework.CommonUtils.Files.LocationUtils.CoreTemplateFolder).GetDirectories();
            if (CorerTemplatesFolderFilter.All != filter)
            {
                foreach (DirectoryInfo info in folders)
                {
                    if (((CorerTemplatesFolderFilter.System == filter) && info.Name.StartsWith("_")) || ((CorerTemplatesFolderFilter.Templates == filter) && !info.Name.StartsWith("_")))
                    {
                        list.Add(info);
                    }
                }
                folders = new DirectoryInfo[list.Count];
                list.CopyTo(folders);
            }
            if (folders == null)
            {
                folders = new DirectoryInfo[0];
            }
            return folders;
        }

        /// <summary>
        /// Rebuilds the collection by reading every package file in the core template folder. When
        /// two valid files share a template name, TemplateDescriptor.CompareTo decides which stays.
        /// If the new file ranks at or below the one already collected, the new file is deleted
        /// from disk and skipped; otherwise the collected one goes through
        /// DeleteTemplateFileDescriptor and the new one is added. Error-state files skip this check
        /// and are added as they are. A file that throws is logged and skipped, and the scan
        /// continues.
        /// </summary>
        private void FillTemplateCollection()
        {
            TemplateFileDescriptor descriptor = null;
            string path = ZalmeLin.Framework.CommonUtils.Files.LocationUtils.CoreTemplateFolder;
            this.templates.Clear();
            FileInfo[] files = new DirectoryInfo(path).GetFiles("*" + ZalmeLin.Framework.CommonUtils.Files.LocationUtils.TemplateExtension);

            foreach (FileInfo file in files)
            {
                try
                {
                    descriptor = new TemplateFileDescriptor(file);
                    if (descriptor.State == EnumTemplateFileDescriptorState.IsValid)
                    {
                        ITemplateFileDescriptor validTemplate = (ITemplateFileDescriptor)TemplateCollection.FindTemplate(templates, descriptor.TemplateName);
                        if (validTemplate != null)
                        {
                            ITemplateFileDescriptor fileToDelete = validTemplate;
                            Logger.Info("Delete older template from Core Templates Folder");
                            if (TemplateDescriptor.CompareTo(descriptor, validTemplate) <= 0)
                            {
                                fileToDelete = descriptor;
                                descriptor = null;
                            }
                            else
                            {
                                this.DeleteTemplateFileDescriptor(fileToDelete);
                            }
                            // In the replace branch DeleteTemplateFileDescriptor has already
                            // removed this file, and File.Delete does not throw for a file that no
                            // longer exists.
                            File.Delete(fileToDelete.StorageFullName);
                        }
                    }
                    if (descriptor != null)
                    {
                        this.templates.Add(descriptor);
                    }
                }
                catch (Exception exc)
                {
                    Logger.WarnException("GenericTemplateIndexFile", exc);
                }

            }
        }

        /// <summary>
        /// Stamps the running application version into the collection before writing it;
        /// IsIndexFileOutOfDate compares that stamp on the next load. Does nothing without write
        /// access.
        /// </summary>
        private void SaveTemplatesIndexFile()
        {
            if (SecurityUtils.CanWriteToTemplateFolder)
            {
                this.templates.ApplicationVersion = VersionUtils.GetVersionAsString();
                EntityDumpHelper.SaveObject(this.templates, LocationUtils.TemplateIndexFullFileName);
            }
        }

        public void RestoreGalleryFromIndexFile()
        {
            this.RestoreGalleryFromIndexFile(false);
        }

        /// <summary>
        /// Discards the current collection and builds a new one. With write access, the index is
        /// rebuilt when it is stale or when ForceUpdate is set, and the collection is then loaded
        /// from the index file. Without write access, ForceUpdate has no effect: the folder is
        /// scanned directly and no index is written. ChekTemplateCollection runs last in both
        /// cases.
        /// </summary>
        public void RestoreGalleryFromIndexFile(bool ForceUpdate)
        {
            if (null != templates)
                templates.Dispose();

            templates = new TemplateCollection();

            if (SecurityUtils.CanWriteToTemplateFolder)
            {
                if (this.IsIndexFileOutOfDate() || ForceUpdate)
                {
                    this.DeleteTemplateIndexFile();
                    FillTemplateCollection();
                    SaveTemplatesIndexFile();
                }
                EntityDumpHelper.LoadObject(templates, LocationUtils.TemplateIndexFullFileName);
            }
            else
            {
                FillTemplateCollection();
            }

            this.ChekTemplateCollection();
        }

        /// <summary>
        /// Walks the collection from the end so that removing an entry does not shift the entries
        /// still to be visited. An entry whose file has disappeared is deleted. An error-state
        /// entry is replaced by a fresh reading when its file now has a different checksum and
        /// reads as valid. The index is saved at the end.
        /// </summary>
        private void ChekTemplateCollection()
        {
            for (int i = (this.templates.Count - 1); i >= 0; i--)
            {
                ITemplateFileDescriptor descriptorOlder = (ITemplateFileDescriptor) this.templates[i];
                if (File.Exists(descriptorOlder.StorageFullName))
                {
                    if (descriptorOlder.State != EnumTemplateFileDescriptorState.IsValid)
                    {
                        TemplateFileDescriptor descriptorNewer = new TemplateFileDescriptor(new FileInfo(descriptorOlder.StorageFullName));
                        if ((descriptorNewer.CheckSum != descriptorOlder.CheckSum) && (descriptorNewer.State == EnumTemplateFileDescriptorState.IsValid))
                        {
                            this.templates.Remove(descriptorOlder);
                            this.templates.Add(descriptorNewer);
                        }
                    }
                }
                else
                {
                    this.DeleteTemplateFileDescriptor(descriptorOlder);
                }
            }
            this.SaveTemplatesIndexFile();
        }

        #endregion


        #region TemplateStore Unregister Templates

        /// <summary>
        /// Deletes the package file if it exists, drops the entry and rewrites the index. A null
        /// descriptor is ignored, so callers can pass an unmatched lookup result directly.
        /// </summary>
        private void DeleteTemplateFileDescriptor(ITemplateFileDescriptor templateToDelete)
        {
            if(templateToDelete != null)
            {
                if (File.Exists(templateToDelete.StorageFullName))
                {
                    File.Delete(templateToDelete.StorageFullName);
                }
                this.templates.Remove(templateToDelete);
                this.SaveTemplatesIndexFile();
            }
        }


        /// <summary>
        /// Looks the template up by name in the full collection, error entries included, and
        /// deletes its package file together with the entry.
        /// </summary>
        public void RemoveTemplate(ITemplateDescriptor TemplateDescriptor)
        {
            this.DeleteTemplateFileDescriptor((ITemplateFileDescriptor) TemplateCollection.FindTemplate(this.templates, TemplateDescriptor.TemplateName));
        }

        #endregion

        #region Validations
        /// <summary>
        /// Adds two conditions to IsValide: the descriptor must be non-null and its GetState must
        /// not be Unknown.
        /// </summary>
        public bool IsValidProxy(ITemplateFileDescriptor descriptor)
        {
            bool result = false;
            result = (descriptor != null) 
                        && (descriptor.GetState() != EnumTemplateFileDescriptorState.Unknown) 
                        && (this.IsValide(descriptor));
            return result;
        }

        public bool IsValide(ITemplateDescriptor abstractTemplate)
        {
            return (abstractTemplate != null) && this.IsValide(abstractTemplate.TemplateName, abstractTemplate.TemplateSchemaName, abstractTemplate.TemplateSchemaVersion);
        }

        /// <summary>
        /// True only when the name is non-empty, the schema name equals 'Default' ignoring case,
        /// and the schema version is non-empty and within the bounds. For example, ('Blue',
        /// 'default', '1.2') passes and ('Blue', 'Default', '2.0') fails. A version string that
        /// Version cannot parse throws instead of returning false.
        /// </summary>
        public bool IsValide(string templateName, string templateSchemaName, string templateSchemaVersion)
        {
            bool result = false;
            Version tschVersion = null;
            if (!StringUtils.IsEmpty(templateName) 
                && (string.Compare(TemplateManager.TemplateSchemaNameDefault, templateSchemaName, true) == 0) 
                && !StringUtils.IsEmpty(templateSchemaVersion))
            {
                tschVersion = new Version(templateSchemaVersion);
                result = (tschVersion >= TemplateManager.TemplateSchemaVersionMinBound) && (tschVersion <= TemplateManager.TemplateSchemaVersionMaxBound);
            }
            return result;
        }
        #endregion

        #region Other methods

        /// <summary>
        /// Filters the full collection, error-state entries included, by each descriptor's CanApply
        /// for the given schema name and version, and returns the matches in a new collection.
        /// </summary>
        public TemplateCollection GetCompatibilitiesTemplates(TemplateInformation templateInfo)
        {
            TemplateCollection tempTemplates = new TemplateCollection();
            foreach (ITemplateDescriptor tempTemplate in templates)
            {
                if (tempTemplate.CanApply(templateInfo.TemplateSchemaName, templateInfo.TemplateSchemaVersion))
                {
                    tempTemplates.Add(tempTemplate);
                }
            }
            return tempTemplates;
        }


        /// <summary>
        /// Valid packages are unzipped into a fresh GUID-named folder under ExtractedTemplate in
        /// the temp folder, and Template2 receives true as its second argument. For any other
        /// state, StorageFullName itself is passed as the folder, with false.
        /// </summary>
        public ITemplate Extract(ITemplateDescriptor TemplateDescriptor)
        {
            string unPackedFolder = string.Empty;
            bool isNeedDelete = false;

            if (((ITemplateFileDescriptor)TemplateDescriptor).DescriptorStateOf == EnumTemplateFileDescriptorState.IsValid)
            {
                isNeedDelete = true;
                unPackedFolder = FileUtils.CombineFolderPath(LocationUtils.TempFolder, string.Format("ExtractedTemplate{0}{1}", Path.DirectorySeparatorChar, Guid.NewGuid()));
                FileUtils.EnsureFolderIsClear(unPackedFolder);
                ZipUtils.DecompressZip(((ITemplateFileDescriptor)TemplateDescriptor).StorageFullName, unPackedFolder);
            }
            else
            {
                unPackedFolder = ((ITemplateFileDescriptor)TemplateDescriptor).StorageFullName;
            }

            return new Template2(unPackedFolder, isNeedDelete, TemplateDescriptor.TemplateName);
        }

        /// <summary>
        /// Opens the online template gallery as a modal task.
        /// </summary>
        public void ViewOnlineGallery()
        {
            ViewOnlineGalleryTask viewGalleryTask = new ViewOnlineGalleryTask();
            TaskManager.StartModalTask(viewGalleryTask, null);
        }


        /// <summary>
        /// Requires write access. A same-name entry is replaced in the collection only; unlike in
        /// SilentInstallTemplate, its file stays on disk. The index is saved afterwards.
        /// </summary>
        public void RegisterTemplate(ITemplateDescriptor TemplateDescriptor)
        {
            this.CheckWritePermissions();
            if (this.templates.Exists(TemplateDescriptor.TemplateName))
            {
                this.templates.Remove(this.templates[TemplateDescriptor.TemplateName]);
            }
            this.templates.Add(TemplateDescriptor);
            this.SaveTemplatesIndexFile();
        }

        /// <summary>
        /// Throws TemplateInstallException for a missing file; otherwise returns a descriptor read
        /// from the file without registering it.
        /// </summary>
        public ITemplateFileDescriptor GetTemplateFileDescriptorByFullFileName(string fullFileName)
        {
            ITemplateFileDescriptor result = null;
            if (!File.Exists(fullFileName))
            {
                throw new TemplateInstallException(string.Format("Template file {0} do not found.", fullFileName));
            }

            result = new TemplateFileDescriptor(new FileInfo(fullFileName));
            
            return result;
        }

        /// <summary>
        /// Returns true when the template should be installed: Templates has no same-name entry, or
        /// that entry fails IsValide, or the entry's TemplateVersionObj is lower. For example, a
        /// registered 2.0 against an incoming 2.1 gives true, and against an incoming 2.0 gives
        /// false. A null descriptor gives false, and a descriptor failing IsValide throws.
        /// </summary>
        public bool ShouldInstallUnPackTemplate(ITemplateDescriptor descriptor)
        {
            Logger.Info("ShouldInstallUnPackTemplate");

            ITemplateDescriptor templateFileDescriptor = null;

            if (descriptor != null)
            {
                if (!this.IsValide(descriptor))
                {
                    throw new TemplateInstallException(ResourceMgr.GetRS(typeof(TemplateManager), "#templateinstall_exception"));
                }

                if (this.Templates.Exists(descriptor.TemplateName))
                {
                    templateFileDescriptor = this.Templates[descriptor.TemplateName];
                }

                if ((templateFileDescriptor == null) || !IsValide(templateFileDescriptor) || (templateFileDescriptor.TemplateVersionObj < descriptor.TemplateVersionObj))
                {
                    Logger.Info("ShouldInstallTemplate. You should install template from website to template gallery.");
                    return true;
                }
            }
            else
            {
                Logger.Info("ShouldInstallUnPackTemplate. Template descriptor is empty.");
            }

            Logger.Info("ShouldInstallUnPackTemplate. Template don't should be change.");
            return false;
        }

        /// <summary>
        /// Same decision as ShouldInstallUnPackTemplate, except that it first throws for a
        /// descriptor whose State is Unknown.
        /// </summary>
        public bool ShouldInstallTemplate(ITemplateFileDescriptor descriptor)
        {
            Logger.Info("ShouldInstallTemplate");

            ITemplateDescriptor templateFileDescriptor = null;

            if (descriptor != null )
            {
                if (descriptor.State == EnumTemplateFileDescriptorState.Unknown)
                {
                    throw new TemplateInstallException("Bad template descriptor");
                }

                if (!this.IsValide(descriptor))
                {
                    throw new TemplateInstallException(ResourceMgr.GetRS(typeof(TemplateManager), "#templateinstall_exception"));
                }

                if (this.Templates.Exists(descriptor.TemplateName))
                {
                    templateFileDescriptor = this.Templates[descriptor.TemplateName];
                }

                if ((templateFileDescriptor == null) || !IsValide(templateFileDescriptor) || (templateFileDescriptor.TemplateVersionObj < descriptor.TemplateVersionObj))
                {
                    Logger.Info("ShouldInstallTemplate. You should install template from website to template gallery.");
                    return true;
                }
            }
            else
            {
                Logger.Info("ShouldInstallTemplate. Template descriptor is empty.");
            }
            
            Logger.Info("ShouldInstallTemplate. Template don't should be change.");
            return false;
        }


        /// <summary>
        /// Checks in a fixed order and reports the first failure: schema version missing or out of
        /// bounds, then schema name, then template name and template version. Every branch assigns
        /// a result, so Unknown is never returned. For example, schema 'Custom' at version 1.1
        /// gives IsErrorInvalidSchemaName, while schema version 2.0 gives
        /// IsErrorInvalidSchemaVersion whatever the name.
        /// </summary>
        public static EnumTemplateFileDescriptorState CheckTemplateFileDescriptor(ITemplateFileDescriptor template)
        {
            EnumTemplateFileDescriptorState result = EnumTemplateFileDescriptorState.Unknown;
            Version tschVersion = null;
            tschVersion = template.TemplateSchemaVersionObj;

            if ((tschVersion != VersionUtils.NullVersion) && (tschVersion >= TemplateManager.TemplateSchemaVersionMinBound) && (tschVersion <= TemplateManager.TemplateSchemaVersionMaxBound))
            {
                if (string.Compare(TemplateManager.TemplateSchemaNameDefault, template.TemplateSchemaName, true) == 0)
                {
                    if (!StringUtils.IsEmpty(template.TemplateName)
                        && (template.TemplateVersionObj != VersionUtils.NullVersion))
                    {
                        result = EnumTemplateFileDescriptorState.IsValid;
                    }
                    else
                    {
                        result = EnumTemplateFileDescriptorState.IsErrorInvalidTemplateDescriptor;
                    }
                }
                else
                {
                    result = EnumTemplateFileDescriptorState.IsErrorInvalidSchemaName;
                }
            }
            else
            {
                result = EnumTemplateFileDescriptorState.IsErrorInvalidSchemaVersion;
            }

            return result;
        }

        /// <summary>
        /// Installs the template carried by unpacked website files when the gallery lacks it or
        /// holds an older version. The template folder's data files are zipped into a package
        /// inside that folder and installed through SilentInstallTemplate. The temporary package is
        /// then deleted and a success message shown. An invalid template throws from
        /// ShouldInstallUnPackTemplate before the write-access check runs.
        /// </summary>
        public void CheckAndInstallUnpackedTemplate(UnpackedWebsiteFiles unpackedWebsiteFiles)
        {
            TemplateFileDescriptor templateDescriptor = TemplateFileDescriptor.FakeTemplateFileDescriptor(new DirectoryInfo(unpackedWebsiteFiles.TemplateFolder));

            if (TemplateManager.GetInstance().ShouldInstallUnPackTemplate(templateDescriptor)
                    && SecurityUtils.CanWriteToTemplateFolder)
            {
                string zipNewTemplate = FileUtils.AddLastSlash(unpackedWebsiteFiles.TemplateFolder) + templateDescriptor.StorageShortName;
                // Removes a leftover package with the same name so the zip starts from a new file.
                if (File.Exists(zipNewTemplate))
                {
                    File.Delete(zipNewTemplate);
                }

                ZipUtils.AddFilesToZip(zipNewTemplate, unpackedWebsiteFiles.TemplateFiles.DataFiles.FileNames);

                TemplateFileDescriptor installFile = new TemplateFileDescriptor(new FileInfo(zipNewTemplate));
                TemplateManager.GetInstance().SilentInstallTemplate(installFile);

                // SilentInstallTemplate has already copied the package into the gallery folder, so
                // this copy in the template folder is no longer needed.
                File.Delete(zipNewTemplate);

                DialogUtils.ShowInformation("#templatemanager_installtemplatesuccess", installFile.TemplateName);
            }
        }
        #endregion
    }
}
