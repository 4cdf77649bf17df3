/*
 * Serves rejected unpledge instructions on the pledgor side: a search help list, the detail view,
 * the edit view and saving. Each read method builds a new InstructionRejectDAL for the stored
 * user, maps the reader returned through a callback with private Fill methods, and serializes a
 * ListContainer whose entry order follows the order of Add calls. For the detail view, a second
 * data access call runs from inside the first one's callback, only for action "I", and its
 * returned string becomes the request object's Metadata. The edit view reads four result sets in
 * sequence and appends the request object last. Saving converts the uploaded file name to a CSV
 * file before the data layer call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Transactions;
using Model.Authentication;
using DAL;
using DAL.Transactions;
using System.Data.Common;

namespace BLL.Transactions
{
    public sealed class InstructionRejectBLL
    {
        #region "Private/Public Objects"

        /// <summary>
        /// Set once by the constructor and passed to every InstructionRejectDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region "Constructor"

        public InstructionRejectBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Returns the help rows for the search criteria in vInstructionRejectHelpSC.
        /// </summary>
        public ServiceResponse GetInstructionRejectHelpDetails(InstructionRejectHelpSC vInstructionRejectHelpSC)
        {
            ServiceResponse output = null;
            ListContainer container = null;
            List<InstructionRejectHelpSC> mInstructionRejectHelpList = null;
            container = new ListContainer();
            mInstructionRejectHelpList = new List<InstructionRejectHelpSC>();

            new InstructionRejectDAL(CurrUserObj).GetInstructionRejectHelpDetails(vInstructionRejectHelpSC, (vReader) =>
            {
                // This replaces the empty list created above, so a result set with no rows puts
                // null into the container, not an empty list.
                mInstructionRejectHelpList = FillInstructionRejectHelp(vReader);
            });
            container.AddCollection(mInstructionRejectHelpList);
            output = BLLCompressor.Serialize(ref container);
            return output;
        }
        /// <summary>
        /// For Unplege Instruction reject pledgor side
        /// </summary>
        /// <param name="vInstructionRejectSC"></param>
        /// <param name="vICUACT"></param>
        /// <returns>List of Unplegee Instructions</returns>
        public ServiceResponse GetInstructionRejectDetails(InstructionRejectSC vInstructionRejectSC, string vICUACT)
        {
            ServiceResponse output = null;
            InstructionRejectSC mInstructionRejectSC = vInstructionRejectSC;          
            ListContainer container = null;
            List<InstructionRejectSC> mInstructionRejectSCList = null;
            String mOutput = string.Empty;
            InstructionRejectDAL mInstructionRejectDAL = null;
            container = new ListContainer();
            mInstructionRejectDAL = new InstructionRejectDAL(CurrUserObj);

            // The outer call's reader is not read here. When vICUACT is "I", the detail query runs
            // inside its callback, so it runs while the outer call is still in progress.
            mInstructionRejectDAL.GetInstructionRejectDetailsForUpdate(mInstructionRejectSC, vICUACT, (mReader) =>
            {
                // For any action other than the exact string "I", the ISIN list stays null and
                // Metadata keeps the value it came in with.
                if (vICUACT == "I")
                {
                    mOutput = mInstructionRejectDAL.GetInstructionRejectDetails(ref mInstructionRejectSC, vICUACT, (vReader) =>
                    {
                        mInstructionRejectSCList = FillInstructionRejectSC(vReader);
                    });
                    // mInstructionRejectSC is passed by ref, so the data layer may have replaced
                    // it; Metadata is set on whatever object it now refers to.
                    mInstructionRejectSC.Metadata = mOutput;
                }
            });
           
            // The container holds the request object first and the ISIN list second, in that
            // order.
            container.Add(mInstructionRejectSC);
            container.Add(mInstructionRejectSCList);
            output = BLLCompressor.Serialize(ref container);
            return output;
        }

        public ServiceResponse GetEditInstructionRejectDetails(string vICUACT, InstructionRejectSC vInstructionRejectSC)
        {
            ServiceResponse output = null;
            ListContainer mListContainer = null;
            InstructionRejectSC mInstructionRejectSC = vInstructionRejectSC;
            InstructionRejectDAL mInstructionRejectDAL = null;
            string mOutput = string.Empty;
            mListContainer = new ListContainer();
            mInstructionRejectDAL = new InstructionRejectDAL(CurrUserObj);
            // The edit query also takes the request object by ref, and its returned string is kept
            // as Metadata.
            mOutput = mInstructionRejectDAL.GetEditInstructionRejectDetails(vICUACT, ref mInstructionRejectSC, (vReader) =>
            {
                // Four result sets are read in a fixed order: rejection reason, ISIN details, ISIN
                // values, revoke details. Each NextResult must come between mappers, and the order
                // of Add calls fixes each entry's position in the container.
                mListContainer.Add  (FillEditInstructionRejectReasonDetailsSC(vReader));
                vReader.NextResult();
                mListContainer.Add(FillEditISINDetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillInstructionRejectSC (vReader));
                vReader.NextResult();
                mListContainer.Add(FillInstructionRevokeDetails(vReader));
            });
            // The request object is added last, after the four mapped entries, with Metadata from
            // the edit query.
            mInstructionRejectSC.Metadata = mOutput;
            mListContainer.Add(mInstructionRejectSC);
            output = BLLCompressor.Serialize(mListContainer);
            return output;
        }
        /// <summary>
        /// For Unpledge Instruction Reject Pledgor Side Save/Update/Delete/Confirm/Delete/Edit...
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vInstructionRejectSC"></param>
        /// <returns></returns>
        public string SaveInstructionReject(string vICUACT, InstructionRejectSC vInstructionRejectSC, String vFileName)
        {
            String mOutput = null;
            // The CSV name replaces only the local parameter; the caller's string is not changed.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            mOutput= new InstructionRejectDAL(CurrUserObj).SaveInstructionReject(vICUACT, vInstructionRejectSC, vFileName);
            return mOutput;
        }
        #endregion

        #region "DataReader -> CollectionEntity"

        /// <summary>
        /// The column names are captured before the HasRows check and passed to TryGetDouble for
        /// NHOLDINGQTY, which fills NQUANTITY. The other columns use the plain getters.
        /// </summary>
        private static List<InstructionRejectSC> FillInstructionRejectSC(DbDataReader vDbDataReader)
        {
            List<InstructionRejectSC> output = null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows) return null;

            output = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new InstructionRejectSC
                      {
                          CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                          CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                          NQUANTITY = ReaderHelper.TryGetDouble(dr, "NHOLDINGQTY", mColumns),
                          NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                          NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                      }).ToList();

            return output;
        }

        private static InstructionRejectReasonDetailsSC FillEditInstructionRejectReasonDetailsSC(DbDataReader vDbDataReader)
        {
            InstructionRejectReasonDetailsSC output = null;
            if (!vDbDataReader.HasRows) return null;

            // Every row is mapped but only the first is kept, so extra rejection-reason rows are
            // dropped; an empty set gives null.
            output = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new InstructionRejectReasonDetailsSC
                      {
                          NREASONCODE = ReaderHelper.GetInt32( dr ,"nrejectioncode"),
                          CREASONDESC = ReaderHelper.GetString(dr, "crejectiondesc"),
                          CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                          NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION")
                      }).ToList().FirstOrDefault();

            return output;
        }

        private static List<InstructionRejectISINDetailsSC> FillEditISINDetails(DbDataReader vDbDataReader)
        {
            List<InstructionRejectISINDetailsSC> output = null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // As in FillInstructionRejectSC, NQUANTITY is read through TryGetDouble with the
            // captured column names.
            if (!vDbDataReader.HasRows) return null;

            output = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new InstructionRejectISINDetailsSC
                      {
                          // NSUBTRANSACTION is read as a 16-bit integer into NFILESUBTRANSACTION.
                          CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                          CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                          NQUANTITY = ReaderHelper.TryGetDouble(dr, "NQUANTITY", mColumns),
                          NFILESUBTRANSACTION = ReaderHelper.GetInt16(dr, "NSUBTRANSACTION")
                      }).ToList();

            return output;
        }

        private static List<InstructionRejectRevokeDetailsSC> FillInstructionRevokeDetails(DbDataReader vDbDataReader)
        {
            List<InstructionRejectRevokeDetailsSC> output = null;
            // An empty revoke result set gives null; DREVOKEDDATE may be null on each row.
            if (!vDbDataReader.HasRows) return null;

            output = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new InstructionRejectRevokeDetailsSC
                      {
                          CREVOKEBY = ReaderHelper.GetString(dr, "CREVOKEDBY"),
                          DREVOKEDATE = ReaderHelper.GetNullableDateTime(dr, "DREVOKEDDATE"),
                      }).ToList();

            return output;
        }

        private static List<InstructionRejectHelpSC> FillInstructionRejectHelp(DbDataReader vDbDataReader)
        {
            List<InstructionRejectHelpSC> output = null;
            if (!vDbDataReader.HasRows) return null;

            output = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new InstructionRejectHelpSC
                      {
                          // CSLIPNO alone is read with GetStringWithoutTrim; all other text
                          // columns use GetString.
                          CINSTTYPE = ReaderHelper.GetString(dr, "CINSTTYPE"),
                          CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                          DREJECTDATE = ReaderHelper.GetDateTime(dr, "DREJECTDATE"),
                          CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                          CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                          CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO")
                      }).ToList();

            return output;
        }

        #endregion

        #region "Events"
        #endregion

        #region "Static Methods"
        #endregion
    }
}
