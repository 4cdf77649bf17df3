/*
 * Retrieves suspicious-transaction rows for a firm through InspectionRptConnection. The filters
 * are date range, branch, group and family-code range, together with the user's branch flag,
 * financial year and login name. A status text that does not start with "OK" yields null. Any
 * exception also yields null, after DALException.SendException handles it.
 */
using System;
using Model;
using Model.InspectionReports;
using DAL;
using System.Data;
using TelraVio;
using BelmeRaAccess;



namespace BelmeRa.DAL.InspectionReports
{
   public sealed class ReportFIUTransactionDAL:DALBase
    {
        public ReportFIUTransactionDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public DataTable GetDataReportFIUTransaction(RptFIUTransactionSC vRptFIUTransactionSC)
        {
            
             string lcErrmsg="";
                  try
                  {

                  InspectionRptConnection connRpt = new InspectionRptConnection();
                  connRpt.OraConnection = currentDatabase;
                  // Unlike the other inspection DALs, this one passes the firm number as it
                  // stands, without Convert.ToInt32.
                  DataTable getInspectionDetails = connRpt.GetDataForFiudata(vRptFIUTransactionSC.NFIRMNUMBER,vRptFIUTransactionSC.DFROMDATE, vRptFIUTransactionSC.DTODATE,vRptFIUTransactionSC.CBRANCHCODE,  vRptFIUTransactionSC.CGROUPCODE,  vRptFIUTransactionSC.CFROMFAMILYCODE, vRptFIUTransactionSC.CTOFAMILYCODE,CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lcErrmsg, true);

                  if (lcErrmsg.Trim().Substring(0, 2) != "OK") { return null; }
                  return getInspectionDetails;

                  }
                  catch (Exception e)
                  {
                      DALException.SendException(e);
                      return null;
                  }

             
             }
    }
}
