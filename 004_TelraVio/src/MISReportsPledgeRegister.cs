/*
 * The pledge register, which RptPledgeRegDAL calls and no SQL builder of the first commit holds. It
 * hands the register's filters to a stored procedure of dpcdsl.pk_executequerymis, as
 * MainReportDataProcedures does for the missing MainReport members, and loads the cursor it
 * returns; dates go as dd/MM/yyyy text and flags as Y or N. The message is "OK" after a run; on an
 * error it holds the stack trace and the exception is thrown again.
 */
using System;
using System.Data;
using System.Data.Common;

namespace TelraVio
{
    public partial class MISReports
    {
        /// <summary>
        /// The pledge or unpledge register of the window type (vWinType) for the period, the client
        /// selection (code range, name range or the listed clients), the branch and family range.
        /// For the pledge setup windows (PledgeSetup, ExtPledgeSetup, MTFPledgeSetup, MarPledgeSetup,
        /// MarRePledgeSetup) each row is a pledge: DINWARDDATE, NPLEDGESEQUENCENO, CISINCODE,
        /// CISINSHORTNAME, CPLEDGORBOID, CCLIENTNAME, CPLEDGEEBOID, CPLEDGEENAME, DPLEDGEEXPDATE,
        /// CPLEDGECODE, CPLEDGESUBCODE, CCDSLPLEDGECODE, CCDSLPLEDGESUBCODE, CPLEDGEDESC, NPLEDGEQTY;
        /// for the other windows an unpledge (or confiscation): NFIRMNUMBER, NSERIALNO,
        /// NSUBTRANSACTION, DTRANSACTIONDATE, the pledge codes and CPLEDGESUBTYPE, pledgor and pledgee,
        /// the ISIN, NQUANTITY, CSECURITYTYPE, CAGREEMENTNO, NPLEDGEVALUE, NPLEDGESEQUENCENO, the CDSL
        /// codes with CCDSLPLEDGEDESC and CREMARKS.
        /// </summary>
        public DataTable GetDataForPledgeReg(long vFirmnumber, string vWinType, DateTime vFromdate, DateTime vTodate, bool vCode, string vFromClientCode,
            string vToClientCode, bool vAlpha, string vFromClientName, string vToClientName, bool vNone, string vUdsclient, string vBranchcode,
            string vFamilyFrom, string vFamilyTo, bool vIsBranchlogin, string vUsername, string vFinancialyear, ref string lcErrorMessage, bool lbReturnError = false)
        {
            DbCommand cmd = null;
            try
            {
                cmd = OraConnection.GetStoredProcCommand("dpcdsl.pk_executequerymis.sp_getdataforpledgereg");

                OraConnection.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                OraConnection.AddInParameter(cmd, "icwintype", DbType.String, vWinType);
                OraConnection.AddInParameter(cmd, "icfromdate", DbType.String, vFromdate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "ictodate", DbType.String, vTodate.ToString("dd/MM/yyyy"));
                OraConnection.AddInParameter(cmd, "iccode", DbType.String, vCode ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icfromclientid", DbType.String, vFromClientCode);
                OraConnection.AddInParameter(cmd, "ictoclientid", DbType.String, vToClientCode);
                OraConnection.AddInParameter(cmd, "icalpha", DbType.String, vAlpha ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icfromclientname", DbType.String, vFromClientName);
                OraConnection.AddInParameter(cmd, "ictoclientname", DbType.String, vToClientName);
                OraConnection.AddInParameter(cmd, "icnone", DbType.String, vNone ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icudsclients", DbType.String, vUdsclient);
                OraConnection.AddInParameter(cmd, "icbranchcode", DbType.String, vBranchcode);
                OraConnection.AddInParameter(cmd, "icfromfamilycode", DbType.String, vFamilyFrom);
                OraConnection.AddInParameter(cmd, "ictofamilycode", DbType.String, vFamilyTo);
                OraConnection.AddInParameter(cmd, "icbranchlogin", DbType.String, vIsBranchlogin ? "Y" : "N");
                OraConnection.AddInParameter(cmd, "icusername", DbType.String, vUsername);
                OraConnection.AddInParameter(cmd, "icfinancialyear", DbType.String, vFinancialyear);

                DALDatabase.AddCursor(cmd, "cur_out_first_table");

                DataSet ds = OraConnection.ExecuteDataSet(cmd);
                lcErrorMessage = "OK";
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                lcErrorMessage = "Error : " + ex.StackTrace.ToString();
                throw;
            }
        }
    }
}
