/*
 * Loads and saves client fee schedules through stored procedures on the inherited database handle.
 * GetClientFeeDetailsList streams three cursors into a BorrowReader and returns the procedure's
 * status through an out parameter. GetFilteredClientFeeDetails builds SELECT text in C#, hands it
 * to a generic query procedure, and loads the cursors into a DataSet with named tables.
 * SaveClientFeeDetailsList writes one fee header and returns the procedure's status string. Every
 * method disposes its command in finally and routes exceptions to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class FeeChargesDAL : DALBase
    {
        #region Constructor
        public FeeChargesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Client Fee Charges
        /// <summary>
        /// To Get Client Fees Details from TBLCDSLCLFEES
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFeeCode"></param>
        /// <param name="vResult"></param>
        /// <param name="vBorrowReader"></param>
        public void GetClientFeeDetailsList(int vFirmNumber, string vFeeCode, out string vResult, BorrowReader vBorrowReader)
        {
            // The command starts as null so the finally block disposes it only if it was created.
            DbCommand cmdGetClientFeesDetails = null;
            // An out parameter must be assigned on every path, including the catch path, so
            // vResult is set to an empty string before anything can fail.
            vResult = string.Empty;
            try
            {
                cmdGetClientFeesDetails = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getclientfeedetails");
                DALDatabase.SetResult(currentDatabase, cmdGetClientFeesDetails);
                currentDatabase.AddInParameter(cmdGetClientFeesDetails, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(cmdGetClientFeesDetails, "icfeesmaincode", System.Data.DbType.String, vFeeCode);

                // Three output cursors are registered, so the reader gets three result sets from
                // one execution.
                DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_third_table");
                DALDatabase.ExecuteReader(currentDatabase, cmdGetClientFeesDetails, vBorrowReader, true);
                // The status is read after ExecuteReader, because the procedure sets it while
                // running.
                vResult = DALDatabase.GetResult(currentDatabase, cmdGetClientFeesDetails);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdGetClientFeesDetails != null)
                    cmdGetClientFeesDetails.Dispose();
            }
        }

        /// <summary>
        /// To Get Filtered Client Fees Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFeesMainCode"></param>
        /// <returns></returns>
        public DataSet GetFilteredClientFeeDetails(int vFirmNumber, string vFeesMainCode)
        {
            // The two query strings and the DataSet are declared outside the try block so the
            // finally block and the final return can see them.
            DbCommand cmdGetClientFeesDetails = null;
            string vIcClientAddr = string.Empty;
            string vIcHoldingsql1 = string.Empty;
            // result stays null if an exception occurs before either branch creates the DataSet,
            // so callers must handle a null return.
            DataSet result = null;
            try
            {
                // A null, empty or all-whitespace fee code takes this branch, so the Replace call
                // in the other branch never sees null.
                if (string.IsNullOrWhiteSpace(vFeesMainCode))
                {
                    // In this branch the query returns the fee rows of the lowest fee main code
                    // stored for the firm. For example, if the firm has codes B and A, only the
                    // rows for A are returned.
                    vIcClientAddr = "select vwcldpfees.nfeescode, vwcldpfees.dpfees, vwcldpfees.nfixedamount, vwcldpfees.nminimum, vwcldpfees.nmaximum, ";
                    vIcClientAddr += " vwcldpfees.npercentage, vwcldpfees.npercertificate, vwcldpfees.coperator, vwcldpfees.dlastmodifieddate, ";
                    // decode turns 'N' into 0 and any other value, including null, into 1, so the
                    // default and holding-check flags reach the DataSet as numbers.
                    vIcClientAddr += "vwcldpfees.dfromdate, vwcldpfees.dtodate, decode(vwcldpfees.csetasdefault, 'N', 0, 1) as csetasdefault, ";
                    vIcClientAddr += "vwcldpfees.nfreeinstructions, decode(vwcldpfees.choldingcheck, 'N', 0, 1) as choldingcheck, ";
                    vIcClientAddr += "cincludecdslchgsinrate, cfeesmaincode, nfirmnumber,vwcldpfees.nholdingvalue,vwcldpfees.namccode ";
                    vIcClientAddr += "from vwcldpfees ";
                    // The firm number is an int, so it is formatted into the SQL without quotes.
                    vIcClientAddr += string.Format("where vwcldpfees.nfirmnumber = {0} ", vFirmNumber);
                    vIcClientAddr += string.Format(" and vwcldpfees.cfeesmaincode = (select min(cfeesmaincode) from TBLCDSLCLFEES where nfirmnumber = {0}  ) ", vFirmNumber);
                    vIcClientAddr += " order by vwcldpfees.cfeesmaincode, vwcldpfees.nfeescode, vwcldpfees.dfromdate";

                    // This second query reads the AMC lookup table, sorted by description in
                    // descending order, and returns the code both as a number and as trimmed text.
                    vIcHoldingsql1 = "select TBLCDSLAMCLOOKUP.cfeesdesc as ccatdesc, TBLCDSLAMCLOOKUP.namccode as ncatcd,\r\n" +
                                "                                trim(to_char(TBLCDSLAMCLOOKUP.namccode)) as ccatcode from TBLCDSLAMCLOOKUP\r\n" +
                                "                                order by TBLCDSLAMCLOOKUP.cfeesdesc desc";

                    result = new DataSet();
                    cmdGetClientFeesDetails = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                    currentDatabase.AddInParameter(cmdGetClientFeesDetails, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(cmdGetClientFeesDetails, "icclientaddr", System.Data.DbType.String, vIcClientAddr);
                    currentDatabase.AddInParameter(cmdGetClientFeesDetails, "icholdingsql1", System.Data.DbType.String, vIcHoldingsql1);
                    // The third query slot receives a placeholder query that returns one row from
                    // dual, because the procedure takes three query texts.
                    currentDatabase.AddInParameter(cmdGetClientFeesDetails, "icholdingsql2", System.Data.DbType.String, "select 'a' as nrec from dual");

                    // One cursor is registered for each of the three query texts, in the same
                    // order.
                    DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_1_table");
                    DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_2_table");
                    DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_3_table");

                    // Only two names are supplied for three cursors: the first result set becomes
                    // TblCharge and the second becomes TblAmccode, and the third is not given one
                    // of these names.
                    string[] tableName = { "TblCharge", "TblAmccode" };
                    currentDatabase.LoadDataSet(cmdGetClientFeesDetails, result, tableName);
                }
                else
                {
                    // When a fee code is given, the query is limited to that code instead of the
                    // firm's lowest code. The rest of the column list and the ordering match the
                    // other branch.
                    vIcClientAddr = " \r\n" +
                    "                    select vwcldpfees.nfeescode, vwcldpfees.dpfees, vwcldpfees.nfixedamount, vwcldpfees.nminimum, vwcldpfees.nmaximum,\r\n" +
                    "                    vwcldpfees.npercentage, vwcldpfees.npercertificate, vwcldpfees.coperator, vwcldpfees.dlastmodifieddate,\r\n" +
                    "                    vwcldpfees.dfromdate, vwcldpfees.dtodate, decode(vwcldpfees.csetasdefault, 'N', 0, 1) as csetasdefault,\r\n" +
                    "                    vwcldpfees.nfreeinstructions, decode(vwcldpfees.choldingcheck, 'N', 0, 1) as choldingcheck,\r\n" +
                    "                    cincludecdslchgsinrate, cfeesmaincode, nfirmnumber,vwcldpfees.nholdingvalue ,vwcldpfees.namccode\r\n" +
                    "                    from vwcldpfees\r\n" +
                    "                    where vwcldpfees.nfirmnumber = " + vFirmNumber + "\r\n" +
                    "                    and vwcldpfees.cfeesmaincode = '" + vFeesMainCode.Replace("'", "''") + "'\r\n" +
                    "                    order by vwcldpfees.cfeesmaincode, vwcldpfees.nfeescode, vwcldpfees.dfromdate";

                    result = new DataSet();
                    cmdGetClientFeesDetails = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                    currentDatabase.AddInParameter(cmdGetClientFeesDetails, "infirmnumber", System.Data.DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(cmdGetClientFeesDetails, "icclientaddr", System.Data.DbType.String, vIcClientAddr);
                    // In this branch the AMC lookup is not run: the slot that becomes TblAmccode
                    // holds only the placeholder row.
                    currentDatabase.AddInParameter(cmdGetClientFeesDetails, "icholdingsql1", System.Data.DbType.String, "select 'a' as nrec from dual");
                    currentDatabase.AddInParameter(cmdGetClientFeesDetails, "icholdingsql2", System.Data.DbType.String, "select 'a' as nrec from dual");

                    DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_1_table");
                    DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_2_table");
                    DALDatabase.AddCursor(currentDatabase, cmdGetClientFeesDetails, "cur_out_3_table");

                    string[] tableName = { "TblCharge", "TblAmccode" };
                    // LoadDataSet fills the same two table names in both branches, so callers can
                    // read TblCharge without checking which branch ran.
                    currentDatabase.LoadDataSet(cmdGetClientFeesDetails, result, tableName);
                }

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdGetClientFeesDetails != null)
                    cmdGetClientFeesDetails.Dispose();
            }
            return result;
        }

        /// <summary>
        /// To Save Client Fees Details
        /// </summary>
        /// <param name="vClientFeeSC"></param>
        /// <returns></returns>
        public string SaveClientFeeDetailsList(FeeChargesMstSC vClientFeeSC, string vICIMPORTFILENAME, string vUact)
        {
            // The result stays empty unless the procedure runs and its status is read.
            string result = string.Empty;
            DbCommand cmdInsertUpdateClientFees = null;
            try
            {
                // This procedure is called by its schema-qualified name directly, without a
                // package name.
                cmdInsertUpdateClientFees = currentDatabase.GetStoredProcCommand("dpcdsl.sp_cldpfees");
                DALDatabase.SetResult(currentDatabase, cmdInsertUpdateClientFees);
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "infirmnumber", DbType.Int32, vClientFeeSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "iuact", DbType.String, vUact);
                // The file directory is sent as an empty string. The import file name and action
                // code come from the caller.
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "icfiledirectory", DbType.String, string.Empty);
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "icimportfilename", DbType.String, vICIMPORTFILENAME);

                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "icfeesmaincode", DbType.String, vClientFeeSC.CFEESMAINCODE);
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "icfeesdescription", DbType.String, vClientFeeSC.CFEESDESCRIPTION);
                // The default and holding-check flags are bound as Int32, matching the 0 or 1 form
                // that GetFilteredClientFeeDetails produces with decode.
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "insetasdefault", DbType.Int32, vClientFeeSC.CSETASDEFAULT);
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "inholdingcheck", DbType.Int32, vClientFeeSC.CHOLDINGCHECK);
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "icoperator", System.Data.DbType.String, vClientFeeSC.COPERATOR);
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "inamccode", System.Data.DbType.Int32, vClientFeeSC.NAMCCODE);
                // The holding value is bound as Double.
                currentDatabase.AddInParameter(cmdInsertUpdateClientFees, "inholdingvalue", System.Data.DbType.Double, vClientFeeSC.NHOLDINGVALUE);

                currentDatabase.ExecuteNonQuery(cmdInsertUpdateClientFees);
                // GetResult reads the status that was registered by SetResult before the
                // parameters were bound.
                result = DALDatabase.GetResult(currentDatabase, cmdInsertUpdateClientFees);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdInsertUpdateClientFees != null)
                    cmdInsertUpdateClientFees.Dispose();
            }
            return result;
        }
        #endregion
    }
}
