/*
 * Runs a five-page wizard that turns the rows of a CSV file into products and saves them to the
 * active catalogue. ValidateStep runs whenever the user leaves a page. On the file page it reads
 * the file through CsvReader and adds a placeholder "none" column. On the column page it converts
 * every row into an LProduct and builds the review table. On the statistics page it saves the
 * products. The Selected*Column properties set both a DataColumn field and the matching
 * converter's ColumnName. Changing the delimiter or the header option sends every mapping back to
 * the placeholder column, and events tell the pages when shared state has changed.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Task for creating products list from CSV file
	/// </summary>
	public class CsvImportTask:WizardTask
	{
		/// <summary>
		/// Page types in wizard order; CurrentStep indexes this array directly, and StepCount is
		/// its length.
		/// </summary>
		private Type[] stepPageTypes;
		
		/// <summary>
		/// A logger object used to write things to the logging file.
		/// </summary>
		static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(CsvImportTask));

		private OpenFileDialog dlgOpen = new OpenFileDialog();
		private CsvReader csvReader = new CsvReader();


		/// <summary>
		/// Only takes effect while ScvDataDelimiter is Custom; it is then passed to the reader as
		/// "Delimited(x)".
		/// </summary>
		private string cuctomDelimiter = string.Empty;
		private CsvDataDelimiter scvDataDelimiter = CsvDataDelimiter.CSVDelimited;
		private string csvFile;	
		private DataTable csvData;
		private LProductCollection products = new LProductCollection();
		
		/// <summary>
		/// Raised by ShowOpenFileDialog after a file name is picked.
		/// </summary>
		public event EventHandler ScvFileChanged;
		/// <summary>
		/// Raised after a file is read and whenever ResetSelectedColumn runs.
		/// </summary>
		public event EventHandler CsvColumnsChanged;
		/// <summary>
		/// Raised once TryConvert has finished and convertStatistic has been refreshed.
		/// </summary>
		public event EventHandler ConvertStatisticChanged;
		public event EventHandler ScvDataChanged;
		public event EventHandler HasErrorChanged;  

		/// <summary>
		/// Each converter below is paired with the DataColumn field after it; the matching
		/// Selected*Column setter keeps the two in step.
		/// </summary>
		CategoryConverter categoryConverter = new CategoryConverter(60);
		private DataColumnCollection csvColumns;
		private DataColumn categoryColumn = null;
		
		DoubleConverter priceConverter =	new DoubleConverter(true, "Price",CommonConstraints.PriceMax);
		private DataColumn priceColumn = null;
		
		StringConverter nameConverter = new StringConverter(true, "Name", 120);
		private DataColumn nameColumn = null;

		StringConverter idConverter = new StringConverter("StockItemId", true, 40); 
		private DataColumn idColumn = null;

		Int32Converter quantConverter = new Int32Converter("Quantity", CommonConstraints.ProductQuantityMax);
		private DataColumn  quantColumn = null;

		DoubleConverter weightConverter = new DoubleConverter(false, "Weight", CommonConstraints.ProductWeightMax);
		private DataColumn  weightColumn = null;

		StringConverter descConverter = new StringConverter("FeatureDescription", false, 3000);
		private DataColumn descColumn = null;
		StringConverter shortDescConverter = new StringConverter("ShortDescription", false, 3000);
		private DataColumn shortDescColumn = null;

		BrandConverter brandConverter = new BrandConverter(60);
		private DataColumn brandColumn = null;


		/// <summary>
		/// TryConvert runs the converters in this array's order, and the last entry is the one
		/// whose CurrentProduct is checked after each row.
		/// </summary>
		private BaseConverter[] converters;
		/// <summary>
		/// Placeholder column meaning "not mapped". It is named "&lt;NONE&gt;", or "(NONE)" when
		/// the CSV already has a column called "&lt;NONE&gt;"; CheckRequiredFields accepts both
		/// names.
		/// </summary>
		private DataColumn nullColumn;
		private string[] convertStatistic = new string[] {};
		private bool hasError = false;
		private bool overwriteExisting = true;
		private bool showOnWeb = true;
		private bool sellOnWeb = true;
		/// <summary>
		/// Filled by LoadCollectionFromDbAndGenerateDataTable for the review page.
		/// </summary>
		private DataTable reviewTable = null;
		/// <summary>
		/// Count returned by the last SaveProducts run; SavedProductCount shows it.
		/// </summary>
		private int savedProduct = 0;
		public CsvImportTask()
		{
			dlgOpen.Filter = "CSV Files (*.csv)|*.csv" ;
			dlgOpen.Title = "Select the CSV file for importing";
			converters = new BaseConverter[]
			{
				categoryConverter,
				priceConverter,
				nameConverter,
				idConverter,
				quantConverter,
				weightConverter,
				descConverter,
				shortDescConverter,
				brandConverter
			};
			
			// The order matters to PrevStep, which counts indexes back from ImportStatisticsPage.
			stepPageTypes = new Type[] 
				{
					typeof(SelectFilePage), 
					typeof(MatchColumnsPage), 
					typeof(ProductReviewPage), 
					typeof(ImportStatisticsPage),
					typeof(FinishPage)
				};
		}
		
		protected override Type GetCurrentStepCenterPartType()
		{
			return stepPageTypes[CurrentStep];
		}
		
		public override int StepCount 
		{
			get 
			{
				return stepPageTypes.Length;
			}
		}

		/// <summary>
		/// From ImportStatisticsPage (index 3) the wizard steps back two pages to MatchColumnsPage
		/// (index 1); from any other page it steps back one.
		/// </summary>
		public override void PrevStep()
		{
			using ( new WaitCursor())
			{
				if (GetCurrentStepCenterPartType() == typeof(ImportStatisticsPage))
				{
					int revivingValue = 2;
					SetCurrentStep(CurrentStep - revivingValue);  
				}
				else
				{
					int revivingValue = 1;
					SetCurrentStep(CurrentStep - revivingValue);  
				}
			}		
		}

		/// <summary>
		/// Saves every product without a critical error and returns how many rows were counted. A
		/// row with an empty StockItemId gets an Id, category and brand, but it is neither saved
		/// nor counted. A row whose StockItemId matches an existing product is counted whether or
		/// not that product is overwritten.
		/// </summary>
		private int SaveProducts()
		{
			int result = 0;
			
			try  
			{
				Product tempProduct = new Product();
				foreach (LProduct lProduct in products.Rows)
				{
					if (!lProduct.HasCriticalError)
					{
						// Each good row takes its Id from tempProduct once tempProduct.Insert()
						// has run.
						tempProduct.Insert();
						lProduct.Id = tempProduct.Id;
						lProduct.MeasureUnitId = 1;
						// Int32.MinValue marks a category the converter did not resolve; the
						// category is then found by name or created.
						if (lProduct.CategoryId == Int32.MinValue)
						{
							lProduct.CategoryId = CreateCategoryIfNotExist(lProduct.CategoryName);
						}
						// Brand is optional: it is only looked up or created when a brand name is
						// present and no BrandId has been set.
						if (!StringUtils.IsEmpty(lProduct.BrandName) && (lProduct.BrandId ==  Int32.MinValue))
						{
							lProduct.BrandId = CreateBrandIfNotExist(lProduct.BrandName);
						}

						lProduct.ShowOnWeb = showOnWeb;
						lProduct.ForSale = sellOnWeb;

						if (!StringUtils.IsEmpty(lProduct.StockItemId))
						{
							Product selectedProduct = Catalogue.ActiveInstance.GetProductByStockItemId(lProduct.StockItemId);
							if (selectedProduct != null)
							{
								// When overwriteExisting is true, the imported values are copied
								// onto the existing product, which is then updated and saved.
								// Otherwise the existing product is left as it is, yet the row
								// still adds 1 to the count.
								if (overwriteExisting)
								{
									lProduct.CopyImportedValuesTo(selectedProduct);
									selectedProduct.Update();
									selectedProduct.Save(true);
									result++;
								}
								else
								{
									result++;
								}
							}
							else
							{
								lProduct.Save(true);
								result++;
							}
						}
					}
				}
				
				// Runs after the loop, so categories and brands created during the import appear
				// in the catalogue.
				Catalogue.ActiveInstance.ForseCatalogueChanged();
				Catalogue.ActiveInstance.ReloadCategories();
			}
			catch(Exception ex)
			{
				// The exception is logged and rethrown; ValidateStep passes it on to the wizard.
				Logger.WarnException("CsvImportTask.SaveProducts()", ex);
				throw;			
			}
			return result;
		}

		/// <summary>
		/// Looks the category up by Name. It returns the first match's Id, or inserts, names and
		/// saves a new category and returns its Id.
		/// </summary>
		private int CreateCategoryIfNotExist(string categoryName)
		{
			CategoryCollection catCol =  (CategoryCollection)Catalogue.ActiveInstance.GetExists(typeof(CategoryCollection), "Name", categoryName);
			if (catCol.Rows.Count == 0)
			{
				Category category = new Category();
				category.Insert();
				category.Name = categoryName;
				category.Save(true);
				return category.Id;
			}
			return ((Category)catCol.Rows[0]).Id;
		}
		
		/// <summary>
		/// Works like CreateCategoryIfNotExist, except that a new brand is also placed after the
		/// last brand in list order.
		/// </summary>
		private int CreateBrandIfNotExist(string brandName)
		{
			BrandCollection values =  (BrandCollection)Catalogue.ActiveInstance.GetExists(typeof(BrandCollection), "Name", brandName);
			if (values.Rows.Count == 0)
			{
				Brand brand = new Brand();
				brand.Insert();
				brand.Name = brandName;
				brand.ListPosition = GetBrandListPosition();
				brand.Save(true);
				return brand.Id;
			}
			return ((Brand)values.Rows[0]).Id;
		}

		public void Exit()
		{
			Cancel();
		}
		/// <summary>
		/// The step is valid only if the base checks pass and ValidateStep accepts the current
		/// page.
		/// </summary>
		protected override bool ValidateCurrentStep()
		{
			return base.ValidateCurrentStep() && ValidateStep(CurrentCenterPart);
		}
		/// <summary>
		/// Most failures go through ShowErrorDialog, which throws InfoException rather than
		/// returning. Only an unmapped mandatory field, an unreadable file or a critical conversion
		/// error returns false.
		/// </summary>
		public bool ValidateStep(IUiPart upPart)
		{
			if (upPart is SelectFilePage)
			{
				if (StringUtils.IsEmpty(csvFile)) 
				{
					ShowErrorDialog("#empty_filename",csvFile);
					return false;
				}
				// Only the exact endings ".csv" and ".CSV" pass, so "items.Csv" is rejected.
				if (!csvFile.EndsWith(".csv") && !csvFile.EndsWith(".CSV"))
				{
					ShowErrorDialog("#not_csv_filename",csvFile);
					return false;
				}
				if (!File.Exists(csvFile))
				{
					ShowErrorDialog("#csv_file_not_exist",csvFile);
					return false;
				}
				if ( (ScvDataDelimiter == CsvDataDelimiter.Custom) && (CuctomDelimiter == string.Empty) )
				{
					ShowErrorDialog("#delimiter_empty");
					return false;
				}
				
				// The read uses whatever Delimiter and HeadColName the reader holds at this point.
				csvData = csvReader.Read(csvFile);

				if(csvData == null)
				{
					DialogUtils.ShowModalDialogue(
						ResourceMgr.GetRS(
						this.GetType(), 
						"#bad_csv_file"),
						"Error", MessageBoxButtons.OK, 
						MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button1,
						MessageBoxOptions.DefaultDesktopOnly);
					return false;
				}
				
				// RenameColumn must run before the placeholder column is added, so that "<NONE>"
				// is never renamed.
				RenameColumn(csvData);

				if (!csvData.Columns.Contains("<NONE>"))
				{
					nullColumn = new DataColumn("<NONE>");
					csvData.Columns.Add(nullColumn);
				}
				else 
				{
					nullColumn = new DataColumn("(NONE)");
					csvData.Columns.Add(nullColumn);
				}
				
				// Every converter starts out unmapped, pointing at the placeholder column.
				foreach (BaseConverter converter in converters)
				{
					converter.ColumnName = nullColumn.ColumnName;
				}
				
				CsvColumns = csvData.Columns;
				
				if (CsvColumnsChanged != null)
					CsvColumnsChanged(this, EventArgs.Empty);

				if (ScvDataChanged != null)
					ScvDataChanged(this, EventArgs.Empty);

				if (HasErrorChanged != null)
					HasErrorChanged(this, EventArgs.Empty);
			}
			// The mapping is checked first, then every row is converted. Statistics are published
			// even when a critical error then blocks the step.
			if (upPart is MatchColumnsPage)
			{
				if(!CheckRequiredFields())
				{
					return false;
				}
				
				TryConvert();
				
				convertStatistic = products.GetStatistics();
				if (ConvertStatisticChanged != null)
					ConvertStatisticChanged(this, EventArgs.Empty);
				
				if (products.HasCriticalerror())
				{
					return false;
				}
				
				LoadCollectionFromDbAndGenerateDataTable();
			}
			// By now nullColumn is set, so ResetSelectedColumn does its work and points every
			// Selected* property at the placeholder.
			if (upPart is SelectFilePage)
			{
				ResetSelectedColumn();
			}
			if (upPart is ImportStatisticsPage) 
			{
				using(new WaitCursor())
				{
					// Zeroed first, so a failing save leaves 0 rather than an earlier count.
					savedProduct = 0;
					savedProduct = SaveProducts();
				}
				return true;
			}
			return true;
		}

		/// <summary>
		/// The DBReader on the collection's default query supplies an empty table shaped like a
		/// product row. Each in-memory product is then written into one new row; none of the
		/// products are loaded from the database.
		/// </summary>
		private void LoadCollectionFromDbAndGenerateDataTable()
		{
			using(new WaitCursor())
			{
				using(DBReader dbReader = new DBReader(Catalogue.ActiveInstance.Connection, products.DefaultSelectQuery))
				{
					dbReader.GetEmptyDataTable(ref reviewTable, products.CreateEmptyRow());
					foreach(AbstractDbRowEntity row in products)
					{
						DataRow dataRow = reviewTable.NewRow();
						dbReader.WriteData(dataRow, row);
						reviewTable.Rows.Add(dataRow);
					}
				}

			}
		}
		
		/// <summary>
		/// Without a header row, columns become "Column 1", "Column 2" and so on; a three-column
		/// file ends at "Column 3".
		/// </summary>
		private void RenameColumn(DataTable table)
		{
			if (ColumnNameHeaders)
				return;
			
			string colName = "Column ";
			
			for (int i=0; i < table.Columns.Count; i++)
			{
				table.Columns[i].ColumnName = colName + (i + 1);
			}
		}
		
		/// <summary>
		/// Fails on the first mandatory converter still mapped to either placeholder name. The
		/// error text is looked up under "#" plus the converter's PropertyName.
		/// </summary>
		private bool CheckRequiredFields()
		{
			foreach (BaseConverter converter in converters)
			{
				if (converter.IsMandatory())
				{
					if (converter.ColumnName == "<NONE>" || converter.ColumnName == "(NONE)")
					{
						ShowErrorDialog("#mandatory_property_empty",ResourceMgr.GetRS(
							this.GetType(),
							string.Format("#{0}",converter.PropertyName)
							));
						return false;
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Replaces the whole product collection. Each row's new LProduct is added before
		/// conversion, so rows with critical errors stay in the collection and count in the
		/// statistics. Only rows without a critical error are marked ready to save.
		/// </summary>
		private void TryConvert()
		{
			products = new LProductCollection();
			LProduct lProduct;
			foreach (DataRow row in ScvData.Rows)
			{
				lProduct = new LProduct();
				products.AddProduct(lProduct);
				BaseConverter curConv = null;
				for(int ii=0;ii<converters.Length;ii++)
				{
					curConv = converters[ii];
					curConv.Initialize(row, lProduct);
					curConv.TryConvert();
				}
				if (!curConv.CurrentProduct.HasCriticalError)
					curConv.CurrentProduct.SetReadyToSave();
			}
		}
		
		#region GUI-Binding properties

		/// <summary>
		/// An empty FileName leaves csvFile unchanged and raises no event.
		/// </summary>
		public void ShowOpenFileDialog()
		{
			dlgOpen.ShowDialog();
			
			if (dlgOpen.FileName == string.Empty)
				return;
			
			csvFile = dlgOpen.FileName;
			
			if (ScvFileChanged != null)
				ScvFileChanged(this, EventArgs.Empty);
		}

		public DataTable ScvData 
		{
			get{return csvData;}
			set{csvData = value;}
		}
		
		/// <summary>
		/// Never returns normally. With no values the resource key itself becomes the InfoException
		/// message; otherwise the resource text is formatted with the values, e.g.
		/// "#not_csv_filename" with the chosen path.
		/// </summary>
		private void ShowErrorDialog(string resStr,params string[] values)
		{
			if (values.Length == 0)
				throw new InfoException(resStr);

			string errMsg = string.Format(ResourceMgr.GetRS(this.GetType(),resStr),values);
			throw new InfoException(errMsg);
		}

		public string ScvFile 
		{
			get{return csvFile;}
			set{csvFile = value;}
		}

		/// <summary>
		/// Custom mode with ";" sets the reader's Delimiter to "Delimited(;)". An empty value is
		/// stored but leaves the reader's Delimiter unchanged, and the mappings are always reset.
		/// </summary>
		public string CuctomDelimiter 
		{
			get{return cuctomDelimiter;}
			set
			{
				cuctomDelimiter = value;
				if (ScvDataDelimiter == CsvDataDelimiter.Custom && (value != string.Empty))
				{
					csvReader.Delimiter = string.Format("Delimited({0})",cuctomDelimiter);
				}
				ResetSelectedColumn();
				
			}
		}

		/// <summary>
		/// In any mode other than Custom, the enum member's name becomes the Format value, e.g.
		/// CSVDelimited gives "CSVDelimited".
		/// </summary>
		public CsvDataDelimiter ScvDataDelimiter 
		{
			get{return scvDataDelimiter;}
			set
			{
				scvDataDelimiter = value;			
				if (value == CsvDataDelimiter.Custom)
				{
					csvReader.Delimiter = string.Format("Delimited({0})",cuctomDelimiter);
				}
				else
				{
					csvReader.Delimiter = Enum.GetName(typeof(CsvDataDelimiter), value);
				}
				ResetSelectedColumn();
			}
		}

		public bool ColumnNameHeaders 
		{
			get{return csvReader.HeadColName;}
			set
			{
				csvReader.HeadColName = value;
				ResetSelectedColumn();
			}
		}

		/// <summary>
		/// Does nothing before the first file has been read, because nullColumn is still null then.
		/// </summary>
		private void ResetSelectedColumn()
		{
			if (nullColumn == null)
				return;

			SelectedCategoryColumn = nullColumn;
			SelectedProductName  = nullColumn;
			SelectedPriceColumn = nullColumn;
			SelectedIdColumn = nullColumn;
			SelectedQuantColumn = nullColumn;
			SelectedWeightColumn = nullColumn;
			SelectedDescColumn = nullColumn;
			SelectedShortDescColumn = nullColumn;
			SelectedBrandColumn = nullColumn;
 
			if (CsvColumnsChanged != null)
				CsvColumnsChanged(this, EventArgs.Empty);
		}

		public DataColumnCollection CsvColumns 
		{
			get{return csvColumns;}
			set{csvColumns = value;}
		}

		/// <summary>
		/// The value must not be null, because its ColumnName is read to update the converter; the
		/// same holds for every Selected* setter.
		/// </summary>
		public DataColumn SelectedCategoryColumn 
		{
			get{return categoryColumn;}
			set
			{
				categoryColumn = value; 
				categoryConverter.ColumnName = value.ColumnName;
			}
		}

		public DataColumn SelectedPriceColumn
		{
			get{return priceColumn;}
			set
			{
				priceColumn = value; 
				priceConverter.ColumnName = value.ColumnName;
			}
		}

		public DataColumn SelectedProductName
		{
			get{return nameColumn;}
			set
			{
				nameColumn = value; 
				nameConverter.ColumnName = value.ColumnName;
			}
		}

		public DataColumn NullColumn 
		{
			get{return nullColumn;}
			set{nullColumn = value;}
		}

		public string[] ConvertStatistic 
		{
			get{return convertStatistic;}
			set{convertStatistic = value;}
		}

		public bool HasError 
		{
			get{return hasError;}
			set{hasError = value;}
		}
				
		public DataColumn SelectedIdColumn
		{
			get{return idColumn;}
			set
			{
				idColumn = value; 
				idConverter.ColumnName = value.ColumnName;
			}
		}

		public DataColumn SelectedQuantColumn
		{
			get{return quantColumn;}
			set
			{
				quantColumn = value; 
				quantConverter.ColumnName = value.ColumnName;
			}
		}

		public DataColumn SelectedWeightColumn
		{
			get{return weightColumn;}
			set
			{
				weightColumn = value; 
				weightConverter.ColumnName = value.ColumnName;
			}
		}

		public DataColumn SelectedDescColumn
		{
			get{return descColumn;}
			set
			{
				descColumn = value; 
				descConverter.ColumnName = value.ColumnName;
			}
		}
		public DataColumn SelectedShortDescColumn
		{
			get{return shortDescColumn;}
			set
			{
				shortDescColumn = value; 
				shortDescConverter.ColumnName = value.ColumnName;
			}
		}

		public DataColumn SelectedBrandColumn
		{
			get{return brandColumn;}
			set
			{
				brandColumn = value; 
				brandConverter.ColumnName = value.ColumnName;
			}
		}

		#endregion
		
		/// <summary>
		/// Reads the brand row with the highest ListPosition and returns one more, e.g. 7 gives 8.
		/// </summary>
		private int GetBrandListPosition()
		{
			Brand brand = new Brand();
			string query = string.Format("SELECT TOP 1 * FROM {0} ORDER BY ListPosition DESC", brand.DbObject);
			using (DBReader dbReader = new DBReader(Catalogue.ActiveInstance.Connection, query))
			{
				brand.Read(dbReader);
			}
			return brand.ListPosition + 1;
		}
		public bool OverwriteExisting
		{
			get{ return overwriteExisting;}
			set{ overwriteExisting = value;}
		}
		public DataTable ReviewTable
		{
			get{ return reviewTable;}
			set{ reviewTable = value;}
		}
		/// <summary>
		/// Uses the text of the new page's control as the task title.
		/// </summary>
		public override void OnCurrentStepChanged(EventArgs e)
		{
			base.OnCurrentStepChanged (e);
			TaskTitle = ((ZalmeLin.Framework.Navigation.IPage)CurrentCenterPart).Control.Text;
		}
		public string SavedProductCount
		{
			get
			{
 				// Inserts savedProduct into the "#csv_import_complete" resource text.
 				return string.Format(ResourceMgr.GetRS(this.GetType(), "#csv_import_complete"), savedProduct);
			}
		}
		public override bool QueryClose()
		{
			return true;
		}

		/// <summary>
		/// ShowOnWeb and SellOnWeb are copied onto every product that SaveProducts handles.
		/// </summary>
		public bool ShowOnWeb
		{
			get{ return showOnWeb;}
			set{ showOnWeb = value;}
		}
		public bool SellOnWeb
		{
			get{ return sellOnWeb;}
			set{ sellOnWeb = value;}
		}

	}
}
