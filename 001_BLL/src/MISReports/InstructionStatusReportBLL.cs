/*
 * Produces the instruction-status report and stores status entries. The report path reads rows
 * through a callback: the DAL receives a BorrowReader delegate and calls it with a DbDataReader.
 * The callback maps rows into a list held by the enclosing method, and the method then checks,
 * packs and compresses that list. The insert path hands the model object to the DAL and returns
 * its string result unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.MISReports;
using Model.Authentication;
using DAL.MISReport;
using Model;
using System.Data;
using BLL;
using DAL;
using DAL.DALBase;

namespace BLL.MISReports
{
    public class InstructionStatusReportBLL
    {

        #region "Private Member Variable"

        /// <summary>
        /// User context from the constructor, given to each InstructionStatusReportDAL this class
        /// creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region "Constructor"
        public InstructionStatusReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        public ServiceResponse GetInstructionStatusReportList(Model.MISReports.InstructionStatusReportSC vInstructionStatusReportSC)
        {
            ServiceResponse InstructionStatusReportResponse = null;
            List<Model.MISReports.InstructionStatusReportSC> mlistSC = null;
            ListContainer InstructionStatusReportListContainer = null;
            InstructionStatusReportDAL InstructionStatusReportDALObj = null;

            InstructionStatusReportDALObj = new InstructionStatusReportDAL(CurrUserObj);         
            InstructionStatusReportListContainer = new ListContainer();

            // The lambda captures mlistSC, so the list built inside the callback is visible here
            // once the DAL call returns.
            BorrowReader vBorrowReader = (vReader) =>
                {
                    mlistSC = FillInstructionStatusReport(vReader);
                };

            // mlistSC is set only if the DAL invokes the callback. If the callback never runs, the
            // list stays null and falls into the no-data check below.
            InstructionStatusReportDALObj.GetInstructionStatusReportList(vInstructionStatusReportSC, vBorrowReader);

            // Covers a callback that never ran, a reader without rows (null) and an empty list.
            if (mlistSC == null || mlistSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            // AddCollection is used here, unlike the Add calls in the other report classes.
            InstructionStatusReportListContainer.AddCollection(mlistSC);

            InstructionStatusReportResponse = BLLCompressor.Serialize<ListContainer>(ref InstructionStatusReportListContainer);

            return InstructionStatusReportResponse;


        }

        /// <summary>
        /// Static because it uses only the reader passed in. A reader without rows returns null.
        /// </summary>
        private static List<Model.MISReports.InstructionStatusReportSC> FillInstructionStatusReport(System.Data.Common.DbDataReader vReader)
        {

            List<Model.MISReports.InstructionStatusReportSC> vInstructionStatusReport = null;


            if (vReader.HasRows == false)
                return null;

            // Enumerating the reader yields one DbDataRecord per row. ToList reads every row while
            // the callback is still running, so the list holds values rather than a lazy query
            // over the reader. Some quoted names differ from the properties; for example, NPending
            // reads NEPending and NTotalIINST reads NTOTALINST.
            vInstructionStatusReport = vReader.Cast<System.Data.Common.DbDataRecord>().Select<System.Data.Common.DbDataRecord, Model.MISReports.InstructionStatusReportSC>
                                    (dr => new Model.MISReports.InstructionStatusReportSC()
                                    {
                                        NVPending = ReaderHelper.GetDouble(dr, "NVPending"),
                                        NRVPending = ReaderHelper.GetDouble(dr, "NRVPending"),
                                        NDVPending = ReaderHelper.GetDouble(dr, "NDVPending"),
                                        NPending = ReaderHelper.GetDouble(dr, "NEPending"),
                                        NRESPending = ReaderHelper.GetDouble(dr, "NRESPending"),
                                        NTotalIINST = ReaderHelper.GetDouble(dr, "NTOTALINST"),
                                        CInstructionType = ReaderHelper.GetString(dr, "CINSTRUCTIONTYPE"),
                                        NSUCCESS = ReaderHelper.GetDouble(dr, "NSUCCESS"),
                                        NFAILURE = ReaderHelper.GetDouble(dr, "NFAILUER")
                                    }).ToList<Model.MISReports.InstructionStatusReportSC>();
            return vInstructionStatusReport;
        }

        #region "Insert Instruction Status Report"

        /// <summary>
        /// Result starts as an empty string, is replaced by whatever the DAL insert returns, and is
        /// passed back as is.
        /// </summary>
        public string InsertInstructionStatusReport(Model.MISReports.InstructionStatusReportSC vInstructionStatusReportSC)
        {
            string Result = string.Empty;

            InstructionStatusReportDAL InstructionStatusReportDALObj = new InstructionStatusReportDAL(CurrUserObj);
           Result= InstructionStatusReportDALObj.InsertInstructionStatusReport(vInstructionStatusReportSC);

           return Result;
        }
        #endregion
    }
}
