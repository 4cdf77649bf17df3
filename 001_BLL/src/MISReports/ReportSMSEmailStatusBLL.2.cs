/*
 * Builds the MIS reports on SMS and e-mail delivery status and the lookup lists for the SMS status
 * screen. GetDataForSMSEmailReport picks a DAL query and a row mapper from the request's window
 * type, puts the mapped list in a ListContainer, and picks the serializer from the requested
 * output type. The four private Fill methods each turn every DataTable row into one model object
 * by column name through BLLConverter, and return null for an empty table. The current user given
 * to the constructor is kept and handed to every DAL object the class creates.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;

#endregion

namespace BLL.MISReports
{
    /// <summary>
    /// One instance serves one user; the only state is that user, set once in the constructor, so
    /// calls on the same instance do not affect each other.
    /// </summary>
    public sealed class ReportSMSEmailStatusBLL
    {
        #region Private Members

        /// <summary>
        /// Passed to each ReportSMSEmailStatusDAL built by the public methods, so every query runs
        /// in this user's context.
        /// </summary>
        private UserSC CurrUserObj { get; set; }


        #endregion

        #region Constructor
        public ReportSMSEmailStatusBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

        #endregion

        /// <summary>
        /// Four window types are handled, in pairs that share work: SMSStatusReport and
        /// EmailTranStatusReport use different queries but the same SMS row mapper, while
        /// EmailStatusReport and BranchFamilyEmailStatusReport use the same e-mail query but
        /// different mappers. In each branch the no-data check runs before the rows are mapped and
        /// added to the container.
        /// </summary>
        public ServiceResponse GetDataForSMSEmailReport(ReportSMSEmailStatusParamSC vReportSMSEmailStatusParamSC) 
        {
            DataTable Mdt = null;
            ListContainer lstContainer = new ListContainer();
            // Each branch fills only the one or two lists it needs; the others stay null, which
            // the later null checks depend on.
            List<ReportClientEmailStatusSC> lstReportClientEmailStatusSC = null;
            List<ReportBranchEmailStatusSC> lstReportBranchEmailStatusSC = null;
            List<ReportFamilyEmailStatusSC> lstReportFamilyEmailStatusSC = null;
            List<ReportSMSStatusSC> lstReportSMSStatusSC = null;
            DAL.MISReport.ReportSMSEmailStatusDAL ReportSMSEmailStatusDALobj = new DAL.MISReport.ReportSMSEmailStatusDAL(CurrUserObj);
            
            if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowType.SMSStatusReport) 
            {
                Mdt = ReportSMSEmailStatusDALobj.GetDataForSMSSTATUS(vReportSMSEmailStatusParamSC);
                // A missing table and a table with zero rows both end in the same no-data message,
                // before any mapping is done.
                if (Mdt == null || Mdt.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                lstReportSMSStatusSC = FillReportSMSStatusSC(Mdt);
                lstContainer.Add(lstReportSMSStatusSC);
                // For structuredplain and structuredxml the container goes through
                // SerializationHelper into DataStream and the method returns here; every other
                // output type falls through to BLLCompressor at the end.
                if (vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == ReportOutputType.structuredplain || vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == ReportOutputType.structuredxml)
                {
                    // The mapper returns null only when the table has no rows, so this test is a
                    // second no-data check on the structured path.
                    if (lstReportSMSStatusSC == null)
                    {
                        DAL.DALException.SendMessage("No Data found for this criteria.");
                    }
                    ServiceResponse objServiceResponse = new ServiceResponse
                    {
                        DataStream = SerializationHelper.Serialize(lstContainer)
                    };
                    return objServiceResponse;
                }
            }
            else if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowType.EmailTranStatusReport)
            {
                // The same SMS mapper is used, so the transaction e-mail query must return the SMS
                // column set (CCLIENTBOID, DSENDONDATE, CSMSSENDTONUMBER and so on).
                Mdt = ReportSMSEmailStatusDALobj.GetDataForEmailTranSTATUS(vReportSMSEmailStatusParamSC);
                if (Mdt == null || Mdt.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                lstReportSMSStatusSC = FillReportSMSStatusSC(Mdt);
                lstContainer.Add(lstReportSMSStatusSC);
                if (vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == ReportOutputType.structuredplain || vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == ReportOutputType.structuredxml)
                {
                    if (lstReportSMSStatusSC == null)
                    {
                        DAL.DALException.SendMessage("No Data found for this criteria.");
                    }
                    ServiceResponse objServiceResponse = new ServiceResponse
                    {
                        DataStream = SerializationHelper.Serialize(lstContainer)
                    };
                    return objServiceResponse;
                }
            }
            else if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowType.EmailStatusReport)
            {
                // Client-level e-mail rows, including client name and BO id along with the branch
                // columns.
                Mdt = ReportSMSEmailStatusDALobj.GetDataForEMAILSTATUS(vReportSMSEmailStatusParamSC);
                if (Mdt == null || Mdt.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                lstReportClientEmailStatusSC = FillReportClientEmailStatusSC(Mdt);
                lstContainer.Add(lstReportClientEmailStatusSC);
                if (vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == ReportOutputType.structuredplain || vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == ReportOutputType.structuredxml)
                {
                    if (lstReportClientEmailStatusSC == null)
                    {
                        DAL.DALException.SendMessage("No Data found for this criteria.");
                    }
                    ServiceResponse objServiceResponse = new ServiceResponse
                    {
                        DataStream = SerializationHelper.Serialize(lstContainer)
                    };
                    return objServiceResponse;
                }
            }
            else if (vReportSMSEmailStatusParamSC.CurrWindowType == WindowType.BranchFamilyEmailStatusReport)
            {
                // This branch runs the same query as EmailStatusReport; only the mapper applied to
                // the rows differs.
                Mdt = ReportSMSEmailStatusDALobj.GetDataForEMAILSTATUS(vReportSMSEmailStatusParamSC);
                if (Mdt == null || Mdt.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                // Exact, case-sensitive string match: "Branch" selects the branch mapper, and any
                // other value, "branch" or null included, selects the family mapper.
                if (vReportSMSEmailStatusParamSC.CCLIENTSTATUS == "Branch")
                {
                    lstReportBranchEmailStatusSC = FillReportBrEmailStatusSC(Mdt);
                    lstContainer.Add(lstReportBranchEmailStatusSC);
                }
                else
                {
                    lstReportFamilyEmailStatusSC = FillReportFmEmailStatusSC(Mdt);
                    lstContainer.Add(lstReportFamilyEmailStatusSC);
                }
             
                if (vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == ReportOutputType.structuredplain || vReportSMSEmailStatusParamSC.REPORTOUTPUTTYPE == ReportOutputType.structuredxml)
                {
                    // Only one of the two lists is assigned above, so the no-data message is sent
                    // only when both are still null.
                    if (lstReportBranchEmailStatusSC == null && lstReportFamilyEmailStatusSC == null)
                    {
                        DAL.DALException.SendMessage("No Data found for this criteria.");
                    }
                    ServiceResponse objServiceResponse = new ServiceResponse
                    {
                        DataStream = SerializationHelper.Serialize(lstContainer)
                    };
                    return objServiceResponse;
                }
            }
            // Reached for non-structured output types, and for any window type none of the
            // branches handles, in which case an empty container is compressed.
            return BLLCompressor.Serialize(ref lstContainer);
        }

        /// <summary>
        /// Fills the two drop-downs of the SMS status screen from a single DAL call for the given
        /// firm number. The data set must contain tables named "DPTable" and "SMSTable".
        /// </summary>
        public ServiceResponse GetListForDPSMSSTATUS(int vFirmnumber)
        {
            ServiceResponse objServiceResponse;
            ListContainer lstContainer = new ListContainer() { AllowIndexing = true };
            DAL.MISReport.ReportSMSEmailStatusDAL ReportSMSEmailStatusDALobj = new DAL.MISReport.ReportSMSEmailStatusDAL(CurrUserObj);
            DataSet dsComboBoxMasters = ReportSMSEmailStatusDALobj.GetListForDPSMSSTATUS(vFirmnumber);

            // Each source is built from the named table, with the description column and the code
            // column in the order FillComboBoxSource takes them.
            ComboBoxSource cmbComboBoxSource = BLLHelper.FillComboBoxSource(dsComboBoxMasters.Tables["DPTable"], "cdpstatusdescription", "cdpstatus");
            // Stored under the key "StatusDescription"; the SMS output types go under "SMSType",
            // so callers can look both up by name in the one container.
            lstContainer.Add("StatusDescription", cmbComboBoxSource);
            cmbComboBoxSource = BLLHelper.FillComboBoxSource(dsComboBoxMasters.Tables["SMSTable"], "csmsoutputdesc", "Nsmsoutputtype");
            lstContainer.Add("SMSType", cmbComboBoxSource);

            objServiceResponse = BLLCompressor.Serialize(ref lstContainer);
            return objServiceResponse;
        }

        /// <summary>
        /// Maps each row to one client e-mail status item. A table with no rows gives null, not an
        /// empty list, which the null checks in GetDataForSMSEmailReport rely on.
        /// </summary>
        private List<ReportClientEmailStatusSC> FillReportClientEmailStatusSC(DataTable vDataTable)
        {
            List<ReportClientEmailStatusSC> lstReportClientEmailStatusSC = null;

            if (vDataTable.Rows.Count == 0) return null;

            lstReportClientEmailStatusSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportClientEmailStatusSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                DMAILERDATE = BLLConverter.GetDateTime(dr, "DMAILERDATE"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CSENDER = BLLConverter.GetString(dr, "CSENDER"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                NREPORTCODE = BLLConverter.GetInt32(dr, "NREPORTCODE"),
                CREPORTNAME = BLLConverter.GetString(dr, "CREPORTNAME"),
                CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                CENTRYID = BLLConverter.GetString(dr, "CENTRYID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE")
            }).ToList();
            return lstReportClientEmailStatusSC;
        }

        /// <summary>
        /// Branch view of the same e-mail rows: it reads CBRANCHCODE and CBRANCHNAME and has no
        /// client columns. Zero rows give null.
        /// </summary>
        private List<ReportBranchEmailStatusSC> FillReportBrEmailStatusSC(DataTable vDataTable)
        {
            List<ReportBranchEmailStatusSC> lstReportBranchEmailStatusSC = null;

            if (vDataTable.Rows.Count == 0) return null;

            lstReportBranchEmailStatusSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportBranchEmailStatusSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                DMAILERDATE = BLLConverter.GetDateTime(dr, "DMAILERDATE"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CSENDER = BLLConverter.GetString(dr, "CSENDER"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CREPORTNAME = BLLConverter.GetString(dr, "CREPORTNAME"),
                CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                CENTRYID = BLLConverter.GetString(dr, "CENTRYID"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME")
            }).ToList();
            return lstReportBranchEmailStatusSC;
        }
        /// <summary>
        /// Family view of the same e-mail rows: it reads CFAMILYCODE and CFAMILYNAME in place of
        /// the branch columns. Zero rows give null.
        /// </summary>
        private List<ReportFamilyEmailStatusSC> FillReportFmEmailStatusSC(DataTable vDataTable)
        {
            List<ReportFamilyEmailStatusSC> lstReportFamilyEmailStatusSC = null;

            if (vDataTable.Rows.Count == 0) return null;

            lstReportFamilyEmailStatusSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportFamilyEmailStatusSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                DMAILERDATE = BLLConverter.GetDateTime(dr, "DMAILERDATE"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CSENDER = BLLConverter.GetString(dr, "CSENDER"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CREPORTNAME = BLLConverter.GetString(dr, "CREPORTNAME"),
                CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                CENTRYID = BLLConverter.GetString(dr, "CENTRYID"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME")
            }).ToList();
            return lstReportFamilyEmailStatusSC;
        }

        /// <summary>
        /// Maps each SMS row, and also the transaction e-mail rows, to one item. DSENDONDATE is
        /// read twice: once as the full date and once formatted "h:mm:ss tt" for CTIME, so a send
        /// time of 14:05:09 gives "2:05:09 PM", with the AM/PM designator taken from the current
        /// culture. Zero rows give null.
        /// </summary>
        private List<ReportSMSStatusSC> FillReportSMSStatusSC(DataTable vDataTable)
        {
            List<ReportSMSStatusSC> lstReportSMSStatusSC = null;

            if (vDataTable.Rows.Count == 0) return null;

            lstReportSMSStatusSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportSMSStatusSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CTIME = BLLConverter.GetDateTime(dr, "DSENDONDATE").ToString("h:mm:ss tt"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                DSENDONDATE = Convert.ToDateTime(BLLConverter.GetDateTime(dr, "DSENDONDATE")),
                CSMSSENDTONUMBER = BLLConverter.GetString(dr, "CSMSSENDTONUMBER"),
                CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                CSENDBYUSER = BLLConverter.GetString(dr, "CSENDBYUSER"),
                CSERIALNO = BLLConverter.GetString(dr, "CSERIALNO"),
                CMESSAGEDESCRIPTION = BLLConverter.GetString(dr, "CMESSAGEDESCRIPTION"),
                CRETURNMESSAGE = BLLConverter.GetString(dr, "CRETURNMESSAGE"),
                NSMSPROVIDER = BLLConverter.GetInt32(dr, "NSMSPROVIDER"),
                NRETURNSTATUS = BLLConverter.GetInt32(dr, "NRETURNSTATUS")
            }).ToList();
            return lstReportSMSStatusSC;
        }
    }
}
