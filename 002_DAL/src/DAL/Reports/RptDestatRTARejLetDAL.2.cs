/*
 * Fetches RTA destat rejection letter data in three forms. The first is a list for a firm and date
 * range, the second is DRN entries for a date range and an optional DRN number, and the third is
 * the full letter DataSet built from a parameter object. Each call builds its own RptLetters,
 * binds it to the inherited currentDatabase and reads a status string back by reference. Unlike
 * the client letter classes, none of these passes the user's branch flag, financial year or login
 * name, so results depend only on the given filters. Every method catches exceptions, reports them
 * to DALException.SendException and returns null.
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
    /// Declares no fields of its own; it uses only currentDatabase from DALBase.
    /// </summary>
    public sealed class RptDestatRTARejLetDAL : DALBase
    {
        /// <summary>
        /// The user object reaches DALBase, although no method here reads CurrUserObj.
        /// </summary>
        public RptDestatRTARejLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        ///  To fetch RTA destat rejection letters
        /// </summary>
        /// <param name="vFirmnumber">Firm Number</param>
        /// <param name="vFromdate">From Date</param>
        /// <param name="vTodate">To Date</param>
        /// <returns>DataTable</returns>
        public DataTable GetRTADestatRejectListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            // A status left empty fails the "OK" test below, so null comes back unless the call
            // sets it.
            string lsCError = string.Empty;
            // Everything from creating RptLetters onward runs inside the try, so any failure gives
            // null.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataTable lCTable = tran.GetRTADestatRejectListSingleData(vFirmnumber, vFromdate, vTodate, ref lsCError);

                // Only a trimmed status of exactly "OK" returns the table.
                if (lsCError.Trim() != "OK") return null;
                else return lCTable;

            }
            catch (Exception ex)
            {
                // Report the exception, then give the same null a failed status gives.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Takes an int firm number, unlike the long in the list fetch, and a nullable DRN number
        /// that is forwarded unchanged.
        /// </summary>
        public DataTable GetDrnSingleRTADestateRejectLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            // An empty status fails the strict check if the call leaves it untouched.
            string lsCError = string.Empty;
            // The try covers object creation and the fetch alike.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataTable lCTable = tran.GetDrnSingleRTADestateRejectLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO, ref lsCError);

                // Exact match after trimming chooses between the table and null.
                if (lsCError.Trim() != "OK") return null;
                else return lCTable;
            }
            catch (Exception ex)
            {
                // An exception is reported and then turned into null for the caller.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Forwards the parameter object's fields in the order GetDataRTADestateRejectLetterdata
        /// expects. The last argument is true here, while the matching setup-letter fetch passes
        /// false.
        /// </summary>
        public DataSet GetDataRTADestateRejectLetter(RptRTADestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            // Starts empty; see the prefix check below for how an unset status is handled.
            string lsCError = string.Empty;
            // Even a null parameter object ends in the catch rather than escaping.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataSet lDSet = tran.GetDataRTADestateRejectLetterdata(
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
                        ref lsCError, true);

                        // Prefix test: any status that starts with OK passes. A trimmed status
                        // under two characters makes Substring throw, and the catch below turns
                        // that into null.
                        if (lsCError.Trim().Substring(0, 2) != "OK")
                            return null;
                        else
                            return lDSet;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the fetch and from the status check both end here as
                        // null.
                        DALException.SendException(ex);
                        return null;
                    }
        }
    }
}
