/*
 * Runs the DPG1 report query through ReportDPG1DAL for the stored user and turns the returned rows
 * into ReportDPG1SC objects. Most sibling report classes wrap their list in a ListContainer, but
 * this one passes the list itself to BLLCompressor.Serialize. A null or empty table triggers the
 * "No Data Found" message before mapping.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using BLL;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    public sealed class ReportDPG1BLL
    {
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDPG1BLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }



        /// <summary>
        /// GetDataForDPG1Report
        /// </summary>
        /// <param name="vReportDPG1ParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForDPG1Report(ReportDPG1ParamSC vReportDPG1ParamSC)
        {
            ServiceResponse _responseInfo = null;
            DataTable _dtDPWData = null;
            // The response is built from the list itself, not from this container, so the caller
            // receives a bare list.
            ListContainer lContainer = new ListContainer();
            List<ReportDPG1SC> _lDPG1ReportData = null;

            
            ReportDPG1DAL _objReportDPG1DAL = new ReportDPG1DAL(CurrUserObj);
            _dtDPWData = _objReportDPG1DAL.GetDataForDPG1(vReportDPG1ParamSC);
            // The message is sent before FillData runs. If SendMessage returns, mapping continues,
            // and an empty table produces a null list that is then serialized.
            if (_dtDPWData == null || _dtDPWData.Rows.Count == 0) DAL.DALException.SendMessage("No Data Found");

            _lDPG1ReportData = FillData(_dtDPWData);
            _responseInfo = BLLCompressor.Serialize(ref _lDPG1ReportData);
            return _responseInfo;
        }

        private List<ReportDPG1SC> FillData(DataTable mDataTable)
        {
            List<ReportDPG1SC> _FilledownList = null;
            // No rows returns null, not an empty list.
            if (mDataTable.Rows.Count == 0) return null;

            // Each row maps to one ReportDPG1SC, in table order. NSUBNUMBER, NSEQUENCENO and
            // NVALUE are read as 32-bit integers, DTRANSACTIONDATE as a DateTime, and every other
            // field as a string.
            _FilledownList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportDPG1SC
            {
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                NSUBNUMBER = BLLConverter.GetInt32(dr, "NSUBNUMBER"),
                CSERIALNO = BLLConverter.GetString(dr, "CSERIALNO"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CCOUNTERDPID = BLLConverter.GetString(dr, "CCOUNTERDPID"),
                CCOUNTERBOID = BLLConverter.GetString(dr, "CCOUNTERBOID"),
                NSEQUENCENO = BLLConverter.GetInt32(dr, "NSEQUENCENO"),
                CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                NVALUE = BLLConverter.GetInt32(dr, "NVALUE")
            }).ToList();

            return _FilledownList;
        }
    }
}
