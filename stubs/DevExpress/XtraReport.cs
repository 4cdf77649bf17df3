// Stand-in for the outside XtraReports renderer (DevExpress), which can't be had here: the report
// itself. It lays nothing out and renders no PDF: CreateDocument and every ExportTo... write the
// report's bound rows as plain text (a line of column names, then one tab-separated line a row).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    /// <summary>One page of a built document: the text lines it holds.</summary>
    public class Page
    {
        public Page(IList<string> lines) { Lines = lines; }
        public IList<string> Lines { get; }
    }

    public class XtraReport : XtraReportBase
    {
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();
        public RangeCollection<FormattingRule> FormattingRuleSheet { get; } = new RangeCollection<FormattingRule>();
        public ExportOptions ExportOptions { get; } = new ExportOptions();
        public List<Page> Pages { get; } = new List<Page>();
        public DXMargins Margins { get; set; }
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        public DXPaperKind PaperKind { get; set; }
        public string Version { get; set; }

        public void CreateDocument() => CreateDocument(false);

        /// <summary>Builds the document: one page holding the text of the bound rows.</summary>
        public virtual void CreateDocument(bool buildPagesInBackground)
        {
            Pages.Clear();
            Pages.Add(new Page(TextLines()));
        }

        public void ExportToPdf(string path) => WriteText(path);
        public void ExportToPdf(string path, PdfExportOptions options) => WriteText(path);
        public void ExportToHtml(string path, HtmlExportOptions options) => WriteText(path);
        public void ExportToXls(string path) => WriteText(path);

        /// <summary>Nothing is iterated while printing here, so the current row is the first bound row.</summary>
        public object GetCurrentRow() => Rows().Cast<object>().FirstOrDefault();

        public object GetCurrentColumnValue(string columnName)
        {
            var row = GetCurrentRow();
            if (row == null) return null;
            var column = Columns().FirstOrDefault(c => string.Equals(c.Name, columnName, StringComparison.OrdinalIgnoreCase));
            return column == null ? null : column.Read(row);
        }

        private void WriteText(string path)
        {
            File.WriteAllLines(path, TextLines());
        }

        private List<string> TextLines()
        {
            var columns = Columns();
            var lines = new List<string> { string.Join("\t", columns.Select(c => c.Name)) };
            foreach (var row in Rows())
                lines.Add(string.Join("\t", columns.Select(c => Format(c.Read(row)))));
            return lines;
        }

        private static string Format(object value) =>
            value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture).Replace('\t', ' ').Replace("\r", " ").Replace("\n", " ");

        /// <summary>The bound rows: a DataTable's, a DataSet's DataMember table (or its first), or a list's items.</summary>
        private IEnumerable Rows()
        {
            var table = BoundTable();
            if (table != null) return table.Rows;
            if (DataSource is IEnumerable items && !(DataSource is string)) return items;
            return new object[0];
        }

        private DataTable BoundTable()
        {
            switch (DataSource)
            {
                case DataTable table: return table;
                case DataSet set when set.Tables.Count > 0:
                    return !string.IsNullOrEmpty(DataMember) && set.Tables.Contains(DataMember) ? set.Tables[DataMember] : set.Tables[0];
                default: return null;
            }
        }

        private class Column
        {
            public string Name;
            public Func<object, object> Read;
        }

        /// <summary>A table's columns, or the readable properties of the list's item type that hold a single value.</summary>
        private List<Column> Columns()
        {
            var table = BoundTable();
            if (table != null)
                return table.Columns.Cast<DataColumn>().Select(c => new Column { Name = c.ColumnName, Read = r => ((DataRow)r)[c] }).ToList();
            var itemType = ItemType();
            if (itemType == null) return new List<Column>();
            return itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && (p.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(p.PropertyType)))
                .Select(p => new Column { Name = p.Name, Read = r => p.GetValue(r) }).ToList();
        }

        private Type ItemType()
        {
            if (!(DataSource is IEnumerable items) || DataSource is string) return null;
            var listType = DataSource.GetType().GetInterfaces().Concat(new[] { DataSource.GetType() })
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (listType != null && listType.GetGenericArguments()[0] != typeof(object)) return listType.GetGenericArguments()[0];
            return items.Cast<object>().FirstOrDefault(i => i != null)?.GetType();
        }
    }
}
