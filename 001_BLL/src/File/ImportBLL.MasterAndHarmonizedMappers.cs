/*
 * Turns result sets returned by the import queries into typed lists, with one private static
 * mapper per row shape for the master-data and harmonized imports in the partial ImportBLL class.
 * Every mapper follows the same path: it takes an open DbDataReader positioned on a result set,
 * returns null when that set has no rows, and otherwise enumerates the reader once through
 * Cast<DbDataRecord>(), projecting each record into a new object by column name through
 * ReaderHelper. The mappers keep no state and do not call one another. They neither close the
 * reader nor advance it to another result set, so any code that reads further sets after a mapper
 * must do that itself. Because ToList consumes the forward-only reader, a given result set can be
 * mapped only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Import;

namespace BLL.File
{
    public sealed partial class ImportBLL
    {
        #region Creations

        /// <summary>
        /// Maps each record to a TempNsdlDpSC carrying the id, name, record status and remarks
        /// columns as strings. An empty result set yields null, not an empty list, so callers have
        /// to test for null before iterating; the same holds for every mapper below.
        /// </summary>
        private static List<TempNsdlDpSC> FillNSDLMasterSC(DbDataReader vDbDataReader)
        {
            List<TempNsdlDpSC> ListNsdlDpSC = null;
            // HasRows is tested before enumeration begins. Once ToList has run, the reader cannot
            // be rewound, and testing first lets the method return null without building a list.
            if (!vDbDataReader.HasRows) return null;
            // Cast<DbDataRecord>() works because the reader's enumerator yields a DbDataRecord per
            // row. ToList then calls Read until the current result set is exhausted, so all rows
            // are copied into memory here rather than lazily.
            ListNsdlDpSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new TempNsdlDpSC()
                            {
                                CDPID = ReaderHelper.GetString(dr, "CDPID"),
                                CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                                CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                CREMARKS = ReaderHelper.GetString(dr, "CRemarks")
                            }).ToList();
            return ListNsdlDpSC;
        }

        /// <summary>
        /// Builds TempBsdaSC rows holding the client BO id, name, PAN, flag, date and remarks.
        /// DBSDADATE is read with GetString, not GetDateTime, so the date reaches the object as
        /// text in whatever form the query produced.
        /// </summary>
        private static List<TempBsdaSC> FillTempBsdaSC(DbDataReader vDbDataReader)
        {
            List<TempBsdaSC> ListTempBsdaSC = null;
            if (!vDbDataReader.HasRows) return null;
            ListTempBsdaSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new TempBsdaSC()
                              {
                                  CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                  CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                  CCLIENTPAN = ReaderHelper.GetString(dr, "CCLIENTPAN"),
                                  CBSDAFLAG = ReaderHelper.GetString(dr, "CBSDAFLAG"),
                                  DBSDADATE = ReaderHelper.GetString(dr, "DBSDADATE"),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                  CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                              }).ToList();
            return ListTempBsdaSC;
        }

        /// <summary>
        /// Maps rows into ImportCASCBLNGSC, mixing string, DateTime and double reads. NATTEMPT
        /// arrives through GetDouble, so a count such as 3 is held as 3.0.
        /// </summary>
        private static List<ImportCASCBLNGSC> FillImportCASCBLNGSCC(DbDataReader vDbDataReader)
        {
            List<ImportCASCBLNGSC> ListImportCASCBLNGSC = null;
            var columns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows) return null;
            ListImportCASCBLNGSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new ImportCASCBLNGSC()
                                    {
                                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                        DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                                        CCASMODE = ReaderHelper.GetString(dr, "CCASMODE"),
                                        CTRANTYPE = ReaderHelper.GetString(dr, "CTRANTYPE"),
                                        NATTEMPT = ReaderHelper.GetDouble(dr, "NATTEMPT"),
                                        CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                        CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                        CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),
                                        CMONTHYEAR = ReaderHelper.GetString(dr, "CMONTHYEAR")
                                    }).ToList();
            return ListImportCASCBLNGSC;
        }

        /// <summary>
        /// Maps rows into ImportSIGNOFFBLNGSC. The transaction, dispatch and file dates go through
        /// GetDateTime, and the impression count and docket number go through GetDouble, so the
        /// query must return values ReaderHelper can convert to those types.
        /// </summary>
        private static List<ImportSIGNOFFBLNGSC> FillImportSIGNOFFBLNGSCC(DbDataReader vDbDataReader)
        {
            List<ImportSIGNOFFBLNGSC> ListImportSIGNOFFBLNGSC = null;
            var columns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows) return null;
            ListImportSIGNOFFBLNGSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                       select new ImportSIGNOFFBLNGSC()
                                       {
                                           CREFNO = ReaderHelper.GetString(dr, "CREFNO"),
                                           DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                                           CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                           NIMPRESSION = ReaderHelper.GetDouble(dr, "NIMPRESSION"),
                                           CCASMODE = ReaderHelper.GetString(dr, "CCASMODE"),
                                           NDOCKETNO = ReaderHelper.GetDouble(dr, "NDOCKETNO"),
                                           CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                           DDISPATCHDATE = ReaderHelper.GetDateTime(dr, "DDISPATCHDATE"),
                                           CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                           CPERIOD = ReaderHelper.GetString(dr, "CPERIOD"),
                                           CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),
                                           DFILEDATE = ReaderHelper.GetDateTime(dr, "DFILEDATE")
                                       }).ToList();
            return ListImportSIGNOFFBLNGSC;
        }

        /// <summary>
        /// Maps rows into ImportBSDABLNGSC. It is the only mapper here that derives two properties
        /// from one column: the CREMARKS value carries remarks and client status joined by a tilde.
        /// </summary>
        private static List<ImportBSDABLNGSC> FillImportBSDABLNGSCC(DbDataReader vDbDataReader)
        {
            List<ImportBSDABLNGSC> ListImportBSDABLNGSC = null;
            if (!vDbDataReader.HasRows) return null;
            ListImportBSDABLNGSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new ImportBSDABLNGSC()
                                    {
                                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                        CIGNOREBSDACHARGES = ReaderHelper.GetString(dr, "CIGNOREBSDACHARGES"),
                                        CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                        CREMARKS = (ReaderHelper.GetString(dr, "CREMARKS")).Substring(0,
                                     ReaderHelper.GetString(dr, "CREMARKS").IndexOf("~")),
                                        CCLIENTSTATUS = (ReaderHelper.GetString(dr, "CREMARKS")).Substring(
                                            ReaderHelper.GetString(dr, "CREMARKS").IndexOf("~") + 1)
                                    }).ToList();
            return ListImportBSDABLNGSC;
        }

        /// <summary>
        /// Maps pin code rows: the pin, district code and name, state name, pin status, row status
        /// and remarks. All are read as strings, so the pin itself reaches TempPinCodesSC as text.
        /// </summary>
        private static List<TempPinCodesSC> FillPinCodeSC(DbDataReader vDbDataReader)
        {
            List<TempPinCodesSC> ListtempPinCodeSC = null;
            if (!vDbDataReader.HasRows) return null;
            ListtempPinCodeSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new TempPinCodesSC()
                                 {
                                     cPincode = ReaderHelper.GetString(dr, "cPincode"),
                                     cDistrictCode = ReaderHelper.GetString(dr, "cDistrictCode"),
                                     cDistrictName = ReaderHelper.GetString(dr, "cDistrictName"),
                                     cStateName = ReaderHelper.GetString(dr, "cStateName"),
                                     cPinStatus = ReaderHelper.GetString(dr, "cPinStatus"),
                                     cStatus = ReaderHelper.GetString(dr, "cStatus"),
                                     CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                                 }).ToList();
            return ListtempPinCodeSC;
        }

        /// <summary>
        /// Maps issuer rows: nissuerid is read with GetInt32 and the rest as strings. The property
        /// names keep the lower-case and mixed-case spelling of the columns they come from.
        /// </summary>
        private static List<TempIssuerSC> FillIssuerSC(DbDataReader vDbDataReader)
        {
            List<TempIssuerSC> ListtempIssuer = null;
            if (!vDbDataReader.HasRows) return null;
            ListtempIssuer = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new TempIssuerSC()
                              {
                                  nissuerid = ReaderHelper.GetInt32(dr, "nissuerid"),
                                  cissuername = ReaderHelper.GetString(dr, "cissuername"),
                                  cContactPerson = ReaderHelper.GetString(dr, "cContactPerson"),
                                  cDesignation = ReaderHelper.GetString(dr, "cDesignation"),
                                  cRemarks = ReaderHelper.GetString(dr, "cRemarks"),
                                  cRecordStatus = ReaderHelper.GetString(dr, "cRecordStatus")
                              }).ToList();
            return ListtempIssuer;
        }

        /// <summary>
        /// Maps ISIN detail rows into TempISINSC. FillISINDetailsHarmonizedSC reads the same column
        /// list and differs only in the target type, so a column added to one mapper is not picked
        /// up by the other unless it is added there too.
        /// </summary>
        private static List<TempISINSC> FillISINDetailsSC(DbDataReader vDbDataReader)
        {
            List<TempISINSC> listTempISINSC = null;
            if (!vDbDataReader.HasRows) return null;
            listTempISINSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new TempISINSC()
                              {
                                  CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                  CISINNAME = ReaderHelper.GetString(dr, "CISINNAME"),
                                  CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                  CRTANAME = ReaderHelper.GetString(dr, "CRTANAME"),
                                  NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
                                  CREMARKS = ReaderHelper.GetString(dr, "CRemarks")
                              }).ToList();
            return listTempISINSC;
        }

        /// <summary>
        /// Reads the same seven columns as FillISINDetailsSC but yields ImportHarmonizedSC objects.
        /// NRTAID is the only integer, read via GetInt32.
        /// </summary>
        private static List<ImportHarmonizedSC> FillISINDetailsHarmonizedSC(DbDataReader vDbDataReader)
        {
            List<ImportHarmonizedSC> listTempISINSC = null;
            if (!vDbDataReader.HasRows) return null;
            listTempISINSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new ImportHarmonizedSC()
                              {
                                  CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                  CISINNAME = ReaderHelper.GetString(dr, "CISINNAME"),
                                  CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                  CRTANAME = ReaderHelper.GetString(dr, "CRTANAME"),
                                  NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
                                  CREMARKS = ReaderHelper.GetString(dr, "CRemarks")
                              }).ToList();
            return listTempISINSC;
        }

        /// <summary>
        /// Maps ISIN rate rows carrying an ISIN code and exchange. DLASTCLRATEON is converted with
        /// GetDateTime, so it must arrive as a value ReaderHelper can turn into a DateTime.
        /// </summary>
        private static List<ImportISINRateMastHarmonizedSC> FillISINRateMastHarmonizedSC(DbDataReader vDbDataReader)
        {
            List<ImportISINRateMastHarmonizedSC> listTempISINSC = null;
            if (!vDbDataReader.HasRows) return null;
            listTempISINSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new ImportISINRateMastHarmonizedSC()
                              {
                                  CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                  CEXCH = ReaderHelper.GetString(dr, "CEXCH"),
                                  DLASTCLRATEON = ReaderHelper.GetDateTime(dr, "DLASTCLRATEON"),
                                  CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                                  CREMARKS = ReaderHelper.GetString(dr, "CRemarks")
                              }).ToList();
            return listTempISINSC;
        }

        /// <summary>
        /// Maps member rows into ImportMemrMastHarmonizedSC. NDPID is read as Int32; the name,
        /// status, type, record status and remarks are read as strings.
        /// </summary>
        private static List<ImportMemrMastHarmonizedSC> FillMemberMasterHarmonizedSC(DbDataReader vDbDataReader)
        {
            List<ImportMemrMastHarmonizedSC> listMember = null;
            if (!vDbDataReader.HasRows) return null;
            listMember = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                          select new ImportMemrMastHarmonizedSC()
                          {
                              NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                              CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                              CDPSTATUS = ReaderHelper.GetString(dr, "CDPSTATUS"),
                              CDPTYPE = ReaderHelper.GetString(dr, "CDPTYPE"),
                              CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                              CREMARKS = ReaderHelper.GetString(dr, "CRemarks")

                          }).ToList();
            return listMember;
        }

        /// <summary>
        /// Maps corporate action rows. NCASEQUENCE and NCACOUNTERNUMBER are read with GetInt16, so
        /// the mapping expects them within the 16-bit range, at most 32767. The remaining ten
        /// columns are strings.
        /// </summary>
        private static List<ImportCAHarmonizedSC> FillCorporateActionHarmonizedSC(DbDataReader vDbDataReader)
        {
            List<ImportCAHarmonizedSC> listCAH = null;
            if (!vDbDataReader.HasRows) return null;
            listCAH = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                       select new ImportCAHarmonizedSC()
                       {
                           NCASEQUENCE = ReaderHelper.GetInt16(dr, "NCASEQUENCE"),
                           CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                           CCREDITISIN = ReaderHelper.GetString(dr, "CCREDITISIN"),
                           NCACOUNTERNUMBER = ReaderHelper.GetInt16(dr, "NCACOUNTERNUMBER"),
                           CCASUBTYPE = ReaderHelper.GetString(dr, "CCASUBTYPE"),
                           CCAFILESTATUS = ReaderHelper.GetString(dr, "CCAFILESTATUS"),
                           CDRCR = ReaderHelper.GetString(dr, "CDRCR"),
                           CMARKETYPE = ReaderHelper.GetString(dr, "CMARKETYPE"),
                           CSETTLEMENTID = ReaderHelper.GetString(dr, "CSETTLEMENTID"),
                           CCASTATUS = ReaderHelper.GetString(dr, "CCASTATUS"),
                           CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                           CREMARKS = ReaderHelper.GetString(dr, "CRemarks")
                       }).ToList();
            return listCAH;
        }

        /// <summary>
        /// Maps a per-table summary: each row gives a table number and name with total, success and
        /// error record counts. All four numbers go through GetInt16, so these reads are built for
        /// counts of at most 32767. For example, a row reporting 120 total, 115 success and 5
        /// errors yields one object holding those three shorts.
        /// </summary>
        private static List<ImportClientMasterHarmonizedSC> FillImportClientMasterHarmonized(DbDataReader vDbDataReader)
        {
            List<ImportClientMasterHarmonizedSC> lstErrBase = null;
            if (!vDbDataReader.HasRows) return null;
            lstErrBase = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                          select new ImportClientMasterHarmonizedSC()
                          {
                              ntableno = ReaderHelper.GetInt16(dr, "ntableno"),
                              ctablename = ReaderHelper.GetString(dr, "ctablename"),
                              ntotalrecs = ReaderHelper.GetInt16(dr, "ntotalrecs"),
                              nsuccessrec = ReaderHelper.GetInt16(dr, "nsuccessrec"),
                              nerrorrecs = ReaderHelper.GetInt16(dr, "nerrorrecs")
                          }).ToList();
            return lstErrBase;
        }

        /// <summary>
        /// Maps the client master error set of ClMstHarmonizedErr1st rows. The BO id, internal
        /// reference number, name, status and remarks are all read as strings.
        /// </summary>
        private static List<ClMstHarmonizedErr1st> FillImportClMstHarmonizedErr(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr1st> lstErrBase = null;
            if (!vDbDataReader.HasRows) return null;
            lstErrBase = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                          select new ClMstHarmonizedErr1st()
                          {
                              CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                              cdpinternalreferenceno = ReaderHelper.GetString(dr, "cdpinternalreferenceno"),
                              cclientname = ReaderHelper.GetString(dr, "cclientname"),
                              cclientstatus = ReaderHelper.GetString(dr, "cclientstatus"),
                              CREMARKS = ReaderHelper.GetString(dr, "CRemarks")
                          }).ToList();
            return lstErrBase;
        }

        /// <summary>
        /// Maps the widest shape in this class, seventeen columns with no remarks column. NCURRENCY
        /// is the only integer, read via GetInt16, and every other column is a string.
        /// </summary>
        private static List<ClMstHarmonizedErr2nd> FillImportClMstHarmonizedErr2nd(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr2nd> lstErrBase = null;
            if (!vDbDataReader.HasRows) return null;
            lstErrBase = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                          select new ClMstHarmonizedErr2nd()
                          {
                              // Property and column names differ here: CLIENTBOID is filled from
                              // the CCLIENTBOID column, unlike the other error mappers, which keep
                              // the name CCLIENTBOID.
                              CLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                              CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                              CCLIENTFIRSTNAME = ReaderHelper.GetString(dr, "CCLIENTFIRSTNAME"),
                              CSEX = ReaderHelper.GetString(dr, "CSEX"),
                              CMINORSTATUS = ReaderHelper.GetString(dr, "CMINORSTATUS"),
                              CSMARTCARDREQUIRED = ReaderHelper.GetString(dr, "CSMARTCARDREQUIRED"),
                              CCUSTOMERCATEGORYCODE = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORYCODE"),
                              CCUSTOMERSUBSTATUSCODE = ReaderHelper.GetString(dr, "CCUSTOMERSUBSTATUSCODE"),
                              CCUSTOMERPRODUCTNO = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO"),
                              CCUSTOMEREDUCATIONCODE = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATIONCODE"),
                              CDIVIDENDBANKACTYPE = ReaderHelper.GetString(dr, "CDIVIDENDBANKACTYPE"),
                              NCURRENCY = ReaderHelper.GetInt16(dr, "NCURRENCY"),
                              CDIVIDENDBANK = ReaderHelper.GetString(dr, "CDIVIDENDBANK"),
                              CSTATEMENTFREQUENCY = ReaderHelper.GetString(dr, "CSTATEMENTFREQUENCY"),
                              CCUSTOMEROCCUPATION = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATION"),
                              CAICODE = ReaderHelper.GetString(dr, "CAICODE"),
                              CNATIONALITYCODE = ReaderHelper.GetString(dr, "CNATIONALITYCODE")
                          }).ToList();
            return lstErrBase;
        }

        /// <summary>
        /// Maps error rows carrying CSHNAME and CTHNAME alongside the BO id, internal reference
        /// number and remarks. Every column is read as a string.
        /// </summary>
        private static List<ClMstHarmonizedErr3> FillImportClMstHarmonizedErr3(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr3> lstErrBase = null;
            if (!vDbDataReader.HasRows) return null;
            lstErrBase = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                          select new ClMstHarmonizedErr3()
                          {
                              CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                              CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                              CSHNAME = ReaderHelper.GetString(dr, "CSHNAME"),
                              CTHNAME = ReaderHelper.GetString(dr, "CTHNAME"),
                              CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                          }).ToList();
            return lstErrBase;
        }

        /// <summary>
        /// Maps nominee error rows. NNOMINEENO and NSHAREPERCENT use GetInt16, so the share
        /// percentage is read as a whole number within the 16-bit range. DNOMINEESETUPDATE goes
        /// through GetDateTime.
        /// </summary>
        private static List<ClMstHarmonizedErr4> FillImportClMstHarmonizedErr4(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr4> lstErrBase = null;
            if (!vDbDataReader.HasRows) return null;
            lstErrBase = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                          select new ClMstHarmonizedErr4()
                          {
                              CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                              CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                              CNOMINEENAME = ReaderHelper.GetString(dr, "CNOMINEENAME"),
                              NNOMINEENO = ReaderHelper.GetInt16(dr, "NNOMINEENO"),
                              DNOMINEESETUPDATE = ReaderHelper.GetDateTime(dr, "DNOMINEESETUPDATE"),
                              CRELATIONCODE = ReaderHelper.GetString(dr, "CRELATIONCODE"),
                              NSHAREPERCENT = ReaderHelper.GetInt16(dr, "NSHAREPERCENT"),
                              CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                          }).ToList();
            return lstErrBase;
        }
        #endregion
    }
}
