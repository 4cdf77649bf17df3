/*
 * Turns the rows of import result sets into lists of typed objects, one mapper per kind of import
 * record. Each list mapper returns null when the reader has no rows. Otherwise it enumerates the
 * reader as DbDataRecord items, builds one object per row by reading named columns through
 * ReaderHelper, and calls ToList, which reads every row in a single forward-only pass. Many
 * mappers rename columns on the way, mostly feeding message or status columns into CREMARKS and
 * CRECORDSTATUS. FillImportNDSLISIN differs: it builds a single statistics object through
 * ReaderHelper.Single instead of a list.
 */
using DAL;
using BelmeRa.Model.Import;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
namespace BLL.File
{
    /// <summary>
    /// Filling the Import Data
    /// </summary>
    public sealed partial class ImportBLL
    {
        /// <summary>
        /// Maps instruction rows into TempOnLineInstructionSC objects, one per record, in reader
        /// order. It reads eleven columns, so the result set must supply every name requested here.
        /// </summary>
        private static List<TempOnLineInstructionSC> FillInstructionsDPN6(DbDataReader vDbDataReader)
        {
            List<TempOnLineInstructionSC> mTempOnLineInstructionSC = null;


            // An empty result set gives null rather than an empty list, so callers must check for
            // null before counting or iterating.
            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                // Cast throws InvalidCastException if the reader yields items that are not
                // DbDataRecord. ToList drains the reader, so it cannot be enumerated again
                // afterwards.
                mTempOnLineInstructionSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new TempOnLineInstructionSC
                                  {
                                      NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                      NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                      CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                      CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                      CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                      CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"),
                                      DINSTDATE = ReaderHelper.GetDateTime(dr, "DINSTDATE"),
                                      CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                      NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                      CCOUNTERBOIDCMID = ReaderHelper.GetString(dr, "CCOUNTERBOIDCMID"),
                                  }).ToList();

