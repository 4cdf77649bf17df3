/*
 * Business logic for revoking instructions, built like the rejection class. Each read creates an
 * InstructionRevokeDAL for the current user, maps the reader through a static Fill method, and
 * serializes a ListContainer into a ServiceResponse. When a Fill method finds no rows, it returns
 * null and DALException.SendMessage is called with "No Data Found". Slip validation passes
 * straight through to the DAL. Saving rewrites the parameter object's FileName through
 * UploadFileBLL.GenerateCSVFile before the DAL call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Transactions;
using static DAL.DALBase;
using DAL;
using System.Data.Common;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace BLL.Transactions
{
    public sealed class InstructionRevokeBLL
    {
        private UserSC CurrUserObj { get; set; }
        public InstructionRevokeBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Lists revokable instruction rows for a firm number and file type.
        /// </summary>
        public ServiceResponse GetInstructionRevokeDetails(int vFirmnumber, int vFiletype)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            List<InstructionRevokeSC> mInstructionRevokeSC = new List<InstructionRevokeSC>();
            new InstructionRevokeDAL(CurrUserObj).GetInstructionRevokeDetails(vFirmnumber, vFiletype, (DbDataReader vReader) =>
            {
                mInstructionRevokeSC = FillInstructionRevokeDetails(vReader);
            }
           );

            // The list starts empty, not null, so the message is sent only when the callback ran
            // on a reader with no rows; if the DAL never calls back, an empty collection is
            // serialized instead.
            if (mInstructionRevokeSC == null) DALException.SendMessage("No Data Found");

            mListContainer.AddCollection(mInstructionRevokeSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;

        }

        /// <summary>
        /// Returns slip count totals; its empty-result handling matches
        /// GetInstructionRevokeDetails.
        /// </summary>
        public ServiceResponse GetTotalSlipDetails(int vFirmnumber, long vSlipNo, string vSlipNoChar, int vFiletype)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            List<InstructionRevokeSC> mInstructionRevokeSC = new List<InstructionRevokeSC>();
            new InstructionRevokeDAL(CurrUserObj).GetTotalSlipDetails(vFirmnumber, vSlipNo, vSlipNoChar, vFiletype, (DbDataReader vReader) =>
            {
                mInstructionRevokeSC = FillTotalSlipDetails(vReader);
            }
           );

            if (mInstructionRevokeSC == null) DALException.SendMessage("No Data Found");

            mListContainer.AddCollection(mInstructionRevokeSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;

        }



        public int ValidateSlipNo(int vFirmnumber, long vNewSlipNo, string vSlipNoChar)
        {
            // The meaning of the returned integer is defined by
            // InstructionRevokeDAL.ValidateSlipNo and is passed through untouched.
            return new InstructionRevokeDAL(CurrUserObj).ValidateSlipNo(vFirmnumber, vNewSlipNo, vSlipNoChar);
        }

        public string SaveInstructionRevoke(InstructionRevokeParamSC vInstructionRevokeParamSC)
        {
            string mOutput = null;
            // Writes the converted name back into the caller's parameter object, so the caller
            // still sees the new FileName after return, and the DAL reads it from there.
            vInstructionRevokeParamSC.FileName = UploadFileBLL.GenerateCSVFile(vInstructionRevokeParamSC.FileName);

            mOutput = new InstructionRevokeDAL(CurrUserObj).SaveInstructionRevoke(vInstructionRevokeParamSC);

            return mOutput;
        }




        static List<InstructionRevokeSC> FillInstructionRevokeDetails(DbDataReader vDbDataReader)
        {
            List<InstructionRevokeSC> mInstructionRevokeSCList = null;

            // Column names are collected up front for the three Try reads that take mColumns; the
            // other columns are read directly.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (vDbDataReader.HasRows) //DR.HasRows checks atleast one row
            {
                mInstructionRevokeSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                            where true
                                            select new InstructionRevokeSC()
                                            {
                                                // cslipno keeps its untrimmed text, nserialno
                                                // becomes NSLIPNO as a 64-bit value, and
                                                // NREJECTIONCODE lands in NREASONCODE.
                                                CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "cslipno"),
                                                NSLIPNO = ReaderHelper.GetInt64(dr, "nserialno"),
                                                DEXECUTIONDATE = ReaderHelper.GetNullableDateTime(dr, "DEXECUTIONDATE"),
                                                CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                                cisinshortname = ReaderHelper.GetString(dr, "cisinshortname"),
                                                NQUANTITY = ReaderHelper.TryGetNullableDouble(dr, "NQUANTITY", mColumns),
                                                NREASONCODE = ReaderHelper.TryGetNullableInt32(dr, "NREJECTIONCODE", mColumns),
                                                CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                                CREJECTEDBY = ReaderHelper.GetString(dr, "crejectedby"),
                                                DREJECTDATE = ReaderHelper.TryGetNullableDateTime(dr, "DREJECTDATE", mColumns),
                                                CREJECTEDUSING = ReaderHelper.GetString(dr, "crejectedusing"),
                                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                                                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction"),
                                            }).ToList();
                return mInstructionRevokeSCList;
            }
            else
                return null;
        }

        /// <summary>
        /// Fills the same InstructionRevokeSC type but only its old-slip and count properties,
        /// leaving the rest at their defaults.
        /// </summary>
        static List<InstructionRevokeSC> FillTotalSlipDetails(DbDataReader vDbDataReader)
        {
            List<InstructionRevokeSC> mInstructionRevokeSCList = null;
            if (vDbDataReader.HasRows) //DR.HasRows checks atleast one row
            {
                mInstructionRevokeSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                            where true
                                            select new InstructionRevokeSC()
                                            {
                                                // cslipno and nserialno go to COLDSLIPNO and
                                                // NOLDSLIPNO here, while the total, verified and
                                                // rejected slip counts use nullable reads.
                                                COLDSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "cslipno"),
                                                NOLDSLIPNO = ReaderHelper.GetNullableInt64(dr, "nserialno"),
                                                NTOTAL = ReaderHelper.GetNullableInt32(dr, "totalslips"),
                                                NVERIFIED = ReaderHelper.GetNullableInt32(dr, "verifiedslips"),
                                                NREJECTED = ReaderHelper.GetNullableInt32(dr, "rejectedslips"),
                                            }).ToList();
                return mInstructionRevokeSCList;
            }
            else
                return null;
        }

    }
}
