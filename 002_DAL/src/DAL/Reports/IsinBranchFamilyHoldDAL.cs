/*
 * Wraps the MainReport holding queries for the branch, family and ISIN views and returns each
 * result as a DataTable or DataSet, or null. Every public method builds a new MainReport, binds it
 * to the inherited currentDatabase, and passes the caller's filters. Where the query accepts it,
 * the method also passes the user's branch-login flag, login name and financial year. The library
 * reports its status through a ref or out string, and any status that fails the "OK" test returns
 * null. Any exception is first handed to DALException.SendException and then also returns null, so
 * callers must treat null as "no report" for both cases.
 */
using System;
using System.Data;
using TelraVio;
using Model.Reports;
using Model.Authentication; 
using BelmeRaAccess;

namespace DAL.Reports
{
    /// <summary>
    /// Declares no fields of its own. CurrUserObj and currentDatabase, which every method reads,
    /// are inherited from DALBase, and DALBase receives the user passed to the constructor.
    /// </summary>
    public sealed class IsinBranchFamilyHoldDAL : DALBase
    {
        public IsinBranchFamilyHoldDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public DataTable GetListForBranch(long vFirmnumber, DateTime vFromDate, string vBranchCode)
        {
            // Starts empty and is overwritten by the library's status text. The table is returned
            // only when the trimmed value is exactly "OK".
            string lErrorMessage = "";
            try
            {
                // A new MainReport is created on every call, and OraConnection is set in the
                // initializer before any query runs, so the library works over this DAL's
                // inherited connection.
                MainReport objMainReport = new MainReport() { OraConnection = currentDatabase };
                // The user's IsBranchLogin, LoginName and CFINANCIALYEAR follow the caller's firm,
                // date and branch in this positional order. IsBranchLogin is passed as it stands
                // here, while the letter DALs convert it to a bool.
                DataTable dtGetListForBranch = objMainReport.GetListForBranch(vFirmnumber, vFromDate, vBranchCode, CurrUserObj.IsBranchLogin,
                                                                            CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref lErrorMessage);
                // This is an exact comparison after trimming. A status of " OK " passes, but "OK:
                // 3 rows" or a lower-case "ok" returns null, unlike the two-character prefix test
                // used by the DataSet methods below.
                if (lErrorMessage.Trim() != "OK")
                {
                    return null;
                }
                return dtGetListForBranch;
            }
            catch (Exception ex)
            {
                // Exceptions raised by the query are reported and turned into null, so the caller
                // sees the same result as for a non-OK status.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Drill-down for one branch row. The parameter object supplies firm, date, branch, family,
        /// ISIN, holding-type description and market date, and the user's branch flag, login name
        /// and year are added after them.
        /// </summary>
        public DataTable GetDataForBranchClientholdingZoomquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string lErrorMessage = "";
            try
            {
                MainReport objMainReport = new MainReport() { OraConnection = currentDatabase };
                DataTable dtGetDataForFamilyHolding = objMainReport.GetDataForBranchClientholdingZoomquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE,
                                                                                                vIsinBranchFamilyHoldParamSC.CBRANCHCODE, vIsinBranchFamilyHoldParamSC.CFAMILYCODE, vIsinBranchFamilyHoldParamSC.CISINCODE,
                                                                                                vIsinBranchFamilyHoldParamSC.CHoldingtypeDescription, vIsinBranchFamilyHoldParamSC.DMARKETDATE, CurrUserObj.IsBranchLogin,
                                                                                                CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref lErrorMessage);
                if (lErrorMessage.Trim() != "OK")
                {
                    return null;
                }
                return dtGetDataForFamilyHolding;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Forwards the valuation, market date, exchange, sort order, ISNEWRATE and Type settings
        /// from the parameter object without checking them.
        /// </summary>
        public DataSet GetDataForBranchClientholdingquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string lErrorMessage = "";
            try
            {
                MainReport objMainReport = new MainReport() { OraConnection = currentDatabase };
                DataSet dsGetDataForFamilyHolding = objMainReport.GetDataForBranchClientholdingquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE,
                                                                                                vIsinBranchFamilyHoldParamSC.CFROMCODE, vIsinBranchFamilyHoldParamSC.UDSOTHERS, vIsinBranchFamilyHoldParamSC.IsDetails, vIsinBranchFamilyHoldParamSC.SHOWVALUATION,
                                                                                                vIsinBranchFamilyHoldParamSC.DMARKETDATE, vIsinBranchFamilyHoldParamSC.NCMBEXCHANGE, vIsinBranchFamilyHoldParamSC.NSORTORDER,
                                                                                                CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, vIsinBranchFamilyHoldParamSC.ISNEWRATE, vIsinBranchFamilyHoldParamSC.Type, ref lErrorMessage);
                // Only the first two characters are compared, so "OK" followed by any text counts
                // as success. A trimmed status with fewer than two characters, such as "E", makes
                // Substring throw ArgumentOutOfRangeException, and the catch turns that into a
                // SendException call and null.
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dsGetDataForFamilyHolding;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }


        /// <summary>
        /// Sends only firm, date, ISIN and client id, with no branch-login flag, login name or
        /// financial year. It shares that trait with GetListForIsinIPO.
        /// </summary>
        public DataTable GetListForBranchClientTranZoomquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string lErrorMessage = "";
            try
            {
                MainReport objMainReport = new MainReport() { OraConnection = currentDatabase };
                DataTable dtGetDataForFamilyHolding = objMainReport.GetListForBranchClientTranZoomquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE,
                                                                                                vIsinBranchFamilyHoldParamSC.CISINCODE,
                                                                                                vIsinBranchFamilyHoldParamSC.CCLIENTID,
                                                                                                ref lErrorMessage);
                if (lErrorMessage.Trim() != "OK")
                {
                    return null;
                }
                return dtGetDataForFamilyHolding;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Family counterpart of GetListForBranch, with the same exact "OK" test.
        /// </summary>
        public DataTable GetListForFamily(long vFirmnumber, DateTime vFromDate, string vFamilyCode)
        {
            string lErrorMessage = "";
            try
            {
                MainReport objMainReport = new MainReport() { OraConnection = currentDatabase };
                DataTable dtGetListForFamily = objMainReport.GetListForFamily(vFirmnumber, vFromDate, vFamilyCode, CurrUserObj.IsBranchLogin,
                                                                            CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref lErrorMessage);
                if (lErrorMessage.Trim() != "OK")
                {
                    return null;
                }
                return dtGetListForFamily;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// The range filters travel as pairs: ALPHA with from/to description, CODE with from/to
        /// code, and NONE. They are forwarded with UDSOTHERS and IsDetails, in the order the
        /// library signature expects.
        /// </summary>
        public DataSet GetDataForFamilyClientholdingquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string lErrorMessage = "";
            try
            {
                MainReport objMainReport = new MainReport() { OraConnection = currentDatabase };
                DataSet dsGetDataForFamilyHolding = objMainReport.GetDataForFamilyClientholdingquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE,
                                                                                                vIsinBranchFamilyHoldParamSC.ALPHA, vIsinBranchFamilyHoldParamSC.CFROMDESC, vIsinBranchFamilyHoldParamSC.CTODESC,
                                                                                                vIsinBranchFamilyHoldParamSC.CODE, vIsinBranchFamilyHoldParamSC.CFROMCODE, vIsinBranchFamilyHoldParamSC.CTOCODE, vIsinBranchFamilyHoldParamSC.NONE,
                                                                                                vIsinBranchFamilyHoldParamSC.UDSOTHERS, vIsinBranchFamilyHoldParamSC.IsDetails, vIsinBranchFamilyHoldParamSC.SHOWVALUATION,
                                                                                                vIsinBranchFamilyHoldParamSC.DMARKETDATE, vIsinBranchFamilyHoldParamSC.NCMBEXCHANGE, vIsinBranchFamilyHoldParamSC.NSORTORDER,
                                                                                                CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, vIsinBranchFamilyHoldParamSC.ISNEWRATE, vIsinBranchFamilyHoldParamSC.Type, ref lErrorMessage);
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dsGetDataForFamilyHolding;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Adds IsIPOHold, branch, group and family range to the family filters.
        /// p_bShowPledgeeHolding sits after the financial year and before ISNEWRATE, so the
        /// arguments cannot simply be reordered to match the other queries.
        /// </summary>
        public DataSet GetDataForIsinClientholdingquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string lErrorMessage = "";
            try
            {
                MainReport objMainReport = new MainReport() { OraConnection = currentDatabase };
                DataSet dsGetDataForFamilyHolding = objMainReport.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE,
                                                                                                vIsinBranchFamilyHoldParamSC.IsIPOHold, vIsinBranchFamilyHoldParamSC.CBRANCHCODE,
                                                                                                vIsinBranchFamilyHoldParamSC.CGROUPCODE, vIsinBranchFamilyHoldParamSC.CFROMFAMILYCODE, vIsinBranchFamilyHoldParamSC.CTOFAMILYCODE,
                                                                                                vIsinBranchFamilyHoldParamSC.ALPHA, vIsinBranchFamilyHoldParamSC.CFROMDESC, vIsinBranchFamilyHoldParamSC.CTODESC,
                                                                                                vIsinBranchFamilyHoldParamSC.CODE, vIsinBranchFamilyHoldParamSC.CFROMCODE, vIsinBranchFamilyHoldParamSC.CTOCODE, vIsinBranchFamilyHoldParamSC.NONE,
                                                                                                vIsinBranchFamilyHoldParamSC.UDSOTHERS, vIsinBranchFamilyHoldParamSC.SHOWVALUATION,
                                                                                                vIsinBranchFamilyHoldParamSC.DMARKETDATE, vIsinBranchFamilyHoldParamSC.NCMBEXCHANGE, vIsinBranchFamilyHoldParamSC.NSORTORDER,
                                                                                                CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, vIsinBranchFamilyHoldParamSC.p_bShowPledgeeHolding,
                                                                                                vIsinBranchFamilyHoldParamSC.ISNEWRATE, vIsinBranchFamilyHoldParamSC.Type, ref lErrorMessage);
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dsGetDataForFamilyHolding;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns a DataTable but uses the prefix status test, so a status such as "OK 12" still
        /// returns the table.
        /// </summary>
        public DataTable GetListForIsin(long vFirmnumber, DateTime vFromDate, string vIsinCode, string vBranchCode, string vFromFamilyCode, string vToFamilyCode)
        {
            string lErrorMessage = "";
            try
            {
                MainReport objMainReport = new MainReport() { OraConnection = currentDatabase };
                DataTable dtGetListForIsin = objMainReport.GetListForIsin(
                        vFirmnumber, vFromDate, vIsinCode, vBranchCode, vFromFamilyCode, vToFamilyCode,
                        CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref lErrorMessage);
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dtGetListForIsin;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Passes no user context. The status arrives through an out parameter, so the library must
        /// assign it before returning.
        /// </summary>
        public DataTable GetListForIsinIPO(long vFirmnumber, DateTime vFromDate, string vIsinCode, string vBranchCode, string vFromFamilyCode, string vToFamilyCode)
        {
            string lErrorMessage = "";
            try
            {
                MainReport objMainReport = new MainReport();
                // Setting OraConnection as a separate statement has the same effect as the
                // initializer used in the other methods.
                objMainReport.OraConnection = currentDatabase;
                DataTable dtGetListForIsin = objMainReport.GetListForIsinIPO(
                        vFirmnumber, vFromDate, vIsinCode, vBranchCode, vFromFamilyCode, vToFamilyCode, out lErrorMessage);
                // An exact match is needed here, not the prefix test used by GetListForIsin.
                if (lErrorMessage.Trim() != "OK")
                {
                    return null;
                }

                return dtGetListForIsin;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Appends one timestamped line to a daily log file. lcExchange is a prefix for the line
        /// and lcFileCode becomes part of the file name.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string lcPath, lcString;
            System.IO.FileStream lsrFile;
            System.IO.StreamWriter lswFile;
            // The line reads exchange text, then "Date : " with dd/MM/yyyy, then " Time : " with
            // hh:mm:ss in 12-hour form, then " Message : " and the text.
            lcString = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage;
            // The file is BaseDirectory plus \log\Err\MessageLog, then lcFileCode, then an 8-digit
            // day-month-year stamp and .log. For example, code "A" gives MessageLogA followed by
            // the stamp, so each code and day gets its own file.
            lcPath = System.AppDomain.CurrentDomain.BaseDirectory + "\\log\\Err\\MessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";

            // FileMode.Append creates the file if needed and writes at its end, and
            // FileShare.ReadWrite lets other handles open it at the same time. If the log\Err
            // folder is absent, File.Open throws DirectoryNotFoundException.
            lsrFile = (System.IO.FileStream)(System.IO.File.Open(lcPath, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite));
            // Disposing the StreamWriter also closes the FileStream beneath it, so the handle is
            // released even if WriteLine throws.
            using(lswFile = new System.IO.StreamWriter(lsrFile)){
                lswFile.WriteLine(lcString);
                lswFile.Close();
            }
        }
    }

}
