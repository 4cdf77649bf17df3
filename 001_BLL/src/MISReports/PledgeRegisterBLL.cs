/*
 * Turns the pledge register query result into a serialized response for the current user. The
 * constructor stores the logged-in user, and GetDataForPledgeReg copies that user's branch flag,
 * financial year and login name onto the parameter object before handing it to RptPledgeRegDAL.
 * The window type in the parameters then decides which static mapper turns the returned DataTable
 * into typed rows: FillDataForPledgeReg for the pledge setup windows, FillDataForUnPledgeReg for
 * all others. The resulting list is placed in a ListContainer and serialized through
 * BLLCompressor. FillListForClientPledgeReg maps a client table in the same style and shares no
 * state with the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Masters;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    /// <summary>
    /// Holds only the user passed to the constructor; the instance method reads it for both the
    /// data access object and the request fields, while the three static fill methods depend only
    /// on the DataTable they are given.
    /// </summary>
    public sealed class PledgeRegisterBLL
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">User Object</param>
        public PledgeRegisterBLL(UserSC vCurrUserObj)
        {
            // The user must not be null, because GetDataForPledgeReg reads its IsBranchLogin,
            // CFINANCIALYEAR and LoginName without checking it first.
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Property to keep CurrUserObj Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Public Function to get data for Pledge Register

        /// <summary>
        /// This function builds Data for Pledge Register
        /// </summary>
        /// <param name="vReportPledgeRegParamSC">Parameter Object</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetDataForPledgeReg(ReportPledgeRegParamSC vReportPledgeRegParamSC)
        {
            // This initial response is replaced by the serializer's result before it is returned.
            ServiceResponse mServiceResponse = new ServiceResponse();
            DataTable mPledgeRegTable = null;
            ListContainer mListContainer = new ListContainer();

            List<PledgeRegDetailsSC> mPledgeRegDetailsSC = null;
            List<UnPledgeRegDetailsSC> mUnPledgeRegDetailsSC = null;

            // The data access object is built with the same user that stamps the request below.
            RptPledgeRegDAL mPledgeRegDAL = new RptPledgeRegDAL(CurrUserObj);
            // Only the exact string "Y" sets the flag, because == on strings is ordinal and
            // case-sensitive; "y", "N", null or any other value gives false.
            vReportPledgeRegParamSC.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y" ? true : false;
            // These assignments change the caller's parameter object in place and overwrite any
            // financial year or user name the caller had set on it.
            vReportPledgeRegParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportPledgeRegParamSC.UserName = CurrUserObj.LoginName;
            mPledgeRegTable = mPledgeRegDAL.GetDataForPledgeReg(vReportPledgeRegParamSC);
            // Both a null table and one with zero rows count as no data; the check comes before
            // mapping because the fill methods read vDataTable.Rows without a null check of their
            // own.
            if (mPledgeRegTable == null || mPledgeRegTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
            
            // Exactly five CWINTYPE values choose the pledge layout, compared ordinally and
            // case-sensitively. For example, "MTFPledgeSetup" produces PledgeRegDetailsSC rows,
            // while "mtfpledgesetup", an unlisted value or null takes the else branch and is
            // mapped as UnPledgeRegDetailsSC.
            if (vReportPledgeRegParamSC.CWINTYPE == "PledgeSetup" || vReportPledgeRegParamSC.CWINTYPE == "ExtPledgeSetup" || vReportPledgeRegParamSC.CWINTYPE == "MTFPledgeSetup" || vReportPledgeRegParamSC.CWINTYPE == "MarPledgeSetup"|| vReportPledgeRegParamSC.CWINTYPE== "MarRePledgeSetup")
            {
                mPledgeRegDetailsSC = FillDataForPledgeReg(mPledgeRegTable);
                // The container holds one list, and the element type of that list tells the
                // receiver which layout was built.
                mListContainer.Add(mPledgeRegDetailsSC);

            }
            else
            {
                // The unpledge mapper reads a different column set, so the DAL query for these
                // window types has to return those columns.
                mUnPledgeRegDetailsSC = FillDataForUnPledgeReg(mPledgeRegTable);
                mListContainer.Add(mUnPledgeRegDetailsSC);
            }
            // The single-list container is serialized by BLLCompressor, and the result is the
            // method's return value.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        #endregion

        #region Public Function to fill list for Client

        /// <summary>
        /// This function fill the values
        /// for List of client
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>List<SelectedClientSC></returns>
        public static List<SelectedClientSC> FillListForClientPledgeReg(DataTable vDataTable)
        {
            // Returns null rather than an empty list when the table has no rows, so callers must
            // test for null; a null table throws NullReferenceException at the Rows access.
            List<SelectedClientSC> ClientMastSCList = new List<SelectedClientSC>();
            if (vDataTable.Rows.Count == 0) return null;
            // Each row becomes one SelectedClientSC in table order. The account opening and
            // closing dates use the nullable date getter, the firm number is read as an int, and
            // every other field is read as a string.
            ClientMastSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                select new SelectedClientSC
                                {
                                    nFirmnumber = BLLConverter.GetInt32(dr, "nfirmnumber"),
                                    cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                    cClientName = BLLConverter.GetString(dr, "cClientName"),
                                    cBranchCode = BLLConverter.GetString(dr, "cbranchcode"),
                                    cFamilyCode = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                    cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                                    dAcOpen = BLLConverter.GetNullableDateTime(dr, "daccountopeningdate"),
                                    dAcClose = BLLConverter.GetNullableDateTime(dr, "daccountclosingdate"),
                                    cClientStatus = BLLConverter.GetString(dr, "cclientstatus")
                                } //closing new ClientmastSC
                                  ).ToList<SelectedClientSC>();
            return ClientMastSCList;
        }

        #endregion

        #region Public Function to fill Data for Pledge Register

        /// <summary>
        /// This function fill the values
        /// for List of Pledge Register details
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>List<PledgeRegDetailsSC></returns>
        public static List<PledgeRegDetailsSC> FillDataForPledgeReg(DataTable vDataTable)
        {
            // Returns null on zero rows instead of an empty list; GetDataForPledgeReg calls this
            // only after its own empty-table check, and a null table throws at the Rows access.
            List<PledgeRegDetailsSC> mPledgeRegDetailsSCList = new List<PledgeRegDetailsSC>();
            if (vDataTable.Rows.Count == 0) return null;
            // One PledgeRegDetailsSC per row in table order. The inward and pledge expiry dates
            // use the non-nullable date getter, the sequence number and pledge quantity are read
            // as doubles, and the ISIN, pledgor, pledgee, pledge code, CDSL code and description
            // fields are read as strings.
            mPledgeRegDetailsSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                       select new PledgeRegDetailsSC
                                       {
                                           DINWARDDATE=BLLConverter.GetDateTime(dr, "DINWARDDATE"),
                                           NPLEDGESEQUENCENO = BLLConverter.GetDouble(dr, "NPLEDGESEQUENCENO"),
                                           CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                           CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                           CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                           CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                           CPLEDGEENAME = BLLConverter.GetString(dr, "CPLEDGEENAME"),
                                           DPLEDGEEXPDATE =BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                                           CPLEDGECODE = BLLConverter.GetString(dr, "CPLEDGECODE"),
                                           CPLEDGESUBCODE = BLLConverter.GetString(dr, "CPLEDGESUBCODE"),
                                           CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                           CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                           CPLEDGEDESC = BLLConverter.GetString(dr, "CPLEDGEDESC"),
                                           NPLEDGEQTY=BLLConverter.GetDouble(dr, "NPLEDGEQTY")
                                       }
                                  ).ToList<PledgeRegDetailsSC>();
            return mPledgeRegDetailsSCList;
        }

        #endregion

        #region Public Function to fill Data for UnPledge Register

        /// <summary>
        /// This function fill the values
        /// for List of UnPledge Register details
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <returns>List<UnPledgeRegDetailsSC></returns>
        public static List<UnPledgeRegDetailsSC> FillDataForUnPledgeReg(DataTable vDataTable)
        {
            // Same null-on-empty rule as the pledge mapper: zero rows give null, not an empty
            // list.
            List<UnPledgeRegDetailsSC> mUnPledgeRegDetailsSCList = new List<UnPledgeRegDetailsSC>();
            if (vDataTable.Rows.Count == 0) return null;
            // One UnPledgeRegDetailsSC per row. This layout adds firm number, serial and
            // sub-transaction numbers, transaction date, pledge sub-type, security type, agreement
            // number, pledge value, CDSL description and remarks to the shared pledge fields.
            mUnPledgeRegDetailsSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                         select new UnPledgeRegDetailsSC
                                         {
                                             // NFIRMNUMBER is the only column read with
                                             // TryGetdouble; every other numeric column here uses
                                             // GetDouble.
                                             NFIRMNUMBER = BLLConverter.TryGetdouble(dr, "NFIRMNUMBER"),
                                             NSERIALNO = BLLConverter.GetDouble(dr, "NSERIALNO"),
                                             NSUBTRANSACTION = BLLConverter.GetDouble(dr, "NSUBTRANSACTION"),
                                             DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                             CPLEDGECODE = BLLConverter.GetString(dr, "CPLEDGECODE"),
                                             CPLEDGESUBCODE = BLLConverter.GetString(dr, "CPLEDGESUBCODE"),
                                             CPLEDGESUBTYPE = BLLConverter.GetString(dr, "CPLEDGESUBTYPE"),
                                             CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                             CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                             CPLEDGEENAME = BLLConverter.GetString(dr, "CPLEDGEENAME"),
                                             CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                             CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                             NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                             CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                             CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                             NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                                             NPLEDGESEQUENCENO = BLLConverter.GetDouble(dr, "NPLEDGESEQUENCENO"),
                                             CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                             CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                             CCDSLPLEDGEDESC = BLLConverter.GetString(dr, "CCDSLPLEDGEDESC"),
                                             CREMARKS=BLLConverter.GetString(dr, "CREMARKS")

                                         } 
                                  ).ToList<UnPledgeRegDetailsSC>();
            return mUnPledgeRegDetailsSCList;
        }

        #endregion

        
    }
}
