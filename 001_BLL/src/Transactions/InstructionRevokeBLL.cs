/*
 * Exposes the instruction-revocation operations to the service layer by passing each request to
 * InstructionRevokeDAL, built with the user given to the constructor. The two read methods hand
 * the DAL a callback that maps the open data reader into InstructionRevokeSC rows, wrap the list
 * in a ListContainer and serialize it with BLLCompressor into a ServiceResponse. Saving first
 * generates the CSV file and writes its name back into the parameter object, then passes that
 * object to the DAL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;

using DAL.Transactions;
using Model;
using Model.Transactions;
using Model.Authentication;
using DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class InstructionRevokeBLL
    {
        /// <summary>
        /// Set once in the constructor and passed to every InstructionRevokeDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public InstructionRevokeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetInstructionRevokeDetails(int vFirmnumber, int vFiletype)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lcCollection = null;
            List<InstructionRevokeSC> lInstructionRevokeSC = null;
            lcCollection = new ListContainer();
            // Starts as an empty list rather than null, so if the callback never runs, no "No Data
            // Found" message is sent and an empty collection is serialized.
            lInstructionRevokeSC = new List<InstructionRevokeSC>();

            InstructionRevokeDAL lInstructionRevokeDAL = new InstructionRevokeDAL(CurrUserObj);

            lInstructionRevokeDAL.GetInstructionRevokeDetails(vFirmnumber, vFiletype, delegate(DbDataReader vReader)
            {
                lInstructionRevokeSC = FillInstructionRevokeDetails(vReader);
            });

            // A null list only comes from FillInstructionRevokeDetails when the reader had no
            // rows.
            if (lInstructionRevokeSC == null)
                DAL.DALException.SendMessage("No Data Found");

            lcCollection.AddCollection(lInstructionRevokeSC);
            lServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lcCollection);
            return lServiceResponse;

        }

        public ServiceResponse GetTotalSlipDetails(int vFirmnumber, long vSlipNo, string vSlipNoChar, int vFiletype)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lcCollection = null;
            List<InstructionRevokeSC> lInstructionRevokeSC = null;
            lcCollection = new ListContainer();
            lInstructionRevokeSC = new List<InstructionRevokeSC>();

            // Same flow as GetInstructionRevokeDetails, but rows are mapped by
            // FillTotalSlipDetails into slip totals.
            new InstructionRevokeDAL(CurrUserObj).GetTotalSlipDetails(vFirmnumber, vSlipNo, vSlipNoChar, vFiletype, delegate(DbDataReader vReader)
            {
                lInstructionRevokeSC = FillTotalSlipDetails(vReader);
            });

            if (lInstructionRevokeSC == null)
                DAL.DALException.SendMessage("No Data Found");

            lcCollection.AddCollection(lInstructionRevokeSC);
            lServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lcCollection);
            return lServiceResponse;
        }

        public int ValidateSlipNo(int vFirmnumber, long vNewSlipNo, string vSlipNoChar)
        {
            int Result = new InstructionRevokeDAL(CurrUserObj).ValidateSlipNo(vFirmnumber, vNewSlipNo, vSlipNoChar);
            return Result;
        }

        public string SaveInstructionRevoke(InstructionRevokeParamSC vInstructionRevokeParamSC)
        {
            string Result = null;
            // The generated name replaces the one supplied, so this must run before the save for
            // the DAL to record the generated file.
            vInstructionRevokeParamSC.FileName = UploadFileBLL.GenerateCSVFile(vInstructionRevokeParamSC.FileName);
            Result = new InstructionRevokeDAL(CurrUserObj).SaveInstructionRevoke(vInstructionRevokeParamSC);
            return Result;
        }

        private static List<InstructionRevokeSC> FillInstructionRevokeDetails(DbDataReader vDbDataReader)
        {
            List<InstructionRevokeSC> lcInstructionRevokeSC = null;
            // Read before the HasRows check; the TryGet readers use this list so that NQUANTITY,
            // NREJECTIONCODE and DREJECTDATE may be absent from the result set.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // Cast over the reader consumes it forward in a single pass, so the rows can be
                // mapped only once per call.
                lcInstructionRevokeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InstructionRevokeSC
                {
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
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction")
                }).ToList();

                return lcInstructionRevokeSC;
            }
        }

        private static List<InstructionRevokeSC> FillTotalSlipDetails(DbDataReader vDbDataReader)
        {
            List<InstructionRevokeSC> lcInstructionRevokeSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // Fills only the old slip identifiers and the total, verified and rejected counts;
                // any of these numbers can be null.
                lcInstructionRevokeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InstructionRevokeSC
                {
                    COLDSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "cslipno"),
                    NOLDSLIPNO = ReaderHelper.GetNullableInt64(dr, "nserialno"),
                    NTOTAL = ReaderHelper.GetNullableInt32(dr, "totalslips"),
                    NVERIFIED = ReaderHelper.GetNullableInt32(dr, "verifiedslips"),
                    NREJECTED = ReaderHelper.GetNullableInt32(dr, "rejectedslips")
                }).ToList();

                return lcInstructionRevokeSC;
            }
        }
    }
}
