/*
 * Gathers diagnostics about a failure and the machine, and packs them into one zip for a support
 * request. The constructor resets a Support working folder. CreateRequestFile then makes a
 * per-request GUID directory with an "adt" staging subfolder, and each Create* helper writes or
 * zips its piece into it: the parameters XML goes at the top level, while the system info XML and
 * the log, website and media library zips go into the subfolder. The subfolder is zipped into the
 * data zip and removed, and the top-level files are zipped into the file that RequestFileName
 * exposes. Contact fields, priority and notes must be set before CreateRequestFile, because the
 * parameters XML reads them.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using Janus.Windows.ExplorerBar;
using System.Management;
using ZalmeLin.Registration;

namespace ZalmeLin.LogicManagement.ExceptionHandling
{
    /// <summary>
    /// All request state lives in instance fields that the Create* helpers share, so one instance
    /// is set up and then built. A second CreateRequestFile call makes a new GUID directory and end
    /// file but reuses the same contact fields and exception.
    /// </summary>
    public class SystemInfo
    {
        /// <summary>
        /// Nothing checks this for null. With a null license, CreateParamsFile and
        /// GetLicenseAndDomainInformation fall into their catch blocks and log, and DomainName and
        /// LicenseKey throw NullReferenceException.
        /// </summary>
        private ILicense license;
        private NLog.Logger Logger = Framework.CommonUtils.LogUtils.GetEnabledLoggerFor(typeof(EntryPoint));
        /// <summary>
        /// This is the "Support" subfolder of the framework temp folder. The constructor may
        /// replace it with the system temp path if it cannot reset the folder.
        /// </summary>
        private readonly string TempFolder = Path.Combine(Framework.CommonUtils.Files.LocationUtils.TempFolder, "Support");
        
        private Exception exception = null;
        private string fullName = String.Empty;
        private string companyName = String.Empty;
        private string contactPhone = String.Empty;
        private string email = String.Empty;
        private string premiumLicense = String.Empty;
        /// <summary>
        /// The defaults 10, 20 and 0 go unchanged into the request element's attributes unless
        /// Priority, Severity or Reproducibility are set first.
        /// </summary>
        private int priority = 10;
        private int severity = 20;
        private int reproducibility = 0;
        /// <summary>
        /// This stays empty until CreateRequestFile creates the GUID directory. Every Create*
        /// helper builds its output paths from it, so they only work inside CreateRequestFile.
        /// </summary>
        private string tempDirectory = String.Empty;
        /// <summary>
        /// This is the staging subfolder. Everything left in it is packed into the data zip, after
        /// which CreateRequestFile deletes it.
        /// </summary>
        private string additionalFolder = "adt";
        /// <summary>
        /// This is the final request zip path, set at the start of CreateRequestFile.
        /// </summary>
        private string endFile = String.Empty;
        private string notes = String.Empty;
        private readonly string ParamsFileName = "ut_request.xml";
        private readonly string DataFileName = "ut_request_data.zip";
        private readonly string LogFilesZipName = "LogFiles.zip";
        private readonly string WebSiteUpdateXmlFileName = "site_data.zip";
        private readonly string WebsiteXmlZipFileName = "WebsiteXml.zip";
        private readonly string MediaLibraryXmlFileName = "MediaLibrary.zip";
        /// <summary>
        /// This is the path of the data zip inside the GUID directory. Because the zip sits at the
        /// top level, it is also packed into the final request file.
        /// </summary>
        private string emailAttachFileName = String.Empty;
        /// <summary>
        /// This holds the complete SystemInfo.xml text once CreateSystemInfoFile has built it.
        /// </summary>
        private string dataFile = String.Empty;
        /// <summary>
        /// This holds the parameters XML text, captured before that XML is saved to disk.
        /// </summary>
        private string paramsFile = String.Empty;


        /// <summary>
        /// The constructor recursively deletes any existing Support folder and then recreates it.
        /// As a result, files from an earlier instance are removed, including an earlier
        /// RequestFileName and its data zip.
        /// </summary>
        public SystemInfo(Exception ex, ILicense license)
        {
            this.exception = ex;
            this.license = license;

            try
            {
                if (Directory.Exists(TempFolder))
                {
                    Directory.Delete(TempFolder, true);
                }
                Directory.CreateDirectory(TempFolder);
            }
            catch (Exception e)
            {
                // This fallback is the shared system temp path, which is not cleared. Request
                // directories and end files created later then land directly in it.
                TempFolder = Path.GetTempPath();
                Logger.ErrorException("SystemInfo.SystemInfo Failed", e);
            }
        }

        /// <summary>
        /// This method writes the request descriptor: priority, severity and reproducibility as
        /// attributes on the root, a client-info block with the contact fields, license keys, and
        /// the exception's message and full ToString text. It reads exception.Message, so a null
        /// exception or null license throws into the catch block, and then no parameters file is
        /// written.
        /// </summary>
        private void CreateParamsFile()
        {
            try
            {
                XmlDocument doc = Framework.CommonUtils.XmlUtils.CreateDocument("request");
                XmlElement root = doc.DocumentElement;

                // The attributes go on the request root element itself, not on a child element.
                XmlElement attr = root;
                Framework.CommonUtils.XmlUtils.AddAttributes(attr, "priority", priority.ToString(), "severity", severity.ToString(), "reproducibility", reproducibility.ToString());
                XmlElement clientInfo = Framework.CommonUtils.XmlUtils.CreateElement(root, "client-info");

                Framework.CommonUtils.XmlUtils.AppendTextElement(clientInfo, "fullname",FullName);
                Framework.CommonUtils.XmlUtils.AppendTextElement(clientInfo, "company-name",CompanyName);
                Framework.CommonUtils.XmlUtils.AppendTextElement(clientInfo, "contact-phone",ContactPhone);
                Framework.CommonUtils.XmlUtils.AppendTextElement(clientInfo, "email", Email);

                Framework.CommonUtils.XmlUtils.AppendTextElement(root, "client-id", " ");
                Framework.CommonUtils.XmlUtils.AppendTextElement(root, "client-app-id", " ");

                Framework.CommonUtils.XmlUtils.AppendTextElement(root, "license-key", license.Key);
                Framework.CommonUtils.XmlUtils.AppendTextElement(root, "premium-support-license-key", premiumLicense);
                
                Framework.CommonUtils.XmlUtils.AppendTextElement(root, "project", "SupportDesk");
                Framework.CommonUtils.XmlUtils.AppendTextElement(root, "summary", exception.Message);
                Framework.CommonUtils.XmlUtils.AppendTextElement(root, "description", exception.ToString());
                Framework.CommonUtils.XmlUtils.AppendTextElement(root, "notes", notes);
                // This is captured before the save, so ParamsFile still holds the XML even if
                // writing the file fails.
                paramsFile = doc.InnerXml;
                // The file is written at the top level of the GUID directory rather than in the
                // staging subfolder. The final zip therefore holds it directly, next to the data
                // zip.
                StreamWriter stream = new StreamWriter(Path.Combine(tempDirectory, ParamsFileName));
                try
                {
                    doc.Save(stream);
                }
                finally
                {
                    if (stream != null) stream.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.CreateParamsFile Failed", e);
            }
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// This method runs the whole build. It makes a fresh GUID directory, fills the staging
        /// subfolder through the Create* helpers, packs the subfolder into the data zip, and packs
        /// the directory's top-level files into endFile. A helper that throws outside its own try,
        /// such as the path setup in CreateWebSiteUpdateXmlFile or GetDllNames through
        /// CreateSystemInfoFile's handler, lands in the outer catch only in the first case. That
        /// stops the remaining steps, so no end file is produced.
        /// </summary>
        public void CreateRequestFile()
        {
            exception = exception;

            // GetTempFileName creates a real empty file with a unique name in the system temp
            // folder. Only that name is reused for endFile under TempFolder, and the original file
            // is deleted next. These calls sit outside the try, so their IO errors reach the
            // caller.
            string tempFilename = Path.GetTempFileName();
            // The end file itself is created later by the final AddFilesToZip. If a later step
            // fails, RequestFileName still returns this path even though nothing may exist there.
            endFile = Path.Combine(TempFolder, Path.GetFileName(tempFilename));
            File.Delete(tempFilename);

            try
            {
                // A new GUID-named directory keeps each request's files apart within TempFolder.
                DirectoryInfo info = Directory.CreateDirectory(Path.Combine(TempFolder, Guid.NewGuid().ToString()));
                tempDirectory = info.FullName;

                Directory.CreateDirectory(Path.Combine(tempDirectory, additionalFolder));

                // All six writers must finish before the staging folder is listed below. Each one
                // adds zero or one file to the staging folder, except CreateParamsFile, which
                // writes to the top level.
                CreateParamsFile();
                CreateSystemInfoFile();
                CreateZippedLogFiles();
                CreateZippedWebsiteXml();
                CreateWebSiteUpdateXmlFile();
                CreateZippedMediaLibraryXml();

                // The listing is a snapshot taken once. Leftovers from a helper that failed
                // midway, such as unzipped txt log copies or a media library placeholder, are
                // packed too.
                string[] attachFiles = Directory.GetFiles(Path.Combine(tempDirectory, additionalFolder));
                emailAttachFileName = Path.Combine(tempDirectory,DataFileName);
                Framework.CommonUtils.Zip.ZipUtils.AddFilesToZip(emailAttachFileName, attachFiles);

                Directory.Delete(Path.Combine(tempDirectory,additionalFolder),true);

                // GetFiles without a search option is not recursive. After the delete above, this
                // returns the parameters XML and the data zip, or fewer if steps failed.
                string[] files = Directory.GetFiles(tempDirectory);
                Framework.CommonUtils.Zip.ZipUtils.AddFilesToZip(endFile, files);
            }
            catch(Exception e)
            {
                Logger.ErrorException("SystemInfo.CreateRequestFile Failed", e);
            }
        }

        /// <summary>
        /// This method concatenates the XML fragments from each Get* helper inside a SystemInfo
        /// root and writes the result to the staging folder. Most helpers return just a newline on
        /// failure, so a failed section leaves a blank line instead of aborting the rest.
        /// GetSystemDllInfo has no handler of its own, though, so its failure skips the write
        /// entirely.
        /// </summary>
        private void CreateSystemInfoFile()
        {
            StreamWriter sw = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>").Append(Environment.NewLine);
                sb.Append("<SystemInfo>").Append(Environment.NewLine);
                sb.Append(GetExceptionXml());
                sb.Append(GetLicenseAndDomainInformation());
                sb.Append(GetRelevantAssembliesInfo());
                sb.Append(GetConnectionSettings());
                sb.Append(GetOsInfo());                
                sb.Append(GetProcessesInfo());
                sb.Append(GetHardwareInfo());
                sb.Append(GetSystemDllInfo());
                sb.Append("</SystemInfo>");

                // This is set before the file is written, so DataFile holds the text even if the
                // write fails.
                dataFile = sb.ToString();
                sw = new StreamWriter(Path.Combine(Path.Combine(tempDirectory, additionalFolder),"SystemInfo.xml"));
                    sw.Write(sb.ToString());
                sw.Close();
            }
            catch(Exception e)
            {
                if (sw != null)
                {
                    sw.Close();
                }
                Logger.ErrorException("SystemInfo.CreateSystemInfoFile Failed", e);
            }
        }

        /// <summary>
        /// This method serializes the exception with SoapFormatter into memory and decodes the
        /// bytes as UTF-8, giving a SOAP envelope as text. A null exception yields an empty string,
        /// while a serialization error, for example a non-serializable object in the exception's
        /// data, yields a newline.
        /// </summary>
        private string GetExceptionXml()
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                SoapFormatter formatter = new SoapFormatter();

                if (exception != null && ms != null)
                {
                    formatter.Serialize(ms, exception);
                    Encoding encoding = Encoding.GetEncoding("utf-8");
                    string code = encoding.GetString(ms.ToArray());
                    ms.Close();
                    return code + Environment.NewLine;
                }
                else
                    return string.Empty;
            }
            catch (Exception e)
            {
                if (ms != null) ms.Close();
                Logger.ErrorException("SystemInfo.GetExceptionXml Failed", e);
                return Environment.NewLine;
            }
        }

        /// <summary>
        /// This method emits one child element per public property of obj's type, with the property
        /// value's ToString text. A null value is written as the text "null", and a ToString that
        /// throws is written as "Failed convert to string.". Errors from the getter itself are
        /// outside the inner try and reach the caller. The only caller passes the license field,
        /// the same object the values are read from.
        /// </summary>
        private string PropertiesToXml(object obj, string nodeName)
        {
            XmlDocument doc = Framework.CommonUtils.XmlUtils.CreateDocument(nodeName);
            XmlNode root = doc.DocumentElement;
            PropertyInfo[] pi = obj.GetType().GetProperties();
            foreach (PropertyInfo property in pi)
            {
                XmlNode node = Framework.CommonUtils.XmlUtils.CreateElement(root, property.Name);
                object value = property.GetValue(license, null);
                try
                {
                    if (value == null)
                        node.InnerText = "null";
                    else
                        node.InnerText = value.ToString();
                }
                catch
                {
                    node.InnerText = "Failed convert to string.";
                }
            }
            return doc.InnerXml + Environment.NewLine;
        }

        /// <summary>
        /// This method wraps the license property dump. A null license makes GetType throw, which
        /// is caught here, so the section becomes a newline.
        /// </summary>
        private string GetLicenseAndDomainInformation()
        {
            try
            {
                return PropertiesToXml(license, "LicenseInformation");
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.GetExceptionXml Failed", e);
                return Environment.NewLine;
            }
        }

        /// <summary>
        /// This method writes a one-line text file saying that notExistFile does not exist. Callers
        /// use it so that a zip still gets an entry when the real source file is missing.
        /// </summary>
        private void CreateEmptyLogFile(string fileName, string notExistFile)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(fileName);
                sw.WriteLine(String.Format("File \"{0}\" does not exists.", notExistFile));
                sw.Close();
            }
            catch (Exception e)
            {
                if (sw != null)
                    sw.Close();
                Logger.ErrorException("SystemInfo.CreateEmptyLogFile Failed", e);
            }
        }

        /// <summary>
        /// This method copies the debug and error logs into the staging folder as txt files, zips
        /// both into LogFiles.zip, and deletes the txt copies so that only the zip goes into the
        /// data zip. A missing log is replaced by a placeholder note, so the zip always has two
        /// entries.
        /// </summary>
        private void CreateZippedLogFiles()
        {
            try
            {
                // This limit is passed to CutFileLength for both logs. The method writes whatever
                // bytes that call returns.
                int maxLogFileSize = 100000;
                string logFile     = Framework.CommonUtils.LogUtils.DebugLogFileName;
                bool logFileExists = File.Exists(logFile);
                string errFile     = Framework.CommonUtils.LogUtils.ErrorLogFileName;
                bool errFileExists = File.Exists(errFile);

                // Copy the log file to a txt file insted.
                string logFileName = Path.Combine(Path.Combine(tempDirectory, additionalFolder), "logFile.txt");
                string errFileName = Path.Combine(Path.Combine(tempDirectory, additionalFolder), "errorFile.txt");
                if (!logFileExists)
                {
                    CreateEmptyLogFile(logFileName, logFile);
                }
                else
                {
                    byte[] newOutput = Framework.CommonUtils.Files.FileUtils.CutFileLength(logFile, maxLogFileSize);
                    // FileMode.Create overwrites any existing copy with the cut bytes.
                    using (FileStream fs = new FileStream(logFileName, FileMode.Create))
                    {
                        fs.Write(newOutput, 0, newOutput.Length);
                    }
                }
                
                if (!errFileExists)
                {
                    CreateEmptyLogFile(errFileName, errFile);
                }
                else
                {
                    byte[] newOutput = Framework.CommonUtils.Files.FileUtils.CutFileLength(errFile, maxLogFileSize);
                    using (FileStream fs = new FileStream(errFileName, FileMode.Create))
                    {
                        fs.Write(newOutput, 0, newOutput.Length);
                    }
                }

                // Zip the two files and add them to the additional folder
                string errorLogName = Path.Combine(Path.Combine(tempDirectory, additionalFolder), LogFilesZipName);
                Framework.CommonUtils.Zip.ZipUtils.AddFilesToZip(errorLogName, logFileName, errFileName);
                // If an exception occurs before these deletes, the txt copies stay in the staging
                // folder and end up loose in the data zip.
                File.Delete(logFileName);
                File.Delete(errFileName);
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.CreateZippedLogFiles Failed", e);
            }
        }

        /// <summary>
        /// This method zips the temporary site upload XML into site_data.zip. When that file is
        /// missing, it returns before touching the staging folder, so the archive simply has no
        /// site_data.zip. The WebsiteFiles construction is outside the try, so an exception there
        /// reaches CreateRequestFile's handler and ends the build.
        /// </summary>
        private void CreateWebSiteUpdateXmlFile()
        {
            Framework.CommonUtils.Files.WebsiteFiles fileTool = new Framework.CommonUtils.Files.WebsiteFiles();
            string siteUpdateXmlName = fileTool.TempSiteUploadXmlFile;
            if (!File.Exists(siteUpdateXmlName))
                return;
            
            string updateXmlFileName = string.Empty;
            try
            {
                updateXmlFileName = Path.Combine(Path.Combine(tempDirectory, additionalFolder), WebSiteUpdateXmlFileName);
                Framework.CommonUtils.Zip.ZipUtils.AddFilesToZip(updateXmlFileName, siteUpdateXmlName);
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.CreateWebSiteUpdateXmlFiles Failed", e);
            }
        }

        /// <summary>
        /// This method always tries to produce MediaLibrary.zip. If the media library XML is
        /// missing, it writes a placeholder note with the same file name into the staging folder,
        /// zips that instead, and deletes it.
        /// </summary>
        private void CreateZippedMediaLibraryXml()
        {
            Framework.CommonUtils.Files.WebsiteFiles fileTool = new Framework.CommonUtils.Files.WebsiteFiles();
            string websiteXmlFileName = fileTool.MediaLibraryFiles.XmlFileName;
            string placeholderFile = null;
            if (!File.Exists(websiteXmlFileName))
            {
                placeholderFile = Path.Combine(Path.Combine(tempDirectory, additionalFolder), Path.GetFileName(websiteXmlFileName));
                CreateEmptyLogFile(placeholderFile, MediaLibraryXmlFileName);
                websiteXmlFileName = placeholderFile;
            }

            string zipFileName = string.Empty;
            try
            {
                zipFileName = Path.Combine(Path.Combine(tempDirectory, additionalFolder), MediaLibraryXmlFileName);
                Framework.CommonUtils.Zip.ZipUtils.AddFilesToZip(zipFileName, websiteXmlFileName);
                // The placeholder is deleted only after a successful zip. If zipping throws, the
                // placeholder stays in the staging folder and is packed loose into the data zip.
                if (placeholderFile != null)
                    File.Delete(placeholderFile);
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.CreateZippedMediaLibraryXml Failed", e);
            }
        }

        /// <summary>
        /// This method zips the website XML into WebsiteXml.zip and skips silently when that file
        /// does not exist.
        /// </summary>
        private void CreateZippedWebsiteXml()
        {
            Framework.CommonUtils.Files.WebsiteFiles fileTool = new Framework.CommonUtils.Files.WebsiteFiles();
            string websiteXmlFileName = fileTool.XmlFileName;
            if (!File.Exists(websiteXmlFileName))
                return;

            string zipFileName = string.Empty;
            try
            {
                zipFileName = Path.Combine(Path.Combine(tempDirectory, additionalFolder), WebsiteXmlZipFileName);
                Framework.CommonUtils.Zip.ZipUtils.AddFilesToZip(zipFileName, websiteXmlFileName);
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.CreateZippedWebsiteXml Failed", e);
            }
        }

        /// <summary>
        /// This method lists the .dll files directly in the application base directory, not its
        /// subfolders, each as a file element with its name and FileVersion. Any error, such as an
        /// unreadable directory, drops the whole section to a newline.
        /// </summary>
        private string GetRelevantAssembliesInfo()
        {
            XmlDocument doc = Framework.CommonUtils.XmlUtils.CreateDocument("RelevantAssembliesInformation");
            XmlNode root = doc.DocumentElement;
            try 
            {
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                string[] dlls = Directory.GetFiles(baseDir, "*.dll");
                foreach (string dll in dlls)
                {
                    System.Diagnostics.FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(dll);
                    XmlElement textElem = Framework.CommonUtils.XmlUtils.CreateElement(root, "file");
                    Framework.CommonUtils.XmlUtils.AddAttributes(textElem, "name", Path.GetFileName(dll), "version", fileInfo.FileVersion);
                }
                return doc.InnerXml + Environment.NewLine;
            }
            catch (Exception e)
            { 
                Logger.ErrorException("SystemInfo.GetRelevantAssembliesInfo Failed", e);
                return Environment.NewLine;
            }
        }

        /// <summary>
        /// The section's only content is whatever the connection settings object's ToString
        /// returns, set as the text of one element.
        /// </summary>
        private string GetConnectionSettings()
        {
            try
            {
                Framework.CommonUtils.Settings.IConnectionSettings settings = Framework.CommonUtils.Settings.SettingsUtils.UserSettings.GetConnectionSettings();

                XmlDocument doc = Framework.CommonUtils.XmlUtils.CreateDocument("ConnectionSettings");
                XmlNode root = doc.DocumentElement;
                root.InnerText = settings.ToString();

                return doc.InnerXml + Environment.NewLine;
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.GetConnectionSettings Failed", e);
                return Environment.NewLine;
            }
        }

        /// <summary>
        /// This method collects the OS version numbers, the current thread culture's currency and
        /// date formats, Internet Explorer registry values, and the installed .NET Framework setup
        /// keys under HKLM. Any exception loses the whole section.
        /// </summary>
        private string GetOsInfo()
        {
            try
            {
                XmlDocument doc = Framework.CommonUtils.XmlUtils.CreateDocument("OSInformation");
                XmlElement root = doc.DocumentElement;
                XmlElement tempElement = Framework.CommonUtils.XmlUtils.CreateElement(root, "OSVersion");
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "Platform", Environment.OSVersion.Platform.ToString());
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "Build", Environment.OSVersion.Version.Build.ToString());
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "Major", Environment.OSVersion.Version.Major.ToString());
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "Minor", Environment.OSVersion.Version.Minor.ToString());
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "Revision", Environment.OSVersion.Version.Revision.ToString());

                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "Localization", Thread.CurrentThread.CurrentCulture.Name);
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "CurrencyDecimalDigits", 
                    Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalDigits.ToString());
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "CurrencyDecimalSeparator", 
                    Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "CurrencyGroupSeparator", 
                    Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyGroupSeparator);
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "CurrencyNegativePattern", 
                    Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyNegativePattern.ToString());
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "CurrencyPositivePattern", 
                    Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyPositivePattern.ToString());
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "CurrencySymbol", 
                    Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol);

                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "AMDesignator", 
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.AMDesignator);
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "DateSeparator", 
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator);
                Framework.CommonUtils.XmlUtils.AppendTextElement(tempElement, "FullDateTimePattern", 
                    Thread.CurrentThread.CurrentCulture.DateTimeFormat.FullDateTimePattern);
                
                XmlNode ieNode = Framework.CommonUtils.XmlUtils.CreateElement(root, "IEInformation");
                XmlNode ieVersion = Framework.CommonUtils.XmlUtils.CreateElement(ieNode, "Version");
                XmlNode ieBuild = Framework.CommonUtils.XmlUtils.CreateElement(ieNode, "Build");
                XmlNode ieMk = Framework.CommonUtils.XmlUtils.CreateElement(ieNode, "MkEnabled");

                string ieVersionName = "";
                string ieBuildName = "";
                string ieMkName = "";

                // If the key is absent, the Build, Version and MkEnabled elements stay empty
                // instead of failing.
                Microsoft.Win32.RegistryKey ieKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer");
                
                if (ieKey != null)
                {
                    ieBuildName = Convert.ToString(ieKey.GetValue("Build"));
                    ieVersionName = Convert.ToString(ieKey.GetValue("Version"));
                    ieMkName = Convert.ToString(ieKey.GetValue("MkEnabled"));
                    ieKey.Close();
                }
                
                ieBuild.InnerText = ieBuildName;
                ieVersion.InnerText = ieVersionName;
                ieMk.InnerText = ieMkName;
                    
                    
                Microsoft.Win32.RegistryKey netKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");
                // A missing NDP key gives an empty array, which leaves NetFrameworkInformation
                // with no children. The null check before Close is also needed for this case.
                string[] subKeyNames = netKey == null ? new string[0] : netKey.GetSubKeyNames();
                
                string msiName = String.Empty;
                string spName = String.Empty;

                XmlElement netElements = Framework.CommonUtils.XmlUtils.CreateElement(root, "NetFrameworkInformation");

                // Entries are numbered from 1 in GetSubKeyNames order. With two subkeys, the first
                // becomes Framework1 and the second Framework2, each with the subkey name as its
                // Version.
                int i = 1;
                foreach (string subKeyName in subKeyNames)
                {
                    Microsoft.Win32.RegistryKey subKey = netKey.OpenSubKey(subKeyName);
                    // Subkeys without MSI or SP values report "N/A" instead of throwing on a null.
                    msiName = subKey.GetValue("MSI", "N/A").ToString();
                    spName = subKey.GetValue("SP", "N/A").ToString();
                    subKey.Close();
                
                    XmlElement tChild = Framework.CommonUtils.XmlUtils.CreateElement(netElements, "Framework" + i);
                    XmlNode tChildVersion = Framework.CommonUtils.XmlUtils.CreateElement(tChild, "Version");
                    XmlNode tChildMSI = Framework.CommonUtils.XmlUtils.CreateElement(tChild, "MSI");
                    XmlNode tChildSP = Framework.CommonUtils.XmlUtils.CreateElement(tChild, "SP");
                    tChildMSI.InnerText = msiName.ToString();
                    tChildSP.InnerText = spName.ToString();
                
                    tChildVersion.InnerText = subKeyName;
                    i++;
                }
                if (netKey != null)
                    netKey.Close();
                

            
                return doc.InnerXml + Environment.NewLine;
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.GetOsInfo Failed", e);
                return Environment.NewLine;
            }
        }

        /// <summary>
        /// This method runs a WMI query on Win32_Process for the Caption column. Each property of
        /// each returned row becomes a Process element with the property's text, so processes
        /// appear in the order WMI returns them.
        /// </summary>
        private string GetProcessesInfo()
        {
            try
            {
                string[] names = new[] { "Process" };

                XmlDocument doc = Framework.CommonUtils.XmlUtils.CreateDocument("Processes");
                XmlElement root = doc.DocumentElement;
                foreach (string name in names)
                {
                    using (ManagementObjectSearcher mngObjSearch = new ManagementObjectSearcher("select Caption from Win32_" + name))
                    using (ManagementObjectCollection mngObjCol = mngObjSearch.Get())
                    foreach (ManagementObject mngObj in mngObjCol)
                    {
                        foreach (PropertyData prop in mngObj.Properties)
                        {
                            XmlElement node = Framework.CommonUtils.XmlUtils.CreateElement(root, "Process");

                            string hwdescription = string.Empty;
                            try
                            {
                                hwdescription = System.Convert.ToString(prop.Value);
                                node.InnerText = hwdescription;
                            }
                            catch (Exception ex)
                            {
                                Logger.ErrorException("SystemInfo.HardwareInfo - Convert property value to string failed", ex);
                                node.InnerText = string.Empty;
                            }
                        }
                    }
                }

                return doc.InnerXml + Environment.NewLine;
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.GetProcessesInfo Failed", e);
                return Environment.NewLine;
            }
        }

        /// <summary>
        /// This method runs a select-all WMI query for each of Win32_Processor and
        /// Win32_PhysicalMemory, under a child element named after the class. Rows are not wrapped
        /// separately. With two memory modules, every property element appears twice under
        /// PhysicalMemory, first row first.
        /// </summary>
        private string GetHardwareInfo()
        {
            try
            {
                string[] names = new[] { "Processor", "PhysicalMemory" };

                XmlDocument doc = Framework.CommonUtils.XmlUtils.CreateDocument("HardwareInfo");
                XmlElement root = doc.DocumentElement;
                foreach (string name in names)
                {
                    XmlElement child = Framework.CommonUtils.XmlUtils.CreateElement(root, name);
                    using (ManagementObjectSearcher mngObjSearch = new ManagementObjectSearcher("select * from Win32_" + name))
                    using (ManagementObjectCollection mngObjCol = mngObjSearch.Get())
                    foreach (ManagementObject mngObj in mngObjCol)
                    {
                        foreach (PropertyData prop in mngObj.Properties)
                        {
                            XmlElement node = Framework.CommonUtils.XmlUtils.CreateElement(child, prop.Name);

                            string hwdescription = string.Empty;
                            try
                            {
                                // Convert.ToString on an array-valued WMI property returns the
                                // array's type name, not its elements.
                                hwdescription = System.Convert.ToString(prop.Value);
                                node.InnerText = hwdescription;
                            }
                            catch (Exception ex)
                            {
                                Logger.ErrorException("SystemInfo.HardwareInfo - Convert property value to string failed", ex);
                                node.InnerText = string.Empty;
                            }
                        }
                    }
                }

                return doc.InnerXml + Environment.NewLine;
            }
            catch (Exception e)
            {
                Logger.ErrorException("SystemInfo.HardwareInfo Failed", e);
                return Environment.NewLine;
            }
        }

        /// <summary>
        /// This method dumps every public FileVersionInfo property for each file named in the
        /// embedded list that exists in the system directory. Files that are absent are skipped
        /// without a trace. There is no try here, so a failure propagates to CreateSystemInfoFile
        /// and discards the whole SystemInfo.xml.
        /// </summary>
        private string GetSystemDllInfo()
        {
            ArrayList files = GetDllNames();
            XmlDocument doc = Framework.CommonUtils.XmlUtils.CreateDocument("SystemFileVersion");
            foreach (string file in files)
            {
                if (File.Exists(Environment.SystemDirectory + "\\" + file))
                {
                    XmlNode root = doc.DocumentElement;
                    XmlNode fileNameNode = Framework.CommonUtils.XmlUtils.CreateElement(root, file);

                    System.Diagnostics.FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Environment.SystemDirectory + "\\" + file);
                    PropertyInfo[] pi = fileInfo.GetType().GetProperties();
                    foreach (PropertyInfo property in pi)
                    {
                        XmlNode node = Framework.CommonUtils.XmlUtils.CreateElement(fileNameNode, property.Name);
                        object value = property.GetValue(fileInfo, null);
                        try
                        {
                            if (value == null)
                                node.InnerText = "null";
                            else
                                node.InnerText = value.ToString();
                        }
                        catch
                        {
                            node.InnerText = "Failed convert to string.";
                        }
                    }
                }
            }
            return doc.InnerXml + Environment.NewLine;
        }

        /// <summary>
        /// This method reads the embedded SystemFileVersion.xml resource and returns the text of
        /// each /SystemFileVersion/file element in document order. A missing resource or malformed
        /// XML throws to the caller.
        /// </summary>
        private ArrayList GetDllNames()
        {
            ArrayList arr = new ArrayList();
            Stream stream = Framework.CommonUtils.Files.FileUtils.GetAttachedFile(typeof(SystemInfo), @"ZalmeLin.LogicManagement.ExceptionHandling.SystemFileVersion.xml");
            XPathDocument doc = new XPathDocument(stream);
            XPathNavigator nav = doc.CreateNavigator();
            XPathNodeIterator it = nav.Select(@"/SystemFileVersion/file");
            while (it.MoveNext())
            {
                arr.Add(it.Current.Value);
            }
            return arr;
        }

        #region Properties

        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }
        
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public string ContactPhone
        {
            get { return contactPhone; }
            set { contactPhone = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public int Severity
        {
            get { return severity; }
            set { severity = value; }
        }

        public int Reproducibility
        {
            get { return reproducibility; }
            set { reproducibility = value; }
        }

        /// <summary>
        /// This is empty until CreateRequestFile runs. It is a path that is set even when the build
        /// failed, so check the file exists before using it.
        /// </summary>
        public string RequestFileName
        {
            get { return endFile; }
        }

        public string PremiumLicense
        {
            get { return premiumLicense; }
            set { premiumLicense = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// This reads the license's Domain directly and throws if the license is null.
        /// </summary>
        public string DomainName
        {
            get { return license.Domain; }
        }

        public string LicenseKey
        {
            get { return license.Key; }
        }

        public ILicense License
        {
            get { return license; }
        }

        /// <summary>
        /// This is filled by CreateSystemInfoFile. A value set here beforehand is overwritten when
        /// CreateRequestFile runs.
        /// </summary>
        public string DataFile
        {
            get { return dataFile; }
            set { dataFile = value; }
        }

        /// <summary>
        /// This is filled by CreateParamsFile and overwrites any value set before
        /// CreateRequestFile.
        /// </summary>
        public string ParamsFile
        {
            get { return paramsFile; }
            set { paramsFile = value; }
        }

        /// <summary>
        /// This points inside the GUID directory under TempFolder. The next SystemInfo constructor
        /// deletes that folder when TempFolder is the Support folder, so copy the file first if it
        /// must outlive this instance.
        /// </summary>
        public string EmailAttachFileName
        {
            get { return emailAttachFileName; }
        }
        #endregion
    }
}
