/*
 * Turns the rows of DbDataReader result sets into model objects for import results: early pay-in
 * instructions, signatures, imported-line counts, NBFC pledge and unpledge rows, and margin
 * pledge, unpledge and confiscation rows. Every list mapper returns null when its reader has no
 * rows. Otherwise it walks the reader once through Cast<DbDataRecord> and builds one object per
 * row with ReaderHelper getters keyed by column name. The count mappers first collect the column
 * names so that NDPID can be read with TryGetInt32, since that column may be absent. Walking the
 * reader advances it, so a result set can be mapped only once, and the reader must already sit on
 * the wanted result set.
 */
using DAL.File;
using BelmeRa.Model.Common;
using BelmeRa.Model.Import;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.File
{


    public sealed partial class ImportBLL
    {
        #region "Import"
        /// <summary>
        /// Builds one TempInstructionSC per early pay-in row, or returns null when the result set
        /// is empty, so callers must test for null rather than for an empty list.
        /// </summary>
        private static List<TempInstructionSC> FillEarlyPayInSC(DbDataReader vDbDataReader)
        {
            List<TempInstructionSC> mStatus = null;

            // HasRows is checked before enumerating, so an empty result set gives null instead of
            // a zero-length list.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                // ToList forces the whole lazy projection while the reader is still open; a
                // deferred query would fail or see nothing once the reader has moved on or been
                // closed.
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempInstructionSC()
                {
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"),
                    DINSTDATE = ReaderHelper.GetDateTime(dr, "DINSTDATE"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"), CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"), CEARLYPAYINBOID = ReaderHelper.GetString(dr, "CEARLYPAYINBOID")
                }).ToList();

                return mStatus;
            }
        }
        /// <summary>
        /// Maps signature rows to TempSignaturesSC and returns null when there are none; every
        /// field comes from the column of the same name.
        /// </summary>
        private static List<TempSignaturesSC> FillSignaturesSC(DbDataReader vDbDataReader)
        {
            List<TempSignaturesSC> mStatus = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempSignaturesSC()
                {
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                    NSIGNATURENUMBER = ReaderHelper.GetInt32(dr, "NSIGNATURENUMBER"),
                    CSIGNATUREFILENAME = ReaderHelper.GetString(dr, "CSIGNATUREFILENAME"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                }).ToList();

                return mStatus;
            }
        }
        /// <summary>
        /// Builds a single ImportStatsSC from the reader through a Single extension that takes a
        /// projection rather than a predicate. Unlike the list mappers, it does not check HasRows
        /// first.
        /// </summary>
        private static ImportStatsSC FillImportStatsSC(DbDataReader vDbDataReader)
        {
            // The column names are taken once, before any row is read, so TryGetInt32 can tell
            // whether NDPID exists without probing the reader for each row.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            return vDbDataReader.Single(dr => new ImportStatsSC()
            {
                NTOTALNOOFLINES = ReaderHelper.GetInt32(dr, "NTotalNoOfLines"),
                NSUCESSFULNOOFLINES = ReaderHelper.GetInt32(dr, "NSucessfulNoOfLines"),
                NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns)
            });
        }
        /// <summary>
        /// Returns the same two counts and NDPID as FillImportStatsSC, but as one entry per row, or
        /// null when there are no rows.
        /// </summary>
        private static List<ImportStatsSC> FillImportStatusInstaBo(DbDataReader vDbDataReader)
        {
            List<ImportStatsSC> mStatus = null;
            // The column names are collected before the HasRows test, so they are fetched even
            // when the method then returns null.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ImportStatsSC()
                {
                    NTOTALNOOFLINES = ReaderHelper.GetInt32(dr, "NTotalNoOfLines"),
                    NSUCESSFULNOOFLINES = ReaderHelper.GetInt32(dr, "NSucessfulNoOfLines"),
                    NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns)
                }).ToList();

                return mStatus;
            }
        } 
        /// <summary>
        /// Produces one ImportStatsSC per row with an optional NDPID and 64-bit line counts, which
        /// suits totals that can exceed Int32; returns null on an empty result.
        /// </summary>
        private static List<ImportStatsSC> FillMultipleImportStatsSC(DbDataReader vDbDataReader)
        {
            List<ImportStatsSC> mStatus = null;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ImportStatsSC()
                {
                    NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
                    NTOTALNOOFLINES = ReaderHelper.GetInt64(dr, "NTotalNoOfLines"),
                    NSUCESSFULNOOFLINES = ReaderHelper.GetInt64(dr, "NSucessfulNoOfLines")
                }).ToList();

                return mStatus;
            }
        }
        /// <summary>
        /// Like FillMultipleImportStatsSC, but each row also carries its file code in FILECODE, so
        /// the result set must include a cfilecode column.
        /// </summary>
        private static List<ImportStatsSC> FillAllFilesImportStatsSC(DbDataReader vDbDataReader)
        {
            List<ImportStatsSC> mStatus = null;
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ImportStatsSC()
                {
                    NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
                    FILECODE = ReaderHelper.GetString(dr, "cfilecode"),
                    NTOTALNOOFLINES = ReaderHelper.GetInt64(dr, "NTotalNoOfLines"),
                    NSUCESSFULNOOFLINES = ReaderHelper.GetInt64(dr, "NSucessfulNoOfLines")
                }).ToList();

                return mStatus;
            }
        }
        /// <summary>
        /// Maps NBFC pledge rows to PledgeNBFCSC, one per row, or returns null; pledgor and pledgee
        /// BO ids, ISIN, quantity, sequence number, agreement, remarks and status are all read from
        /// same-named columns.
        /// </summary>
        private static List<PledgeNBFCSC> FillPledgeNBFCSC(DbDataReader vDbDataReader)
        {
            List<PledgeNBFCSC> mStatus = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PledgeNBFCSC()
                {
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS")
                }).ToList();

                return mStatus;
            }
        }
        
        /// <summary>
        /// Builds MarginPledgeFromLDSC records from margin pledge rows, or returns null when there
        /// are none; it covers trading-member, clearing, exchange and lock-in details as well as
        /// pledge codes and dates.
        /// </summary>
        private static List<MarginPledgeFromLDSC> FillMARGINPledgeFromLD(DbDataReader vDbDataReader)
        {
            List<MarginPledgeFromLDSC> mStatus = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginPledgeFromLDSC()
                {
                    NSERIALNO = ReaderHelper.GetDouble(dr, "NSERIALNO"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                    CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CTMID = ReaderHelper.GetString(dr, "CTMID"),
                    CUCC = ReaderHelper.GetString(dr, "CUCC"),
                    NCCID = ReaderHelper.GetDouble(dr, "NCCID"),
                    NEXCHNGEID = ReaderHelper.GetDouble(dr, "NEXCHNGEID"),
                    NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                    DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                    CCMID = ReaderHelper.GetString(dr, "CCMID"),
                    CENTITY = ReaderHelper.GetString(dr, "CENTITY"),
                    CLOCKINID = ReaderHelper.GetString(dr, "CLOCKINID"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                    DPLEDGEEXECDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXECDATE"),
                    DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                    DPLEDGESETUPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGESETUPDATE")
                }).ToList();

                return mStatus;
            }
        }

        /// <summary>
        /// Maps margin unpledge rows to MarginUnPledgeFromLDSC, or returns null; the unpledge code,
        /// subcode and setup date go into properties with pledge names.
        /// </summary>
        private static List<MarginUnPledgeFromLDSC> FillMARGINUnPledgeFromLD(DbDataReader vDbDataReader)
        {
            List<MarginUnPledgeFromLDSC> mStatus = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginUnPledgeFromLDSC()
                {
                    nfirmnumber = ReaderHelper.GetInt64(dr, "NFIRMNUMBER"),
                    NSERIALNO = ReaderHelper.GetDouble(dr, "NSERIALNO"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    nacceptedqty = ReaderHelper.GetDouble(dr, "nacceptedqty"),
                    nexcessqty = ReaderHelper.GetDouble(dr, "nexcessqty"),
                    npledgesequenceno = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                    CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CUNPLEDGECODE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CUNPLEDGESUBCODE"),
                    DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    DPLEDGESETUPDATE = ReaderHelper.GetNullableDateTime(dr, "DUNPLEDGESETUPDATE")
                }).ToList();

                return mStatus;
            }
        }

        /// <summary>
        /// Maps margin confiscation rows to MarginConfiscateFromLDSC, or returns null; the
        /// confiscation code, subcode and setup date come from their own columns.
        /// </summary>
        private static List<MarginConfiscateFromLDSC> FillMARGINConfiscateFromLD(DbDataReader vDbDataReader)
        {
            List<MarginConfiscateFromLDSC> mStatus = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MarginConfiscateFromLDSC()
                {
                    nfirmnumber = ReaderHelper.GetInt64(dr, "NFIRMNUMBER"),
                    NSERIALNO = ReaderHelper.GetDouble(dr, "NSERIALNO"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    npledgesequenceno = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    cconfiscatecode = ReaderHelper.GetString(dr, "cconfiscatecode"),
                    cconfiscatesubcode = ReaderHelper.GetString(dr, "cconfiscatesubcode"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                    DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                    DPLEDGESETUPDATE = ReaderHelper.GetNullableDateTime(dr, "DCONFISCATESETUPDATE")
                }).ToList();

                return mStatus;
            }
        }

        /// <summary>
        /// Produces UnpledgeNBFCSC rows with the same columns that FillPledgeNBFCSC reads, or null
        /// when the result is empty; only the target type differs.
        /// </summary>
        private static List<UnpledgeNBFCSC> FillAutoUnpledgeNBFCSC(DbDataReader vDbDataReader)
        {
            List<UnpledgeNBFCSC> mStatus = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnpledgeNBFCSC()
                {
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS")
                }).ToList();

                return mStatus;
            }
        }

        /// <summary>
        /// Maps NBFC unpledge rows to NBFCUnpledgeSC, or returns null; each row gives the pledged,
        /// unpledged, available and requested quantities next to the pledge sequence number and BO
        /// ids.
        /// </summary>
        private static List<NBFCUnpledgeSC> FillUnpledgeNBFCSC(DbDataReader vDbDataReader)
        {
            List<NBFCUnpledgeSC> mStatus = null;

            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                mStatus = vDbDataReader.Cast<DbDataRecord>().Select(dr => new NBFCUnpledgeSC()
                {
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    NPLEDGEQTY = ReaderHelper.GetDouble(dr, "NPLEDGEQTY"),
                    NUNPLEDGEQTY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQTY"),
                    NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "NAVAILABLEQTY"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                }).ToList();

                return mStatus;
            }
        }
        
        #endregion "Import"
    }
}
