/*
 * Business logic for instruction rejection. Each public read creates an InstructionRejectDAL for
 * the current user and passes it a callback. The callback turns the returned DbDataReader into
 * model objects through the static Fill methods, and the results are packed into a ListContainer
 * that BLLCompressor serializes into a ServiceResponse. The save path runs the given file name
 * through UploadFileBLL.GenerateCSVFile and returns the DAL's string result unchanged. The Fill
 * methods map columns by name and consume the reader's current result set. They return null rather
 * than an empty list when that result set has no rows, so the container can receive null entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Transactions;
using static DAL.DALBase;
using System.Data.Common;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds no state besides the current user, which is handed to every DAL object it creates;
    /// each call builds its own DAL instance.
    /// </summary>
    public sealed class InstructionRejectBLL
    {
        private UserSC CurrUserObj { get; set; }
        public InstructionRejectBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }


        public ServiceResponse GetInstructionRejectHelpDetails(InstructionRejectHelpSC vInstructionRejectHelpSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            mListContainer = new ListContainer();
            // Starts as an empty list but is replaced by the Fill result, which is null when the
            // reader has no rows; the empty list only survives if the DAL never invokes the
            // callback.
            List<InstructionRejectHelpSC> mInstructionRejectHelpList = new List<InstructionRejectHelpSC>();
            new InstructionRejectDAL(CurrUserObj).GetInstructionRejectHelpDetails(vInstructionRejectHelpSC, (DbDataReader vReader) =>
            {

                mInstructionRejectHelpList = FillInstructionRejectHelp(vReader);
            }
           );

            mListContainer.AddCollection(mInstructionRejectHelpList);

            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;

        }

        /// <summary>
        /// vICUACT selects the mode: the detailed read runs only for "I". For any other value the
        /// response carries the unchanged criteria object and a null list.
        /// </summary>
        public ServiceResponse GetInstructionRejectDetails(InstructionRejectSC vInstructionRejectSC, string vICUACT)
        {
            ServiceResponse mServiceResponse = null;
            InstructionRejectSC mInstructionRejectSC = vInstructionRejectSC;
            ListContainer mListContainer = null;
            List<InstructionRejectSC> mInstructionRejectSCList = null;
            string mOutput = string.Empty;
            InstructionRejectDAL mInstructionRejectDAL = null;

            mListContainer = new ListContainer();
            mInstructionRejectDAL = new InstructionRejectDAL(CurrUserObj);
            // The outer read's own rows are never mapped, since mReader is unused. Its callback
            // serves only as the point where the second, detailed read is started.
            mInstructionRejectDAL.GetInstructionRejectDetailsForUpdate(mInstructionRejectSC, vICUACT,
                (DbDataReader mReader) =>
                {
                    if (vICUACT == "I")
                    {

                        // mInstructionRejectSC is passed by ref, so the DAL may replace the
                        // object; the container below receives whichever object the variable holds
                        // after this call.
                        mOutput = mInstructionRejectDAL.GetInstructionRejectDetails(ref mInstructionRejectSC, vICUACT, (DbDataReader vReader) =>
                        {
                            mInstructionRejectSCList = FillInstructionRejectSC(vReader);
                        }
                        );
                        // The DAL's returned string travels back to the client inside the criteria
                        // object's Metadata.
                        mInstructionRejectSC.Metadata = mOutput;
                    }
                });

            // The consumer sees the criteria object first and the holdings list second; the list
            // is null when there were no rows or the mode was not "I".
            mListContainer.Add(mInstructionRejectSC);
            mListContainer.Add(mInstructionRejectSCList);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;

        }

        /// <summary>
        /// One DAL call yields four result sets, which are added to the container in that order,
        /// followed by the criteria object carrying the DAL's output string as Metadata.
        /// </summary>
        public ServiceResponse GetEditInstructionRejectDetails(string vICUACT, InstructionRejectSC vInstructionRejectSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            InstructionRejectSC mInstructionRejectSC = vInstructionRejectSC;
            InstructionRejectDAL mInstructionRejectDAL = null;
            string mOutput = string.Empty;

            mListContainer = new ListContainer();
            mInstructionRejectDAL = new InstructionRejectDAL(CurrUserObj);
            mOutput = mInstructionRejectDAL.GetEditInstructionRejectDetails(vICUACT, ref mInstructionRejectSC, (DbDataReader vReader) =>
            {
                // The Fill calls must follow the DAL's result-set order. NextResult moves the
                // reader to the next set, so swapping two lines would map one set's columns onto
                // the wrong model.
                mListContainer.Add(FillEditInstructionRejectReasonDetailsSC(vReader));
                vReader.NextResult();
                mListContainer.Add(FillEditISINDetails(vReader));
                vReader.NextResult();
                // The third set reuses the holdings mapper from the detail read, so it must expose
                // the same columns, including NHOLDINGQTY.
                mListContainer.Add(FillInstructionRejectSC(vReader));
                vReader.NextResult();
                mListContainer.Add(FillInstructionRevokeDetails(vReader));
            }
            );

            // Set only after the call returns, because mOutput is not known inside the callback;
            // the object may also have been replaced by the DAL through ref.
            mInstructionRejectSC.Metadata = mOutput;
            mListContainer.Add(mInstructionRejectSC);
            mServiceResponse = BLLCompressor.Serialize(mListContainer);
            return mServiceResponse;

        }


        public string SaveInstructionReject(string vICUACT, InstructionRejectSC vInstructionRejectSC, string vFileName)
        {
            string mOutput = null;
            // The DAL receives the name produced by GenerateCSVFile, not the caller's original
            // value; the DAL's string result is returned as is.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            mOutput = new InstructionRejectDAL(CurrUserObj).SaveInstructionReject(vICUACT, vInstructionRejectSC, vFileName);

            return mOutput;
        }



        /// <summary>
        /// Maps holding rows of the current result set; used by the detail read and by the third
        /// result set of the edit read.
        /// </summary>
        static List<InstructionRejectSC> FillInstructionRejectSC(DbDataReader vDbDataReader)
        {
            List<InstructionRejectSC> mInstructionRejectSCList = null;
            // Column names come from the reader's schema, read before the row check, so
            // TryGetDouble can be given the set of columns actually present.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (vDbDataReader.HasRows) //DR.HasRows checks atleast one row
            {
                // Enumerating the cast reader walks every row of the current result set once; the
                // where true clause keeps all of them.
                mInstructionRejectSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                            where true
                                            select new InstructionRejectSC()
                                            {
                                                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                NQUANTITY = ReaderHelper.TryGetDouble(dr, "NHOLDINGQTY", mColumns),
                                                NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                                                NVALUE = ReaderHelper.GetDouble(dr, "NVALUE")

                                            }).ToList();
                return mInstructionRejectSCList;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns a single object: all rows are materialized, then FirstOrDefault keeps the first,
        /// so any extra rows are read but dropped.
        /// </summary>
        static InstructionRejectReasonDetailsSC FillEditInstructionRejectReasonDetailsSC(DbDataReader vDbDataReader)
        {
            InstructionRejectReasonDetailsSC mInstructionRejectSC = null;
            if (vDbDataReader.HasRows) //DR.HasRows checks atleast one row
            {
                mInstructionRejectSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                        where true
                                        select new InstructionRejectReasonDetailsSC()
                                        {
                                            // Rejection columns map onto reason properties:
                                            // nrejectioncode becomes NREASONCODE and
                                            // crejectiondesc becomes CREASONDESC.
                                            NREASONCODE = ReaderHelper.GetInt32(dr, "nrejectioncode"),
                                            CREASONDESC = ReaderHelper.GetString(dr, "crejectiondesc"),
                                            CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                            NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                                        }).ToList().FirstOrDefault();
                return mInstructionRejectSC;
            }
            else
                return null;
        }
        static List<InstructionRejectISINDetailsSC> FillEditISINDetails(DbDataReader vDbDataReader)
        {
            List<InstructionRejectISINDetailsSC> mInstructionRejectISINDetailsSCList = null;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (vDbDataReader.HasRows) //DR.HasRows checks atleast one row
            {
                mInstructionRejectISINDetailsSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                                       where true
                                                       select new InstructionRejectISINDetailsSC()
                                                       {
                                                           CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                           CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                           NQUANTITY = ReaderHelper.TryGetDouble(dr, "NQUANTITY", mColumns),
                                                           NFILESUBTRANSACTION = ReaderHelper.GetInt16(dr, "NSUBTRANSACTION"),
                                                       }).ToList();
                return mInstructionRejectISINDetailsSCList;
            }
            else
                return null;
        }

        /// <summary>
        /// Maps the fourth result set of the edit read; a missing revoke date stays null through
        /// GetNullableDateTime.
        /// </summary>
        static List<InstructionRejectRevokeDetailsSC> FillInstructionRevokeDetails(DbDataReader vDbDataReader)
        {
            List<InstructionRejectRevokeDetailsSC> mInstructionRevokeSCList = null;
            if (vDbDataReader.HasRows) //DR.HasRows checks atleast one row
            {
                mInstructionRevokeSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                            where true
                                            select new InstructionRejectRevokeDetailsSC()
                                            {
                                                // Column CREVOKEDBY feeds property CREVOKEBY.
                                                CREVOKEBY = ReaderHelper.GetString(dr, "CREVOKEDBY"),
                                                DREVOKEDATE = ReaderHelper.GetNullableDateTime(dr, "DREVOKEDDATE"),
                                            }).ToList();
                return mInstructionRevokeSCList;
            }
            else
                return null;
        }
        static List<InstructionRejectHelpSC> FillInstructionRejectHelp(DbDataReader vDbDataReader)
        {
            List<InstructionRejectHelpSC> mInstructionRejectHelpSCList = null;
            if (vDbDataReader.HasRows) //DR.HasRows checks atleast one row
            {
                mInstructionRejectHelpSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                                where true
                                                select new InstructionRejectHelpSC()
                                                {
                                                    CINSTTYPE = ReaderHelper.GetString(dr, "CINSTTYPE"),
                                                    CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                                                    DREJECTDATE = ReaderHelper.GetDateTime(dr, "DREJECTDATE"),
                                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                    CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO")

                                                }).ToList();
                return mInstructionRejectHelpSCList;
            }
            else
                return null;
        }

    }


}
