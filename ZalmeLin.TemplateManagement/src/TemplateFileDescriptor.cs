/*
 * Describes a template package file without unpacking it. The FileInfo constructor hashes the
 * whole file with MD5, reads the template info entry from the zip into the descriptor and sets
 * State to record how valid the package is. Storage is tracked as a directory plus a short file
 * name, joined in StorageFullName, which the preview loader reads preview.png from.
 * FakeTemplateFileDescriptor builds a descriptor from an unpacked template folder instead.
 */
using System;
using System.Drawing;
using System.IO;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement
{
	/// <summary>
	/// Describes a template stored as a package file.
	/// </summary>
	public class TemplateFileDescriptor : TemplateDescriptor, ITemplateFileDescriptor
	{
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (TemplateFileDescriptor));
		/// <summary>
		/// Exposed read-only as State and through GetState, and writable through DescriptorStateOf;
		/// all three use this field.
		/// </summary>
		private EnumTemplateFileDescriptorState descriptorStateOf = EnumTemplateFileDescriptorState.Unknown; 

		public string StorageShortName
		{
			set	{ storageName = value; }
			get { return storageName; }
		
		}
		private string storageName = string.Empty;

		public string CheckSum
		{ 
			get { return checkSum; }
		}
		private string checkSum = string.Empty;


		public EnumTemplateFileDescriptorState State
		{
			get { return descriptorStateOf; }
		}
		
		public EnumTemplateFileDescriptorState DescriptorStateOf
		{
			get{ return descriptorStateOf; }
			set{ descriptorStateOf = value; }
		}

		public string StorageFullName
		{
			get 
			{ 
				// An empty directory falls back to the core template folder; the result is that
				// directory with a trailing slash, followed by the short name.
				if(StringUtils.IsEmpty(storageFullName))
				{
					storageFullName = LocationUtils.CoreTemplateFolder;
				}

				return FileUtils.AddLastSlash(storageFullName) + storageName; 
			}
		}
		private string storageFullName = string.Empty;
		
		public TemplateFileDescriptor() : base()
		{
			descriptorStateOf = EnumTemplateFileDescriptorState.Unknown;
			
			storageFullName = FileUtils.AddLastSlash(LocationUtils.CoreTemplateFolder);
		}

		public TemplateFileDescriptor(FileInfo storageFile) : this()
		{
			try
			{
				using (FileStream stream = new FileStream(storageFile.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					byte[] buffer = new byte[stream.Length];

					stream.Read(buffer, 0, buffer.Length);
					checkSum = FileUtils.ComputeHashMD5(buffer);
				}

				// IsValid is provisional here: it is overwritten below by the check result or the
				// invalid-package state, and on any exception by IsErrorFile.
				descriptorStateOf = EnumTemplateFileDescriptorState.IsValid; 
				storageName       = storageFile.Name;
				storageFullName   = storageFile.DirectoryName;

				TemplateName = string.Empty;
				string infoFileName = ZipUtils.FindTemplateInfoFileName(storageFile.FullName);

				// IndexOf returns -1 for a name without a backslash and 0 for one starting with
				// it, and both load the info entry; a name such as a folder, a backslash and a
				// file gives a positive index and marks the package invalid.
				if (infoFileName.IndexOf("\\") <= 0)
				{
					using (Stream stream = ZipUtils.ExtractStream(storageFile.FullName, infoFileName))
					{
						EntityDumpHelper.LoadObject(this, stream, true);
					}
				
					// TemplateManager sets the final state after the fields have been loaded from
					// the info entry.
					descriptorStateOf = TemplateManager.CheckTemplateFileDescriptor(this);
				}
				else
				{
					descriptorStateOf = EnumTemplateFileDescriptorState.IsErrorFileInvalidPackage; 
				}
			} 
			catch(Exception ex)
			{
				descriptorStateOf = EnumTemplateFileDescriptorState.IsErrorFile;
				Logger.WarnException("Constructor TemplateFileDescriptor exception", ex);
			}
		}
		
		protected override  TemplateFiles CreateTemplateFiles()
		{
			TemplateFiles templateFiles = null;
			if (templateFiles == null)
			{
				throw new Exception("Need to review");
			}
			return templateFiles;
		}

		protected override  Image GetPreviewImage()
		{
			Image image = null; 
			
			try
			{
				// Reads preview.png from the package; the Bitmap copy lets the zip stream be
				// closed, and any failure gives a blank white 100 by 100 image without logging.
				using (Stream stream = ZipUtils.ExtractStream(StorageFullName, "preview.png", true))
				{
					using (Image source = Image.FromStream(stream))
					{
						image = new Bitmap(source);
					}
				}
			} 
			catch (Exception) 
			{
				image = new Bitmap(100, 100);

				using (Graphics g = Graphics.FromImage(image)) 
				{
					g.FillRectangle(Brushes.White, 0, 0, 100, 100);
				}
			}

			return image;
		}

		public EnumTemplateFileDescriptorState GetState()
		{
			return State;
		}

		/// <summary>
		/// TemplateDescriptor comparer. 
		/// Compares the storage file names; if they are the same, the base comparison decides.
		/// </summary>
		/// <param name="obj">contains the second object to comparer</param>
		/// <returns>the comparison result</returns>
		public override int CompareTo(object obj)
		{
			ITemplateFileDescriptor second = null; 
			int result = -1;

			second = (ITemplateFileDescriptor)obj;
			// Case-insensitive comparison of short storage names, with the base comparison
			// breaking ties; obj must implement ITemplateFileDescriptor or the cast throws
			// InvalidCastException.
			result = string.Compare(StorageShortName, second.StorageShortName, true);
			
			if (result == 0)
			{
				result = base.CompareTo(obj);
			}

			return result;
		}

		public static TemplateFileDescriptor FakeTemplateFileDescriptor(DirectoryInfo templateFolder)
		{
			// Loads from the folder's template XML rather than a package, so State stays Unknown
			// and CheckSum empty, which keeps it out of TemplateCollection.ValidTemplates;
			// failures are logged and a partly filled descriptor is returned.
			TemplateFileDescriptor result = new TemplateFileDescriptor();

			try
			{
				TemplateFiles manager = new TemplateFiles(templateFolder.FullName);
				string fileName = manager.XmlFileName;

				using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					EntityDumpHelper.LoadObject(result, stream, true);
				}

				// The storage name comes from the loaded TemplateName plus the template extension,
				// not from any file on disk.
				result.storageName = result.TemplateName + LocationUtils.TemplateExtension;
			} 
			catch (Exception ex)
			{
				Logger.WarnException("TemplateProxy", ex);
			}

			return result;
		}
	}
}
