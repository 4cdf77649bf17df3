/*
 * Builds the demat ageing report at two levels: a main list of demat requests and a detail list
 * for each DRF. Both public methods create a ReportDematAgeingDAL for the stored user, map the
 * returned table with a private fill method, and serialize a ListContainer that holds the list.
 * Before querying, the main-list call writes the branch-login status, financial year and login
 * name from the current user onto the criteria object. The detail call passes its criteria
 * unchanged. In both methods an empty table sends "No Data found for this criteria." and, if that
 * call returns, the container is still serialized with a null list inside.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using BLL;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    public sealed class ReportDematAgeingBLL
    {
       
        /// <summary>
        /// Supplies the branch flag, financial year and login name that are copied into the
        /// main-list criteria, and is passed to each DAL object.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

      
        public ReportDematAgeingBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Function to get Data based on criteria
        /// </summary>
        public ServiceResponse GetDataForMainDematList(ReportDematAgeingParamSC vReportDematAgeingParamSC)
        {
            ServiceResponse _responseInfo = null;
            ListContainer _lContainer = new ListContainer();
            List<ReportDematAgeingSC> _reportDematAgeingSCList = null;
            DataTable _dtGetResult = null;
            
            ReportDematAgeingDAL _objReportDematAgeingDAL = new ReportDematAgeingDAL(CurrUserObj);

            // These three assignments overwrite whatever the caller set on the criteria, so the
            // query always reflects the logged-in user. IsBranchLogin is true only when the user's
            // flag is exactly "Y", so "y" or null both give false.
            vReportDematAgeingParamSC.IsBranchLogin = (CurrUserObj.IsBranchLogin == "Y") ? true : false;
            vReportDematAgeingParamSC.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportDematAgeingParamSC.UserName = CurrUserObj.LoginName;

            _dtGetResult = _objReportDematAgeingDAL.GetDataForMainDematList(vReportDematAgeingParamSC);

            // Mapping happens before the emptiness check below, and an empty table yields null.
            _reportDematAgeingSCList = this.fillMainList(_dtGetResult);

            _lContainer.Add(_reportDematAgeingSCList);

            if (_dtGetResult == null || _dtGetResult.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            _responseInfo = BLLCompressor.Serialize(ref _lContainer);

            return _responseInfo;
        }


        /// <summary>
        /// Function to get Data based on criteria
        /// </summary>
        public ServiceResponse GetDataForDRFDematDetail(ReportDematAgeingParamSC vReportDematAgeingParamSC)
        {
            ServiceResponse _responseInfo = null;
            ListContainer _lContainer = new ListContainer();
            List<ReportDRFDematDetailSC> _reportDematAgeingList = null;
            DataTable _DataTable = null;

            ReportDematAgeingDAL _objReportDematAgeingDAL = new ReportDematAgeingDAL(CurrUserObj);
            // Detail rows come from a separate DAL query that takes the same criteria type as the
            // main list.
            _DataTable = _objReportDematAgeingDAL.GetDataForDRFDematDetail(vReportDematAgeingParamSC);

            _reportDematAgeingList = fillDRFList(_DataTable);

            _lContainer.Add(_reportDematAgeingList);

            if (_DataTable == null || _DataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            _responseInfo = BLLCompressor.Serialize(ref _lContainer);

            return _responseInfo;
        }

        /// <summary>
        /// Purpose:To Fill List from DataTable
        /// </summary>
        private List<ReportDematAgeingSC> fillMainList(DataTable mDataTable)
        {
            List<ReportDematAgeingSC> _retValue = null;
            //Bug 49269  Error Message "Invalid column name 'DCLOSEDATE'." on Demat Ageing Report
            string[] mcolumn = BLLConverter.GetColumnNames(mDataTable);

            if (mDataTable.Rows.Count == 0) return null;

            _retValue = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportDematAgeingSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CDEMATPENDINGSTATUS = BLLConverter.GetString(dr, "CDEMATPENDINGSTATUS"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                DCLOSEDATE = (BLLConverter.TryGetNullableDateTime(dr, "DCLOSEDATE", mcolumn) != default(DateTime)) ? BLLConverter.TryGetNullableDateTime(dr, "DCLOSEDATE", mcolumn) : null,
                DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                CSTATUS = BLLConverter.TryGetString(dr, "CSTATUS")


            }).ToList();


            return _retValue;
        }

        /// <summary>
        /// Purpose:To Fill List from DataTable
        /// </summary>
        private List<ReportDRFDematDetailSC> fillDRFList(DataTable mDataTable)
        {
            List<ReportDRFDematDetailSC> _retValue = null;
            // Zero rows gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0) return null;

            // Creates one ReportDRFDematDetailSC per row, in table order. The certificate count
            // and the requested, accepted and rejected quantities are all read as 32-bit integers.
            _retValue = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportDRFDematDetailSC
            {
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CREJECTIONREASON = BLLConverter.GetString(dr, "CREJECTIONREASON"),
                CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                NDEMATACCEPTEDQTY = BLLConverter.GetInt32(dr, "NDEMATACCEPTEDQTY"),
                NDEMATREQQTY = BLLConverter.GetInt32(dr, "NDEMATREQQTY"),
                NDEMATREJECTEDQTY = BLLConverter.GetInt32(dr, "NDEMATREJECTEDQTY")

            }).ToList();


            return _retValue;
        }



    }
}
