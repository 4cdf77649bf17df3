/*
 * Reads and saves client fee schemes for a firm. GetClientFeeDetailsList puts three result sets
 * from a stored procedure into a BorrowReader and returns the procedure's status through an out
 * string. GetFilteredClientFeeDetails builds SELECT text in C# and passes it as input parameters
 * to sp_getclientbillquery. It then loads the returned cursors into a DataSet with named tables,
 * and the text differs by whether a fee scheme code was given. SaveClientFeeDetailsList writes one
 * scheme's header fields through sp_cldpfees and returns its result string.
 */
using System;
using System.Linq;

using System.Data.Common;
using System.Data;
using Model.Masters;
using Model;
using Model;
namespace DAL.Masters
{
    public sealed class FeeChargesDAL : DALBase
    {
        #region Constructor

        public FeeChargesDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods

        #region GetClientFeeDetailsList
        /// <summary>
        /// To Get Fee Details
        /// </summary>
        /// <param name="borrowReader">The Borrow Reader.</param>
        ///// <param name="vResult">The Result.</param>
        public void GetClientFeeDetailsList(int vFirmNumber, string vFeeCode, out string vResult, BorrowReader vBorrowReader)
        {
            //Variable declaration and Object initialization
            DbCommand dbCommand = null;
            // Assigned before the try so the out parameter is set on every path, including when
            // SendException returns after a failure.
            vResult = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getclientfeedetails");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icfeesmaincode", DbType.String, vFeeCode);

                // Three cursors give three result sets in this order through the BorrowReader. The
                // status string is read only after the reader has run.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_third_table");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        #endregion

        #region GetFilteredClientFeeDetails
        /// <summary>
        /// To GetFilteredClientFeeDetails
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFeesMainCode"></param>
        /// <returns></returns>
        public DataSet GetFilteredClientFeeDetails(int vFirmNumber, string vFeesMainCode)
        {
            DbCommand dbCommand = null;
            string sqlStr = string.Empty;
            string addrHoldingSql = string.Empty;
            DataSet dsClientFees = null;
            try
            {
                // A null, empty or whitespace-only code takes this branch, which picks the firm's
                // lowest cfeesmaincode in tblclfees through min(). If the firm has no rows there,
                // min is null, the equality matches nothing and the charge rows come back empty.
                if (string.IsNullOrWhiteSpace(vFeesMainCode))
                {
                    sqlStr = "select vwcldpfees.nfeescode, vwcldpfees.dpfees, vwcldpfees.nfixedamount, vwcldpfees.nminimum, vwcldpfees.nmaximum, ";
                    sqlStr += " vwcldpfees.npercentage, vwcldpfees.npercertificate, vwcldpfees.coperator, vwcldpfees.dlastmodifieddate, ";
                    // decode maps 'N' to 0 and any other value, null included, to 1, so both flags
                    // arrive as numbers: 'Y' becomes 1.
                    sqlStr += "vwcldpfees.dfromdate, vwcldpfees.dtodate, decode(vwcldpfees.csetasdefault, 'N', 0, 1) as csetasdefault, ";
                    sqlStr += "vwcldpfees.nfreeinstructions, decode(vwcldpfees.choldingcheck, 'N', 0, 1) as choldingcheck, ";
                    sqlStr += "cincludecdslchgsinrate, cfeesmaincode, nfirmnumber,vwcldpfees.nholdingvalue,vwcldpfees.namccode ";
                    sqlStr += "from vwcldpfees ";
                    // vFirmNumber is an int, so string.Format writes only digits into the SQL
                    // text: firm 12 gives "where vwcldpfees.nfirmnumber = 12".
                    sqlStr += string.Format("where vwcldpfees.nfirmnumber = {0} ", vFirmNumber);
                    sqlStr += string.Format(" and vwcldpfees.cfeesmaincode = (select min(cfeesmaincode) from tblclfees where nfirmnumber = {0}  ) ", vFirmNumber);
                    sqlStr += " order by vwcldpfees.cfeesmaincode, vwcldpfees.nfeescode, vwcldpfees.dfromdate";


                    // Lists the AMC lookup as description, numeric code and the same code as
                    // trimmed text, sorted by description in descending order.
                    addrHoldingSql = @"select tblamclookup.cfeesdesc as ccatdesc, tblamclookup.namccode as ncatcd,
                                trim(to_char(tblamclookup.namccode)) as ccatcode from tblamclookup
                                order by tblamclookup.cfeesdesc desc";

                    dsClientFees = new DataSet();
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64,vFirmNumber);
                    currentDatabase.AddInParameter(dbCommand, "icclientaddr", DbType.String, sqlStr);
                    currentDatabase.AddInParameter(dbCommand, "icholdingsql1", DbType.String, addrHoldingSql);
                    // In this branch icholdingsql1 carries the AMC lookup, while icholdingsql2
                    // gets a one-row query from dual.
                    currentDatabase.AddInParameter(dbCommand, "icholdingsql2", DbType.String, "select 'a' as nrec from dual");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_1_table");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_2_table");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_3_table");

                    // Only two table names are given. The first returned result set is named
                    // TblCharge and the second TblAmccode, and callers look the tables up by these
                    // names.
                    string[] arr = new string[2];

                    arr[0] = "TblCharge";
                    arr[1] = "TblAmccode";

                    currentDatabase.LoadDataSet(dbCommand, dsClientFees, arr);

                }
                else
                {
                    // The scheme code is placed inside a quoted SQL literal with each single quote
                    // doubled, so a code such as A'B is written as 'A''B' and stays one literal.
                    sqlStr = " \r\n                    select vwcldpfees.nfeescode, vwcldpfees.dpfees, vwcldpfees.nfixedamount, vwcldpfees.nminimum, vwcldpfees.nmaximum,\r\n                    vwcldpfees.npercentage, vwcldpfees.npercertificate, vwcldpfees.coperator, vwcldpfees.dlastmodifieddate,\r\n                    vwcldpfees.dfromdate, vwcldpfees.dtodate, decode(vwcldpfees.csetasdefault, 'N', 0, 1) as csetasdefault,\r\n                    vwcldpfees.nfreeinstructions, decode(vwcldpfees.choldingcheck, 'N', 0, 1) as choldingcheck,\r\n                    cincludecdslchgsinrate, cfeesmaincode, nfirmnumber,vwcldpfees.nholdingvalue ,vwcldpfees.namccode\r\n                    from vwcldpfees\r\n                    where vwcldpfees.nfirmnumber = " + vFirmNumber + @"
                    and vwcldpfees.cfeesmaincode = '" + vFeesMainCode.Replace("'", "''") + @"'
                    order by vwcldpfees.cfeesmaincode, vwcldpfees.nfeescode, vwcldpfees.dfromdate"; dsClientFees = new DataSet();
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(dbCommand, "icclientaddr", DbType.String, sqlStr);
                    // Both holding-query slots get the one-row dual query, so the AMC lookup text
                    // used in the other branch is not sent.
                    currentDatabase.AddInParameter(dbCommand, "icholdingsql1", DbType.String, "select 'a' as nrec from dual");
                    currentDatabase.AddInParameter(dbCommand, "icholdingsql2", DbType.String,"select 'a' as nrec from dual");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_1_table");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_2_table");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_3_table");

