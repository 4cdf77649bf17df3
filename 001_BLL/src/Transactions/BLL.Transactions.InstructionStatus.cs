/*
 * Fetches instruction headers and per-instruction detail rows through the DAL, maps each reader
 * row into model objects, and returns them serialized in a ServiceResponse; spreadsheet export is
 * handed straight to the DAL. Each public method builds a fresh InstructionStatusDAL with the user
 * stored at construction. It then passes the DAL a delegate that receives an open DbDataReader.
 * Inside that delegate a static mapper fills a list captured from the enclosing method. The
 * mappers return null, not an empty list, when the reader has no rows, and the callers test for
 * that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Model;
using Model.Transactions;
using Model.Authentication;
using BLL;

using DAL.DALBase;
using System.Data.Common;
using DAL.Transactions;
using Ionic.Zip;

namespace BLL.Transactions
{
    public sealed class InstructionStatusBLL
    {
        /// <summary>
        /// User context handed to every DAL instance this class creates; set once in the
        /// constructor and only read afterwards.
        /// </summary>
        UserSC CurrUserObj { set; get; }

        public InstructionStatusBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Returns the matching instruction headers as the only entry of a serialized
        /// ListContainer; ICUSER and ICFINYEAR go to the DAL unchanged alongside the search
        /// criteria.
        /// </summary>
        public ServiceResponse GetInstructionStatus(InstructionStatusSC vInstructionStatusSC, string ICUSER, string ICFINYEAR)
        {
            var vInsStatDAL = new DAL.Transactions.InstructionStatusDAL(CurrUserObj);
            ServiceResponse  vServiceResponse = null;
            ListContainer vListContainer = null;
            List<InstructionStatusSC> mInstructionStatusSC = null;

            vListContainer = new ListContainer();
            // The list is assigned only inside this callback, so it stays null if the DAL never
            // invokes the delegate or the reader has no rows.
            vInsStatDAL.GetInstructionStatus(vInstructionStatusSC, ICUSER, ICFINYEAR, delegate(DbDataReader vReader)
            {
                mInstructionStatusSC = FillInstructionDetails(vReader);
                // FillInstructionDetails has already read every row through ToList, so this only
                // steps the reader on to its next result set; later result sets are not mapped.
                vReader.NextResult();
            }
           );
            // Covers both ways of finding nothing: null from the mapper when the reader had no
            // rows, and an empty list.
            if (mInstructionStatusSC == null || mInstructionStatusSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found");


            // The headers are the container's single item, so the consumer finds them at the first
            // position.
            vListContainer.Add(mInstructionStatusSC);

            // Serialize takes the container by ref, so it must be passed as a variable rather than
            // a new expression.
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// Fetches the detail rows for the given criteria; unlike GetInstructionStatus it has no
        /// empty check, so a reader without rows puts a null list into the container.
        /// </summary>
        public ServiceResponse GetInstructionStatusGrid(InstructionStatusDetailsSC vInstructionStatusDetailsSC)
        {
            var vInsStatDAL = new DAL.Transactions.InstructionStatusDAL(CurrUserObj);

            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = null;
            List<InstructionStatusDetailsSC> mInstructionStatusDetailsSC = null;

            vListContainer = new ListContainer();
            vInsStatDAL.GetInstructionStatusGrid(vInstructionStatusDetailsSC, delegate(DbDataReader vReader)
            {
                mInstructionStatusDetailsSC = FillInstructionGrid(vReader);
                vReader.NextResult();
            }
            );

            vListContainer.Add(mInstructionStatusDetailsSC);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Hands the whole export to the DAL with the user name, financial year and export file
        /// name; nothing is returned to the caller.
        /// </summary>
        public void ExportToExcelForInstructionStatus(InstructionStatusSC vInstructionStatusSC, string vUsername, string vFinancialYear, string vCEXPORTFILENAME)
        {
            InstructionStatusDAL vInsStatDAL = new InstructionStatusDAL(CurrUserObj);

            vInsStatDAL.ExportToExcelForInstructionStatus(vInstructionStatusSC, vUsername,vFinancialYear,vCEXPORTFILENAME);

        }

        /// <summary>
        /// Maps every row of the current result set to an InstructionStatusSC. It returns null when
        /// there are no rows, which the null test in GetInstructionStatus relies on.
        /// </summary>
        private static List<InstructionStatusSC> FillInstructionDetails(DbDataReader vDbDataReader)
        {
            List<InstructionStatusSC> mInstructionStatusSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mInstructionStatusSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new InstructionStatusSC
                                    {
                                        // CSERIALNO re-reads nserialno: a negative value marks a
                                        // closure and becomes the text CLOSURE, any other value
                                        // becomes its decimal string, so -1 gives CLOSURE and 1234
                                        // gives "1234", while NSERIALNO keeps the raw number
                                        // either way.
                                        cinsttype = ReaderHelper.GetString(dr, "cinsttype"),
                                        CSLIPNO = ReaderHelper.GetString(dr, "cslipno"),
                                        NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                                        CSERIALNO = (ReaderHelper.GetInt64(dr, "nserialno") < 0) ? "CLOSURE" : Convert.ToString(ReaderHelper.GetInt64(dr, "nserialno")),
                                        CPOA = ReaderHelper.GetString(dr, "cpoainstruction"),
                                        CEASI = ReaderHelper.GetString(dr, "ceasislip"),
                                        DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "dexecutiondate"),
                                        CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                        CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                        CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                                        CFAMILYCODE = ReaderHelper.GetString(dr, "cfamilycode"),
                                        CROCODE = ReaderHelper.GetString(dr, "crocode"),
                                        CINSTMODEDESC = ReaderHelper.GetString(dr, "cinstmodedesc"),
                                        CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                        ddateofissue = ReaderHelper.GetDateTime(dr, "ddateofissue"),
                                        NCONSIDERATIONAMT = ReaderHelper.GetDouble(dr, "NCONSIDERATIONAMT"),
                                        Exch = ReaderHelper.GetString(dr, "Exch"),
                                        Settlement = ReaderHelper.GetString(dr, "Settlement"),
                                        MktType = ReaderHelper.GetString(dr, "MktType")
                                    }).ToList();

            return mInstructionStatusSC;
        }
        /// <summary>
        /// Maps detail rows like FillInstructionDetails and also returns null for a reader without
        /// rows. Cast enumerates the forward-only reader once, so this must run before NextResult
        /// is called.
        /// </summary>
        private static List<InstructionStatusDetailsSC> FillInstructionGrid(DbDataReader vDbDataReader)
        {
            List<InstructionStatusDetailsSC> mInstructionStatusDetailsSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mInstructionStatusDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                           select new InstructionStatusDetailsSC
                                           {
                                               // CSERIALNO uses the same closure rule as the header
                                               // mapper. DINSTPAYMENTDATE becomes text: a reader
                                               // value equal to the minimum DateTime, which is what
                                               // the compared literal converts to, gives an empty
                                               // string. Any other date is formatted as
                                               // day/month/four-digit year.
                                               CSLIPNO = ReaderHelper.GetString(dr, "cslipno"),
                                               NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                                               CSERIALNO = (ReaderHelper.GetInt64(dr, "nserialno") < 0) ? "CLOSURE" : Convert.ToString(ReaderHelper.GetInt64(dr, "nserialno")),
                                               CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                               CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                                               NQUANTITY = ReaderHelper.GetDouble(dr, "nquantity"),
                                               CCMID = ReaderHelper.GetString(dr, "ccmid"),
                                               CNTRDPID = ReaderHelper.GetString(dr, "cntrdpid"),
                                               CNTRBOID = ReaderHelper.GetString(dr, "cntrboid"),
                                               COFFTRAN = ReaderHelper.GetString(dr, "COFFTRAN"),
                                               NBATCHNO = ReaderHelper.GetInt16(dr, "nbatchno"),
                                               DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "ddateofissue"),
                                               CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "cinstructionreferenceno"),
                                               NTRANSACTION = ReaderHelper.GetInt64(dr, "ntransaction"),
                                               DINSTRUCTIONDATETIME = ReaderHelper.GetDateTime(dr, "dinstructiondatetime"),
                                               CSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                                               COUNTEREXCH = ReaderHelper.GetString(dr, "counterexch"),
                                               COUNTERMARKET = ReaderHelper.GetString(dr, "countermarket"),
                                               COUNTERSETT = ReaderHelper.GetString(dr, "countersett"),
                                               CERRORCODE = ReaderHelper.GetString(dr, "CERRORCODE"),
                                               CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                                               CCHECKER = ReaderHelper.GetString(dr, "cchecker"),
                                               CRECHECKER = ReaderHelper.GetString(dr, "crechecker"),
                                               CDORMANT = ReaderHelper.GetString(dr, "cdormantverify"),
                                               CDORMANTCHECKER = ReaderHelper.GetString(dr, "cdormantchecker"),

                                               DINSTPAYMENTDATE = (ReaderHelper.GetDateTime(dr, "dinstpaymentdate") == Convert.ToDateTime("01/01/0001")) ? string.Empty : ReaderHelper.GetDateTime(dr, "dinstpaymentdate").ToString("dd/MM/yyyy"),
                                               CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "cinstpaymentdesc"),
                                               CINSTPAYMENTBANKAC = ReaderHelper.GetString(dr, "cinstpaymentbankac"),
                                               CINSTPAYMENTBANKNAME = ReaderHelper.GetString(dr, "cinstpaymentbankname"),
                                               CINSTPAYMENTBANKBRANCH = ReaderHelper.GetString(dr, "cinstpaymentbankbranch"),
                                               CINSTPAYMENTCHEQUENUMBER = ReaderHelper.GetString(dr, "cinstpaymentchequenumber"),
                                               CINSTPAYMENTTRANSFREE = ReaderHelper.GetString(dr, "cinstpaymenttransferee")
                                           }).ToList();

            return mInstructionStatusDetailsSC;
        }
    }
}
