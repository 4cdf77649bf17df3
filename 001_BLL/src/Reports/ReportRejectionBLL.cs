/*
 * Builds rejection report data for the signed-in user. One method returns the rejection categories
 * as a combo box source. The other runs the rejection query and maps each row to a record type
 * picked by the chosen option. Both create a ReportRejectionDAL with the stored user, pass a null
 * or empty table to DAL.DALException.SendMessage, put one result into a ListContainer and return
 * it serialised by BLLCompressor. Before the query runs, the branch flag, login name and financial
 * year are copied from the user into the parameter object, so the caller's values for those fields
 * are overwritten.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BLL;
using Model;
using Model.Authentication;
using Model.Reports;
using DAL.Reports;

namespace BLL.Reports
{
    /// <summary>
    /// Keeps no state besides the user; each call builds its own DAL object and its own container.
    /// </summary>
    public sealed class ReportRejectionBLL
    {
        /// <summary>
        /// The user is handed to every DAL object this class creates and supplies the login name,
        /// branch flag and financial year for the report parameters.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Stores the user as given; every later call reads this same object.
        /// </summary>
        public ReportRejectionBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Lists the rejection options as a combo box source built from the ccatdesc and cdesc
        /// columns of the DAL table.
        /// </summary>
        public ServiceResponse GetListForRejectionOption()
        {
            ServiceResponse srReportReturn = new ServiceResponse();
            DataTable dtblReport = null;
            ListContainer LstCont = new ListContainer();

            dtblReport = new ReportRejectionDAL(CurrUserObj).GetListForRejectionOption();
            // A null or empty table goes to DAL.DALException.SendMessage with the no-data text
            // before the combo box is built.
            if (dtblReport == null || dtblReport.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            // The column names are passed as plain strings, so they must match the columns the DAL
            // query returns.
            ComboBoxSource cbs = BLLHelper.FillComboBoxSource(dtblReport, "ccatdesc", "cdesc");
            LstCont.Add(cbs);
            // The container holds exactly one entry, the combo box source.
            srReportReturn = BLLCompressor.Serialize(ref LstCont);
            return srReportReturn;
        }

        /// <summary>
        /// Runs the rejection query for the given filters and returns the rows as typed records.
        /// The record type depends on CREJECTIONOPTION and NINSTYPE, so the caller must know which
        /// list type to expect when it unpacks the response.
        /// </summary>
        public ServiceResponse GetDataForRejectionReport(RejectionReportParamSC vRejectionReportParamSC)
        {
            ServiceResponse srReportReturn = new ServiceResponse();
            DataTable dtblReport = null;
            ListContainer LstCont = new ListContainer();

            // Only an exact, case-sensitive "Y" sets IsBranchLogin to true; "N", "y", an empty
            // string or null all give false. For example, "Y" maps to 1, and 1 == 1 gives true.
            vRejectionReportParamSC.IsBranchLogin = (CurrUserObj.IsBranchLogin == "Y" ? 1 : 0) == 1 ? true : false;
            // Login name and financial year come from the session user and replace whatever the
            // caller put in these fields, so the query runs for the current user's year.
            vRejectionReportParamSC.UserName = CurrUserObj.LoginName;
            vRejectionReportParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;

            // The parameter object reaches the DAL only after the three fields above are set;
            // calling the DAL earlier would send the caller's values instead.
            dtblReport = new ReportRejectionDAL(CurrUserObj).GetDataForRejectionReport(vRejectionReportParamSC);
            if (dtblReport == null || dtblReport.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            // The option string and instruction type are passed separately so the mapper can fall
            // back to the instruction layout when the option names none of the fixed rejection
            // kinds.
            IList lstRejSC = FillRejectionReportSC(dtblReport, vRejectionReportParamSC.CREJECTIONOPTION, vRejectionReportParamSC.NINSTYPE);
            LstCont.Add(lstRejSC);
            srReportReturn = BLLCompressor.Serialize(ref LstCont);
            return srReportReturn;
        }

        /// <summary>
        /// Maps every row to one record type, chosen by comparing vOption with fixed names using
        /// exact, case-sensitive equality. The names are tested first, and NINStOption only when
        /// none of them matches. Option "Pledge Rejection" with NINStOption 2 gives
        /// PledgeRejectionSC records, while an unlisted option with NINStOption 2 gives
        /// InstRejectionSC records. An empty table, or an unlisted option with NINStOption zero or
        /// negative, returns null.
        /// </summary>
        private IList FillRejectionReportSC(DataTable vDataTable, string vOption, int NINStOption)
        {
            if (vDataTable.Rows.Count == 0) return null;
            else if (vOption == "Bo Rejection")
            {
                // BO rejection rows map only firm, dates, transaction, client and rejection
                // fields; no entry date, ISIN or quantity is read, so the query for this option
                // need not return those columns.
                List<BoRejectionSC> lstReports = null;

                // ToList runs the query at once, so every row is converted before the method
                // returns.
                lstReports = (from dr in vDataTable.Rows.Cast<DataRow>()
                              select new BoRejectionSC()
                              {
                                  NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                  DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                                  NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                  CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                  CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                  NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                                  CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                                  CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                  CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY")
                              }).ToList<BoRejectionSC>();
                return lstReports;
            }
            else if (vOption == "Demat Rejection")
            {
                // Demat records add entry date, DRF number, ISIN and quantity to the BO fields;
                // quantity is read as a double, not an integer.
                List<DematRejectionSC> lstDemats = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                    select new DematRejectionSC()
                                                    {
                                                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                        DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                                                        DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                                        NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                        NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                        NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                                                        CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                                                        CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                                        CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY")
                                                    }).ToList<DematRejectionSC>();
                return lstDemats;
            }
            else if (vOption == "Destat Rejection")
            {
                // The Destat layout reads the same columns as Demat; the two options differ only
                // in the record type produced.
                List<DestatRejectionSC> lstDestats = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                      select new DestatRejectionSC()
                                                    {
                                                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                        DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                                                        DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                        NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                        NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                        NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                                                        CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                                                        CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                                        CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY")
                                                    }).ToList<DestatRejectionSC>();
                return lstDestats;
            }
            else if (vOption == "Remat Rejection")
            {
                // Remat rows take their reference number from CRRFNUMBER instead of CDRFNUMBER;
                // the other columns match the Demat layout.
                List<RematRejectionSC> lstRemats = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                      select new RematRejectionSC()
                                                      {
                                                          NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                          DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                                                          DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                                          CRRFNUMBER = BLLConverter.GetString(dr, "CRRFNUMBER"),
                                                          CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                          CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                          NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                                          CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                          CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                          NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                          NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                                                          CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                                                          CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                                          CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY")
                                                      }).ToList<RematRejectionSC>();
                return lstRemats;
            }
            else if (vOption == "Restat Rejection")
            {
                // Restat rows read their reference number from CMFRRFNUMBER; everything else
                // follows the Demat layout.
                List<RestatRejectionSC> lstRestat = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                    select new RestatRejectionSC()
                                                    {
                                                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                        DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                                                        DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                                        CMFRRFNUMBER = BLLConverter.GetString(dr, "CMFRRFNUMBER"),
                                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                        NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                        NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                        NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                                                        CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                                                        CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                                        CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY")
                                                    }).ToList<RestatRejectionSC>();
                return lstRestat;
            }
            else if (vOption == "Pledge Rejection")
            {
                // Pledge rows read their reference number from CPRFNUMBER; everything else follows
                // the Demat layout.
                List<PledgeRejectionSC> lstPledge = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                     select new PledgeRejectionSC()
                                                     {
                                                         NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                         DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                                                         DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                                         CPRFNUMBER = BLLConverter.GetString(dr, "CPRFNUMBER"),
                                                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                         CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                         NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                         NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                         NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                                                         CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                                                         CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                                         CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY")
                                                     }).ToList<PledgeRejectionSC>();
                return lstPledge;
            }
            else if (NINStOption > 0)
            {
                // Instruction rejections use their own layout: execution date, a 64-bit serial
                // number, a sub-transaction and a reject status, with no rejection description.
                // NINStOption only selects this branch; its value is used for nothing beyond the
                // greater-than-zero test.
                List<InstRejectionSC> lstInst = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                 select new InstRejectionSC()
                                                 {
                                                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                     DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                                     DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                                                     NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                                     NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                                     NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                     NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                     NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                                                     CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                                     CREJECTSTATUS = BLLConverter.GetString(dr, "CREJECTSTATUS"),
                                                     CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY")
                                                 }).ToList<InstRejectionSC>();
                return lstInst;
            }
            else return null;
        }
    }
}
