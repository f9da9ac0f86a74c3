using System;
using System.IO;

using NLog;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.CommonUtils.Zip
{
	/// <summary>
	/// Help functionality for zip/unzip (uses nice #zip library).
	/// </summary>
	public class ZipUtils
	{
        /// <summary>
        /// Key character used for array separtion
        /// </summary>
        public static string Key = "{37DFE1D6-1C9F-46BC-BE74-6DC3850951D1}";

		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ZipUtils));
		
		/// <summary>
		/// To decompress the zip file to the given output folder. 
		/// </summary>
		/// <param name="zipfile">The Zip file to decompress</param>
		/// <param name="outputFolder">The extraction folder</param>
		public static void DecompressZip(string zipfile, string outputFolder) 
		{
			IFilesOperation filesOp = new DecompressFilesFromZipOperation(zipfile, outputFolder);
			filesOp.Execute();
		}

		/// <summary>
		/// Searches for a unitemplate file inside the zip file
		/// </summary>
		/// <param name="zipFileName"></param>
		/// <returns>First found UniTemplate file inside the Zip</returns>
		public static string FindTemplateInfoFileName(string zipFileName) 
		{
			ZipFile zipFile = null;
			string result = string.Empty;
			try
			{	
				zipFile = new ZipFile(zipFileName);
				
				foreach(ZipEntry zipEntry in zipFile) 
				{
					if (zipEntry.IsFile &&
                        System.IO.Path.GetExtension(zipEntry.Name) == ".unitemplate") 
					{
						result = zipEntry.Name;
						break;
					}
				}
			} 
			catch(Exception ex) 
			{
				Logger.WarnException("GetTemplateInfoFile", ex);
			} 
			finally 
			{
				if (zipFile != null) 
				{
					zipFile.Close();
				}
			}
			return result;
		}

        /// <summary>
        /// Extracts the stream from within the zip from the file given in the parameter
        /// </summary>
        /// <param name="zipFileName">zip file name</param>
        /// <param name="fileName">stream to read from the zip file</param>
        /// <returns>Stream assigned to the given zip</returns>
        public static Stream ExtractStream(string zipFileName, string fileName)
        {
            return ExtractStream(zipFileName, fileName, false);
        }

        /// <summary>
        /// Extracts the stream from within the zip from the file given in the parameter
        /// </summary>
        /// <param name="zipFileName">zip file name</param>
        /// <param name="fileName">stream to read from the zip file</param>
        /// <param name="checkFileNameWithoutPath">
        ///     when true compares only last part of filename (i.e. checks what is requested on the server),
        ///     otherwise compares unchanged path to a file within a zip
        ///</param>
        /// <returns>Stream assigned to the given zip</returns>
        public static Stream ExtractStream(string zipFileName, string fileName, bool checkFileNameWithoutPath)
		{
			ZipFile zipFile = null;
			MemoryStream resultStream = new MemoryStream();
            string currentFilename = String.Empty;
			try
			{	
				zipFile = new ZipFile(zipFileName);
				
				foreach(ZipEntry zipEntry in zipFile) 
				{
                    currentFilename = zipEntry.Name;
                    if (checkFileNameWithoutPath)
                    {
                        // when request is being made we receive only filename without full path
                        // when we extract file from zips path are placed in zip structure
                        // so when we get request "~/project/holder.unitemplate"
                        // zipEntry.Name = "/project/holder.unitemplate" we won't match it
                        // using standard string comparison, so as a workaround we will check
                        // only last part of filename
                        currentFilename = System.IO.Path.GetFileName(zipEntry.Name);
                    }
					if (zipEntry.IsFile && String.Compare(currentFilename, fileName, true) == 0)
					{
						// found the entry
						FileUtils.CopyStreamToStream(zipFile.GetInputStream(zipEntry), resultStream);
					}
				}
				resultStream.Seek(0, SeekOrigin.Begin);
			} 
			catch(Exception ex) 
			{
				Logger.WarnException("GetTemplateInfoFile", ex);
				throw ex;
			} 
			finally 
			{
				if (zipFile != null) 
				{
					zipFile.Close();
				}
			}
			return resultStream;
		}

        /// <summary>
        /// Decompresses the zip input stream into a memory stream
        /// </summary>
		/// <param name="inputStream"> zip input stream </param>
		public static Stream DecompressZip(Stream inputStream) 
		{
			const int BUFFER_SIZE = 4000;
			try 
			{
				MemoryStream outputStream = new MemoryStream();
				using(ZipInputStream zipInputStream = new ZipInputStream(inputStream))
				{
					int size = BUFFER_SIZE; 
					byte[] data = new byte[BUFFER_SIZE]; 
					while(zipInputStream.GetNextEntry() != null) 
					{
						while((size = zipInputStream.Read(data, 0, data.Length)) > 0) 
						{
							outputStream.Write(data, 0, size);
						}
					}
				}
				outputStream.Seek(0, SeekOrigin.Begin);
				return outputStream;
			}
			catch(Exception ex) 
			{
				Logger.WarnException("DecompressZip Failed", ex);
				throw;
			}
			finally
			{
				inputStream.Close();
			}
		}

        /// <summary>
        /// Adds files to the Zip. If zip does not exist, it will be created
        /// </summary>
        /// <param name="zipFullFileName"></param>
        /// <param name="fileNamesToAdd">Not folders, only file names</param>
        public static void AddFilesToZip(string zipFullFileName, params string[] fileNamesToAdd)
        {
            IFilesOperation filesOp = new CompressFilesToZipOperation(zipFullFileName, fileNamesToAdd);
            filesOp.Execute();
        }
	}
}
