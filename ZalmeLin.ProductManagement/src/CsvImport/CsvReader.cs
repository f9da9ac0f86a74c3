/*
 * Loads a CSV file into a DataTable through the ODBC text driver, which takes its format settings
 * from a schema.ini file in the CSV's folder. Read first writes that ini next to the file; if that
 * fails, it copies the CSV and writes the ini in the temp folder instead, then reads from there.
 * It fills the schema, appends a Memo type for every column to the ini, fills a fresh table and
 * deletes the ini (plus the temp copy when one was made). Delimiter and HeadColName become the
 * Format= and ColNameHeader= entries.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using Stub.Jet.Odbc;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.ProductManagement.CsvImport
{
	public class CsvReader
	{
		/// <summary>
		/// A logger object used to write things to the logging file.
		/// </summary>
		static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(CsvReader));

		/// <summary>
		/// A separator plus "schema.ini", appended straight onto a directory path.
		/// </summary>
		private readonly string IniFile = Path.DirectorySeparatorChar + "schema.ini";
		/// <summary>
		/// Set by WriteFilesOnTempFolder; decides which files the cleanup in Read deletes.
		/// </summary>
		private bool workInTemp = false;
		private bool headColName = true;
		private string scvDelim = ("CSVDelimited");

		public CsvReader()
		{	
			
		}

		public DataTable Read(string path)
		{
			try
			{
				WriteSchema(path);
			}
			catch(Exception ex)
			{
				Logger.WarnException("CsvImportTask.GetCsvData - unsuccessful attempt to save schema.ini file", ex);
				// The path is passed by ref, so all later steps use the temp copy.
				WriteFilesOnTempFolder(ref path);
			}

			DataTable csvTable = new DataTable("scvData");

			// Dbq names the folder, and the file name serves as the table name in the query.
			OdbcConnection connection = new OdbcConnection( GetConnectionString(path));
			string fileName = Path.GetFileName(path);
			string sql = string.Format("SELECT * FROM [{0}]",fileName);
			OdbcDataAdapter adapter = new OdbcDataAdapter(sql, connection);

			try
			{
				connection.Open();
				   
				// The column names must be in the ini before Fill, so that every column is read as
				// Memo. The schema-only table is then replaced by a new one.
				adapter.FillSchema(csvTable, SchemaType.Source);
				AppendSchema(path, GetColumnsIniString(csvTable));         
				
				csvTable = new DataTable();
				adapter.Fill(csvTable);
				connection.Close();				
			}
			catch(Exception ex)
			{
				Logger.WarnException("CsvImportTask.GetCsvData", ex);
				// Any open or read failure is logged and surfaces as a ValidationException
				// carrying the same message.
				throw new ValidationException(ex.Message);
			}
			finally
			{
				try
				{
					// The cleanup deletes only the ini it wrote; the temp CSV copy is removed
					// along with the temp ini when both exist.
					if ( !workInTemp && File.Exists(Path.GetDirectoryName(path) + IniFile))
						File.Delete(Path.GetDirectoryName(path) + IniFile);
						
					if ( (workInTemp) && File.Exists(LocationUtils.TempFolder + IniFile) && File.Exists(Path.Combine(LocationUtils.TempFolder, Path.GetFileName(path))))
					{
						File.Delete(LocationUtils.TempFolder + IniFile);
						File.Delete(Path.Combine(LocationUtils.TempFolder, Path.GetFileName(path)));
					}
				}
				catch(Exception ex)
				{
					Logger.WarnException("CsvImportTask.GetCsvData - unsuccessful attempt to delete temp or .ini files", ex);
				}
			}
			return csvTable;
		}

		private void AppendSchema(string path,string appendString)
		{
			// Opened in append mode, so the column lines follow the four lines written by
			// WriteSchema.
			StreamWriter writer = new StreamWriter(Path.GetDirectoryName(path) + IniFile,true);
			try
			{
				writer.Write(appendString);
				writer.Close();
			}
			catch(Exception ex)
			{
				if (writer != null)
					writer.Close();

				Logger.WarnException("CsvImportTask.AppendSchema path: " + path, ex);
				throw;
			}
		}

		protected virtual string GetConnectionString(string path)
		{
			return @"Driver={Microsoft Text Driver (*.txt; *.csv)};Dbq=" + Path.GetDirectoryName(path) + ";Extensions=asc,csv,tab,txt;Persist Security Info=False";
		}
		/// <summary>
		/// Writes four lines; for items.csv with defaults these are "[items.csv]",
		/// "ColNameHeader=True", "Format=CSVDelimited" and "CharacterSet=OEM".
		/// </summary>
		private void WriteSchema(string path)
		{
			try
			{
				FileStream fs = new FileStream(Path.GetDirectoryName(path) + IniFile, FileMode.OpenOrCreate,FileAccess.ReadWrite);
				StreamWriter writer = new StreamWriter(fs);
			
				string tbName ="[" + Path.GetFileName(path) + "]";
				string hecolNames = "ColNameHeader="+ headColName.ToString();
				string format = "Format=" + scvDelim;
				string charSet = "CharacterSet=OEM";

				writer.WriteLine("{0}\n{1}\n{2}\n{3}", 
					tbName.ToString(), hecolNames.ToString(), format.ToString(), charSet.ToString()
				);
				writer.Close();
				fs.Close();
			}
			catch(Exception ex)
			{
				Logger.WarnException("CsvImportTask.WriteSchema path: " + path, ex);
				throw;
			}
		}

		public string Delimiter
		{
			get{return scvDelim;}
			set{scvDelim = value;}
		}
     
		
		public bool HeadColName
		{
			get{ return headColName;}
			set{ headColName = value;}
		}
		/// <summary>
		/// Copies the CSV into the temp folder, overwriting any earlier copy, and writes the same
		/// four ini lines there.
		/// </summary>
		private void WriteFilesOnTempFolder(ref string path)
		{
			workInTemp = true;
			string tempFolder = LocationUtils.TempFolder;
			try
			{
				string tempPath = Path.Combine(tempFolder, Path.GetFileName(path));
				File.Copy(path,tempPath,true);
				path = tempPath;
				FileStream fs = new FileStream(tempFolder + IniFile, FileMode.OpenOrCreate,FileAccess.ReadWrite);
				StreamWriter writer = new StreamWriter(fs);
			
				string tbName ="[" + Path.GetFileName(path) + "]";
				string hecolNames = "ColNameHeader="+ headColName.ToString();
				string format = "Format=" + scvDelim;
				string charSet = "CharacterSet=OEM";
				
				writer.WriteLine("{0}\n{1}\n{2}\n{3}", 
					tbName.ToString(), hecolNames.ToString(), format.ToString(), charSet.ToString()
					);
				writer.Close();
				fs.Close();
			}
			catch(Exception ex)
			{
				Logger.WarnException("CsvImportTask.WriteFilesOnTempFolder", ex);
				throw;
				
			}
		}
        
		/// <summary>
		/// Columns "Name" and "Price" give Col1="Name" Memo and Col2="Price" Memo, each line
		/// surrounded by line breaks.
		/// </summary>
		private string GetColumnsIniString(DataTable schemeTbl)
		{
			StringBuilder builder = new StringBuilder();
			int i= 1;
			
			foreach (DataColumn column in schemeTbl.Columns)
			{
				// Col1="column1" Memo
				builder.Append(Environment.NewLine);
				builder.Append("Col"); builder.Append(i);
				builder.Append("=");
				builder.Append('"');builder.Append(column.ColumnName);builder.Append('"');
				builder.Append(" ");
				builder.Append("Memo");
				builder.Append(Environment.NewLine);
				i++;
			}
			return builder.ToString();
		}
	}
}
