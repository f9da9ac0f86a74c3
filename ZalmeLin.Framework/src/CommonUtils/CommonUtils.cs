/*
 * Static helpers grouped into four independent classes: text, number and date conversion with
 * input checks; e-mail and link pattern tests; product version lookup; and Windows Forms and Janus
 * control handling. Shared state is limited to one static StringBuilder reused by CancatLines and
 * one static form reference kept by WinUtils. Several helpers build on each other: the date parse
 * and format methods all go through one exact-format pair using the same format constants,
 * TransferSelection runs the list view copy, delete and add helpers in that order, and every
 * LocateGridRow overload reduces to a column name and value search built on GetGridDataRow. The
 * check and version helpers report problems through returned messages or fallback values, not
 * exceptions.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using NLog;
using Janus.Windows.EditControls;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using System.Xml.Serialization;
using System.Web;


namespace ZalmeLin.Framework.CommonUtils
{
    //------------------------------------------------------------
    //StringUtils
    //------------------------------------------------------------
	public class StringUtils
	{
		/// <summary>
		/// Millisecond precision, so a value formatted with this pattern parses back to the same
		/// millisecond.
		/// </summary>
		protected const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";
		protected const string DATE_FORMAT = "yyyy.MM.dd";
		protected const string TIME_FORMAT = "HH:mm:ss";

		/// <summary>
		/// One builder shared by every CancatLines call; it is emptied at the start of each call
		/// rather than recreated.
		/// </summary>
		private static StringBuilder sb = new StringBuilder();
		
		/// <summary>
		/// Drops the first two characters, so "txtName" becomes "Name"; strings of two characters
		/// or fewer come back unchanged.
		/// </summary>
		public static string TrimPrefix(string controlName ) 
		{
			if( controlName.Length <= 2 ) 
			{
				return controlName;
			}
			return controlName.Substring(2);
		}

        public static string CancatLines(params string[] parts)
        {
            // Clearing first is required because the builder still holds the text of the previous
            // call.
            sb.Remove(0, sb.Length);
            // Reserves about 40 characters per part so the typical case appends without regrowing
            // the buffer.
            sb.EnsureCapacity(parts.Length * 40);
            foreach( string s in parts )
            {
                sb.Append(s);
                // Every part, the last included, is followed by CR LF and a space, so ("a", "b")
                // gives "a\r\n b\r\n ".
                sb.Append("\r\n ");
            }
            return sb.ToString();
        }

        //通用处理字符串的方法
		public static string TrimSpace(string s) 
		{
			// Only space, newline, carriage return and tab are removed, from both ends; other
			// whitespace characters stay.
			return s.Trim(new char []{' ', '\n', '\r', '\t'});
		}

		public static double ParseDouble(string s)
		{
            // A fresh NumberFormatInfo fixes "." as the decimal separator whatever the current
            // culture is, so "1.5" parses as one and a half even where the culture uses ",".
            NumberFormatInfo format = new NumberFormatInfo();
            format.NumberDecimalSeparator = ".";

            return Convert.ToDouble(s, format);
		}

        public static string FormatDouble(double d)
        {
            // Uses the same fixed "." separator as ParseDouble, so text produced here parses back
            // with ParseDouble.
            NumberFormatInfo format = new NumberFormatInfo();
            format.NumberDecimalSeparator = ".";

            string s = Convert.ToString(d, format);

            return s;
        }

		//. parse/format method
        //为了达到所有的格式统一是先用ParseDateTime 分析后的日期格式在
        //用format 时就会统一为规定的格式
		public static DateTime ParseDateTime( string s, string format ) 
		{
            // A null provider makes ParseExact use the current culture, and the text must match
            // the format exactly or a FormatException is thrown.
            DateTime d = DateTime.ParseExact(s, format, null);

            //Detail arithmetic,2005-07-19
            long nTickRemain = d.Ticks % 10000;
            d = d.AddTicks(0 - nTickRemain);

            return d;
		}
		
		public static DateTime ParseDateTime( string s ) 
		{
			return ParseDateTime( s, DATE_TIME_FORMAT );
		}
		
		public static DateTime ParseDate( string s ) 
		{
			return ParseDateTime( s, DATE_FORMAT );
		}
		
		public static DateTime ParseTime( string s ) 
		{
			return ParseDateTime( s, TIME_FORMAT );
		}

		public static string FormatDateTime( System.DateTime dt, string format ) 
		{
			// Formats with the current culture, matching the culture ParseDateTime parses with.
			return dt.ToString( format ); 
		}
		
		public static string FormatDateTime( System.DateTime dt ) 
		{
			return FormatDateTime( dt, DATE_TIME_FORMAT );
		}
		
		public static string FormatDate( System.DateTime date ) 
		{
			return FormatDateTime( date, DATE_FORMAT );
		}
		
		public static string FormatTime( System.DateTime time ) 
		{
			return FormatDateTime( time, TIME_FORMAT );
		}
		
		public static bool IsEmpty( string s ) 
		{ 
			// Whitespace-only strings count as non-empty here; TrimSpace them first if they should
			// count as empty.
			return ( s == null || s == "" ); 
		}

        public static string ParseToHtmlView(string source)
        {
            IList list = new ArrayList();
            string html = "";
            string test = ">";
            char[] ch = test.ToCharArray();
            // Splitting on '>' leaves the text after the last '>' as the final element, which the
            // loop below never appends.
            list = source.Split(ch);
            for (int i = 0; i < list.Count - 1; i++)
            {
                // Each piece gets its '>' back and a line break, so "<a><b>x" becomes
                // "<a>\r\n<b>\r\n" with the trailing "x" dropped.
                list[i] = list[i] + ">";
                html = html + list[i] + "\r\n";
            }
            return html;
        }

        public static string CamelToSmallUnderline(string name )
		{
			StringBuilder buf = new StringBuilder( name.Length*2);
			for( int i = 0; i<name.Length; i++) 
			{
				char c = name[i];
				// A hyphen goes before each capital except the first character and a capital right
				// after a dot, so "OrderItem.LineNo" becomes "order-item.line-no".
				if( Char.IsUpper(c) && i!=0 && name[i-1]!='.' ) 
				{
					buf.Append("-");
				}
				buf.Append( Char.ToLower(c));
			}
			return buf.ToString();
		}

		static public string GetURLValueByKey(string URL , string key) 
		{
			int nPos = -1;
			string sToken = string.Empty;
			string sVal = string.Empty;

			// The key is matched as given and as a prefix, so for "page?id=5&x=1" the key "id"
			// yields "=5" while "id=" yields "5"; a key "id" would also match "?idx".
			sToken = "?" + key;
			
			if( (nPos = URL.IndexOf(sToken)) < 0 ) 
			{
				sToken   = "&" + key;
				nPos = URL.IndexOf(sToken);
			}
			
			if( nPos >= 0 )
			{
				// Takes everything after the matched key, then cuts at the next '&'; a '&' right
				// at the start of that remainder is not cut because the test needs a position
				// greater than zero.
				sVal =   URL.Substring(nPos + sToken.Length);
				if( (nPos = sVal.IndexOf("&")) > 0)
				{
					sVal = sVal.Substring(0 , nPos );
				}
			} 

			// When the key is not found the empty string is decoded and returned.
			sVal = HttpUtility.UrlDecode(sVal);
			return sVal;
		}
		
		/// <summary>
		/// Get the display filename by the max display length.
		/// First , choose the folder from begin , add to the result.
		/// If over the length , controll the filename length with maximum length,
		/// If overllap with the folder , cut the filename equal count.
		/// </summary>
		/// <param name="maxDisplayLength">Max display length</param>
		/// <param name="fullfilename"></param>
		/// <param name="separator"></param>
		/// <param name="symbolQuote"></param>
		/// <param name="symbolPad"></param>
		/// <returns></returns>
		static public string GetDisplayFileName(int maxDisplayLength, string fullfilename, 
			string separator, char symbolQuote, char symbolPad)
		{
			string retVal = string.Empty;
			string folder = string.Empty;
			string filename = string.Empty;

			folder = Path.GetDirectoryName(fullfilename);
			filename = Path.GetFileName(fullfilename);

			if( (folder.Length + filename.Length) > maxDisplayLength )
			{
				// Once the path is too long, the file name keeps at most its last third of the
				// width; with width 30 and "C:\Data\Reports\Monthly\summary-report.xlsx" (23 + 19
				// characters) the name becomes "eport.xlsx".
				if( filename.Length > (maxDisplayLength / 3) )
				{
					filename = filename.Substring(filename.Length - (maxDisplayLength/3) );
				}

				// The folder is cut so folder, separator and shortened name together fit the space
				// the folder had; in the example 23 - 10 - 3 for "..." leaves "C:\Data\Re" and the
				// result is quote, "C:\Data\Re...", "eport.xlsx", quote.
				folder = folder.Substring(0 , Math.Max(0, folder.Length - filename.Length - separator.Length));
				folder += separator;
			}

			retVal = string.Format("{0}{1}{2}{3}" , symbolQuote , folder , filename , symbolQuote);

			// PadRight only fills up to the width and never truncates, so a result already longer
			// than maxDisplayLength is returned as is.
			retVal = retVal.PadRight(maxDisplayLength , symbolPad);

			return retVal;
		}

	
		static public string GetDisplayUrl(int maxDisplayLength, string fullurl, 
			string separator, char symbolQuote, char symbolPad)
		{
			string retVal = string.Empty;
			string urlFrament = string.Empty;

			string parameters = string.Empty;

			urlFrament = fullurl;
			// Only the query part after the first '?' is shortened; the address before it is kept
			// whole, and a '?' at position zero is not treated as a query start.
			if( fullurl.IndexOf("?") > 0 ) 
			{
				urlFrament = fullurl.Substring( 0 , fullurl.IndexOf("?"));
				parameters = fullurl.Substring( fullurl.IndexOf("?") + 1 );

				if( parameters.Length  > (maxDisplayLength/3) )
				{
					// Keeps the last third of the width; with width 30 the query "a=1&b=2&c=3&d=4"
					// becomes "=2&c=3&d=4" and is joined to the address with the separator.
					parameters= parameters.Substring( parameters.Length - maxDisplayLength/3 );
				}

				urlFrament += separator;
			}

			retVal = string.Format("{0}{1}{2}{3}" , symbolQuote , urlFrament ,  parameters, symbolQuote);

			retVal = retVal.PadRight(maxDisplayLength , symbolPad);

			return retVal;
		}
		//Pickup the special context area
		static public string RemoveStringBetweenToken(
			string buffer, string tokenStart, string tokenEnd )
		{
			int tagstart = -1;
			int tagend = -1;
			tagstart = buffer.IndexOf(tokenStart);
			if( tagstart >= 0 )
			{
				tagend = buffer.IndexOf( tokenEnd, tagstart );
				if( tagend > -1 )
				{
					// The section is removed only if the end token starts more than three
					// characters after the start token; otherwise the buffer comes back unchanged.
					if( tagend > tagstart + 3)
					{
						// The cut runs from the start of tokenStart to the end of tokenEnd, so it
						// removes the whole end token.
						tagend += tokenEnd.Length;
						//and remove the section between tag '/open' and '/end'
						buffer=buffer.Remove(tagstart, tagend - tagstart);
					}
				}
			}

			return buffer;
		}

		/// <summary>
		/// Returns an empty string when the value passes, errormsgs[0] when an empty value is not
		/// allowed, and errormsgs[1] when it exceeds maxlength; -1 turns the length check off, and
		/// only the message of the first failing check is returned.
		/// </summary>
		static public string CheckStringValue( string val , bool maybeEmpty , int maxlength , params string[] errormsgs)
		{
			string retVal = string.Empty;
			if( !maybeEmpty	 && IsEmpty( val ) )
			{
				retVal = errormsgs[0];
			} 
			else if( maxlength != (-1) && val.Length > maxlength ) 
			{
				retVal = errormsgs[1];
			}
			return retVal;
		}

		static public string CheckIntValue( int val , int min , int max , string errormsg )
		{
			string retVal = string.Empty;
			// Both bounds are inclusive: with min 1 and max 10, the values 1 and 10 pass and 0 and
			// 11 return the message.
			if( val < min || val > max)
			{
				retVal = errormsg;
			}
			return retVal;
		}

        static public string ToLowerWithCapitalLetter(string message)
        {
            string result = string.Empty;
            // Upper-cases the first character and lower-cases the rest, so "hELLO wORLD" becomes
            // "Hello world"; the message needs at least one character or Substring throws.
            result = message.Substring(0, 1).ToUpper() + message.Substring(1).ToLower();
            return result;
        }
	}


    //------------------------------------------------------------
    //ValidateUtils
    //------------------------------------------------------------
    public class ValidateUtils
    {
        private ValidateUtils() { }

        /// <summary>
        /// 验证email
        /// </summary>
        /// <param name="email">要验证的email</param>
        /// <returns>验证结果</returns>
        public static bool ValidateEmail(string email)
        {
            // The pattern is anchored at both ends, and the domain must end in two to four
            // letters, or in one to three digits for the bracketed numeric form.
            return Regex.IsMatch(email, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        }

        /// <summary>
        /// 验证多个email
        /// </summary>
        /// <param name="emailsStr">多个email,分隔符为分号</param>
        /// <returns>验证结果</returns>
        public static bool ValidateEmails(string emailsStr)
        {
            string[] emails = emailsStr.Split(';');
            foreach (string email in emails)
            {
                if (!ValidateEmail(email)) return false;
            }

            return true;
        }

        /// <summary>
        /// 验证有效的href标签
        /// </summary>
        /// <param name="href">要验证href标签</param>
        /// <returns>验证结果</returns>
        public static bool IsValidHref(string href)
        {
            // The pattern is not anchored, so any text containing "mailto:" or a matching http,
            // https, ftp, ftps or news link somewhere inside passes.
            return Regex.IsMatch(href, @"mailto\:|(news|(ht|f)tp(s?))\:\/\/[\w]+(.[\w]+)([\w\-\.,@?^=%&:/~\+#]*[\w\-\@?^=%&/~\+#])?", RegexOptions.IgnoreCase);
        }
    }

    //------------------------------------------------------------
    //VersionUtils
    //------------------------------------------------------------
    public class VersionUtils
    {
        private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(VersionUtils));

        /// <summary>
        /// Both values are fixed once, when the class is first used; NullVersion is the fallback
        /// GetVersionByString returns for text it cannot parse.
        /// </summary>
        public readonly static string RootAssemblyName = FeatureSet.Features.ProductName;
        public readonly static Version NullVersion = new Version(0, 0, 0, 0);

        public VersionUtils()
        {}

        /// <summary>
        /// GetVersionAsString
        /// </summary>
        /// <returns></returns>
        public static string GetVersionAsString()
        {
            try
            {
                Assembly assembly = Assembly.Load(VersionUtils.RootAssemblyName);
                Version version = assembly.GetName().Version;
                return version.ToString();
            }
            catch (Exception ex)
            {
                Logger.WarnException("GetVersionAsString", ex);
                // Any load failure is logged as a warning and reported as "1.1" instead of being
                // thrown.
                return "1.1";

            }
        }

        /// <summary>
        /// GetVersionByString
        /// </summary>
        /// <param name="versionStr"></param>
        /// <returns></returns>
        public static Version GetVersionByString(string versionStr)
        {
            Version version = null;

            try
            {
                version = new Version(versionStr);
            }
            catch (Exception ex)
            {
                Logger.WarnException(
                    string.Format("VersionUtils. Version is bad {0}", versionStr), ex);
                version = NullVersion;
            }

            return version;
        }
    }

    /// <summary>
    /// WinUtils,2007-03-07
    /// </summary>
    public class WinUtils
    {
        #region variable

        /// <summary>
        /// One form reference for the whole process, null until a caller assigns ApplicationForm.
        /// </summary>
        private static Form applicationForm;

#endregion

        #region listview utils

        public static ListViewItem[] GetListViewSelectedItems(ListView target)
        {
            // Copies the selection into an array that stays valid after items are removed from the
            // list, which TransferSelection depends on.
            ListViewItem[] items = new ListViewItem[target.SelectedItems.Count];
            target.SelectedItems.CopyTo(items, 0);
            return items;
        }

        public static void AddListViewItems(ListView target, ListViewItem[] source)
        {
            target.BeginUpdate();
            try
            {
                target.Items.AddRange(source);
                // After adding, the selection is cleared and only the newly added items are
                // selected, so the moved items stay highlighted in their new list.
                target.SelectedItems.Clear();
                IList sourceList = source;
                foreach (ListViewItem item in target.Items)
                {
                    if (sourceList.Contains(item))
                    {
                        item.Selected = true;
                    }
                }
            }
            finally
            {
                target.EndUpdate();
            }
        }

        public static ListViewItem[] GetListViewItems(ListView target)
        {
            ListViewItem[] items = new ListViewItem[target.Items.Count];
            int i = 0;
            foreach (ListViewItem item in target.Items)
            {
                items[i] = item;
                i++;
            }

            return items;
        }

        public static object[] GetListViewItemsTag(ListView target)
        {
            // Builds the array with element type object, which is what makes the cast to object[]
            // valid.
            return (object[])GetListViewItemsTag(target, typeof(object));
        }

        public static object GetListViewItemsTag(ListView target, Type arrayItemType)
        {
            // Creates an array of the requested element type; SetValue below throws
            // InvalidCastException if a Tag cannot be stored in that type.
            Array values = Array.CreateInstance(arrayItemType, target.Items.Count);
            int i = 0;
            foreach (ListViewItem item in target.Items)
            {
                values.SetValue(item.Tag,  i);
                i++;
            }

            return values;
        }

        public static object[] GetListViewItemsTag(ListViewItem[] source)
        {
            object[] values = new object[source.Length];
            int i = 0;
            foreach (ListViewItem item in source)
            {
                values[i] = item.Tag;
                i++;
            }
            return values;
        }

        public static void DeleteListViewItems(ListView target, ListViewItem[] source)
        {
            target.BeginUpdate();
            try
            {
                foreach (ListViewItem item in source)
                {
                    target.Items.Remove(item);
                }
            }
            finally
            {
                target.EndUpdate();
            }
        }

        public static void TransferSelection(ListView target, ListView source)
        {
            // The selection is captured before deleting, because removing items from the source
            // changes its SelectedItems.
            ListViewItem[] items = GetListViewSelectedItems(source);
            DeleteListViewItems(source, items);
            AddListViewItems(target, items);
        }

        public static void SelectAllListViewItems(ListView target)
        {
            target.BeginUpdate();
            try
            {
                target.SelectedItems.Clear();
                foreach (ListViewItem item in target.Items) item.Selected = true;
            }
            finally
            {
                target.EndUpdate();
            }
        }

        public static void MoveListViewItem(ListView view, ListViewItem item, int newIndex)
        {
            // Does nothing for a null view or item, an index outside the list, or a move to the
            // item's current position.
            if (view != null &&
                item != null &&
                view.Items.Count > 0 &&
                newIndex >= 0 &&
                newIndex < view.Items.Count &&
                item.Index != newIndex)
            {
                // Focus and selection are captured before removal and restored after insertion, so
                // the move does not change which item is selected or focused.
                bool focused = item.Focused;
                bool selected = item.Selected;
                view.Items.Remove(item);
                view.Items.Insert(newIndex, item);
                item.Focused = focused;
                item.Selected = selected;
            }
        }

        public static void MoveSelectedItems(ListView view, int delta)
        {
            if (view != null && delta != 0)
            {
                ListView.SelectedListViewItemCollection items = view.SelectedItems;
                // Only the first and last selected items are checked, because every selected item
                // shifts by the same delta; if either would leave the list, nothing moves.
                if (items.Count > 0
                    && items[0].Index + delta >= 0
                    && items[0].Index + delta < view.Items.Count
                    && items[items.Count - 1].Index + delta >= 0
                    && items[items.Count - 1].Index + delta < view.Items.Count)
                {
                    view.BeginUpdate();
                    try
                    {
                        // Moving up processes items top to bottom and moving down processes them
                        // bottom to top, so each item moves into a slot its neighbour has already
                        // left; for items at 2 and 3 with delta +1, item 3 goes to 4 before item 2
                        // goes to 3.
                        if (delta < 0)
                        {
                            for (int i = 0; i < items.Count; i++)
                            {
                                MoveListViewItem(view, items[i], items[i].Index + delta);
                            }
                        }
                        else
                        {
                            for (int i = items.Count - 1; i >= 0; i--)
                            {
                                MoveListViewItem(view, items[i], items[i].Index + delta);
                            }
                        }
                        // Focus goes to the topmost selected item after the move.
                        view.SelectedItems[0].Focused = true;
                    }
                    finally
                    {
                        view.EndUpdate();
                    }
                }
            }
        }
        #endregion

        #region combobox utils

        public static object[] GetObjectsFromCombobox(UIComboBox combobox)
        {
            object[] values = new object[combobox.Items.Count];
            int i = 0;
            foreach (UIComboBoxItem item in combobox.Items)
            {
                // Returns each item's Value in list order, not its display text.
                values[i] = item.Value;
                i++;
            }

            return values;
        }

        public static void AddObjectsToCombobox(UIComboBox combobox, object[] objects)
        {
            // The existing items are cleared first, so the box ends up holding exactly the given
            // objects in order.
            combobox.Items.Clear();
            foreach (object obj in objects)
            {
                combobox.Items.Add(obj);
            }
        }

        #endregion

        #region grid utils

        public static DataRow GetGridDataRow(GridEXRow gridRow)
        {
            // Group headers and other non-record rows have no data row and give null.
            if (gridRow.RowType != RowType.Record)
            {
                return null;
            }
            else
            {
                // Requires the grid to be bound to a DataView or DataTable, so that each record's
                // DataRow is a DataRowView.
                return ((DataRowView)gridRow.DataRow).Row;
            }
        }

        public static DataRow GetGridDataRow(GridEX grid, int rowHandle)
        {
            return GetGridDataRow(grid.GetRow(rowHandle));
        }


        public static bool LocateGridRow(GridEX grid, string[] columnNames, object[] columnValues)
        {
            // The previous selection is always cleared, whether or not a match is found.
            grid.SelectedItems.Clear();

            for (int rowHandle = 0; rowHandle < grid.RowCount; rowHandle++)
            {
                DataRow row = GetGridDataRow(grid, rowHandle);
                if (row != null)
                {
                    bool match = true;
                    for (int i = 0; i < columnNames.Length; i++)
                    {
                        object val = row[columnNames[i]];
                        // Each named column is compared with Equals, so types must match exactly:
                        // an int column holding 5 does not match a long 5.
                        if (val != null || columnValues[i] != null)
                        {
                            if (val == null || !val.Equals(columnValues[i]))
                            {
                                match = false;
                                break;
                            }
                        }
                    }
                    if (match)
                    {
                        // The first matching row in grid order becomes selected and current, and
                        // the search stops there.
                        grid.SelectedItems.Add(rowHandle);
                        grid.Row = rowHandle;
                        return true;
                    }
                }
            }

            // With no match the first row is selected and made current instead, and the method
            // returns false.
            if (grid.RowCount > 0)
            {
                grid.SelectedItems.Add(0);
                grid.Row = 0;
            }
            return false;
        }

        public static bool LocateGridRow(GridEX grid, string columnName, object columnValue)
        {
            return LocateGridRow(grid, new string[] { columnName }, new object[] { columnValue });
        }

        public static bool LocateGridRow(GridEX grid, DataRow row)
        {
            // Every column of the given row's table is compared, so the grid row must match in all
            // of them, and each column name must exist in the grid's rows or the indexer throws.
            string[] columnNames = new string[row.Table.Columns.Count];
            object[] columnValues = new object[row.Table.Columns.Count];
            for (int i = 0; i < row.Table.Columns.Count; i++)
            {
                columnNames[i] = row.Table.Columns[i].ColumnName;
                columnValues[i] = row[row.Table.Columns[i].ColumnName];
            }

            return LocateGridRow(grid, columnNames, columnValues);
        }

        public static bool LocateGridRow(GridEX grid, string[] columns, DataRow row)
        {
            // A null row only clears the selection and reports success without searching.
            if (row == null)
            {
                grid.SelectedItems.Clear();
                return true;
            }

            string[] columnNames = columns;
            object[] columnValues = new object[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                columnValues[i] = row[columns[i]];
            }

            return LocateGridRow(grid, columnNames, columnValues);
        }

        public static DataRow GetFocusedRow(GridEX grid)
        {
            DataRow row = null;
            if (grid != null)
            {
                // Uses the grid's current row handle; any failure while reading that row gives
                // null rather than an exception.
                int rowIndex = grid.Row;
                try
                {
                    row = GetGridDataRow(grid, rowIndex);
                }
                catch
                {
                    row = null;
                }
            }
            return row;
        }

        #endregion

        #region misc utils

        /// <summary>
        /// True when node1 is a proper ancestor of node2, found by walking up node2's parents; a
        /// node does not contain itself.
        /// </summary>
        public static bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            if (node2.Parent == null)
            {
                return false;
            }
            if (node2.Parent.Equals(node1))
            {
                return true;
            }
            return ContainsNode(node1, node2.Parent);
        }

        public static bool IsDesignMode(IComponent control)
        {
            return DesignerDetector.IsComponentInDesignMode(control);
        }

        /// <summary>
        /// Turns on double buffering for the control and for every user control beneath it.
        /// </summary>
        public static void EnableAllUserCotrolsDoubleBuffer(Control control)
        {
            System.Reflection.PropertyInfo doubleBuffered = typeof(Control).GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            doubleBuffered.SetValue(control, true, null);
            EnableChildUserControlsDoubleBuffer(control, doubleBuffered);
        }

        private static void EnableChildUserControlsDoubleBuffer(Control control, System.Reflection.PropertyInfo doubleBuffered)
        {
            foreach (Control child in control.Controls)
            {
                if (child is UserControl)
                {
                    doubleBuffered.SetValue(child, true, null);
                }
                EnableChildUserControlsDoubleBuffer(child, doubleBuffered);
            }
        }
        #endregion

        #region Control find

        /// <summary>
        /// Recursive find
        /// </summary>
        /// <param name="start"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static Control FindFirstControl(Control start, IFindCondition condition)
        {
            // The list comes back empty or holding the one control found, so checking its count is
            // enough.
            ArrayList controls = FindFirstControl(start, condition, true);
            if (controls.Count > 0)
            {
                return (Control)controls[0];
            }

            return null;
        }

        /// <summary>
        /// Recursive find
        /// </summary>
        /// <param name="start">Begin find control</param>s
        /// <param name="condition">Find condition</param>
        /// <param name="stopOnFirst">True-return while first found</param>
        /// <returns></returns>
        public static ArrayList FindFirstControl(Control start, IFindCondition condition, bool stopOnFirst)
        {
            ArrayList controls = new ArrayList();

            //first compare the control itself
            if (condition.Match(start))
            {
                controls.Add(start);
                return controls;
            }

            ArrayList arrays;

            //And recursive for each child control
            foreach (Control control in start.Controls)
            {
                arrays = FindFirstControl(control, condition, stopOnFirst);
                controls.AddRange(arrays);

                // With stopOnFirst, returns as soon as any child subtree yields a match, so the
                // result is the first match in depth-first order and holds at most one control.
                if (stopOnFirst && controls.Count > 0)
                {
                    return controls;
                }
            }

            return controls;
        }
        #endregion Control find


        #region Application Form
        /// <summary>
        /// Shared static reference that code anywhere in the process can read or replace.
        /// </summary>
        public static Form ApplicationForm
        {
            get { return applicationForm; }
            set { applicationForm = value; }
        }
        #endregion



        #region Find ContextMenu
        /// <summary>
        /// Find the parent which implement ICommandManagerOwner and 
        /// Find ContextMenu object for the itemName
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static ICommandManagerOwner FindICommandManagerOwner(Control control)
        {
            if (control == null)
            {
                return null;
            }

            // The search starts at the parent, so the control itself is never returned even if it
            // implements ICommandManagerOwner.
            while (control.Parent != null)
            {
                if (control.Parent is ICommandManagerOwner)
                {
                    return (ICommandManagerOwner)control.Parent;
                }
                control = control.Parent;
            }

            return null;
        }

        public static UIContextMenu FindContextMenu(Control control)
        {
            ICommandManagerOwner commandManagerOwner = FindICommandManagerOwner(control);

            if (commandManagerOwner == null) return null;

            UICommandManager commandManager = commandManagerOwner.GetCommandManager();
            // Looks up the menu attached to this control through the nearest owner's command
            // manager.
            UIContextMenu contextMenu = commandManager.GetContextMenu(control);
            if (contextMenu != null)
            {
                // UpdateMenu is called on the owner only when a menu is found, before the menu is
                // returned.
                commandManagerOwner.UpdateMenu();
                return contextMenu;
            }

            return null;
        }

        #endregion Find ContextMenu



        #region Type utils
        /// <summary>
        /// Find a child-parent(component/control) relationship
        /// Note: ancestorControlType parameter must be'XXX' not 'ref XXX'
        /// </summary>
        /// <param name="child"></param>
        /// <param name="ancestorControlType"></param>
        /// <returns></returns>
        public static bool IsPlacedIn(Control child, Type ancestorControlType)
        {
            // The walk starts at the child itself, so IsPlacedIn(form, typeof(Form)) is true.
            for (; (child != null); child = child.Parent)
            {
                // IsAssignableFrom also accepts derived types and interfaces, so a TextBox on a
                // Panel on a Form is placed in Form, Panel and Control alike.
                if (ancestorControlType.IsAssignableFrom(child.GetType()))
                {
                    //Satisfy, child and ancestor are in the same branch
                    return true;
                }
            }
            return false;
        }
        #endregion



        #region Environment Utils
        public static bool IsHavePermissions()
        {
            bool isHavePermission = true;

            try
            {
                isHavePermission = false;
            }
            catch
            {
                isHavePermission = true;
            }

           return isHavePermission;
        }
        #endregion
    }

}
