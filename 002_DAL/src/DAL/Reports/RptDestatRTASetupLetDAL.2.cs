/*
 * Fetches RTA destat setup letter data in the same three forms as the rejection letters: a list
 * for a firm and date range, DRN entries narrowed by an optional DRN number, and the full letter
 * DataSet. Each call builds its own RptLetters, binds it to the inherited currentDatabase and
 * reads a status string back through a ref parameter. No user details are passed, only the
 * caller's filters. Every method catches exceptions, reports them through
 * DALException.SendException and returns null. That null also stands for an error status.
 */
#region USING DIRECTIVES

using System;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using DAL;

using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;

#endregion

namespace DAL.Reports
{
    /// <summary>
    /// Declares no fields of its own; only currentDatabase is used from DALBase.
    /// </summary>
    public sealed class RptDestatRTASetupLetDAL : DALBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptDestatRTASetupLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        ///  To fetch RTA destat setup letters
        /// </summary>
        /// <param name="vFirmnumber">Firm Number</param>
        /// <param name="vFromdate">From Date</param>
        /// <param name="vTodate">To Date</param>
        /// <returns>DataTable</returns>
        public DataTable GetRTADestatSetupListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            // Begins empty, which fails the "OK" test, so the result depends on the call writing a
            // status.
            string lsCError = string.Empty;
            // Creation of RptLetters and the fetch share one try, so either failing yields null.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataTable lCTable = tran.GetRTADestatSetupListSingleData(vFirmnumber, vFromdate, vTodate, ref lsCError);

                // Strict: the whole trimmed status must be "OK".
                if (lsCError.Trim() != "OK") return null;
                else return lCTable;

            }
            catch (Exception ex)
            {
                // Reported, then mapped to null like a bad status.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// The firm number is int here but long in the list fetch; a null DRN number is passed on
        /// as is.
        /// </summary>
        public DataTable GetDrnSingleRTADestateSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            // Left empty, this fails the check below.
            string lsCError = string.Empty;
            // The try wraps every step, including the connection assignment.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataTable lCTable = tran.GetDrnSingleRTADestateSetupLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO, ref lsCError);

                // Anything but exactly "OK" after trimming gives null.
                if (lsCError.Trim() != "OK") return null;
                else return lCTable;
            }
            catch (Exception ex)
            {
                // The caller sees only null; the details go to SendException.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Same parameter object and field order as the rejection-letter fetch, but the last
        /// argument is false instead of true.
        /// </summary>
        public DataSet GetDataRTADestateSetupLetter(RptRTADestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            // Empty until the call sets it; the prefix check below depends on its length.
            string lsCError = string.Empty;
            // A null parameter object or a failed fetch both land in the catch.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataSet lDSet = tran.GetDataRTADestateSetupLetterdata(
                        vRptRTADestatLettersParamSC.NFIRMNUMBER,
                        vRptRTADestatLettersParamSC.RTACODE,
                        vRptRTADestatLettersParamSC.NFROMRTAID,
                        vRptRTADestatLettersParamSC.NTORTAID,
                        vRptRTADestatLettersParamSC.RTAALPHA,
                        vRptRTADestatLettersParamSC.CFROMRTANAME,
                        vRptRTADestatLettersParamSC.CTORTANAME,
                        vRptRTADestatLettersParamSC.cDrnNoFrom,
                        vRptRTADestatLettersParamSC.cDrnNoTo,
                        vRptRTADestatLettersParamSC.RTANONE,
                        vRptRTADestatLettersParamSC.UDSRTAs,
                        vRptRTADestatLettersParamSC.NSORTORDER,
                        vRptRTADestatLettersParamSC.CRTAISINADDRESS,
                        vRptRTADestatLettersParamSC.cPrintPhyshareTranno,
                        vRptRTADestatLettersParamSC.IsRTALIST,
                        vRptRTADestatLettersParamSC.DFROMDATE,
                        vRptRTADestatLettersParamSC.DTODATE, 
                        ref lsCError, false);

                        // Checks only the first two characters, so "OK" followed by any text
                        // passes. A shorter status throws in Substring and is caught below.
                        if (lsCError.Trim().Substring(0, 2) != "OK")
                            return null;
                        else
                            return lDSet;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the call or from the status check return null.
                        DALException.SendException(ex);
                        return null;
                    }
        }

    }
}
