/*
 * Loads instruction status headers and their detail grid for the current user, and forwards export
 * requests. Each public method builds a new InstructionStatusDAL from the stored user. The DAL
 * runs its query and hands a DbDataReader back through a callback, and one of two private static
 * mappers turns the rows into a list. That list is wrapped in a ListContainer and packed into a
 * ServiceResponse by BLLCompressor.Serialize. An empty header result is passed to
 * DALException.SendMessage, while the grid path puts whatever the mapper returned, null included,
 * into the container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using DAL.Transactions;
using DAL;
using BelmeRa.Model.Authentication;
 
namespace BLL.Transactions
{
    /// <summary>
    /// Holds no state except the user captured at construction, so every call on one instance
    /// queries as that same user.
    /// </summary>
    public sealed class InstructionStatusBLL
    {

        /// <summary>
        /// User context handed to each InstructionStatusDAL this class creates; within the class
        /// only the constructor assigns it.
        /// </summary>
        private UserSC CurrUserObj { set; get; }
        public InstructionStatusBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// ICUSER and ICFINYEAR go straight to the DAL next to the search criteria; this layer
        /// never inspects them.
        /// </summary>
        public ServiceResponse GetInstructionStatus(InstructionStatusSC vInstructionStatusSC, string ICUSER, string ICFINYEAR)
        {
            List<InstructionStatusSC> mInstructionStatusSC = null;
            InstructionStatusDAL mInstructionStatusDAL = null;
            ServiceResponse vServiceResponse = null;
            ListContainer lstContainer = null;

            mInstructionStatusDAL = new InstructionStatusDAL(CurrUserObj);
            lstContainer = new ListContainer();
            // The mapper ends in ToList, which reads every row of the current result set before
            // NextResult moves the reader on. The mapping must stay eager, because a deferred
            // query would only be enumerated after the reader had already moved to the next set.
            mInstructionStatusDAL.GetInstructionStatus(vInstructionStatusSC, ICUSER, ICFINYEAR, vReader =>
            {
                mInstructionStatusSC = FillInstructionDetails(vReader);
                vReader.NextResult();
            });
            // FillInstructionDetails returns null rather than an empty list when the reader has no
            // rows, so both null and a count of 0 count as no data here. Either case is passed to
            // DALException.SendMessage before anything is added to the container.
            if (mInstructionStatusSC == null || mInstructionStatusSC.Count == 0)
                DALException.SendMessage("No Data Found");
            lstContainer.Add(mInstructionStatusSC);

            // Serialize takes the container by ref; the ServiceResponse it returns is what the
            // caller receives.
            vServiceResponse = BLLCompressor.Serialize(ref lstContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// Same pipeline as GetInstructionStatus but for the per-instruction detail grid. There is
        /// no empty check on this path, so when the reader has no rows the container receives a
        /// null list.
        /// </summary>
        public ServiceResponse GetInstructionStatusGrid(InstructionStatusDetailsSC vInstructionStatusDetailsSC)
        {
            List<InstructionStatusDetailsSC> mInstructionStatusDetailsSC = null;
            InstructionStatusDAL mInstructionStatusDAL = null;
            ServiceResponse vServiceResponse = null;
            ListContainer lstContainer = null;

            mInstructionStatusDAL = new InstructionStatusDAL(CurrUserObj);
            lstContainer = new ListContainer();

            mInstructionStatusDAL.GetInstructionStatusGrid(vInstructionStatusDetailsSC, vReader =>
            {
                mInstructionStatusDetailsSC = FillInstructionGrid(vReader);
                vReader.NextResult();
            });
            lstContainer.Add(mInstructionStatusDetailsSC);

            vServiceResponse = BLLCompressor.Serialize(ref lstContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// Pure pass-through: the criteria, user name, financial year and export file name reach
        /// the DAL unchanged, and the method returns nothing.
        /// </summary>
        public void ExportToExcelForInstructionStatus(InstructionStatusSC vInstructionStatusSC, string vUsername, string vFinancialYear, string vCEXPORTFILENAME)
        {
            InstructionStatusDAL mInstructionStatusDAL = new InstructionStatusDAL(CurrUserObj);
            mInstructionStatusDAL.ExportToExcelForInstructionStatus(vInstructionStatusSC, vUsername, vFinancialYear, vCEXPORTFILENAME);
        }

        /// <summary>
        /// Maps the current result set into header rows, one item per record. It returns null, not
        /// an empty list, when the reader has no rows, and the no-data check in
        /// GetInstructionStatus relies on that.
        /// </summary>
        private static List<InstructionStatusSC> FillInstructionDetails(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<InstructionStatusSC> mInstructionStatusSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mInstructionStatusSC = (from System.Data.Common.DbDataRecord dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                        select new InstructionStatusSC()
                                        {
                                            // NSERIALNO keeps the raw number. CSERIALNO turns a
                                            // negative value into the text CLOSURE and any other
                                            // value into its decimal string, so -1 becomes CLOSURE
                                            // and 42 becomes 42.
                                            cinsttype = ReaderHelper.GetString(dr, "cinsttype"),
                                            CSLIPNO = ReaderHelper.GetString(dr, "cslipno"),
                                            NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                                            CSERIALNO = ReaderHelper.GetInt64(dr, "nserialno") < 0 ? "CLOSURE" : Convert.ToString(ReaderHelper.GetInt64(dr, "nserialno")),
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
            }
            return mInstructionStatusSC;
        }

        /// <summary>
        /// Maps the detail grid rows; like the header mapper it returns null when the reader has no
        /// rows.
        /// </summary>
        private static List<InstructionStatusDetailsSC> FillInstructionGrid(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<InstructionStatusDetailsSC> mInstructionStatusDetailsSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mInstructionStatusDetailsSC = (from System.Data.Common.DbDataRecord dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                               select new InstructionStatusDetailsSC()
                                               {
                                                   // DINSTPAYMENTDATE becomes a string. A value equal
                                                   // to the date parsed from 01/01/0001 (day 1, month
                                                   // 1, year 1) becomes an empty string, and any other
                                                   // date is formatted dd/MM/yyyy, so the 5th of March
                                                   // is written 05/03/ followed by the four-digit year.
                                                   // NBATCHNO is read as a 16-bit integer, while the
                                                   // serial and transaction numbers are read as 64-bit.
                                                   CSLIPNO = ReaderHelper.GetString(dr, "cslipno"),
                                                   NSERIALNO = ReaderHelper.GetInt64(dr,"nserialno"),
                                                   CSERIALNO = ReaderHelper.GetInt64(dr, "nserialno") < 0 ? "CLOSURE" : Convert.ToString(ReaderHelper.GetInt64(dr, "nserialno")),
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
                                                   COUNTEREXCH = ReaderHelper.GetString(dr,"counterexch"),
                                                   COUNTERMARKET = ReaderHelper.GetString(dr,"countermarket"),
                                                   COUNTERSETT = ReaderHelper.GetString(dr,"countersett"),
                                                   CERRORCODE = ReaderHelper.GetString(dr,"CERRORCODE"),
                                                   CMAKER = ReaderHelper.GetString(dr,"cmaker"),
                                                   CCHECKER = ReaderHelper.GetString(dr,"cchecker"),
                                                   CRECHECKER = ReaderHelper.GetString(dr,"crechecker"),
                                                   CDORMANT = ReaderHelper.GetString(dr,"cdormantverify"),
                                                   CDORMANTCHECKER = ReaderHelper.GetString(dr, "cdormantchecker"),                                                   
                                                   DINSTPAYMENTDATE = ReaderHelper.GetDateTime(dr, "dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : ReaderHelper.GetDateTime(dr, "dinstpaymentdate").ToString("dd/MM/yyyy"),
                                                   CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "cinstpaymentdesc"),
                                                   CINSTPAYMENTBANKAC = ReaderHelper.GetString(dr, "cinstpaymentbankac"),
                                                   CINSTPAYMENTBANKNAME = ReaderHelper.GetString(dr, "cinstpaymentbankname"),
                                                   CINSTPAYMENTBANKBRANCH = ReaderHelper.GetString(dr, "cinstpaymentbankbranch"),
                                                   CINSTPAYMENTCHEQUENUMBER = ReaderHelper.GetString(dr, "cinstpaymentchequenumber"),
                                                   CINSTPAYMENTTRANSFREE = ReaderHelper.GetString(dr, "cinstpaymenttransferee")
                                               }).ToList();
            }
            return mInstructionStatusDetailsSC;
        }
    }
}
