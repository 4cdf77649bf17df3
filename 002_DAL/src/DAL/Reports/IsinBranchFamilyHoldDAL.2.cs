/*
 * Serves the ISIN, branch and family holding reports. Each method creates a TelraVio MainReport,
 * points it at the inherited currentDatabase connection, forwards arguments and hands back the
 * result. Most calls also pass the current user's branch-login flag, login name and financial
 * year. The methods share no state. The four GetListFor... methods take plain arguments, the rest
 * take an IsinBranchFamilyHoldParamSC, and the three Clientholdingquery methods return a DataSet.
 * Each method reports failure as null, both for a non-OK error message and after passing an
 * exception to DALException.SendException.
 */
using System;
using BelmeRa.Model.Authentication;
using System.Data;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed class IsinBranchFamilyHoldDAL : DALBase
    {
        public IsinBranchFamilyHoldDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }

        /// <summary>
        /// Returns the list for one branch as of vFromDate. Unlike the prefix check used elsewhere,
        /// success here needs the trimmed message to equal "OK" exactly. "OK" passes, but a message
        /// such as "OK 5 rows" returns null.
        /// </summary>
        public DataTable GetListForBranch(long vFirmnumber, DateTime vFromDate, string vBranchCode)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                // IsBranchLogin is forwarded unconverted, and LoginName comes before
                // CFINANCIALYEAR in these calls. The freeze and minor reports pass those two the
                // other way round, so keep each call's order as it stands.
                DataTable vdtbl_ReturnValue = vMainReport.GetListForBranch(vFirmnumber, vFromDate, vBranchCode, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vErrMessage, false);
                if (vErrMessage.Trim() != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Zoom query for one branch, family, ISIN and holding-type description at a market date.
        /// It uses the exact "OK" check and returns null on any other message.
        /// </summary>
        public DataTable GetDataForBranchClientholdingZoomquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                DataTable vdtbl_ReturnValue = vMainReport.GetDataForBranchClientholdingZoomquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE, vIsinBranchFamilyHoldParamSC.CBRANCHCODE, vIsinBranchFamilyHoldParamSC.CFAMILYCODE, vIsinBranchFamilyHoldParamSC.CISINCODE, vIsinBranchFamilyHoldParamSC.CHoldingtypeDescription, vIsinBranchFamilyHoldParamSC.DMARKETDATE, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vErrMessage, false);
                if (vErrMessage.Trim() != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns holding data for the branch selection as a DataSet, which can hold several
        /// result tables. The filter comes from CFROMCODE and UDSOTHERS, not CBRANCHCODE. ISNEWRATE
        /// and Type follow the user fields, and success uses the two-character "OK" prefix check.
        /// </summary>
        public DataSet GetDataForBranchClientholdingquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                DataSet vdos_ReturnValue = vMainReport.GetDataForBranchClientholdingquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE, vIsinBranchFamilyHoldParamSC.CFROMCODE, vIsinBranchFamilyHoldParamSC.UDSOTHERS, vIsinBranchFamilyHoldParamSC.IsDetails, vIsinBranchFamilyHoldParamSC.SHOWVALUATION, vIsinBranchFamilyHoldParamSC.DMARKETDATE, vIsinBranchFamilyHoldParamSC.NCMBEXCHANGE, vIsinBranchFamilyHoldParamSC.NSORTORDER, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, vIsinBranchFamilyHoldParamSC.ISNEWRATE, vIsinBranchFamilyHoldParamSC.Type, ref vErrMessage, false);
                if (vErrMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdos_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        /// <summary>
        /// Transaction zoom for one client and ISIN as of DFROMDATE. It forwards no user fields,
        /// only the four filter values, and requires the trimmed message to be exactly "OK".
        /// </summary>
        public DataTable GetListForBranchClientTranZoomquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                DataTable vdtbl_ReturnValue = vMainReport.GetListForBranchClientTranZoomquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE, vIsinBranchFamilyHoldParamSC.CISINCODE, vIsinBranchFamilyHoldParamSC.CCLIENTID, ref vErrMessage, false);
                if (vErrMessage.Trim() != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Family counterpart of GetListForBranch, keyed by vFamilyCode. It uses the same exact
        /// "OK" check and returns null on failure.
        /// </summary>
        public DataTable GetListForFamily(long vFirmnumber, DateTime vFromDate, string vFamilyCode)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                DataTable vdtbl_ReturnValue = vMainReport.GetListForFamily(vFirmnumber, vFromDate, vFamilyCode, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vErrMessage, false);
                if (vErrMessage.Trim() != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns family holding data. Beyond the branch query's fields, it forwards the ALPHA,
        /// CODE and NONE selectors with from/to description and code bounds. It uses the
        /// two-character prefix check.
        /// </summary>
        public DataSet GetDataForFamilyClientholdingquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                DataSet vdos_ReturnValue = vMainReport.GetDataForFamilyClientholdingquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE, vIsinBranchFamilyHoldParamSC.ALPHA, vIsinBranchFamilyHoldParamSC.CFROMDESC, vIsinBranchFamilyHoldParamSC.CTODESC, vIsinBranchFamilyHoldParamSC.CODE, vIsinBranchFamilyHoldParamSC.CFROMCODE, vIsinBranchFamilyHoldParamSC.CTOCODE, vIsinBranchFamilyHoldParamSC.NONE, vIsinBranchFamilyHoldParamSC.UDSOTHERS, vIsinBranchFamilyHoldParamSC.IsDetails, vIsinBranchFamilyHoldParamSC.SHOWVALUATION, vIsinBranchFamilyHoldParamSC.DMARKETDATE, vIsinBranchFamilyHoldParamSC.NCMBEXCHANGE, vIsinBranchFamilyHoldParamSC.NSORTORDER, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, vIsinBranchFamilyHoldParamSC.ISNEWRATE, vIsinBranchFamilyHoldParamSC.Type, ref vErrMessage, false);
                if (vErrMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdos_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        /// <summary>
        /// ISIN holding query with the widest argument list: IPO flag, branch, group, family range,
        /// name and code ranges, valuation, exchange and sort order. p_bShowPledgeeHolding sits
        /// between the user fields and ISNEWRATE. It uses the prefix check and returns null on
        /// failure.
        /// </summary>
        public DataSet GetDataForIsinClientholdingquery(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                DataSet vdos_ReturnValue = vMainReport.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC.NFIRMNUMBER, vIsinBranchFamilyHoldParamSC.DFROMDATE, vIsinBranchFamilyHoldParamSC.IsIPOHold, vIsinBranchFamilyHoldParamSC.CBRANCHCODE, vIsinBranchFamilyHoldParamSC.CGROUPCODE, vIsinBranchFamilyHoldParamSC.CFROMFAMILYCODE, vIsinBranchFamilyHoldParamSC.CTOFAMILYCODE, vIsinBranchFamilyHoldParamSC.ALPHA, vIsinBranchFamilyHoldParamSC.CFROMDESC, vIsinBranchFamilyHoldParamSC.CTODESC, vIsinBranchFamilyHoldParamSC.CODE, vIsinBranchFamilyHoldParamSC.CFROMCODE, vIsinBranchFamilyHoldParamSC.CTOCODE, vIsinBranchFamilyHoldParamSC.NONE, vIsinBranchFamilyHoldParamSC.UDSOTHERS, vIsinBranchFamilyHoldParamSC.SHOWVALUATION, vIsinBranchFamilyHoldParamSC.DMARKETDATE, vIsinBranchFamilyHoldParamSC.NCMBEXCHANGE, vIsinBranchFamilyHoldParamSC.NSORTORDER, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, vIsinBranchFamilyHoldParamSC.p_bShowPledgeeHolding, vIsinBranchFamilyHoldParamSC.ISNEWRATE, vIsinBranchFamilyHoldParamSC.Type, ref vErrMessage, false);
                if (vErrMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdos_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the list for an ISIN, narrowed by branch and a from/to family code range. Unlike
        /// the other GetListFor... methods it uses the two-character prefix check, so trailing text
        /// after "OK" still counts as success.
        /// </summary>
        public DataTable GetListForIsin(long vFirmnumber, DateTime vFromDate, string vIsinCode, string vBranchCode, string vFromFamilyCode, string vToFamilyCode)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                DataTable vdtbl_ReturnValue = vMainReport.GetListForIsin(vFirmnumber, vFromDate, vIsinCode, vBranchCode, vFromFamilyCode, vToFamilyCode, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref vErrMessage, false);
                if (vErrMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// IPO variant of GetListForIsin with the same arguments. It forwards no user fields,
        /// passes true as the last argument where GetListForIsin passes false, and requires the
        /// trimmed message to be exactly "OK".
        /// </summary>
        public DataTable GetListForIsinIPO(long vFirmnumber, DateTime vFromDate, string vIsinCode, string vBranchCode, string vFromFamilyCode, string vToFamilyCode)
        {
            string vErrMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                DataTable vdtbl_ReturnValue = vMainReport.GetListForIsinIPO(vFirmnumber, vFromDate, vIsinCode, vBranchCode, vFromFamilyCode, vToFamilyCode, ref vErrMessage, true);
                if (vErrMessage.Trim() != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
