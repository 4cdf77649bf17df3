/*
 * Serves two demat request ageing views, a main list of pending requests and a per-DRF detail
 * list, to the service layer. Each public method asks ReportDematAgeingDAL for a DataTable, maps
 * its rows through a private mapper into report records, wraps them in a ListContainer and returns
 * them serialized by BLLCompressor. Only the main list enriches the caller's parameters with the
 * session user's branch flag, financial year and login name before the fetch. Both methods raise
 * the "No Data found" message when the table is null or has no rows, and then still go on to
 * serialize the container.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLL;
using Model;
using Model.Authentication;
using Model.MISReports;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    /// <summary>
    /// This class is used to fetch data from repository and return it to service for 
    /// Report demat ageing.
    /// </summary>
    public sealed class ReportDematAgeingBLL
    {
        #region Properties
        /// <summary>
        /// Session user supplied at construction; it is handed to every DAL instance created here,
        /// and the main list also copies its branch flag, year and login onto the parameters.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        ///  Constructor of a class having currentuser object as input parameter
        /// </summary>
        /// <param name="vCurrUserObj">object of currentsession</param>
        public ReportDematAgeingBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Get

        /// <summary>
        /// This method is used to fetch data from repository and return it to service(html)
        /// </summary>
        /// <param name="vReportDematAgeingParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForMainDematList(ReportDematAgeingParamSC vReportDematAgeingParamSC)
        {
            ServiceResponse response = null;
            ListContainer mlistcontainer = new ListContainer();
            List<ReportDematAgeingSC> vReportDematAgeingList = null;
            DataTable mDataTable = null;
            
            ReportDematAgeingDAL vReportDematAgeingDAL = new ReportDematAgeingDAL(CurrUserObj);
            // The flag is true only when IsBranchLogin is exactly "Y"; "y", "N", an empty string
            // or null all give false, because the string comparison is case-sensitive.
            vReportDematAgeingParamSC.IsBranchLogin = ((CurrUserObj.IsBranchLogin == "Y" ? 1 : 0) == 1) ? true : false;
            vReportDematAgeingParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportDematAgeingParamSC.UserName = CurrUserObj.LoginName;
            
            // fillMainList reads mDataTable.Rows before any null test, so this path expects the
            // DAL to return a table object; an empty table maps to a null list.
            mDataTable = vReportDematAgeingDAL.GetDataForMainDematList(vReportDematAgeingParamSC);
            vReportDematAgeingList = fillMainList(mDataTable);

            // The list is added before the empty check, so the container receives it even when
            // fillMainList returned null.
            mlistcontainer.Add(vReportDematAgeingList);

            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
            }

            response = BLLCompressor.Serialize(ref mlistcontainer);
            return response;
        }

        /// <summary>
        /// This method is used to fetch data from repository and return it to service(html)
        /// </summary>
        /// <param name="vReportDematAgeingParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForDRFDematDetail(ReportDematAgeingParamSC vReportDematAgeingParamSC)
        {
            // Unlike the main list, the parameters go to the DAL exactly as received; branch, year
            // and login are not filled in here.
            ServiceResponse response = null;
            ListContainer mlistcontainer = new ListContainer();
            List<ReportDRFDematDetailSC> vReportDRFDematDetailList = null;
            DataTable mDataTable = null;

            ReportDematAgeingDAL vReportDematAgeingDAL = new ReportDematAgeingDAL(CurrUserObj);
            
            mDataTable = vReportDematAgeingDAL.GetDataForDRFDematDetail(vReportDematAgeingParamSC);
            // fillDRFList reads Rows directly, so a table object is required here too; zero rows
            // give a null list.
            vReportDRFDematDetailList = fillDRFList(mDataTable);
            mlistcontainer.Add(vReportDRFDematDetailList);

            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
            }

            response = BLLCompressor.Serialize(ref mlistcontainer);
            return response;
        }

        #endregion

        #region FillList

        /// <summary>
        /// This function returns ReportDematAgeingList
        /// </summary>
        private List<ReportDematAgeingSC> fillMainList(DataTable mDataTable)
        {
            List<ReportDematAgeingSC> mlist = null;
            // The column names are collected so that TryGetNullableDateTime can be given them when
            // reading DCLOSEDATE, the only field that takes them.
            string[] mcolumn = BLLConverter.GetColumnNames(mDataTable);
                        
            // An empty table returns null rather than an empty list, so the container receives
            // null for an empty result.
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
                         select new ReportDematAgeingSC()
                         {

                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                             CDEMATPENDINGSTATUS = BLLConverter.GetString(dr, "CDEMATPENDINGSTATUS"),
                             CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                             CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                             CSTATUS = BLLConverter.TryGetString(dr, "CSTATUS"),
                             DCLOSEDATE = (BLLConverter.TryGetNullableDateTime(dr, "DCLOSEDATE", mcolumn) == null || 
                                            BLLConverter.TryGetNullableDateTime(dr, "DCLOSEDATE", mcolumn).GetValueOrDefault() == DateTime.MinValue) ? 
                                            null : BLLConverter.TryGetNullableDateTime(dr, "DCLOSEDATE", mcolumn),
                             DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                             NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                             NRTAID = BLLConverter.GetInt32(dr, "NRTAID")
                         }).ToList();

                return mlist;
            }
        }

        /// <summary>
        /// This function returns ReportDRFDematDetailList
        /// </summary>
        private List<ReportDRFDematDetailSC> fillDRFList(DataTable mDataTable)
        {

            List<ReportDRFDematDetailSC> mlist = null;
            // Zero rows return null, matching fillMainList; quantities and certificate counts
            // below are read as Int32.
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
                         select new ReportDRFDematDetailSC()
                         {
                             CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                             CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                             CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                             CREJECTIONREASON = BLLConverter.GetString(dr, "CREJECTIONREASON"),
                             CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                             NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),

                             NDEMATACCEPTEDQTY = BLLConverter.GetInt32(dr, "NDEMATACCEPTEDQTY"),
                             NDEMATREQQTY = BLLConverter.GetInt32(dr, "NDEMATREQQTY"),
                             NDEMATREJECTEDQTY =BLLConverter.GetInt32(dr, "NDEMATREJECTEDQTY")

                         }).ToList();

                return mlist;
            }
        }
        #endregion

    }
}
