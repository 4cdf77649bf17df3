/*
 * Fetches data for client restatement setup letters by passing each request to a new RptLetters
 * object bound to the inherited currentDatabase connection. Every method follows one path: create
 * the report object, set its connection, call the matching query with a status string passed by
 * ref, then return the result only when that status trims to exactly "OK", and null otherwise.
 * Nothing here catches exceptions, so an error thrown inside RptLetters reaches the caller.
 */
using System;
using TelraVio;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Letters;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptClientRestatSetupLetterDAL : global::DAL.DALBase
    {
        public RptClientRestatSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetBoSingleClientRestatSetup(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sException = string.Empty;
            // A new RptLetters is made per call, so the only state shared between calls is the
            // connection taken from the base class.
            RptLetters lReport = new RptLetters();
            lReport.OraConnection = currentDatabase;
            DataTable dt = (lReport.GetBoSingleClientRestatSetup(vFirmnumber, vFromdate, vTodate, ref sException));
            // The status string starts empty, so a callee that never writes it fails this check
            // and the method returns null. Callers must test for null before reading rows.
            if (sException.Trim() != "OK")
            {
                return null;
            }
            return dt;
        }


        /// <summary>
        /// vnsrno is nullable and forwarded unchanged, so any handling of a null number is left to
        /// RptLetters.
        /// </summary>
        public DataTable GetSingleDrnClientRestatSetup(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string sException = string.Empty;
            RptLetters lReport = new RptLetters();
            lReport.OraConnection = currentDatabase;
            DataTable dt = (lReport.GetSingleDrnClientRestatSetup(vFirmnumber, vFromDate, vToDate, vnsrno, ref sException));
            if (sException.Trim() != "OK")
            {
                return null;
            }
            return dt;
        }

        public DataSet GetDataClientRestatSetup(RptClientRestatLettersParamSC vRptClientRestatLettersParamSC)
        {
            string sException = string.Empty;
            RptLetters lReport = new RptLetters();
            lReport.OraConnection = currentDatabase;
            // The parameter object is unpacked field by field in the positional order RptLetters
            // expects. Swapping two arguments of the same type would still compile. The trailing
            // false is a fixed literal, not a value taken from the parameter object.
            DataSet dt = (lReport.GetDataClientRestatSetupData(vRptClientRestatLettersParamSC.NFIRMNUMBER, vRptClientRestatLettersParamSC.CODE, vRptClientRestatLettersParamSC.CFROMCLIENTID,
                vRptClientRestatLettersParamSC.CTOCLIENTID, vRptClientRestatLettersParamSC.ALPHA, vRptClientRestatLettersParamSC.CFROMCLIENTNAME, vRptClientRestatLettersParamSC.CTOCLIENTNAME,
                vRptClientRestatLettersParamSC.NONE, vRptClientRestatLettersParamSC.UDSClients, vRptClientRestatLettersParamSC.cDrnNoFrom,
                vRptClientRestatLettersParamSC.cDrnNoTo, vRptClientRestatLettersParamSC.NSORTORDER, vRptClientRestatLettersParamSC.DFROMDATE, vRptClientRestatLettersParamSC.DTODATE,
                ref sException, false));
            if (sException.Trim() != "OK")
            {
                return null;
            }
            return dt;
        }
    }
}
