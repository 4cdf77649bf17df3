/*
 * Exports master and transaction data, selected by a WindowType, to a delimited file in the
 * application's upload folder. GenerateExcel loads the user's export settings, picks the
 * ExportExcelDAL query for the window, and hands the resulting DataTable to ExportToExcel, which
 * writes it through BLLConverter.WriteCsv. It returns only the generated file name. The class also
 * holds SpreadsheetML helpers (header rows, closing tags, column widths and colours) and two
 * CreateExcelFile writers. These stream comma-separated text from a DataSet or a DbDataReader and
 * flush a large buffer to disk in chunks.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using System.IO;

using DAL;
using Model;
using Model.Authentication;
using Model.SerializationHelper;

namespace BLL
{
    /// <summary>
    /// CurrExcelOption is instance state set by GenerateExcel and read by GenerateHeader, so
    /// GenerateHeader relies on an earlier GenerateExcel call on the same instance.
    /// </summary>
    public sealed class ExportExcelBLL
    {
        /// <summary>
        /// capacity is the starting buffer size, 5,000,000 characters, for both CreateExcelFile
        /// writers and for each replacement buffer. Once a builder's capacity reaches maxCapacity,
        /// 20,000,000, the writers flush it to disk and start a new one.
        /// </summary>
        private const int capacity = 5000000;
        private const int excelrowlimit = 2;
        /*the following is the Maximum capacity of the StringBuilder before Flushing to AppDataPath File*/
        private const int maxCapacity = 20000000;
        private const string AutoFit = " ss:AutoFitHeight=\"0\" ";
        /// <summary>
        /// Holds the current user object
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Holds the Excel Options
        /// </summary>
        private ExcelOptionSC CurrExcelOption { get; set; }
        /// <summary>
        /// Constructor Initializing the current user object
        /// </summary>
        /// <param name="vCurrUserObj">Current User Object</param>
        public ExportExcelBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Generate the Excel for the windowType specified
        /// </summary>
        /// <param name="vExcelOption">ExcelOption Object with window Type</param>
        public string GenerateExcel(ExcelOptionSC vExcelOption)
        {
            string filepath = null;
            string fileName = null;
            string vHeader = null;
            string filefullpath = null;
            DataTable dtResult = null;

            ExcelSettingsSC excelSettingsSC = null;
            ExportExcelDAL exportExcelDAL = null;
            exportExcelDAL = new ExportExcelDAL(CurrUserObj);

            // Makes sure the upload folder exists. The returned value is only a file name relative
            // to this folder, so callers must combine it with BLLPathHelper.AppUploadLocation to
            // open the file.
            filepath = BLLPathHelper.AppUploadLocation;
            if (!Directory.Exists(filepath))
                Directory.CreateDirectory(filepath);

            // Stored on the instance so that GenerateHeader can later read company name, financial
            // year and report name from it.
            CurrExcelOption = vExcelOption;
            // The file name starts with the enum member's name, for example MastersBranch,
            // followed by an underscore and a new GUID. The GUID keeps two exports of the same
            // window from overwriting each other. The .xml extension is used regardless of the
            // writer that fills the file.
            fileName = CurrExcelOption.ExcelOption.ToString();
            //Add GUID to file name
            filefullpath = fileName + "_" + Guid.NewGuid() + ".xml";

            vHeader = exportExcelDAL.GetExportSettings(CurrUserObj);
            // The per-user export settings are fetched as a data-contract string and deserialized
            // before any query runs, so a failure there stops the export before a file is created.
            excelSettingsSC = SerializationHelper.DataContract.Deserialize<ExcelSettingsSC>(vHeader);

            // Each case runs one ExportExcelDAL query, most filtered by the option's FirmNumber,
            // and writes the table to the upload path plus the file name. A WindowType with no
            // case here leaves dtResult null.
            switch (CurrExcelOption.ExcelOption)
            {
                #region 'Masters'
                case WindowType.MastersBranch:
                    dtResult = exportExcelDAL.MastersBranch(CurrExcelOption.FirmNumber);
                    //Call the XML Generation Method, by passing the DataTable & Filter by Only Branch
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersFamily:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersFamily(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersSubFamily:
                    exportExcelDAL.MastersSubFamily(CurrExcelOption.FirmNumber, delegate(DbDataReader vReader) { });
                    break;

                case WindowType.MastersCourier:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersCourier();
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersFeeCharges:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersBSDACHG(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersClient:
                    exportExcelDAL.MastersClient(CurrExcelOption.FirmNumber, delegate(DbDataReader vReader) { });
                    break;

                case WindowType.MastersInwardControl:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersInwardControl(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersExcludeIsinForBill:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersExcludeIsinForBill(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersHoliday:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersHoliday(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersGeneralAccounts:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersGeneralAccounts(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersVoucherSeries:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersVoucherSeries(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                        
                case WindowType.MastersStopBO:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersStopBO(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                        break;

                case WindowType.MastersInstructionIssueClient:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersInstructionIssueClient(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                        break;

                case WindowType.MastersInstructionIssueBranch:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersInstructionIssueBranch(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                        break;

                case WindowType.MastersInstructionIssuePOA:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersInstructionIssuePOA(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersRemissierChg:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersRemissierChg(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.MastersFees:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.MastersFeeCharges(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                #endregion

                #region 'Transactions'
                #region ' Internal Rejection'
                // The internal rejection setup windows for clients and slips, and their revoke
                // forms, each map to the DAL query of the matching name.
                case WindowType.TransactionsInternalRejectionSetupClient:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.InternalRejectionClient(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionSetupClientRevoke:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.InternalRejectionClientRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                case WindowType.TransactionsInternalRejectionSetupSlip:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.InternalRejectionSlip(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionSetupSlipRevoke:
                    //Call the overloaded XML Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.InternalRejectionSlipRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                #endregion
                #region ' Internal Rejection Processing'
                // The processing windows for DEMAT, PLEDGE, REMAT, DESTAT and RESTAT call that
                // type's InternalRejection query; the Revoke windows that follow call the matching
                // InternalRevoke query.
                case WindowType.TransactionsInternalRejectionProcessingDEMAT:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.DematInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionProcessingPLEDGE:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.PledgeInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionProcessingREMAT:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.RematInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionProcessingDESTAT:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.DestatInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionProcessingRESTAT:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.RestatInternalRejection(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;

                // The revoke windows use the same five request types as the processing windows
                // above, each with its own InternalRevoke query.
                case WindowType.TransactionsInternalRejectionRevokeDEMAT:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.DematInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionRevokePLEDGE:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.PledgeInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionRevokeREMAT:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.RematInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionRevokeDESTAT:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.DestatInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsInternalRejectionRevokeRESTAT:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.RestatInternalRevoke(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                #endregion
                #region ' Demat, Remat, Destat & Restat'
                // The entry windows for the four request types each call the Entry query of the
                // same name.
                case WindowType.TransactionsDematEntry:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.DematEntry(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsRematEntry:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.RematEntry(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsRestatEntry:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.RestatEntry(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsDestatEntry:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.DestatEntry(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                #endregion

                #region ' Pledge'
                // The pledge windows call the DAL queries carrying the Transactions prefix, named
                // the same as the window.
                case WindowType.TransactionsPledgeSetup:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.TransactionsPledgeSetup(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsPledgeAcceptReject:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.TransactionsPledgeAcceptReject(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                case WindowType.TransactionsExternalPledgorAcceptReject:
                    //Call the overloaded CSV Generation method which accepts Reader by passing the DataTable 
                    dtResult = exportExcelDAL.TransactionsExternalPledgorAcceptReject(CurrExcelOption.FirmNumber);
                    ExportToExcel(dtResult, filepath + filefullpath, excelSettingsSC);
                    break;
                #endregion
                #endregion
            }

            // This check runs after ExportToExcel, so an empty table has already been passed to
            // the writer. The "No data found" message goes through DALException.SendMessage before
            // the file name is returned.
            if (dtResult == null || dtResult.Rows.Count == 0)
                DALException.SendMessage("No data found");

            return filefullpath;
        }
        /// <summary>
        /// Gets the width value from the datareader
        /// </summary>
        /// <param name="vDbDataReader">DataReader</param>
        /// <param name="Count">Cell Index</param>
        /// <returns>Width</returns>
        public string GetWidth(DbDataReader vDbDataReader, int Count)
        {
            // A column name can carry a width after an underscore. Client_120 gives 120, a name
            // with no underscore gives the default 50, and A_B_C gives B, since only the second
            // segment is used. The width is returned as text and is not checked to be numeric.
            string width = "50";
            string[] headerResult = vDbDataReader.GetName(Count).Split('_');
            if (headerResult.Length > 1)
            {
                width = headerResult[1];
            }

            return width;
        }
        /// <summary>
        /// Gets the name from datareader
        /// </summary>
        /// <param name="vDbDataReader">Data Reader</param>
        /// <param name="Count">Cell Index</param>
        /// <returns>Name</returns>
        public string GetName(DbDataReader vDbDataReader, int Count)
        {
            string name = vDbDataReader.GetName(Count); ;
            // String.Split always returns at least one element, so the result is always the part
            // before the first underscore. Client_120 gives Client, and a name with no underscore
            // comes back whole.
            string[] headerResult = vDbDataReader.GetName(Count).Split('_');
            if (headerResult.Length > 0)
            {
                name = headerResult[0];
            }
            return name;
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
        /// Converts the provided color as System Color
        /// </summary>
        /// <param name="vHexaColor">Color</param>
        /// <returns>System Color As Hexa Decimal</returns>
        public string HexaCodeToExcelColor(string vHexaColor)
        {
            // Expects #AARRGGBB, nine characters with a leading alpha pair. Dropping the first
            // three characters keeps only RRGGBB, so #FF1A2B3C becomes #1A2B3C. Null, empty or any
            // other length yields black, #000000.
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
        /// Generates the XML Header
        /// </summary>
        /// <returns>XML Header</returns>
        private string GenerateHeader()
        {
            StringBuilder sbBuilder = new StringBuilder();
            // Emits three one-cell rows, styled HeaderStyle, for company name, financial year and
            // report name. It reads CurrExcelOption, so it throws a NullReferenceException unless
            // GenerateExcel has set it first.
            sbBuilder.AppendLine("<Row  ss:AutoFitHeight=\"0\" >");
            sbBuilder.AppendLine("<Cell ss:StyleID='HeaderStyle'><Data ss:Type=\"String\"> Company Name : " + CurrExcelOption.CompanyName + "</Data></Cell>");
            sbBuilder.AppendLine("</Row>");
            sbBuilder.AppendLine("<Row  ss:AutoFitHeight=\"0\" >");
            sbBuilder.AppendLine("<Cell ss:StyleID='HeaderStyle'><Data ss:Type=\"String\"> Financial Year : " + CurrExcelOption.FinancialYear + "</Data></Cell>");
            sbBuilder.AppendLine("</Row>");
            sbBuilder.AppendLine("<Row  ss:AutoFitHeight=\"0\" >");
            sbBuilder.AppendLine("<Cell ss:StyleID='HeaderStyle'><Data ss:Type=\"String\"> ReportName : " + CurrExcelOption.ReportName + "</Data></Cell>");
            sbBuilder.AppendLine("</Row>");
            return sbBuilder.ToString();
        }
        /// <summary>
        /// Gets the closing tag of Valid XML
        /// </summary>
        /// <returns>XML Footer</returns>
        public string GetClosingTag()
        {
            // Closes the Table, Worksheet and Workbook elements, so it must be written last, after
            // the rows, inside an already opened Workbook, Worksheet and Table.
            string strFooter = "</Table>\r\n" +
"    <WorksheetOptions xmlns=$urn:schemas-microsoft-com:office:excel$>\r\n" +
"      <PageSetup>\r\n" +
"        <Header x:Margin=$0.3$/>\r\n" +
"        <Footer x:Margin=$0.3$/>\r\n" +
"        <PageMargins x:Bottom=$0.75$ x:Left=$0.7$ x:Right=$0.7$ x:Top=$0.75$/>\r\n" +
"      </PageSetup>\r\n" +
"      <Selected/>\r\n" +
"      <Panes>\r\n" +
"        <Pane>\r\n" +
"          <Number>3</Number>\r\n" +
"          <ActiveRow>1</ActiveRow>\r\n" +
"          <ActiveCol>5</ActiveCol>\r\n" +
"        </Pane>\r\n" +
"      </Panes>\r\n" +
"      <ProtectObjects>False</ProtectObjects>\r\n" +
"      <ProtectScenarios>False</ProtectScenarios>\r\n" +
"    </WorksheetOptions>\r\n" +
"  </Worksheet>\r\n" +
"</Workbook>";

            // The literal uses $ wherever a double quote belongs so it needs no escaping. Every $
            // becomes a double quote here, so the footer text cannot contain a literal $.
            return strFooter.Replace('$', '"');
        }

        public static string CreateExcelFile(DataSet vDataSet, string vFilePath)
        {
            // Only the first table of the DataSet is exported. The header line is its column names
            // joined by commas and goes into the buffer before the file is opened.
            DataTable dtTable = vDataSet.Tables[0];
            StringBuilder sb = new StringBuilder(capacity);

            // Code to add column names
            sb.AppendLine(string.Join(",", dtTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));

            // Code to write the content of the datatable in the StringBuilder
            using (StreamWriter sw = new StreamWriter(vFilePath, false))
            {
                // The writer was opened with append set to false, so any existing file at
                // vFilePath is overwritten. The header line reaches the file with the first flush
                // or the final write.
                foreach (DataRow dr in dtTable.Rows)
                {
                    // We have to flush the content only when the StringBuilder's internal capacity goes upto the maximum capacity. 
                    // Default maximum capacity of StringBuilder is 2 147 483 647 which is quite high
                    if (sb.Capacity >= maxCapacity)
                    {
                        // StringBuilder capacity only grows as text is appended. Once it reaches
                        // 20,000,000 characters, the buffer is written out and replaced by a fresh
                        // 5,000,000-capacity builder, which bounds memory for large tables.
                        sw.Write(sb.ToString());
                        sb = new StringBuilder(capacity);
                    }
                    // ItemArray values are joined with commas using each value's own text form,
                    // with commas inside values turned into spaces; DBNull becomes an empty field.
                    sb.AppendLine(string.Join(",", dr.ItemArray.Select(v => Convert.ToString(v).Replace(",", " "))));
                }
                // Writes whatever remains in the buffer, which is only the header line when the
                // table has no rows.
                sw.Write(sb.ToString());
            }
            // Returns exactly the path it was given.
            string get_CreateExcelFile = vFilePath;
            return get_CreateExcelFile;
        }

        private static void CreateExcelFile(DbDataReader vReader, string vFilePath)
        {
            // With no rows, the method returns before the writer is opened, so no file is created
            // and any existing file is left alone. The reader is read forward once and cannot be
            // rewound afterwards.
            if (!vReader.HasRows)
                return;
            // Code to add column names
            StringBuilder sb = new StringBuilder(capacity);

            // Code to concatenate the column names of the datatable
            for (int i = 0; i < vReader.FieldCount; i++)
            {
                // The header is the column names in reader order, separated by commas and ended
                // with a newline.
                if (vReader.GetName(i) != null)
                    sb.Append(vReader.GetName(i));
                if (i < vReader.FieldCount - 1)
                {
                    sb.Append(",");
                }
            }
            sb.Append(Environment.NewLine);

            // Code to write the content of the datatable in the StringBuilder
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(vFilePath, false))
            {
                while(vReader.Read())
                {

                    // We have to flush the content only when the StringBuilder's internal capacity goes upto the maximum capacity. 
                    // Default maximum capacity of StringBuilder is 2 147 483 647 which is quite high
                    if (sb.Capacity >= maxCapacity)
                    {
                        // Same flush rule as the DataSet writer: once capacity reaches
                        // maxCapacity, the buffer goes to disk and a new 5,000,000-capacity
                        // builder replaces it.
                        sw.Write(sb.ToString());
                        sb = new System.Text.StringBuilder(capacity);
                    }

                    // Every column except the last is followed by a comma. Commas inside values
                    // become spaces so they cannot add fields, and null fields stay empty. A row
                    // of "A,B", null and "C" is written as "A B,,C".
                    for (int i = 0; i < vReader.FieldCount - 1; i++)
                    {
                        if (!vReader.IsDBNull(i))
                            sb.Append(vReader.GetValue(i).ToString().Replace(",", " "));
                        sb.Append(",");
                    }

                    // The last column is appended without a trailing comma, then the row ends with
                    // a newline.
                    if (!vReader.IsDBNull(vReader.FieldCount - 1))
                        sb.Append(vReader.GetValue(vReader.FieldCount - 1).ToString().Replace(",", " "));

                    sb.Append(Environment.NewLine);
                }

                // Writes the remaining buffer. If no flush happened, it holds at least the header
                // line, because this point is reached only when the reader had rows.
                if (sb.Length > 0)
                {
                    sw.Write(sb.ToString());
                }
                // Release all the resources used by StreamWriter
                sw.Dispose();
                sw.Close();
            }
        }
    }
}
