/*
 * Builds rejection reports as serialized service responses. The current user passed to the
 * constructor is handed to every ReportRejectionDAL created here. GetListForRejectionOption loads
 * the rejection option list and turns it into a combo box source. GetDataForRejectionReport first
 * stamps user details onto the caller's parameters, then loads rows from the data layer. It passes
 * them to FillRejectionReportSC, which picks one row type per option text. In both public methods
 * the result goes into a one-item ListContainer, which BLLCompressor.Serialize turns into the
 * response.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace BLL.Reports
{
    /// <summary>
    /// Each instance is tied to one user, fixed at construction and never replaced afterwards.
    /// </summary>
    public sealed class ReportRejectionBLL
    {
        /// <summary>
        /// The session user; it is passed to each DAL call and also supplies the login name, branch
        /// flag and financial year for reports.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ReportRejectionBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #region "Get List RejectionOption For Combo"

        /// <summary>
        /// Asks the data layer for the rejection options, builds one ComboBoxSource from them and
        /// returns it serialized inside a ListContainer; it takes no filter, so the list depends
        /// only on the DAL and the current user.
        /// </summary>
        public ServiceResponse GetListForRejectionOption()
        {
            ServiceResponse sResponse = new ServiceResponse();
            DataTable dtRecord = null;
            ListContainer EntityList = new ListContainer();
            dtRecord = new ReportRejectionDAL(CurrUserObj).GetListForRejectionOption();
            // A null table and a table with zero rows are treated alike; either one sends the same
            // "No Data found" message through DALException.SendMessage before the combo source is
            // built.
            if (dtRecord == null || dtRecord.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            // The two strings are the column names in the DAL result that FillComboBoxSource
            // reads; renaming either column in the query means changing them here too.
            ComboBoxSource ComboBoxSource = BLLHelper.FillComboBoxSource(dtRecord, "ccatdesc", "cdesc");
            EntityList.Add(ComboBoxSource);
            // The ListContainer is passed by ref to the serializer, and the response it returns
            // replaces the empty one created at the top of the method.
            sResponse = BLLCompressor.Serialize(ref EntityList);
            return sResponse;
        }

        #endregion "Get List RejectionOption For Combo"

        #region "Get Data for Rejection Report"

        /// <summary>
        /// The caller's parameter object is changed in place before the query runs. Rows come back
        /// as a table and are mapped to a typed list chosen by CREJECTIONOPTION or NINSTYPE. The
        /// list is returned serialized, in the same one-item container shape as the combo list.
        /// </summary>
        public ServiceResponse GetDataForRejectionReport(RejectionReportParamSC vRejectionReportParamSC)
        {
            ServiceResponse sResponse = new ServiceResponse();
            DataTable dtRecord = null;
            ListContainer EntityList = new ListContainer();
            // These three values always come from the session user and overwrite anything the
            // caller set. IsBranchLogin becomes true only when the user's flag is exactly "Y";
            // "y", "N" or null all give false.
            vRejectionReportParamSC.IsBranchLogin = (CurrUserObj.IsBranchLogin == "Y") ? true : false;
            vRejectionReportParamSC.UserName = CurrUserObj.LoginName;
            vRejectionReportParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            
            dtRecord = new ReportRejectionDAL(CurrUserObj).GetDataForRejectionReport(vRejectionReportParamSC);
            if (dtRecord == null || dtRecord.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            // The typed list may be null if the option text matches none of the known names and
            // NINSTYPE is not positive; that null is still added to the container.
            IList RejectionReportSCList = FillRejectionReportSC(dtRecord, vRejectionReportParamSC.CREJECTIONOPTION,vRejectionReportParamSC.NINSTYPE);
            EntityList.Add(RejectionReportSCList);
            sResponse = BLLCompressor.Serialize(ref EntityList);
            return sResponse;
        }

        #endregion "Get Data for Rejection Report"

        #region "Fill Data in SC"

        /// <summary>
        /// The option strings are compared with ==, which is exact and case-sensitive, so "bo
        /// rejection" matches nothing. The named options are tested in order and win over
        /// NINStOption. NINStOption is used only when no name matches, and a value of 0 or below
        /// then makes the method return null. Each branch projects every row into one model type,
        /// and the list is returned as an IList.
        /// </summary>
        private IList FillRejectionReportSC(DataTable vDataTable, string vOption, int NINStOption)
        {
            // An empty table returns null rather than an empty list, so callers get null for both
            // no rows and an unknown option.
            if (vDataTable.Rows.Count == 0) return null;
            if (vOption == "Bo Rejection")
            {
                List<BoRejectionSC> lst = null;
                // Every branch reads the numeric NREJECTIONCODE column and stores it as text in
                // CREJECTIONCODE. For example, a code of 7 becomes "7". The Bo rows carry no
                // security, quantity or entry-date columns.
                lst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new BoRejectionSC
                {
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                    NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE").ToString(),
                    
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY"),
                }
                ).ToList();

                return lst;
            }



           else if (vOption == "Demat Rejection")
            {
                // Demat rows add the entry date, the DRF number, the security code and short name,
                // and the quantity read as a double.
                List<DematRejectionSC> lst = null;
                lst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new DematRejectionSC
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
                    CREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE").ToString(),
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY"),
                }
                ).ToList();

                return lst;
            }

           else if (vOption == "Destat Rejection")
            {
                // Destat rows use the same columns as Demat, including CDRFNUMBER; only the model
                // type differs.
                List<DestatRejectionSC> lst = null;
                lst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new DestatRejectionSC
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
                    CREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE").ToString(),
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY"),
                }
                ).ToList();

                return lst;
            }

           else if (vOption == "Remat Rejection")
            {
                // Remat rows swap the DRF number for CRRFNUMBER, and the rest of the column set
                // matches Demat.
                List<RematRejectionSC> lst = null;
                lst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new RematRejectionSC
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
                    CREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE").ToString(),
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY"),
                }
                ).ToList();

                return lst;
            }
           else if (vOption == "Restat Rejection")
            {
                // Restat rows carry CMFRRFNUMBER as their reference number; apart from that the
                // columns match Remat.
                List<RestatRejectionSC> lst = null;
                lst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new RestatRejectionSC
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
                    CREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE").ToString(),
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY"),
                }
                ).ToList();

                return lst;
            }

           else if (vOption == "Pledge Rejection")
            {
                // Pledge rows carry CPRFNUMBER as their reference number, with the same security
                // and quantity columns as the others.
                List<PledgeRejectionSC> lst = null;
                lst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new PledgeRejectionSC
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
                    CREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE").ToString(),
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY"),
                }
                ).ToList();

                return lst;
            }
           
           else if (NINStOption > 0)
            {
                // This is reached only when no option name matched and NINStOption is positive, so
                // a named option combined with an instruction type still takes the named branch.
                List<InstRejectionSC> lst = null;
                // Instruction rows differ from the other shapes. They read the execution date, a
                // 64-bit serial number, a sub-transaction and a reject status, and they have no
                // rejection description column.
                lst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new InstRejectionSC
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
                    CREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE").ToString(),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CREJECTSTATUS = BLLConverter.GetString(dr, "CREJECTSTATUS"),
                    CREJECTEDBY = BLLConverter.GetString(dr, "CREJECTEDBY"),
                }
                ).ToList();

                return lst;
            }
            else
                return null;

        }

        #endregion "Fill Data in SC"
    }
}
