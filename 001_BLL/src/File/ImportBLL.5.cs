/*
 * Maps the rows of an open DbDataReader into typed import records: instruction rows for three
 * instruction kinds, client signature rows, import count summaries, and NBFC and margin pledge,
 * unpledge and confiscation rows. Every mapper is a private static method of ImportBLL. Each takes
 * a reader positioned before its first row and reads every column through ReaderHelper, using a
 * DrFieldName constant or, in a few places, a literal column name. The list mappers enumerate the
 * reader once with LINQ and build the list with ToList, so the reader is fully consumed and the
 * caller cannot read those rows again. When there are no rows, the list mappers return null rather
 * than an empty list, so callers must test for null.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using DAL.File.Import;
using DAL.ApplicationSetup.EmailSetup;
using Model.ApplicationSetup.EmailSetup;
using Model.Message;
using BLL.ApplicationSetup;
using BLL.ClientRelated;
using Model;
using Model.Common.Parameter;
using Model.ApplicationSetup;
using Ionic.Zip;
using System.IO;
using Model.Common.Reader;
using Model.Common;
using Model.Common.BoidListUploadDownload;
using Model.Import;

namespace BLL.File
{
    public sealed partial class ImportBLL
    {
        #region FillOffMarket
        
        /// <summary>
        /// Builds one TempInstructionSC per row for off-market instructions. The counterparty comes
        /// from CCOUNTERBOID, which is what sets this mapper apart from the inter-depository and
        /// early pay-in mappers that fill the same type.
        /// </summary>
        private static List<TempInstructionSC> FillOffMarketSC(DbDataReader vDbDataReader)
        {
             // Stays null when there are no rows, so an empty result reaches the caller as null
             // and never as an empty list.
             List<TempInstructionSC> aList = null;

            // HasRows is checked before enumerating, so a result set with no rows never creates a
            // list.
            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                // Enumerating a DbDataReader yields each row as a DbDataRecord. The query does
                // nothing until ToList, which walks the forward-only reader to its end in a single
                // pass.
                aList = (from DbDataRecord dr in vDbDataReader
                         select new TempInstructionSC
                        {
                            // CREMARKS below is read from the CSTATUS column, not from a CREMARKS
                            // column. NSERIALNO is read as Int64 and NQUANTITY as a double.
                            CCLIENTNAME=ReaderHelper.GetString(dr,DrFieldName.CCLIENTNAME),
                            
                            CCOUNTERBOID= ReaderHelper.GetString(dr,DrFieldName.CCOUNTERBOID),
                           
                            CISINSHORTNAME = ReaderHelper.GetString(dr,DrFieldName.CISINSHORTNAME),
                           
                            CRECORDSTATUS = ReaderHelper.GetString(dr,DrFieldName.CRECORDSTATUS),
                            
                            CREMARKS = ReaderHelper.GetString(dr,DrFieldName.CSTATUS),
                           
                            DINSTDATE = ReaderHelper.GetDateTime(dr,DrFieldName.DINSTDATE),
                            
                            CCLIENTBOID = ReaderHelper.GetString(dr,DrFieldName.CCLIENTBOID),
                          
                            NSERIALNO = ReaderHelper.GetInt64(dr,DrFieldName.NSERIALNO),
                         
                            CISINCODE = ReaderHelper.GetString(dr,DrFieldName.CISINCODE),
                           
                            NQUANTITY = ReaderHelper.GetDouble(dr,DrFieldName.NQUANTITY)
                      
                        }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillInterdepositorySC
        /// <summary>
        /// Same mapping into TempInstructionSC as FillOffMarketSC, but for inter-depository
        /// instructions. The counterparty is described by CCOUNTERCLID plus CCOUNTERDPID, and
        /// CCOUNTERBOID is not read.
        /// </summary>
        private static List<TempInstructionSC> FillInterdepositorySC(DbDataReader vDbDataReader)
        {
            List<TempInstructionSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                // No column here is tested for presence first, so the query must return every
                // column named below.
                aList = (from DbDataRecord dr in vDbDataReader
                         select new TempInstructionSC
                         {
                             // As in the other instruction mappers, CREMARKS takes the CSTATUS
                             // column. Properties not listed keep the values a new
                             // TempInstructionSC starts with.
                             CCLIENTNAME = ReaderHelper.GetString(dr, DrFieldName.CCLIENTNAME),

                             CCOUNTERCLID = ReaderHelper.GetString(dr, DrFieldName.CCOUNTERCLID),

                             CISINSHORTNAME = ReaderHelper.GetString(dr, DrFieldName.CISINSHORTNAME),

                             CRECORDSTATUS = ReaderHelper.GetString(dr, DrFieldName.CRECORDSTATUS),

                             CREMARKS = ReaderHelper.GetString(dr, DrFieldName.CSTATUS),

                             DINSTDATE = ReaderHelper.GetDateTime(dr, DrFieldName.DINSTDATE),

                             CCLIENTBOID = ReaderHelper.GetString(dr, DrFieldName.CCLIENTBOID),

                             NSERIALNO = ReaderHelper.GetInt64(dr, DrFieldName.NSERIALNO),

                             CISINCODE = ReaderHelper.GetString(dr, DrFieldName.CISINCODE),

                             NQUANTITY = ReaderHelper.GetDouble(dr, DrFieldName.NQUANTITY),

                             CCOUNTERDPID = ReaderHelper.GetString(dr, DrFieldName.CCOUNTERDPID)

                         }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillEarlyPayInSC
        /// <summary>
        /// Maps early pay-in instruction rows into TempInstructionSC. Instead of a counterparty
        /// account it reads CCMID and CEARLYPAYINBOID, so the counterparty properties keep their
        /// starting values.
        /// </summary>
        private static List<TempInstructionSC> FillEarlyPayInSC(DbDataReader vDbDataReader)
        {
            List<TempInstructionSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                aList = (from DbDataRecord dr in vDbDataReader
                         select new TempInstructionSC
                         {
                             // The columns match the other two instruction mappers apart from
                             // CCMID and CEARLYPAYINBOID, so a column change shared by all three
                             // must be made in each of them.
                             CCLIENTNAME = ReaderHelper.GetString(dr, DrFieldName.CCLIENTNAME),

                             CCMID = ReaderHelper.GetString(dr, DrFieldName.CCMID),

                             CISINSHORTNAME = ReaderHelper.GetString(dr, DrFieldName.CISINSHORTNAME),

                             CRECORDSTATUS = ReaderHelper.GetString(dr, DrFieldName.CRECORDSTATUS),

                             CREMARKS = ReaderHelper.GetString(dr, DrFieldName.CSTATUS),

                             DINSTDATE = ReaderHelper.GetDateTime(dr, DrFieldName.DINSTDATE),

                             CCLIENTBOID = ReaderHelper.GetString(dr, DrFieldName.CCLIENTBOID),

                             NSERIALNO = ReaderHelper.GetInt64(dr, DrFieldName.NSERIALNO),

                             CISINCODE = ReaderHelper.GetString(dr, DrFieldName.CISINCODE),

                             NQUANTITY = ReaderHelper.GetDouble(dr, DrFieldName.NQUANTITY),
                             CEARLYPAYINBOID = ReaderHelper.GetString(dr, DrFieldName.CEARLYPAYINBOID)

                         }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillSignaturesSC
        
        /// <summary>
        /// Maps client signature rows into TempSignaturesSC, with the signature number read as
        /// Int32. Unlike the instruction mappers, CREMARKS here comes from the CREMARKS column
        /// itself.
        /// </summary>
        private static List<TempSignaturesSC> FillSignaturesSC(DbDataReader vDbDataReader)
        {
             List<TempSignaturesSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                // Each row becomes its own record, in reader order. Rows are neither grouped by
                // client nor de-duplicated here.
                aList = (from DbDataRecord dr in vDbDataReader
                         select new TempSignaturesSC
                        {
                           CCLIENTBOID= ReaderHelper.GetString(dr,DrFieldName.CCLIENTBOID),
                           
                            CCLIENTNAME=ReaderHelper.GetString(dr,DrFieldName.CCLIENTNAME),
                            
                           CDPINTERNALREFERENCENO= ReaderHelper.GetString(dr,DrFieldName.CDPINTERNALREFERENCENO),
                           
                            NSIGNATURENUMBER=ReaderHelper.GetInt32(dr,DrFieldName.NSIGNATURENUMBER),
                           
                            CSIGNATUREFILENAME=ReaderHelper.GetString(dr,DrFieldName.CSIGNATUREFILENAME),
                            
                           CRECORDSTATUS= ReaderHelper.GetString(dr,DrFieldName.CRECORDSTATUS),
                            
                            CREMARKS=ReaderHelper.GetString(dr,DrFieldName.CREMARKS)
                      
                        }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillImportStatsSC
        /// <summary>
        /// Reads one summary row of import counts. Only NRECCOUNT is required; the success,
        /// failure, duplicate, file name and log id columns are read only when the result set
        /// contains them. This lets one mapper serve queries that return different column sets.
        /// </summary>
        private static ImportStatsSC FillImportStatsSC(DbDataReader vDbDataReader)
        {
            // The column names are gathered once, before the row is read, and the lambda below
            // checks each optional field against this string.
            string vstrColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // The lambda turns the record it receives into one ImportStatsSC, and whatever
            // ReaderHelper.Single returns from it becomes the method's result.
            ImportStatsSC vImportStatsSC = ReaderHelper.Single(vDbDataReader, dr =>
            {
                ImportStatsSC result = new ImportStatsSC();

                // NRECCOUNT is read without a presence check, so every result set passed to this
                // mapper must carry that column.
                result.NRECCOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NRECCOUNT);

                // IndexOf searches the string from GetColumnNames for the constant's text. A
                // result of -1 counts as absent and leaves NSUCCESSCOUNT at the value a new
                // ImportStatsSC starts with; any other result reads the column.
                if (vstrColumns.IndexOf(DrFieldName.NSUCCESSCOUNT) > -1)
                    result.NSUCCESSCOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NSUCCESSCOUNT);

                if (vstrColumns.IndexOf(DrFieldName.NFAILURECOUNT) > -1)
                    result.NFAILURECOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NFAILURECOUNT);
                
                if (vstrColumns.IndexOf(DrFieldName.NDUPLICATECOUNT) > -1)
                    result.NDUPLICATECOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NDUPLICATECOUNT);

                // The file name is read from the IMPORTFILENAME column and stored in StrFileName.
                if (vstrColumns.IndexOf(DrFieldName.IMPORTFILENAME) > -1)
                    result.StrFileName = ReaderHelper.GetString(dr, DrFieldName.IMPORTFILENAME);

                // The log id is read as a double, unlike the Int32 counts above.
                if (vstrColumns.IndexOf(DrFieldName.NTEMPIMPORTLOGID) > -1)
                    result.NtempImportLogId = ReaderHelper.GetDouble(dr, DrFieldName.NTEMPIMPORTLOGID);

                return result;
            });

            return vImportStatsSC;
        }
        #endregion

        #region FillMultipleImportStatsSC
        /// <summary>
        /// Maps every row to an ImportStatsSC holding the record, success, failure and duplicate
        /// counts, one entry per row in reader order.
        /// </summary>
        private static List<ImportStatsSC> FillMultipleImportStatsSC(DbDataReader vDbDataReader)
        {
            List<ImportStatsSC> aList = null;
            string vstrColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                aList = (from DbDataRecord dr in vDbDataReader
                         select new ImportStatsSC
                         {
                             // Unlike FillImportStatsSC, all four count columns are read without a
                             // presence check, so the query must return each of them. The file
                             // name and log id are not read.
                             NRECCOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NRECCOUNT),
                             NSUCCESSCOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NSUCCESSCOUNT),
                             NFAILURECOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NFAILURECOUNT),
                             NDUPLICATECOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NDUPLICATECOUNT)
                         }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillAllFilesImportStatsSC
        /// <summary>
        /// Same per-row mapping as FillMultipleImportStatsSC: one entry per row with the four Int32
        /// counts, and StrFileName and NtempImportLogId left unset.
        /// </summary>
        private static List<ImportStatsSC> FillAllFilesImportStatsSC(DbDataReader vDbDataReader)
        {
            List<ImportStatsSC> aList = null;
            string vstrColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                aList = (from DbDataRecord dr in vDbDataReader
                         select new ImportStatsSC
                         {
                             NRECCOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NRECCOUNT),
                             NSUCCESSCOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NSUCCESSCOUNT),
                             NFAILURECOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NFAILURECOUNT),
                             NDUPLICATECOUNT = ReaderHelper.GetInt32(dr, DrFieldName.NDUPLICATECOUNT)
                         }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillPledgeNBFCSC
        
        /// <summary>
        /// Maps NBFC pledge rows into PledgeNBFCSC. The sequence number is read as Int32, while the
        /// margin unpledge and confiscate mappers read the NPLEDGESEQUENCENO column as Int64.
        /// </summary>
        private static List<PledgeNBFCSC> FillPledgeNBFCSC(DbDataReader vDbDataReader)
        {
             List<PledgeNBFCSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                // Quantity is read as a double. CREMARKS and CRECORDSTATUS come from columns of
                // the same names.
                aList = (from DbDataRecord dr in vDbDataReader
                         select new PledgeNBFCSC
                        {
                            CPLEDGORBOID=ReaderHelper.GetString(dr,DrFieldName.CPLEDGORBOID),
                            CPLEDGEEBOID=ReaderHelper.GetString(dr,DrFieldName.CPLEDGEEBOID),
                            CISINCODE=ReaderHelper.GetString(dr,DrFieldName.CISINCODE),
                            NQUANTITY=ReaderHelper.GetDouble(dr,DrFieldName.NQUANTITY),
                            NPLEDGESEQUENCENO=ReaderHelper.GetInt32(dr,DrFieldName.NPLEDGESEQUENCENO),
                            CAGREEMENTNO=ReaderHelper.GetString(dr,DrFieldName.CAGREEMENTNO),
                            CREMARKS=ReaderHelper.GetString(dr,DrFieldName.CREMARKS),
                            CRECORDSTATUS = ReaderHelper.GetString(dr, DrFieldName.CRECORDSTATUS)
                           
                      
                        }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillMARGINPledgeFromLD

        /// <summary>
        /// Maps margin pledge rows into MarginPledgeFromLDSC. Besides the pledge parties, ISIN and
        /// quantity, it reads NCCID, NEXCHNGEID, CCMID, CTMID, CUCC, CENTITY, CLOCKINID, the pledge
        /// code and sub-code, and the segment code.
        /// </summary>
        private static List<MarginPledgeFromLDSC> FillMARGINPledgeFromLD(DbDataReader vDbDataReader)
        {
            List<MarginPledgeFromLDSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                // No column is tested for presence, so the query must supply every column named
                // below.
                aList = (from DbDataRecord dr in vDbDataReader
                         select new MarginPledgeFromLDSC
                         {
                             // NSERIALNO is read as a double here, though the instruction mappers
                             // read it as Int64. DDATEOFRECEIPT uses GetDateTime, while
                             // DPLEDGEEXECDATE, DPLEDGEEXPDATE and DPLEDGESETUPDATE use
                             // GetNullableDateTime, so only those three can hold null in the
                             // record.
                             NSERIALNO = ReaderHelper.GetDouble(dr, DrFieldName.NSERIALNO),
                             CPLEDGORBOID = ReaderHelper.GetString(dr, DrFieldName.CPLEDGORBOID),
                             CPLEDGEEBOID = ReaderHelper.GetString(dr, DrFieldName.CPLEDGEEBOID),
                             CISINCODE = ReaderHelper.GetString(dr, DrFieldName.CISINCODE),
                             NQUANTITY = ReaderHelper.GetDouble(dr, DrFieldName.NQUANTITY),
                             CAGREEMENTNO = ReaderHelper.GetString(dr, DrFieldName.CAGREEMENTNO),
                             CRECORDSTATUS = ReaderHelper.GetString(dr, DrFieldName.CRECORDSTATUS),


                             NCCID = ReaderHelper.GetDouble(dr, DrFieldName.NCCID),
                             NEXCHNGEID = ReaderHelper.GetDouble(dr, DrFieldName.NEXCHNGEID),
                             NPLEDGEVALUE = ReaderHelper.GetDouble(dr, DrFieldName.NPLEDGEVALUE),
                             CCMID = ReaderHelper.GetString(dr, DrFieldName.CCMID),
                             CENTITY = ReaderHelper.GetString(dr, DrFieldName.CENTITY),                           
                             CLOCKINID = ReaderHelper.GetString(dr, DrFieldName.CLOCKINID),
                             CMAKER = ReaderHelper.GetString(dr, DrFieldName.CMAKER),
                             CPLEDGECODE = ReaderHelper.GetString(dr, DrFieldName.CPLEDGECODE),
                             CPLEDGESUBCODE = ReaderHelper.GetString(dr, DrFieldName.CPLEDGESUBCODE),
                             CSECURITYTYPE = ReaderHelper.GetString(dr, DrFieldName.CSECURITYTYPE),
                             CSEGMENTCODE = ReaderHelper.GetString(dr, DrFieldName.CSEGMENTCODE),
                             CSTATUS = ReaderHelper.GetString(dr, DrFieldName.CSTATUS),
                             CTMID = ReaderHelper.GetString(dr, DrFieldName.CTMID),
                             CUCC = ReaderHelper.GetString(dr, DrFieldName.CUCC),
                             DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, DrFieldName.DDATEOFRECEIPT),
                             DPLEDGEEXECDATE = ReaderHelper.GetNullableDateTime(dr, DrFieldName.DPLEDGEEXECDATE),
                             DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, DrFieldName.DPLEDGEEXPDATE),
                             DPLEDGESETUPDATE = ReaderHelper.GetNullableDateTime(dr, DrFieldName.DPLEDGESETUPDATE)
                         }).ToList();

                return aList;
            }
        }

        /// <summary>
        /// Maps margin unpledge rows into MarginUnPledgeFromLDSC, reusing pledge property names for
        /// unpledge columns. CPLEDGECODE and CPLEDGESUBCODE take CUNPLEDGECODE and
        /// CUNPLEDGESUBCODE, and DPLEDGESETUPDATE takes DUNPLEDGESETUPDATE.
        /// </summary>
        private static List<MarginUnPledgeFromLDSC> FillMARGINUnPledgeFromLD(DbDataReader vDbDataReader)
        {
            List<MarginUnPledgeFromLDSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                aList = (from DbDataRecord dr in vDbDataReader
                         select new MarginUnPledgeFromLDSC
                         {
                             // Several columns are named by literal strings instead of DrFieldName
                             // constants, so renaming those columns in the query means editing the
                             // strings here. npledgesequenceno and nfirmnumber are read as Int64.
                             NSERIALNO = ReaderHelper.GetDouble(dr, DrFieldName.NSERIALNO),
                             CPLEDGORBOID = ReaderHelper.GetString(dr, DrFieldName.CPLEDGORBOID),
                             CPLEDGEEBOID = ReaderHelper.GetString(dr, DrFieldName.CPLEDGEEBOID),
                             CISINCODE = ReaderHelper.GetString(dr, DrFieldName.CISINCODE),
                             NQUANTITY = ReaderHelper.GetDouble(dr, DrFieldName.NQUANTITY),
                             npledgesequenceno = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                             CRECORDSTATUS = ReaderHelper.GetString(dr, DrFieldName.CRECORDSTATUS),
                             nfirmnumber = ReaderHelper.GetInt64(dr, "NFIRMNUMBER"),
                             CMAKER = ReaderHelper.GetString(dr, DrFieldName.CMAKER),
                             CPLEDGECODE = ReaderHelper.GetString(dr, "CUNPLEDGECODE"),
                             CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CUNPLEDGESUBCODE"),
                             CSECURITYTYPE = ReaderHelper.GetString(dr, DrFieldName.CSECURITYTYPE),
                             CSTATUS = ReaderHelper.GetString(dr, DrFieldName.CSTATUS),
                             DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, DrFieldName.DDATEOFRECEIPT),
                             DPLEDGESETUPDATE = ReaderHelper.GetNullableDateTime(dr, "DUNPLEDGESETUPDATE")
                         }).ToList();

                return aList;
            }
        }

        /// <summary>
        /// Maps margin confiscation rows into MarginConfiscateFromLDSC with the same shape as the
        /// unpledge mapper. The differences are that the codes go to cconfiscatecode and
        /// cconfiscatesubcode, and DPLEDGESETUPDATE takes the DCONFISCATESETUPDATE column.
        /// </summary>
        private static List<MarginConfiscateFromLDSC> FillMARGINConfiscateFromLD(DbDataReader vDbDataReader)
        {
            List<MarginConfiscateFromLDSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                aList = (from DbDataRecord dr in vDbDataReader
                         select new MarginConfiscateFromLDSC
                         {
                             // The two code column names are lower-case literals while the other
                             // literals are upper case. Both kinds are passed to
                             // ReaderHelper.GetString as written.
                             NSERIALNO = ReaderHelper.GetDouble(dr, DrFieldName.NSERIALNO),
                             CPLEDGORBOID = ReaderHelper.GetString(dr, DrFieldName.CPLEDGORBOID),
                             CPLEDGEEBOID = ReaderHelper.GetString(dr, DrFieldName.CPLEDGEEBOID),
                             CISINCODE = ReaderHelper.GetString(dr, DrFieldName.CISINCODE),
                             NQUANTITY = ReaderHelper.GetDouble(dr, DrFieldName.NQUANTITY),
                             npledgesequenceno = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                             CRECORDSTATUS = ReaderHelper.GetString(dr, DrFieldName.CRECORDSTATUS),
                             nfirmnumber = ReaderHelper.GetInt64(dr, "NFIRMNUMBER"),
                             CMAKER = ReaderHelper.GetString(dr, DrFieldName.CMAKER),
                             cconfiscatecode = ReaderHelper.GetString(dr, "cconfiscatecode"),
                             cconfiscatesubcode = ReaderHelper.GetString(dr, "cconfiscatesubcode"),
                             CSECURITYTYPE = ReaderHelper.GetString(dr, DrFieldName.CSECURITYTYPE),
                             CSTATUS = ReaderHelper.GetString(dr, DrFieldName.CSTATUS),
                             DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, DrFieldName.DDATEOFRECEIPT),
                             DPLEDGESETUPDATE = ReaderHelper.GetNullableDateTime(dr, "DCONFISCATESETUPDATE")
                         }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillAutoUnpledgeNBFCSC
        
        /// <summary>
        /// Maps automatic NBFC unpledge rows into UnpledgeNBFCSC, using the same columns and types
        /// as FillPledgeNBFCSC, including the Int32 sequence number.
        /// </summary>
        private static List<UnpledgeNBFCSC> FillAutoUnpledgeNBFCSC(DbDataReader vDbDataReader)
        {
             List<UnpledgeNBFCSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                // One record per row in reader order, with nothing filtered or combined.
                aList = (from DbDataRecord dr in vDbDataReader
                         select new UnpledgeNBFCSC
                        {
                            CPLEDGORBOID=ReaderHelper.GetString(dr,DrFieldName.CPLEDGORBOID),
                            CPLEDGEEBOID=ReaderHelper.GetString(dr,DrFieldName.CPLEDGEEBOID),
                            CISINCODE=ReaderHelper.GetString(dr,DrFieldName.CISINCODE),
                            NQUANTITY=ReaderHelper.GetDouble(dr,DrFieldName.NQUANTITY),
                            NPLEDGESEQUENCENO=ReaderHelper.GetInt32(dr,DrFieldName.NPLEDGESEQUENCENO),
                            CAGREEMENTNO=ReaderHelper.GetString(dr,DrFieldName.CAGREEMENTNO),
                            CREMARKS=ReaderHelper.GetString(dr,DrFieldName.CREMARKS),
                            CRECORDSTATUS = ReaderHelper.GetString(dr, DrFieldName.CRECORDSTATUS)
                           
                      
                        }).ToList();

                return aList;
            }
        }
        #endregion

        #region FillUnpledgeNBFCSC
        /// <summary>
        /// Maps NBFC unpledge rows into NBFCUnpledgeSC, carrying NPLEDGEQTY, NUNPLEDGEQTY and
        /// NAVAILABLEQTY beside NQUANTITY, all as doubles. The values are copied as read and no
        /// arithmetic is done on them here.
        /// </summary>
        private static List<NBFCUnpledgeSC> FillUnpledgeNBFCSC(DbDataReader vDbDataReader)
        {
            List<NBFCUnpledgeSC> aList = null;

            if (!vDbDataReader.HasRows)
                return aList;
            else
            {
                aList = (from DbDataRecord dr in vDbDataReader
                         select new NBFCUnpledgeSC
                         {
                             // NPLEDGEQTY is the only column named through ReaderFieldName rather
                             // than DrFieldName, so a change to its name belongs in that class.
                             NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, DrFieldName.NPLEDGESEQUENCENO),
                             CPLEDGORBOID = ReaderHelper.GetString(dr, DrFieldName.CPLEDGORBOID),
                             CPLEDGEEBOID = ReaderHelper.GetString(dr, DrFieldName.CPLEDGEEBOID),
                             CISINCODE = ReaderHelper.GetString(dr, DrFieldName.CISINCODE),
                             NPLEDGEQTY = ReaderHelper.GetDouble(dr, ReaderFieldName.NPLEDGEQTY),
                             NUNPLEDGEQTY = ReaderHelper.GetDouble(dr, DrFieldName.NUNPLEDGEQTY),
                             NAVAILABLEQTY = ReaderHelper.GetDouble(dr, DrFieldName.NAVAILABLEQTY),
                             NQUANTITY = ReaderHelper.GetDouble(dr, DrFieldName.NQUANTITY),
                             CRECORDSTATUS = ReaderHelper.GetString(dr, DrFieldName.CRECORDSTATUS),
                             CREMARKS = ReaderHelper.GetString(dr, DrFieldName.CREMARKS)
                         }).ToList();

                return aList;
            }
        }
        #endregion

       
    }
}
