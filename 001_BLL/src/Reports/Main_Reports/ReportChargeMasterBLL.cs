/*
 * Supplies the fee and charge listing report. GetSingleChargeList streams charge codes through a
 * reader callback for a selection list. GetChargeMasterDataPrint and GetChargeMasterReportData
 * both fetch the full charge table from the DAL's GetData. The print path maps that table to
 * records with FillReportChargeMasterSC and returns them in a compressed ListContainer, while the
 * report path returns the raw table. Every DAL object is built with the user passed to the
 * constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

using CYNENIA.BLLBase;
using CYNENIA.Controls;
using CYNENIA.ErrorHandling;
using DAL.Reports;
using DAL.DALBase;
using Model.Reports;
using CYNENIA.BLLConverter;

namespace BLL.Reports.Main_Reports
{
    public sealed class ReportChargeMasterBLL
    {
        #region "Properties"

        private Model.Authentication.UserSC CurrUserObject { get; set; }

        #endregion

        #region "Constructor"

        public ReportChargeMasterBLL(Model.Authentication.UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }

        #endregion

        #region "Method"

        /// <summary>
        /// The callback fills the list from the DAL's reader, and the request object is passed
        /// along so each record can carry the requested firm number.
        /// </summary>
        public Model.ServiceResponse GetSingleChargeList(Model.Reports.RChargeMasterSC vRChargeMasterSC)
        {
            DAL.Reports.ReportChargeMasterDAL objReportChargeMasterDAL;
            List<Model.Reports.SingleChargeMasterSC> mSingleChargeMasterSC = null;
            BorrowReader CallBackBorrowReaderDelegate;

            objReportChargeMasterDAL = null;
            CallBackBorrowReaderDelegate = delegate(DbDataReader mReader)
            {
                mSingleChargeMasterSC = FillSingleChargeMasterSC(mReader, vRChargeMasterSC);
            };
            objReportChargeMasterDAL = new DAL.Reports.ReportChargeMasterDAL(CurrUserObject);
            objReportChargeMasterDAL.GetSingleChargeList(vRChargeMasterSC, CallBackBorrowReaderDelegate);

            // No rows gives a null response, with no message sent. FillSingleChargeMasterSC
            // returns null for an empty reader.
            if (mSingleChargeMasterSC != null)
                return BLLCompressor.Serialize<List<Model.Reports.SingleChargeMasterSC>>(ref mSingleChargeMasterSC);
            else
                return null;
        }

        public Model.ServiceResponse GetChargeMasterDataPrint(Model.ServiceRequest vServiceRequest)
        {
            // The compressed request is unpacked into the same criteria type that
            // GetSingleChargeList receives directly.
            Model.Reports.RChargeMasterSC objRChargeMasterSC = BLLCompressor.DeSerialize<Model.Reports.RChargeMasterSC>(vServiceRequest);

            List<Model.Reports.ReportChargeMasterSC> mReportChargeMasterSC = null;
            System.Data.DataTable dt = new System.Data.DataTable();
            Model.ListContainer container = new Model.ListContainer();
            DAL.Reports.ReportChargeMasterDAL objReportChargeMasterDAL = new DAL.Reports.ReportChargeMasterDAL(CurrUserObject);
            dt = objReportChargeMasterDAL.GetData(objRChargeMasterSC);

            // Mapping runs before the empty check. For an empty table it yields an empty list, so
            // the container still holds a list when no data is found.
            mReportChargeMasterSC = FillReportChargeMasterSC(dt);

            if (dt.Rows.Count == 0)
            { DAL.DALException.SendMessage("No Data found for this criteria."); }

            container.AddCollection(new object[] { mReportChargeMasterSC });

            if (container == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize(ref container);
            }
        }

        /// <summary>
        /// Same query as the print path, but the table is returned unmapped and with no empty-row
        /// message.
        /// </summary>
        public System.Data.DataTable GetChargeMasterReportData(Model.Reports.RChargeMasterSC vRChargeMasterSC)
        {
            System.Data.DataTable dt = null;
            DAL.Reports.ReportChargeMasterDAL objReportChargeMasterDAL = new DAL.Reports.ReportChargeMasterDAL(CurrUserObject);
            dt = objReportChargeMasterDAL.GetData(vRChargeMasterSC);
            return dt;
        }

        /// <summary>
        /// NFIRMNUMBER is copied from the request criteria, not read from the row, so every record
        /// in one result carries the same firm number.
        /// </summary>
        public static List<Model.Reports.SingleChargeMasterSC> FillSingleChargeMasterSC(System.Data.Common.DbDataReader vDbDataReader, Model.Reports.RChargeMasterSC vRChargeMasterSC)
        {
            List<Model.Reports.SingleChargeMasterSC> lstSingleChargeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            lstSingleChargeMasterSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Reports.SingleChargeMasterSC
            {
                CCHARGECODE = dr.GetString("cFeesmaincode"),
                CCHARGENAME = dr.GetString("cFeesDescription"),
                NFIRMNUMBER = vRChargeMasterSC.NFIRMNUMBER
            }).ToList();

            return lstSingleChargeMasterSC;
        }

        /// <summary>
        /// No row count check: an empty table gives an empty list, not null. The fixed, minimum,
        /// maximum, percentage and per certificate amounts are read as doubles, and the from and to
        /// dates may be null.
        /// </summary>
        public static List<Model.Reports.ReportChargeMasterSC> FillReportChargeMasterSC(System.Data.DataTable vDataTable)
        {
            List<Model.Reports.ReportChargeMasterSC> objReportChargeMasterSC = new List<ReportChargeMasterSC>();
            objReportChargeMasterSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new Model.Reports.ReportChargeMasterSC
            {
                NFIRMNUMBER = dr.GetInt32("nFirmnumber"),
                CFEESMAINCODE = dr.GetString("cFeesmaincode"),
                CFEESDESCRIPTION = dr.GetString("cFeesDescription"),
                CDPFEES = dr.GetString("cDpFees"),
                NCHARGEFIXED = dr.GetDouble("nFixedamount"),
                NCHARGEMINIMUM = dr.GetDouble("nMinimum"),
                NCHARGEMAXIMUM = dr.GetDouble("nMaximum"),
                NCHARGEPERCENTAGE = dr.GetDouble("nPercentage"),
                NCHARGEPERCERTIFICATE = dr.GetDouble("nPercertificate"),
                DFROMDATE = dr.GetNullableDateTime("dfromdate"),
                DTODATE = dr.GetNullableDateTime("dtodate")
            }).ToList();

            return objReportChargeMasterSC;
        }

        /// <summary>
        /// Neither static field is used by any method in this class.
        /// </summary>
        static long result = 0;
        static string OldName = string.Empty;

        #endregion
    }
}
