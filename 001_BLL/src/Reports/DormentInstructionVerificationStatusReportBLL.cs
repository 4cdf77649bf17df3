#region File Description
// File           : BLL.Reports.DormentInstructionVerificationStatusReport.cs
// Date           : 26-07-2010
#endregion


#region Using Directives

using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using Model.Reports;
using DAL;
using DAL.Reports;


#endregion

namespace BLL.Reports
{
    /// <summary>
    /// Loads the dormant-account instruction verification status report.
    /// GetDataForInstructionVerificationStatusReport stamps the caller's parameter object with the
    /// branch-login flag, login name and financial year of the user given to the constructor. It
    /// then queries DormentInstructionVerificationStatusReportDAL with that object and maps the
    /// rows into DormentInstructionVerificationStatusReportSC records. The list is always returned
    /// compressed through BLLCompressor; there is no separate plain-serialized download path here.
    /// </summary>
    public sealed class DormentInstructionVerificationStatusReportBLL
    {
        #region Implementation Public Methods

        /// <summary>
        /// Supplies the login name, branch flag and financial year copied into the query
        /// parameters, and is the DAL's constructor argument.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor

        public DormentInstructionVerificationStatusReportBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// To retrieve the data from the Database By sending the SC to DAL to get the List of Datatable
        /// Send SC from here to List<DormentInstructionVerificationStatusSC>
        /// </summary>
        /// <param name="vDormentInstructionVerificationStatusReportParamSC">Sc contains the Required Details</param>
        /// <returns>Serialised LIST<DormentInstructionVerificationStatusReport></returns>

        public ServiceResponse GetDataForInstructionVerificationStatusReport(DormentInstructionVerificationStatusReportParamSC vDormentInstructionVerificationStatusReportParamSC)
        {
            // This instance is replaced by the response BLLCompressor returns at the end.
            ServiceResponse loServiceResponse = new ServiceResponse();
            DataTable loDataTable = null;
            ListContainer loList = new ListContainer();

            List<DormentInstructionVerificationStatusReportSC> InstructionVerificationStatusSCLIST = null;
            // The user's values overwrite whatever the caller put in these three fields, and the
            // caller's object is changed in place. IsBranchLogin becomes true only when the flag
            // equals "Y" exactly, so "y" or null count as false.
            vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin = (CurrUserObj.IsBranchLogin == "Y" ? true : false);
            vDormentInstructionVerificationStatusReportParamSC.UserName = CurrUserObj.LoginName;
             vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;

            DormentInstructionVerificationStatusReportDAL loDAL = new DormentInstructionVerificationStatusReportDAL(CurrUserObj);

            loDataTable = loDAL.GetDataForInstructionVerificationStatusReport(vDormentInstructionVerificationStatusReportParamSC);

            // Both a null table and an empty one are reported through DALException.SendMessage
            // before mapping.
            if (loDataTable == null || loDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");


            InstructionVerificationStatusSCLIST = FillReportInstructionVerificationStatusSC(loDataTable);
            loList.Add(InstructionVerificationStatusSCLIST);


            loServiceResponse = BLLCompressor.Serialize<ListContainer>(ref loList);
            return loServiceResponse;
        }

        /// <summary>
        /// To convert the Datatable with Column /value to List of  InstructionVerificationStatusSC
        /// </summary>
        /// <param name="vDataTable">DataTable with columns /Value</param>
        /// <returns>List <DormentInstructionVerificationStatusReportSC></returns>
        private List<DormentInstructionVerificationStatusReportSC> FillReportInstructionVerificationStatusSC(DataTable vDataTable)
        {
            List<DormentInstructionVerificationStatusReportSC> loList = null;
            // Returns null rather than an empty list for zero rows.
            if (vDataTable.Rows.Count == 0)
                return null;
            //Linq To fill
            loList = (from dr in vDataTable.Rows.Cast<DataRow>()
                      select new DormentInstructionVerificationStatusReportSC
                      {
                          CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                          NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                          DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                          DEXECUTIONDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                          CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                          CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                          CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                          CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                          CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                          NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                          CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),

                          CPOA = BLLConverter.GetString(dr, "CPOA"),
                          CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                          CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                          CREVERIFY = BLLConverter.GetString(dr, "CREVERIFY"),
                          CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
                          CDORMANTVERIFY = BLLConverter.GetString(dr, "CDORMANTVERIFY"),
                          CDORMANTCHECKER = BLLConverter.GetString(dr, "CDORMANTCHECKER"),
                          CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG")

                      }).ToList();

            return loList;
        }



        #endregion
    }
}