                    string[] arr = new string[2];

                    arr[0] = "TblCharge";
                    arr[1] = "TblAmccode";

                    currentDatabase.LoadDataSet(dbCommand, dsClientFees, arr);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // dsClientFees is created inside each branch. If an exception is raised before that
            // point and SendException returns, the method returns null.
            return dsClientFees;
        }
        #endregion

        #region SaveClientFeeDetailsList
        /// <summary>
        /// To Save Client Fee Details
        /// </summary>
        /// <param name="vClientFeeSC"></param>
        /// <param name="vICIMPORTFILENAME"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SaveClientFeeDetailsList(FeeChargesMstSC vClientFeeSC, string vICIMPORTFILENAME,  string vUact)
        {
            //Variable declaration and Object initialization
            string returnValue = string.Empty;
            DbCommand dbCommand = null;


            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_cldpfees");

                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vClientFeeSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);
                // The file directory is always sent as an empty string, while the import file name
                // comes from the caller.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, string.Empty);
           
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vICIMPORTFILENAME);

                currentDatabase.AddInParameter(dbCommand, "icfeesmaincode", DbType.String, vClientFeeSC.CFEESMAINCODE);
                currentDatabase.AddInParameter(dbCommand, "icfeesdescription", DbType.String, vClientFeeSC.CFEESDESCRIPTION);
                // Set-as-default and holding-check are sent as Int32 values, the same numeric form
                // the filtered read produces with decode.
                currentDatabase.AddInParameter(dbCommand, "insetasdefault", DbType.Int32, vClientFeeSC.CSETASDEFAULT);
                currentDatabase.AddInParameter(dbCommand, "inholdingcheck", DbType.Int32, vClientFeeSC.CHOLDINGCHECK);
                currentDatabase.AddInParameter(dbCommand, "icoperator", DbType.String, vClientFeeSC.COPERATOR);
                currentDatabase.AddInParameter(dbCommand, "inamccode", DbType.Int32, vClientFeeSC.NAMCCODE);
                currentDatabase.AddInParameter(dbCommand, "inholdingvalue", DbType.Double, vClientFeeSC.NHOLDINGVALUE);
                currentDatabase.ExecuteNonQuery(dbCommand);
                // Read after ExecuteNonQuery, and left as string.Empty if the call fails and
                // SendException returns.
                returnValue = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return returnValue;
        }
        #endregion
        #endregion
    }
}
