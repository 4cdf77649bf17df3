/*
 * Fetches DPJ9 holding data through ReportDPJ9DAL, maps each row to a ReportDPJ9SC and serializes
 * the resulting list directly with BLLCompressor. The same ReportDPJ9SC type serves both as the
 * criteria passed in and as the type of each output row.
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
    public class ReportDPJ9BLL
    {
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDPJ9BLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


       
        /// <summary>
        /// The criteria object goes to the DAL unchanged. An empty result sends "No Data Found"
        /// and, if that call returns, the list passed to Serialize is null.
        /// </summary>
        public ServiceResponse GetDataForDPJ9(ReportDPJ9SC vReportDPJ9SC)
        {
            ServiceResponse _responseInfo = null;
            DataTable _dtDPJ9Data = null;
            ListContainer lContainer = new ListContainer();
            List<ReportDPJ9SC> _lDPJ9ReportData = null;


            ReportDPJ9DAL _objReportDPJ9DAL = new ReportDPJ9DAL(CurrUserObj);
            _dtDPJ9Data = _objReportDPJ9DAL.GetDataForDPJ9(vReportDPJ9SC);
            if (_dtDPJ9Data == null || _dtDPJ9Data.Rows.Count == 0) DAL.DALException.SendMessage("No Data Found");

            _lDPJ9ReportData = FillData(_dtDPJ9Data);
            _responseInfo = BLLCompressor.Serialize(ref _lDPJ9ReportData);
            return _responseInfo;
        }

        private List<ReportDPJ9SC> FillData(DataTable mDataTable)
        {
            List<ReportDPJ9SC> _FilledownList = null;
            // Zero rows gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0) return null;

            // Creates one object per row, in table order. The three holding amounts are read as
            // doubles, so fractional values are kept, and DHOLDINGDATE goes through GetDateTime.
            _FilledownList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportDPJ9SC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                NHOLDINGVALUE = BLLConverter.GetDouble(dr, "NHOLDINGVALUE"),
                NHOLDINGVALUENDEBT = BLLConverter.GetDouble(dr, "NHOLDINGVALUENDEBT"),
                NTOTALVALUE = BLLConverter.GetDouble(dr, "NTOTALVALUE"),
                CBSDASTATUSASON = BLLConverter.GetString(dr, "CBSDASTATUSASON"),
                CBSDASTATUSCURRENT = BLLConverter.GetString(dr, "CBSDASTATUSCURRENT"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE")
            }).ToList();

            return _FilledownList;
        }
    }
}
