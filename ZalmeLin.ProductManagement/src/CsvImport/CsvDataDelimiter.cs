/*
 * Sets the delimiter choices for CSV import and the delegate signatures for three import events.
 * Each delegate takes the sender and its own event-args type.
 */
namespace ZalmeLin.ProductManagement.CsvImport
{
	public enum CsvDataDelimiter
	{
		CSVDelimited = 0,
		TabDelimited = 1,
		Custom = 2
	}

	public delegate void HasErrorChangedHandler( object sender, HasErrorChangedEventArgs e );

	public delegate void MustBeCreatedHandler( object sender, MustBeCreatedEventArgs e );

	public delegate void MustBeSaveInTopCategory( object sender, SaveInTopCategoryEventArgs e );
}
