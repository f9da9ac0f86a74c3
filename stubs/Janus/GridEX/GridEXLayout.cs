// Stand-in for Janus.Windows.GridEX.GridEXLayout (commercial library, not available): the layout
// string written by the designer; the grid takes the root table's columns from it.
using System;
using System.ComponentModel;
using System.Xml;
using Janus.Windows.Common.Layouts;

namespace Janus.Windows.GridEX
{
	public class GridEXLayout : Component
	{
		private string layoutString = "";
		private JanusLayoutReferenceCollection layoutReferences = new JanusLayoutReferenceCollection();

		public string LayoutString
		{
			get { return layoutString; }
			set { layoutString = value; }
		}

		public JanusLayoutReferenceCollection LayoutReferences
		{
			get { return layoutReferences; }
		}

		/// <summary>Adds the columns the layout describes to the table, in their positions.</summary>
		internal void ApplyTo(GridEXTable table)
		{
			if (layoutString == null || layoutString.Length == 0)
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			document.LoadXml(layoutString);
			// Only the root table's column list is read here. A Janus layout also restores the
			// rest of the grid's settings, such as sort keys and format styles.
			XmlNode columnsNode = document.SelectSingleNode("/GridEXLayoutData/RootTable/Columns");
			if (columnsNode == null)
			{
				return;
			}
			table.Columns.Clear();
			foreach (XmlNode node in columnsNode.ChildNodes)
			{
				string key = Read(node, "Key", "");
				GridEXColumn column = new GridEXColumn(key, ColumnType.Text);
				column.DataMember = Read(node, "Bound", "True") == "False" ? "" : Read(node, "DataMember", key);
				column.Caption = Read(node, "Caption", key);
				column.Width = int.Parse(Read(node, "Width", "0"));
				column.Visible = Read(node, "Visible", "True") != "False";
				column.AllowSort = Read(node, "AllowSort", "True") != "False";
				column.AllowSize = Read(node, "AllowSize", "True") != "False";
				column.AllowDrag = Read(node, "AllowDrag", "True") != "False";
				column.ReadOnly = Read(node, "EditType", "") == "NoEdit";
				column.FormatString = Read(node, "FormatString", "");
				if (Read(node, "ColumnType", "") == "Image")
				{
					column.ColumnType = ColumnType.Image;
				}
				table.Columns.Add(column);
			}
		}

		private static string Read(XmlNode node, string name, string defaultValue)
		{
			XmlNode child = node.SelectSingleNode(name);
			return child == null ? defaultValue : child.InnerText;
		}
	}
}
