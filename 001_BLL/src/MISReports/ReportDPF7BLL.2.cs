/*
 * Fetches DPF7 report rows through ReportDPF7DAL, maps them to ReportDPF7SC objects and returns
 * them serialized inside a ListContainer. The stored user object is passed to the DAL. An empty
 * result is reported through DALException.SendMessage instead of being serialized.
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
    public sealed class ReportDPF7BLL
    {
        /// <summary>
        /// Set once by the constructor and handed to ReportDPF7DAL on each call.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDPF7BLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// GetDataForDPF7
        /// </summary>
        /// <param name="vReportDPF7ParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForDPF7(ReportDPF7ParamSC vReportDPF7ParamSC)
        {
            ServiceResponse _responseInfo = null;
            ListContainer _lContainer = new ListContainer();
            List<ReportDPF7SC> _reportDPF7List = null;
            DataTable _dtGetResult = null; 

            ReportDPF7DAL _objReportDPF7DAL = new ReportDPF7DAL(CurrUserObj);
            _dtGetResult = _objReportDPF7DAL.GetDataForDPF7(vReportDPF7ParamSC);

            // Mapping happens before the emptiness check below, and a table with no rows gives a
            // null list.
            _reportDPF7List = this.fillList(_dtGetResult);

            _lContainer.Add(_reportDPF7List);

            // When there are no rows, the response stays null, so the caller gets null along with
            // the message. Only a non-empty table is serialized.
            if (_dtGetResult == null || _dtGetResult.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
            else
            {
                _responseInfo = BLLCompressor.Serialize(ref _lContainer);
            }

            return _responseInfo;
        }

        /// <summary>
        /// Purpose:To Fill List from DataTable
        /// </summary>
        private List<ReportDPF7SC> fillList(DataTable mDataTable)
        {
            List<ReportDPF7SC> _retValue = null;
            // Zero rows gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0) return null;

            // Creates one ReportDPF7SC per row, in table order. NQUANTITY is read as a double, so
            // fractional quantities are kept, and DTRANSACTIONDATE is read as a DateTime.
            _retValue = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportDPF7SC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CDESCRIPTION = BLLConverter.GetString(dr, "CDESCRIPTION"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
              

            }).ToList();

            return _retValue;
        }
    }

}
