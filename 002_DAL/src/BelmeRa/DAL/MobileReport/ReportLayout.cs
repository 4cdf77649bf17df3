/*
 * The building blocks the mobile statements' layouts are made of (RptMobileClientHolding,
 * RptMobileClientFinancialSt): hidden parameters, table cells with a caption or bound to a data
 * field, group sums, rows and tables.
 */
using System;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace BelmeRa.DAL.MobileReport
{
    internal static class ReportLayout
    {
        public static Parameter Param(string vName, Type vType = null, string vValueInfo = null)
        {
            Parameter mParameter = new Parameter { Name = vName, Description = vName, Visible = false };
            if (vType != null)
            {
                mParameter.Type = vType;
                mParameter.ValueInfo = vValueInfo;
            }
            return mParameter;
        }

        /// <summary>A cell with a fixed caption, or bound to a data field when vField is given.</summary>
        public static XRTableCell Cell(string vName, string vText, string vStyleName = null, string vField = null, string vFormat = "")
        {
            XRTableCell mCell = new XRTableCell { Name = vName, Text = vText, StyleName = vStyleName, Weight = 1D };
            if (vField != null)
                mCell.DataBindings.Add(new XRBinding("Text", null, vField, vFormat));
            return mCell;
        }

        /// <summary>A cell summing vField over its group.</summary>
        public static XRTableCell Sum(string vName, string vField, string vFormat, string vStyleName = null)
        {
            XRTableCell mCell = Cell(vName, null, vStyleName, vField);
            mCell.Summary = new XRSummary { Running = SummaryRunning.Group, FormatString = vFormat, IgnoreNullValues = true };
            return mCell;
        }

        public static XRTableRow Row(string vName, params XRTableCell[] vCells)
        {
            XRTableRow mRow = new XRTableRow { Name = vName, Weight = 1D };
            mRow.Cells.AddRange(vCells);
            return mRow;
        }

        public static XRTable Table(string vName, params XRTableRow[] vRows)
        {
            XRTable mTable = new XRTable { Name = vName };
            mTable.Rows.AddRange(vRows);
            return mTable;
        }
    }
}
