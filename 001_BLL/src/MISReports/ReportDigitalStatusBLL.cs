/*
 * Lists digitally imported or exported instruction files, with their file and signature images,
 * for the service layer. The public method passes the caller's parameters unchanged to
 * ReportDigitalStatusDAL, maps each returned row into a ReportDigitalStatusSC, adds the list to a
 * ListContainer and returns it serialized by BLLCompressor. Here the empty-result message is
 * driven by the mapped list, not the table.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Model.Authentication;
using Model.MISReports;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    public sealed class ReportDigitalStatusBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObject"></param>
        public ReportDigitalStatusBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region Get

        /// <summary>
        /// This method will return the instruction which are digitally imported or exported
        /// </summary>
        /// <param name="vReportDigitalStatusParamSC"></param>
        /// <returns>Data in a serialized Format</returns>
        public ServiceResponse GetDataForDigitalInstructionReport(ReportDigitalStatusParamSC vReportDigitalStatusParamSC)
        {
            ListContainer mListContainer = new ListContainer();
            ReportDigitalStatusDAL mrvReportDigitalStatusDAL = new ReportDigitalStatusDAL(CurrUserObj);

            // Parameters are forwarded as received; the session user only reaches the DAL through
            // its constructor.
            DataTable mDataTable = mrvReportDigitalStatusDAL.GetDataForDigitalSTATUS(vReportDigitalStatusParamSC);
            List<ReportDigitalStatusSC> mReportDigitalStatusSC = FillReportDigitalStatusSC(mDataTable);
            mListContainer.Add(mReportDigitalStatusSC);

            // A null list means the table was either null or had no rows, since
            // FillReportDigitalStatusSC returns null in both cases; the container is serialized
            // either way.
            if (mReportDigitalStatusSC == null)
                DALException.SendMessage("No Data found for this criteria.");

            return BLLCompressor.Serialize(ref mListContainer);

        }

        #endregion

        #region FillList

        private List<ReportDigitalStatusSC> FillReportDigitalStatusSC(DataTable mDataTable)
        {
            List<ReportDigitalStatusSC> mlist = null;
            // A null table is handled here as well as an empty one, so this mapper never
            // dereferences a missing table.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
                         select new ReportDigitalStatusSC()
                         {

                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                            
                             DIMPORTDATE = BLLConverter.GetDateTime(dr, "DIMPORTDATE"),

                             CFILETYPE = BLLConverter.GetString(dr, "CFILETYPE"),

                             
                             CIMPORTFILENAME = BLLConverter.GetString(dr, "CIMPORTFILENAME"),

                             CSIGNFILENAME = BLLConverter.GetString(dr, "CSIGNFILENAME"),
                             COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                             CIMPEXPFLAG = BLLConverter.GetString(dr, "CIMPEXPFLAG"),

                             NNOOFRECORDS = BLLConverter.GetInt32(dr, "NNOOFRECORDS"),
                             CIMPEXPTIME = BLLConverter.GetString(dr, "CIMPEXPTIME"),
                             CIMPEXPSTATUS = BLLConverter.GetString(dr, "CIMPEXPSTATUS"),
                             NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                             FILEIMAGE = BLLConverter.GetByte(dr, "pfileimage"),
                             SIGNIMAGE = BLLConverter.GetByte(dr, "psignimage"),
                             CDIGICERTIFICATE = BLLConverter.GetString(dr, "CDIGICERTIFICATE")
                         }).ToList();

                return mlist;
            }
        }

        #endregion
    }
}
