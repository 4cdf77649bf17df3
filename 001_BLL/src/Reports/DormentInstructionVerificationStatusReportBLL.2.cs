/*
 * Produces the dormant-instruction verification status report. The request is first stamped with
 * details of the current user, then passed to the DAL. The returned rows are mapped to
 * DormentInstructionVerificationStatusReportSC objects, added to a ListContainer and serialized
 * with BLLCompressor.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using DAL.Reports;
using BelmeRa.Model.Authentication;

namespace BLL.Reports
{
    public sealed class DormentInstructionVerificationStatusReportBLL
    {
        #region Constructor
        public DormentInstructionVerificationStatusReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        #region Properties
        /// <summary>
        /// User given to the constructor. It supplies the login name, branch flag and financial
        /// year written into each request, and it is passed to the DAL.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Overwrites three fields of the caller's parameter object before the query. Any values
        /// the caller set for IsBranchLogin, UserName and CFINANCIALYEAR are replaced, and the
        /// caller sees the changed object afterwards.
        /// </summary>
        public ServiceResponse GetDataForInstructionVerificationStatusReport(DormentInstructionVerificationStatusReportParamSC vDormentInstructionVerificationStatusReportParamSC)
        {
            ServiceResponse loServiceResponse = new ServiceResponse();
            DataTable ldtResult = null;
            ListContainer lolistContainer = new ListContainer();
            List<DormentInstructionVerificationStatusReportSC> loReportInstructionVerificationStatusListSC = null;

            // Only the exact string "Y" marks a branch login; null, "y" or any other value gives
            // false.
            vDormentInstructionVerificationStatusReportParamSC.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y" ? true : false;
            vDormentInstructionVerificationStatusReportParamSC.UserName = CurrUserObj.LoginName;
            vDormentInstructionVerificationStatusReportParamSC.CFINANCIALYEAR  = CurrUserObj.CFINANCIALYEAR;
            
            DormentInstructionVerificationStatusReportDAL lobjDormentInstructionVerificationStatusReportDAL = new DormentInstructionVerificationStatusReportDAL(CurrUserObj);
            ldtResult = lobjDormentInstructionVerificationStatusReportDAL.GetDataForInstructionVerificationStatusReport(vDormentInstructionVerificationStatusReportParamSC);

            // A null table and an empty table both get the no-data message through
            // DALException.SendMessage.
            if (ldtResult == null || ldtResult.Rows.Count == 0)
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
            }

            // Fill the  list and add that list to the list container

            loReportInstructionVerificationStatusListSC = FillReportInstructionVerificationStatusSC(ldtResult);
            lolistContainer.Add(loReportInstructionVerificationStatusListSC);

            // Serialize and return the  list container
            loServiceResponse = BLLCompressor.Serialize(ref lolistContainer);
            return loServiceResponse;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Copies each row's nineteen columns, including the maker, checker, re-verify and
        /// dormant-verify fields, into one model object. NSERIALNO is read as a 64-bit value and
        /// NQUANTITY as a double, and an empty table returns null.
        /// </summary>
        private List<DormentInstructionVerificationStatusReportSC> FillReportInstructionVerificationStatusSC(DataTable vDataTable)
        {
            List<DormentInstructionVerificationStatusReportSC> loReportTDAAccountListSC = null;
            if (vDataTable.Rows.Count == 0) return null;


            loReportTDAAccountListSC = (from DataRow dr in vDataTable.Rows
                                        select new DormentInstructionVerificationStatusReportSC
                                        {   
                                            CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                                            NSERIALNO = BLLConverter.GetInt64(dr, "NSERIALNO"),
                                            DDATEOFISSUE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                                            DEXECUTIONDATE  = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                            CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                            CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                            CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                                            NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                            CINSTRUCTIONREFERENCENO  = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                                            CPOA  = BLLConverter.GetString(dr, "CPOA"),
                                            CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                            CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                            CREVERIFY = BLLConverter.GetString(dr, "CREVERIFY"),
                                            CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
                                            CDORMANTVERIFY = BLLConverter.GetString(dr, "CDORMANTVERIFY"),
                                            CDORMANTCHECKER = BLLConverter.GetString(dr, "CDORMANTCHECKER"),
                                            CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG")
                                        }).ToList();
            
            return loReportTDAAccountListSC;
        }
      #endregion
       
    }

}
