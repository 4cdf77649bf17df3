/*
 * Produces the instruction status summary and stores new status entries. Reading works through a
 * callback: the DAL is handed a lambda that receives a DbDataReader. The lambda fills a captured
 * local list, which is then checked, added to a ListContainer and compressed. The insert method
 * passes its object straight to the DAL and returns the string it gets back.
 */
using static DAL.DALBase;
using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.MISReports
{
    public class InstructionStatusReportBLL
    {

        // Current User
        UserSC CurrUserObj
        {
            get;
            set;
        }

        //constructor
        public InstructionStatusReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

        public ServiceResponse GetInstructionStatusReportList(InstructionStatusReportSC vInstructionStatusReportSC)
        {
            ServiceResponse resulut = null;  
            List<InstructionStatusReportSC> mlistSC = null;
            ListContainer mresult = null;
            InstructionStatusReportDAL mInstructionStatusReportDAL = null;
            mInstructionStatusReportDAL = new InstructionStatusReportDAL(CurrUserObj);
            mresult = new ListContainer();

            // mlistSC is assigned inside the callback, so it stays null if the DAL never invokes
            // it. The rows must be read there because the reader is only handed to the callback.
            mInstructionStatusReportDAL.GetInstructionStatusReportList(vInstructionStatusReportSC,
                (DbDataReader vReader) =>
                {
                    mlistSC = FillInstructionStatusReport(vReader);
                });

            // Both a null list and an empty list count as no data.
            if (mlistSC == null || mlistSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            // The list is added with AddCollection, whereas the other report classes use Add.
            mresult.AddCollection(mlistSC);

            resulut = BLLCompressor.Serialize(ref mresult);

            return resulut;

        }


        private static List<InstructionStatusReportSC> FillInstructionStatusReport(DbDataReader vReader)
        {
            List<InstructionStatusReportSC> mlistInstructionStatusReportSC = null;
            // A reader with no rows gives null instead of an empty list.
            if (!vReader.HasRows)
                return null;
            // Enumerating the reader yields one DbDataRecord per row, and ToList reads them all
            // while the reader is available. NPending comes from NEPending, NTotalIINST from
            // NTOTALINST, and NFAILURE from the column NFAILUER.
            mlistInstructionStatusReportSC = vReader.Cast<DbDataRecord>().Select(dr => new InstructionStatusReportSC
            {
                NVPending = ReaderHelper.GetDouble(dr, "NVPending"),

                NRVPending = ReaderHelper.GetDouble(dr, "NRVPending"),

                NDVPending = ReaderHelper.GetDouble(dr, "NDVPending"),

                NPending = ReaderHelper.GetDouble(dr, "NEPending"),

                NRESPending = ReaderHelper.GetDouble(dr, "NRESPending"),

                NTotalIINST = ReaderHelper.GetDouble(dr, "NTOTALINST"),

                CInstructionType = ReaderHelper.GetString(dr, "CINSTRUCTIONTYPE"),

                NSUCCESS = ReaderHelper.GetDouble(dr, "NSUCCESS"),

                NFAILURE = ReaderHelper.GetDouble(dr, "NFAILUER"),

            }).ToList();
            return mlistInstructionStatusReportSC;
        }

        /// <summary>
        /// Returns the string from the DAL insert as-is, with no checks added here.
        /// </summary>
        public string InsertInstructionStatusReport(InstructionStatusReportSC vInstructionStatusReportSC)
        {
            string mRuleID = string.Empty;
            mRuleID = new InstructionStatusReportDAL(CurrUserObj).InsertInstructionStatusReport(vInstructionStatusReportSC);
            return mRuleID;
        }
    }
}