                return mTempOnLineInstructionSC;
            }
        }

        /// <summary>
        /// Maps holding rows into TempHoldingsSC. It sets client, ISIN, quantity, remarks and
        /// status, and leaves NHOLDINGTYPE at its default.
        /// </summary>
        private static List<TempHoldingsSC> FillHoldingsSC(DbDataReader vDbDataReader)
        {
            List<TempHoldingsSC> mTempHoldingsSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            
            else
            {
                mTempHoldingsSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempHoldingsSC
                                   {
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                       CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                       NQUANTITY = ReaderHelper.GetInt64(dr, "NQUANTITY"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                       CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                   }).ToList();

                return mTempHoldingsSC;
            }
        }

        /// <summary>
        /// Fills the same TempHoldingsSC type as FillHoldingsSC but from a different column layout.
        /// Here CCLIENTNAME and CISINSHORTNAME are never assigned and stay at their defaults, while
        /// NHOLDINGTYPE is set.
        /// </summary>
        private static List<TempHoldingsSC> FillHoldingsHarmonizedSC(DbDataReader vDbDataReader)
        {
            List<TempHoldingsSC> mTempHoldingsSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                mTempHoldingsSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempHoldingsSC
                                   {
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                       NHOLDINGTYPE = ReaderHelper.GetInt32(dr, "NHOLDINGTYPE"),
                                       NQUANTITY = ReaderHelper.GetInt64(dr, "NHOLDINGQTY"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                   }).ToList();

                return mTempHoldingsSC;
            }
        }

        /// <summary>
        /// Maps rows into TempImportDPH1SC objects. Five columns are read directly, and three
        /// description and value columns are read through the column list.
        /// </summary>
        private static List<TempImportDPH1SC> FillImportDPH1(DbDataReader vDbDataReader)
        {
            List<TempImportDPH1SC> mTempImportDPH1SC = null;

            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                // The column names are collected once before any row is consumed. They are passed
                // to each TryGetString call, so those three columns are checked against this list
                // rather than looked up directly.
                var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
                mTempImportDPH1SC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new TempImportDPH1SC
                                     {
                                         cclientboid = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         cclientname = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                         nbatchno = ReaderHelper.GetInt32(dr, "NBATCHNUMBER"),
                                         cdescription = ReaderHelper.TryGetString(dr, "CDESCRIPTION" ,mColumns),
                                         coldvalue = ReaderHelper.TryGetString(dr, "COLDVALUE", mColumns),
                                         cnewvalue = ReaderHelper.TryGetString(dr, "CNEWVALUE", mColumns),
                                         CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                         CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                     }).ToList();

                return mTempImportDPH1SC;
            }
        }

        /// <summary>
        /// Maps the rows of a registration response into TempImportEDISRegResponse objects. It
        /// reads the internal reference, client identity, message and upload status, each from the
        /// column of the same name.
        /// </summary>
        private static List<TempImportEDISRegResponse> FillImportEDISResponse(DbDataReader vDbDataReader)
        {
            List<TempImportEDISRegResponse> mTempImportEDISResponses = null;

            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
                mTempImportEDISResponses = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                            select new TempImportEDISRegResponse
                                            {
                                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                CMESSAGE = ReaderHelper.GetString(dr, "CMESSAGE"),
                                                CUPLOADSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS"),
                                            }).ToList();

                return mTempImportEDISResponses;
            }
        }

        /// <summary>
        /// Maps alert rows into TempSMSAlertSC objects, covering mobile number, email, alert type,
        /// remarks and record status. Analyser.AnalyseColumnNames runs on the reader before the
        /// rows are enumerated.
        /// </summary>
        private static List<TempSMSAlertSC> FillTempSMSAlertSC(DbDataReader vDbDataReader)
        {
            List<TempSMSAlertSC> mTempSMSAlertSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                Analyser.AnalyseColumnNames(vDbDataReader);
                mTempSMSAlertSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempSMSAlertSC
                                   {
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                       CMOBILENUMBER = ReaderHelper.GetString(dr, "CMOBILENUMBER"),
                                       CSMSTYPE = ReaderHelper.GetString(dr, "CSMSTYPE"),
                                       CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       CEMAIL = ReaderHelper.GetString(dr, "CEMAIL")
                                   }).ToList();

                return mTempSMSAlertSC;
            }
        }

        /// <summary>
        /// Maps slip book rows into TempSlipBookSc objects. Its column names are written in lower
        /// case, except for CMESSAGE and CSTATUS.
        /// </summary>
        private static List<TempSlipBookSc> FillTempSlipBookSC(DbDataReader vDbDataReader)
        {
            List<TempSlipBookSc> mTempSlipBookSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                Analyser.AnalyseColumnNames(vDbDataReader);
                mTempSlipBookSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new TempSlipBookSc
                                   {
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                       NBOOKNUMBER = ReaderHelper.GetInt64(dr, "nbooknumber"),
                                       DISSUEDATE = ReaderHelper.GetDateTime(dr, "dissuedate"),
                                       NFILETYPE = Convert.ToInt16(ReaderHelper.GetInt16(dr, "nfiletype")),
                                       NDISPATCHCODE = Convert.ToInt16(ReaderHelper.GetInt16(dr, "ndispatchcode")),
                                       DDISPATCHDATE = ReaderHelper.GetDateTime(dr, "ddispatchdate"),
                                       CREFERENCE = ReaderHelper.GetString(dr, "creference"),
                                       COPERATOR = ReaderHelper.GetString(dr, "coperator"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                       CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                   }).ToList();

                return mTempSlipBookSC;
            }
        }

        /// <summary>
        /// Maps account rows into TempBoSC objects, covering identity, second holder, maker and
        /// checker, batch number and mobile number.
        /// </summary>
        private static List<TempBoSC> FillBoSC(DbDataReader vDbDataReader)
        {
            List<TempBoSC> mBoSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mBoSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                         select new TempBoSC
                         {
                             CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                             CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                             CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                             DACCOUNTOPENINGDATE = ReaderHelper.GetString(dr, "DACCOUNTOPENINGDATE"),
                             CSECONDHOLDER = ReaderHelper.GetString(dr, "CSECONDHOLDER"),
                             CCMAKER = ReaderHelper.GetString(dr, "CCMAKER"),
                             NBATCHNO = ReaderHelper.GetInt32(dr, "NBATCHNO"),
                             CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                             CMOBILENUMBER = ReaderHelper.GetString(dr, "CMOBILENUMBER"),
                             CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                             CRECORDSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS")
                         }).ToList();

                return mBoSC;
            }
        }

        /// <summary>
        /// Maps bank rows into TempBankSC objects. Every property is read from the column of the
        /// same name, with NBANKID as an Int32.
        /// </summary>
        private static List<TempBankSC> FillBankDetailsSC(DbDataReader vDbDataReader)
        {
            List<TempBankSC> mTempBankSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mTempBankSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                               select new TempBankSC
                               {
                                   NBANKID = ReaderHelper.GetInt32(dr, "NBANKID"),
                                   CBANKNAME = ReaderHelper.GetString(dr, "CBANKNAME"),
                                   CBRANCH = ReaderHelper.GetString(dr, "CBRANCH"),
                                   CCONTACTNAME = ReaderHelper.GetString(dr, "CCONTACTNAME"),
                                   CEMAIL = ReaderHelper.GetString(dr, "CEMAIL"),
                                   CMICRCODE = ReaderHelper.GetString(dr, "CMICRCODE"),
                                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                               }).ToList();

                return mTempBankSC;
            }
        }


        /// <summary>
        /// Maps buyer rows into TempBuyersSC objects. The upload status is kept in its own
        /// CUPLOADSTATUS property, and no remarks or record status are read.
        /// </summary>
        private static List<TempBuyersSC> FillBuyersDetailsSC(DbDataReader vDbDataReader)
        {
            List<TempBuyersSC> mTempBuyersSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mTempBuyersSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new TempBuyersSC
                                 {
                                     NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                     CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                     CBUYERBOID = ReaderHelper.GetString(dr, "CBUYERBOID"),
                                     CBUYERBOTYPE = ReaderHelper.GetString(dr, "CBUYERBOTYPE"),
                                     CBUYERPANEXMPTIONFLAG = ReaderHelper.GetString(dr, "CBUYERPANEXMPTIONFLAG"),
                                     CBUYERPAN = ReaderHelper.GetString(dr, "CBUYERPAN"),
                                     CUPLOADSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS"),
                                 }).ToList();

                return mTempBuyersSC;
            }
        }

        /// <summary>
        /// Maps rows into TempImportDPU9SC objects. Unlike FillBoSC, it keeps CUPLOADSTATUS and
        /// CRECORDSTATUS as separate properties, and the remarks come from CMESSAGE.
        /// </summary>
        private static List<TempImportDPU9SC> FillDPU9DetailsSC(DbDataReader vDbDataReader)
        {
            List<TempImportDPU9SC> mTempSegSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                mTempSegSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new TempImportDPU9SC
                              {
                                  CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                  CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                  CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                  CREMARKS = ReaderHelper.GetString(dr, "CMESSAGE"),
                                  CUPLOADSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS"),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                              }).ToList();

                return mTempSegSC;
            }
        }

        /// <summary>
        /// Maps depository participant rows into TempDpDetailsSC objects. The bank identifier is
        /// read as a string while NDPID is an Int32.
        /// </summary>
        private static List<TempDpDetailsSC> FillDpDetailsSC(DbDataReader vDbDataReader)
        {
            List<TempDpDetailsSC> mTempDpSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mTempDpSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                             select new TempDpDetailsSC
                             {
                                 NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                 CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                                 CDPSTATUS = ReaderHelper.GetString(dr, "CDPSTATUS"),
                                 CDPTYPE = ReaderHelper.GetString(dr, "CDPTYPE"),
                                 CBANKID = ReaderHelper.GetString(dr, "CBANKID"),
                                 CDPACCOUNT = ReaderHelper.GetString(dr, "CDPACCOUNT"),
                                 CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                 CREMARKS = ReaderHelper.GetString(dr, "CRemarks"),
                             }).ToList();

                return mTempDpSC;
            }
        }

        /// <summary>
        /// Maps rows into TempDPC2SC objects, holding the sequence number, ISIN code and short
        /// name, remarks and record status.
        /// </summary>
        private static List<TempDPC2SC> FillDPC2SC(DbDataReader vDbDataReader)
        {
            List<TempDPC2SC> mSubStat = null;

            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                mSubStat = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new TempDPC2SC
                            {
                                NCASEQUENCE = ReaderHelper.GetInt32(dr, "NCASEQUENCE"),
                                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                            }).ToList();

                return mSubStat;
            }
        }

        /// <summary>
        /// The only public mapper here. It turns rows into ImportPoorDematSC objects, covering
        /// ISIN, modification date, operator and the CISBANNED flag.
        /// </summary>
        public static List<ImportPoorDematSC> FillPoorDemat(DbDataReader vDbDataReader)
        {
            List<ImportPoorDematSC> mList = new List<ImportPoorDematSC>();

            // The list created above is discarded on this path, so an empty result set still
            // returns null, just as in the private mappers.
            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                // AsParallel runs the projection as PLINQ. Without AsOrdered, PLINQ does not keep
                // source order, so the list order need not match the order in which the reader
                // returned the rows.
                mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>().AsParallel()
                         select new ImportPoorDematSC
                         {
                             CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                             DMODIFIEDDATE = ReaderHelper.GetDateTime(dr, "DMODIFIEDDATE"),
                             COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                             CISBANNED = ReaderHelper.GetString(dr, "CISBANNED"),
                             CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                             CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                         }).ToList();
            }

            return mList;
        }

        /// <summary>
        /// Reads one statistics record with total and successful line counts, DPID and file code.
        /// There is no HasRows check here: the empty case is left to ReaderHelper.Single.
        /// </summary>
        private static ImportStatsSC FillImportNDSLISIN(DbDataReader vDbDataReader)
        {
            // The column list lets NDPID be read with TryGetInt32, while the line counts and the
            // file code are read directly.
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            return ReaderHelper.Single(vDbDataReader, dr => new ImportStatsSC
            {
                NTOTALNOOFLINES = ReaderHelper.GetInt32(dr, "NTotalNoOfLines"),
                NSUCESSFULNOOFLINES = ReaderHelper.GetInt32(dr, "NSucessfulNoOfLines"),
                NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
                FILECODE = ReaderHelper.GetString(dr, "cfilecode"),
            });
        }

        /// <summary>
        /// Maps ISIN master rows into TempNSDLISINSC objects, reading lower-case column names.
        /// </summary>
        private static List<TempNSDLISINSC> FillNSDLISINSC(DbDataReader vDbDataReader)
        {
            List<TempNSDLISINSC> mSubStat = null;

            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                mSubStat = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new TempNSDLISINSC
                            {
                                CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                CISINNAME = ReaderHelper.GetString(dr, "cisinname"),
                                CREMARKS = ReaderHelper.GetString(dr, "cremark"),
                                CRECORDSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                                CSTATUS = ReaderHelper.GetString(dr, "cisinstatus"),
                            }).ToList();

                return mSubStat;
            }
        }

        /// <summary>
        /// Maps dematerialisation request rows into TempDematImportSC objects. It reads the request
        /// number, entry and receipt dates, the certificate range, the distinctive number range,
        /// the folio and the quantity.
        /// </summary>
        private static List<TempDematImportSC> FillDEMATIMPORTSC(DbDataReader vDbDataReader)
        {
            List<TempDematImportSC> mSubStat = null;

            if (!vDbDataReader.HasRows)
                return null;

            else
            {
                mSubStat = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new TempDematImportSC
                            {
                                CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                                DENTRYDATE = ReaderHelper.GetDateTime(dr, "DENTRYDATE"),
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                CCERTIFICATENUMBER = ReaderHelper.GetString(dr, "CCERTIFICATENUMBER"),
                                CCERTIFICATENUMBERTO = ReaderHelper.GetString(dr, "CCERTIFICATENUMBERTO"),
                                NQUANTITY = ReaderHelper.GetInt32(dr, "NQUANTITY"),
                                CFOLIONUMBER = ReaderHelper.GetString(dr, "CFOLIONUMBER"),
                                CSTARTDISTINCTIVENO = ReaderHelper.GetString(dr, "CSTARTDISTINCTIVENO"),
                                CENDDISTINCTIVENO = ReaderHelper.GetString(dr, "CENDDISTINCTIVENO"),
                                CREMARK = ReaderHelper.GetString(dr, "CREMARKS"),
                                CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                            }).ToList();

                return mSubStat;
            }
        }

        /// <summary>
        /// Maps registrar rows into TempRTASC objects, with the registrar ID, name, bank name,
        /// registrar status, registration number, remarks and record status each read from the
        /// column of the same name.
        /// </summary>
        private static List<TempRTASC> FillRTADetailsSC(DbDataReader vDbDataReader)
        {
            List<TempRTASC> mTempRTASC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mTempRTASC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new TempRTASC
                              {
                                  NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
                                  CRTANAME = ReaderHelper.GetString(dr, "CRTANAME"),
                                  CBANKNAME = ReaderHelper.GetString(dr, "CBANKNAME"),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                  CRTASTATUS = ReaderHelper.GetString(dr, "CRTASTATUS"),
                                  CSEBIREGNO = ReaderHelper.GetString(dr, "CSEBIREGNO"),
                                  CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                              }).ToList();

                return mTempRTASC;
            }
        }
    }
}
