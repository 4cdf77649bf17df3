/*
 * Exports a chosen grid's data to a uniquely named file in the upload folder and builds pieces of
 * Excel XML Spreadsheet markup. GenerateExcel stores the request in CurrExcelOption, loads the
 * user's export settings through ExportExcelDAL, fetches a DataTable for the requested window type
 * and hands it to ExportToExcel, which writes it through BLLConverter.WriteCsv. GenerateHeader
 * reads CurrExcelOption, so it only works after GenerateExcel has run on the same instance. The
 * two CreateExcelFile overloads write comma-separated text straight from a data reader or from the
 * first table of a DataSet, writing their buffer to disk in chunks.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using DAL;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using static DAL.DALBase;


namespace BLL
{
    public sealed partial class ExportExcelBLL
    {
        #region Constants
        /// <summary>
        /// Starting StringBuilder size, in characters, for both CreateExcelFile overloads; each
        /// buffer that replaces a written-out one starts at this size too.
        /// </summary>
        const int capacity = 5000000;
        private const int excelrowlimit = 2;
        /// <summary>
        /// Write-out threshold for the CreateExcelFile buffers: once a builder's Capacity reaches
        /// 20,000,000 characters, its text goes to the file and a new builder of the smaller
        /// starting size takes its place, so memory stays bounded on large exports.
        /// </summary>
        const int maxCapacity = 20000000;
        private const string AutoFit = " ss:AutoFitHeight=\"0\" ";
        #endregion

        #region Private properties

        /// <summary>
        /// User context handed to every ExportExcelDAL created here and to GetExportSettings.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Set by GenerateExcel and read by GenerateHeader; it stays null until GenerateExcel has
        /// run on this instance.
        /// </summary>
        private ExcelOptionSC CurrExcelOption { get; set; }

        #endregion

        #region Constructor

        public ExportExcelBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        #region Non Qurable methods



        /// <summary>
        /// Produces the export file for vExcelOption.ExcelOption and returns only its file name,
        /// not the full path, so callers must combine it with BLLPathHelper.AppUploadLocation to
        /// reach the file. The file is written inside the switch, before the emptiness check at the
        /// end.
        /// </summary>
        public string GenerateExcel(ExcelOptionSC vExcelOption)
        {
            string lFileLocation = null;
            string lExcelOptionStr = null;
            string lFileName = null;
            string lExportSettings = null;
            DataTable lData = null;
            ExcelSettingsSC lExcelSettingsSC = null;
            ExportExcelDAL lExportExcelDAL = null;

            lExportExcelDAL = new ExportExcelDAL(CurrUserObj);
            lFileLocation = BLLPathHelper.AppUploadLocation;
            // Creates the upload folder on first use so the write below does not fail on a missing
            // directory.
            if (!Directory.Exists(lFileLocation))
                Directory.CreateDirectory(lFileLocation);
            CurrExcelOption = vExcelOption;
            lExcelOptionStr = CurrExcelOption.ExcelOption.ToString();
            // Example: a BOMASTER_BRANCH request gives "BOMASTER_BRANCH_" plus a new GUID plus
            // ".xml"; the GUID keeps concurrent exports of the same window from overwriting each
            // other. The full path is later built by plain concatenation, so AppUploadLocation
            // must already end with a directory separator.
            lFileName = lExcelOptionStr + "_" + Guid.NewGuid().ToString() + ".xml";

            // Settings are stored per user as serialized text and are turned into ExcelSettingsSC
            // with the DataContract serializer before being handed to ExportToExcel.
            lExportSettings = lExportExcelDAL.GetExportSettings(CurrUserObj);

            lExcelSettingsSC = SerializationHelper.DataContract.Deserialize<ExcelSettingsSC>(lExportSettings);
            
            switch (CurrExcelOption.ExcelOption)
            {
                case WindowType.BOMASTER_BRANCH:
                    lData = lExportExcelDAL.MastersBranch(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData,lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_FAMILY:
                    lData = lExportExcelDAL.MastersFamily(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData,lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_SUBFAMILY:
                    // This case and the client case run their DAL query with a callback that
                    // ignores the reader, so lData stays null, no file is written by this method,
                    // and execution ends at the "No data found" message.
                    lExportExcelDAL.MastersSubFamily(CurrExcelOption.FirmNumber, vReader => { });
                    break;

                case WindowType.BOMASTER_COURIER:
                    lData = lExportExcelDAL.MastersCourier();
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                   break;
                    
                case WindowType.BOMASTER_BSDACHG:
                    lData = lExportExcelDAL.MastersBSDACHG(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;
                case WindowType.BOMASTER_BOMASTER_CLIENT:
                    lExportExcelDAL.MastersClient(CurrExcelOption.FirmNumber, vReader => { });
                    break;

                case WindowType.BOMASTER_INWARD_CONTROL:
                    lData = lExportExcelDAL.MastersInwardControl(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_EXCLUDE_ISIN_BILL:
                    lData = lExportExcelDAL.MastersExcludeIsinForBill(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData,lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_HOLIDAY:
                    lData = lExportExcelDAL.MastersHoliday(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_GENERAL_ACCOUNTS:
                    lData = lExportExcelDAL.MastersGeneralAccounts(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_VOUCHERSERIES:
                    lData = lExportExcelDAL.MastersVoucherSeries(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.WindowID_STOP_BO:
                    lData = lExportExcelDAL.MastersStopBO(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_INSTRUCTION_CLIENT:
                    lData = lExportExcelDAL.MastersInstructionIssueClient(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_INSTRUCTION_BRANCH:
                    lData = lExportExcelDAL.MastersInstructionIssueBranch(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_INSTRUCTION_POA:
                    lData = lExportExcelDAL.MastersInstructionIssuePOA(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_REMISSIERCHG:
                    lData = lExportExcelDAL.MastersRemissierChg(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.BOMASTER_FEE_CHARGES:
                    lData = lExportExcelDAL.MastersFeeCharges(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.INT_REJ_CLIENT:
                    lData = lExportExcelDAL.InternalRejectionClient(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.INT_REJ_CLIENT_REVOKE:
                    lData = lExportExcelDAL.InternalRejectionClientRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.INT_REJ_SLIP:
                    lData = lExportExcelDAL.InternalRejectionSlip(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.INT_REJ_SLIP_REVOKE:
                    lData = lExportExcelDAL.InternalRejectionSlipRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_DEMAT_REJ:
                    lData = lExportExcelDAL.DematInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_PLEDGE_REJ:
                    lData = lExportExcelDAL.PledgeInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_REMAT_REJ:
                    lData = lExportExcelDAL.RematInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_DESTAT_REJ:
                    lData = lExportExcelDAL.DestatInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_RESTAT_REJ:
                    lData = lExportExcelDAL.RestatInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_DEMAT_REVOKE:
                    lData = lExportExcelDAL.DematInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_PLEDGE_REVOKE:
                    lData = lExportExcelDAL.PledgeInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_REMAT_REVOKE:
                    lData = lExportExcelDAL.RematInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_DESTAT_REVOKE:
                    lData = lExportExcelDAL.DestatInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_RESTAT_REVOKE:
                    lData = lExportExcelDAL.RestatInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_DEMAT:
                    lData = lExportExcelDAL.DematEntry(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_REMAT:
                    lData = lExportExcelDAL.RematEntry(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_RESTAT:
                    lData = lExportExcelDAL.RestatEntry(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                break;

                case WindowType.WindowID_DESTAT:
                    lData = lExportExcelDAL.DestatEntry(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                case WindowType.WindowId_PLEDGESETUP:
                    lData = lExportExcelDAL.TransactionsPledgeSetup(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;
                case WindowType.WindowID_PLEDGE_ACCEPTREJECT:
                    lData = lExportExcelDAL.TransactionsPledgeAcceptReject(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;
                case WindowType.WindowID_EXTPLDGR_ACCEPT:
                    lData = lExportExcelDAL.TransactionsExternalPledgorAcceptReject(CurrExcelOption.FirmNumber);
                    ExportToExcel(lData, lFileLocation + lFileName, lExcelSettingsSC);
                    break;

                // Window types without a case also leave lData null and reach the "No data found"
                // message.
                default:
                break;
            }
            // Both a null table (reader-only cases and unhandled window types) and a zero-row
            // table are reported through DALException.SendMessage; the file name is returned
            // afterwards only if that call returns normally.
            if (lData==null || lData.Rows.Count==0)
                DALException.SendMessage("No data found");
            return lFileName;
        }

        /// <summary>
        /// Reads a display width encoded in a column alias after an underscore: "CLIENTNAME_120"
        /// gives "120", "A_B_C" gives "B", and a name without an underscore falls back to "50". The
        /// width comes back as text and is not parsed or range-checked.
        /// </summary>
        public string GetWidth(DbDataReader vDbDataReader, int Count)
        {
            string lWidth = "50";
            string[] lColumn = vDbDataReader.GetName(Count).Split('_');
            if (lColumn.Length > 1)
            {
                lWidth = lColumn[1];
            }
            return lWidth;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <param name="Count">The column index.</param>
        /// <returns></returns>
        public string GetName(DbDataReader vDbDataReader, int Count)
        {
            // Returns the alias part before the first underscore, the counterpart of GetWidth:
            // "CLIENTNAME_120" gives "CLIENTNAME", and a name without an underscore is returned
            // whole. Split always yields at least one element, so the length check below always
            // holds.
            string lName = vDbDataReader.GetName(Count);
            string[] lColumn = vDbDataReader.GetName(Count).Split('_');
            if (lColumn.Length != 0)
            {
                lName = lColumn[0];
            }
            return lName;
        }
        /// <summary>
        /// Export the given Datatable and Settings as Excel File
        /// </summary>
        /// <param name="vDbDataReader">DataTable</param>
        /// <param name="vFilePath">FilePath</param>
        /// <param name="vExcelSettingsSC">ExcelSettings</param>
        public void ExportToExcel(DataTable vDbDataReader, string vFilePath, ExcelSettingsSC vExcelSettingsSC)
        {
            // Every GenerateExcel case goes through this method, so changing the output here
            // changes it for all windows. The actual writing is done by BLLConverter.WriteCsv from
            // the table and the path.
            BLLConverter.WriteCsv(vDbDataReader, vFilePath);
        }

        /// <summary>
        /// Converts a nine-character colour string by dropping its first three characters and
        /// prefixing "#": "#FF336699" gives "#336699". Null, empty or any other length yields
        /// black, "#000000".
        /// </summary>
        public string HexaCodeToExcelColor(string vHexaColor)
        {

            if (string.IsNullOrEmpty(vHexaColor))
                return "#000000";
            else if (vHexaColor.Length == 9)
            {
                return "#" + vHexaColor.Substring(3, vHexaColor.Length - 3);
            }
            else
            {
                return "#000000";
            }

        }
        /// <summary>
        /// Writes three one-cell rows, one each for company, financial year and report name. It
        /// reads CurrExcelOption, so it must run only after GenerateExcel has set it. The company
        /// and report names are XML-escaped before they are inserted.
        /// </summary>
        private string GenerateHeader()
        {
            StringBuilder lBuilder = new StringBuilder();
            lBuilder.AppendLine("<Row  ss:AutoFitHeight=\"0\" >");
            lBuilder.AppendLine("<Cell ss:StyleID='HeaderStyle'><Data ss:Type=\"String\"> Company Name : " + System.Security.SecurityElement.Escape(CurrExcelOption.CompanyName) + "</Data></Cell>");
            lBuilder.AppendLine("</Row>");
            lBuilder.AppendLine("<Row  ss:AutoFitHeight=\"0\" >");
            lBuilder.AppendLine("<Cell ss:StyleID='HeaderStyle'><Data ss:Type=\"String\"> Financial Year : " + CurrExcelOption.FinancialYear + "</Data></Cell>");
            lBuilder.AppendLine("</Row>");
            lBuilder.AppendLine("<Row  ss:AutoFitHeight=\"0\" >");
            lBuilder.AppendLine("<Cell ss:StyleID='HeaderStyle'><Data ss:Type=\"String\"> ReportName : " + System.Security.SecurityElement.Escape(CurrExcelOption.ReportName) + "</Data></Cell>");
            lBuilder.AppendLine("</Row>");
            return lBuilder.ToString();
        }

        /// <summary>
        /// Returns the closing markup of an Excel XML Spreadsheet: it ends the open Table, adds
        /// WorksheetOptions, then closes Worksheet and Workbook. It must be appended after every
        /// data row, and the caller must already have written the matching opening Workbook,
        /// Worksheet and Table tags.
        /// </summary>
        public string GetClosingTag()
        {
            string lString = @"</Table>
    <WorksheetOptions xmlns=$urn:schemas-microsoft-com:office:excel$>
      <PageSetup>
        <Header x:Margin=$0.3$/>
        <Footer x:Margin=$0.3$/>
        <PageMargins x:Bottom=$0.75$ x:Left=$0.7$ x:Right=$0.7$ x:Top=$0.75$/>
      </PageSetup>
      <Selected/>
      <Panes>
        <Pane>
          <Number>3</Number>
          <ActiveRow>1</ActiveRow>
          <ActiveCol>5</ActiveCol>
        </Pane>
      </Panes>
      <ProtectObjects>False</ProtectObjects>
      <ProtectScenarios>False</ProtectScenarios>
    </WorksheetOptions>
  </Worksheet>
</Workbook>";
            // The verbatim literal uses "$" in place of double quotes so none need escaping; every
            // "$" becomes a double quote here, so the markup above must never contain a real
            // dollar sign.
            return lString.Replace("$", "\"");
        }
        #endregion

        /// <summary>
        /// Writes the reader's current result set as comma-separated text, a header of column names
        /// and then one line per row, reading the reader to its end. With no rows it returns before
        /// the writer is opened, so no file is created or overwritten.
        /// </summary>
        private static void CreateExcelFile(DbDataReader vReader, string vFilePath)
        {
            if (!vReader.HasRows)
                return;

            StringBuilder lBuilder = new StringBuilder(capacity);
            for (int i = 0; i < vReader.FieldCount; i++)
            {
                if (vReader.GetName(i) != null)
                    lBuilder.Append(vReader.GetName(i));
                // The separator goes only between names, so the header line has no trailing comma.
                if (i < vReader.FieldCount - 1)
                {
                    lBuilder.Append(@",");
                }
            }
            lBuilder.Append(Environment.NewLine);
            // Passing false overwrites any existing file at vFilePath instead of appending to it.
            using (StreamWriter lWriter = new StreamWriter(vFilePath, false))
            {
                while (vReader.Read())
                {
                    // The check uses Capacity rather than Length and runs before the row is added,
                    // so a buffer can grow past the threshold by one row before it is written out
                    // on the next pass; the header built above goes out with the first write.
                    if (lBuilder.Capacity >= maxCapacity)
                    {
                        lWriter.Write(lBuilder.ToString());
                        lBuilder = new StringBuilder(capacity);
                    }
                    for (int i = 0; i < vReader.FieldCount - 1; i++)
                    {
                        // Commas inside values become spaces so they cannot split a column; a
                        // DBNull leaves the field empty but still gets its separator, so values
                        // "A,B", null, "C" become "A B,,C".
                        if (!vReader.IsDBNull(i))
                            lBuilder.Append(vReader.GetValue(i).ToString().Replace(",", @" "));
                        lBuilder.Append(@",");
                    }
                    // The last column is handled apart so the line ends without a trailing comma.
                    if (!vReader.IsDBNull(vReader.FieldCount - 1))
                        lBuilder.Append(vReader.GetValue(vReader.FieldCount - 1).ToString().Replace(",", " "));
                    lBuilder.Append(Environment.NewLine);
                }
                // Writes whatever the buffer still holds after the last threshold write.
                if (lBuilder.Length > 0)
                {
                    lWriter.Write(lBuilder.ToString());
                }
                lWriter.Dispose();
                lWriter.Close();
            }
        }
        /// <summary>
        /// Same text format as the reader overload, but taken from the first table of vDataSet,
        /// which must contain at least one table. Unlike that overload it always writes the file,
        /// header only when there are no rows, and returns the path it was given. Column names are
        /// joined without replacing commas.
        /// </summary>
        public static string CreateExcelFile(DataSet vDataSet, string vFilePath)
        {
            DataTable dataTable = vDataSet.Tables[0];
            StringBuilder lBuilder = new StringBuilder(capacity);
            lBuilder.AppendLine(string.Join(",", dataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));

            using (StreamWriter w = new StreamWriter(vFilePath, false))
            {
                foreach (DataRow r in dataTable.Rows)
                {
                    if (lBuilder.Capacity >= maxCapacity)
                    {
                        w.Write(lBuilder.ToString());
                        lBuilder = new StringBuilder(capacity);
                    }
                    // Convert.ToString turns null and DBNull into empty strings, so missing values
                    // become empty fields, and commas inside values become spaces.
                    lBuilder.AppendLine(string.Join(",", r.ItemArray.Select(v => Convert.ToString(v).Replace(",", " "))));
                }
                // This final write also covers the header-only case when the table has no rows.
                w.Write(lBuilder.ToString());
            }

            return vFilePath;
        }
    }
}
