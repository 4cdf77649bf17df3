/*
 * Turns the rows of a database reader's current result set into typed lists of import error
 * records, with one private static mapper for each error type from 22 to 38. Every mapper follows
 * the same steps. It returns null when the reader reports no rows. Otherwise it enumerates the
 * reader as DbDataRecord items and builds one model object per row, setting each property through
 * ReaderHelper from the column of the same name. It then materializes the list with ToList. None
 * of the mappers calls NextResult, so moving between result sets is up to the caller, which must
 * also treat null as the empty case.
 */
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using System.Data.SqlClient;
using BelmeRa.DAL;
using BelmeRa.Model.Import;

namespace BLL.File
{
    public sealed partial class ImportBLL
    {
        /// <summary>
        /// Maps the widest error shape here, eighteen columns per row. Seventeen are read as
        /// strings, and only NCURRENCY goes through the 16-bit integer getter.
        /// </summary>
        private static List<ClMstHarmonizedErr22> FillImportClMstHarmonizedErr22(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr22> lReturnValue = null;
            // An empty result set gives null rather than an empty list, so any caller that loops
            // over the result must test for null first.
            if (!vDbDataReader.HasRows)
                return null;

            // Enumerating a DbDataReader calls Read once per item, so the list starts at the
            // reader's current position and runs to the end of the current result set, in reader
            // order. A row already consumed by an earlier Read is not included. For example, three
            // unread rows give a three-item list.
            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr22
                            {
                                // Columns are looked up by name, not by ordinal, so the mapping
                                // depends on the result set's column names and not on their order.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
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
                                CNATIONALITYCODE = ReaderHelper.GetString(dr, "CNATIONALITYCODE"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            // ToList has already run the query while the reader was open, so the caller can close
            // the reader and still use this list. A deferred query would try to read from a closed
            // reader instead.
            return lReturnValue;
        }

        /// <summary>
        /// Maps five columns, all read as strings, so no numeric or date conversion takes place for
        /// this error type.
        /// </summary>
        private static List<ClMstHarmonizedErr23> FillImportClMstHarmonizedErr23(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr23> lReturnValue = null;
            // HasRows describes only the result set the reader is positioned on, so the caller
            // must have moved to the intended set before calling.
            if (!vDbDataReader.HasRows)
                return null;

            // This uses the same enumeration as the Err22 mapper, so the reader ends up past the
            // last row of this result set.
            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr23
                            {
                                // Every mapper from Err22 to Err33 reads CCLIENTBOID and
                                // CDPINTERNALREFERENCENO first.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CSHNAME = ReaderHelper.GetString(dr, "CSHNAME"),
                                CTHNAME = ReaderHelper.GetString(dr, "CTHNAME"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Mixes types within one row. NNOMINEENO and NSHAREPERCENT use the 16-bit integer getter,
        /// DNOMINEESETUPDATE uses the DateTime getter, and the rest are strings.
        /// </summary>
        private static List<ClMstHarmonizedErr24> FillImportClMstHarmonizedErr24(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr24> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr24
                            {
                                // Because each value comes through a type-specific getter, the
                                // column type in the result set has to suit that getter. Changing
                                // a model property's type means changing the getter used here as
                                // well.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CNOMINEENAME = ReaderHelper.GetString(dr, "CNOMINEENAME"),
                                NNOMINEENO = ReaderHelper.GetInt16(dr, "NNOMINEENO"),
                                DNOMINEESETUPDATE = ReaderHelper.GetDateTime(dr, "DNOMINEESETUPDATE"),
                                CRELATIONCODE = ReaderHelper.GetString(dr, "CRELATIONCODE"),
                                NSHAREPERCENT = ReaderHelper.GetInt16(dr, "NSHAREPERCENT"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            // Returns one element per row read from the current result set, or null if it had
            // none.
            return lReturnValue;
        }

        /// <summary>
        /// Maps five string columns, including CNMGUARDIANFIRSTNAME and CRELATIONCODE. Apart from
        /// the model type and column names, it is built the same way as the Err23 mapper.
        /// </summary>
        private static List<ClMstHarmonizedErr25> FillImportClMstHarmonizedErr25(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr25> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr25
                            {
                                // CRELATIONCODE is also read by the Err24 and Err26 mappers, each
                                // under the same column name.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CNMGUARDIANFIRSTNAME = ReaderHelper.GetString(dr, "CNMGUARDIANFIRSTNAME"),
                                CRELATIONCODE = ReaderHelper.GetString(dr, "CRELATIONCODE"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps six columns, and DMINORDATEOFBIRTH is the only one read as a DateTime.
        /// </summary>
        private static List<ClMstHarmonizedErr26> FillImportClMstHarmonizedErr26(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr26> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr26
                            {
                                // Only the column names tie this projection to the query, so
                                // renaming a column in the result set means renaming the string
                                // here too.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CGUARDIANNAME = ReaderHelper.GetString(dr, "CGUARDIANNAME"),
                                DMINORDATEOFBIRTH = ReaderHelper.GetDateTime(dr, "DMINORDATEOFBIRTH"),
                                CRELATIONCODE = ReaderHelper.GetString(dr, "CRELATIONCODE"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps ten columns, more than any other mapper except the Err22 one. DSETUPDATE and
        /// DEFFECTIVEDATEFROM are read as DateTime, and the other eight are strings.
        /// </summary>
        private static List<ClMstHarmonizedErr27> FillImportClMstHarmonizedErr27(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr27> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr27
                            {
                                // CMASTERPOAID sits alongside the client columns in this type,
                                // while the Err35 to Err38 mappers use it as their leading column.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                                CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                                DSETUPDATE = ReaderHelper.GetDateTime(dr, "DSETUPDATE"),
                                DEFFECTIVEDATEFROM = ReaderHelper.GetDateTime(dr, "DEFFECTIVEDATEFROM"),
                                CGPABPAFLAG = ReaderHelper.GetString(dr, "CGPABPAFLAG"),
                                CPOASTATUS = ReaderHelper.GetString(dr, "CPOASTATUS"),
                                CHOLDER = ReaderHelper.GetString(dr, "CHOLDER"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps five string columns, with CCLEARINGCORPORATIONID and CEXCHANGEID between the two
        /// leading client columns and CREMARKS.
        /// </summary>
        private static List<ClMstHarmonizedErr28> FillImportClMstHarmonizedErr28(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr28> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr28
                            {
                                // CEXCHANGEID is read under this exact name here and in the Err34
                                // mapper.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CCLEARINGCORPORATIONID = ReaderHelper.GetString(dr, "CCLEARINGCORPORATIONID"),
                                CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps six string columns: the two leading client columns, CARTYPE, COPERATIONMODE,
        /// CCOMMUNICATIONPREF and CREMARKS.
        /// </summary>
        private static List<ClMstHarmonizedErr29> FillImportClMstHarmonizedErr29(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr29> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr29
                            {
                                // None of these columns needs conversion, since every value goes
                                // through GetString.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CARTYPE = ReaderHelper.GetString(dr, "CARTYPE"),
                                COPERATIONMODE = ReaderHelper.GetString(dr, "COPERATIONMODE"),
                                CCOMMUNICATIONPREF = ReaderHelper.GetString(dr, "CCOMMUNICATIONPREF"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps five columns, with DSIGNSETUPDATE read as a DateTime and the rest as strings.
        /// </summary>
        private static List<ClMstHarmonizedErr30> FillImportClMstHarmonizedErr30(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr30> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr30
                            {
                                // CFILENAME is taken as a plain string, and no path handling
                                // happens in this mapper.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CFILENAME = ReaderHelper.GetString(dr, "CFILENAME"),
                                DSIGNSETUPDATE = ReaderHelper.GetDateTime(dr, "DSIGNSETUPDATE"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps CPOAID and DSETUPDATE for each client row. This is a smaller subset of the columns
        /// the Err27 mapper reads under the same names.
        /// </summary>
        private static List<ClMstHarmonizedErr31> FillImportClMstHarmonizedErr31(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr31> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr31
                            {
                                // DSETUPDATE uses the DateTime getter here, as it does in the
                                // Err27 mapper.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                                DSETUPDATE = ReaderHelper.GetDateTime(dr, "DSETUPDATE"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps six columns, with NASNUMBER read through the 16-bit integer getter.
        /// </summary>
        private static List<ClMstHarmonizedErr32> FillImportClMstHarmonizedErr32(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr32> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr32
                            {
                                // CASNAME and NASNUMBER are read under the same names by the Err36
                                // mapper, which keys its rows by CMASTERPOAID instead of client
                                // columns.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CASNAME = ReaderHelper.GetString(dr, "CASNAME"),
                                CASTYPE = ReaderHelper.GetString(dr, "CASTYPE"),
                                NASNUMBER = ReaderHelper.GetInt16(dr, "NASNUMBER"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps five columns, with DUPLOADDATE read as a DateTime.
        /// </summary>
        private static List<ClMstHarmonizedErr33> FillImportClMstHarmonizedErr33(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr33> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr33
                            {
                                // CINCLEXCL is read as a string, so its values reach the model
                                // without any parsing.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                                CINCLEXCL = ReaderHelper.GetString(dr, "CINCLEXCL"),
                                DUPLOADDATE = ReaderHelper.GetDateTime(dr, "DUPLOADDATE"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps nine columns. Unlike the Err22 to Err33 mappers, it reads CCLIENTBOID without
        /// CDPINTERNALREFERENCENO.
        /// </summary>
        private static List<ClMstHarmonizedErr34> FillImportClMstHarmonizedErr34(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr34> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr34
                            {
                                // NCONSENTFLAG uses the 16-bit integer getter. CEXCHANGEID, CUCC,
                                // CSEGMENTCODE, CCMID and CTMID are all strings.
                                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                CLINKSTATUS = ReaderHelper.GetString(dr, "CLINKSTATUS"),
                                NCONSENTFLAG = ReaderHelper.GetInt16(dr, "NCONSENTFLAG"),
                                CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                                CUCC = ReaderHelper.GetString(dr, "CUCC"),
                                CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                                CTMID = ReaderHelper.GetString(dr, "CTMID"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Starts the group of mappers, Err35 to Err38, that lead with CMASTERPOAID and read no
        /// CCLIENTBOID column. This one maps ten columns.
        /// </summary>
        private static List<ClMstHarmonizedErr35> FillImportClMstHarmonizedErr35(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr35> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr35
                            {
                                // NMAPPINGFLAG is the only non-string column in this type and goes
                                // through the 16-bit integer getter.
                                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                                CPOAINTERNALREFID = ReaderHelper.GetString(dr, "CPOAINTERNALREFID"),
                                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                                CCUSTOMERSUBSTATUSCODE = ReaderHelper.GetString(dr, "CCUSTOMERSUBSTATUSCODE"),
                                CCUSTOMERPRODUCTNO = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO"),
                                CSTATEMENTFREQUENCY = ReaderHelper.GetString(dr, "CSTATEMENTFREQUENCY"),
                                CCUSTOMEROCCUPATION = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATION"),
                                NMAPPINGFLAG = ReaderHelper.GetInt16(dr, "NMAPPINGFLAG"),
                                CMASTERPOATYPE = ReaderHelper.GetString(dr, "CMASTERPOATYPE"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }


        /// <summary>
        /// Maps four columns, CMASTERPOAID, NASNUMBER, CASNAME and CREMARKS, with NASNUMBER as the
        /// only 16-bit integer.
        /// </summary>
        private static List<ClMstHarmonizedErr36> FillImportClMstHarmonizedErr36(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr36> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr36
                            {
                                // NASNUMBER is read before CASNAME. Order inside the initializer
                                // does not affect which column feeds which property, because each
                                // lookup is by name.
                                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                                NASNUMBER = ReaderHelper.GetInt16(dr, "NASNUMBER"),
                                CASNAME = ReaderHelper.GetString(dr, "CASNAME"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }


        /// <summary>
        /// Maps four columns. NSIGNATURENUMBER is read as a 16-bit integer, and CPOAINTERNALREFID
        /// appears here and in the Err35 mapper.
        /// </summary>
        private static List<ClMstHarmonizedErr37> FillImportClMstHarmonizedErr37(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr37> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr37
                            {
                                // CMASTERPOAID and CPOAINTERNALREFID lead this row, the same pair
                                // that begins the Err35 mapper.
                                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                                CPOAINTERNALREFID = ReaderHelper.GetString(dr, "CPOAINTERNALREFID"),
                                NSIGNATURENUMBER = ReaderHelper.GetInt16(dr, "NSIGNATURENUMBER"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            return lReturnValue;
        }

        /// <summary>
        /// Maps six columns, with NMAPPINFLAG as the only 16-bit integer.
        /// </summary>
        private static List<ClMstHarmonizedErr38> FillImportClMstHarmonizedErr38(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr38> lReturnValue = null;
            if (!vDbDataReader.HasRows)
                return null;

            lReturnValue = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                            select new ClMstHarmonizedErr38
                            {
                                // Names are matched exactly as spelled. NMAPPINFLAG and CEXCHID
                                // here must equal the result set's own column names, which differ
                                // from the NMAPPINGFLAG and CEXCHANGEID strings used in the Err35
                                // and Err34 mappers.
                                CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                                NMAPPINFLAG = ReaderHelper.GetInt16(dr, "NMAPPINFLAG"),
                                CCMID = ReaderHelper.GetString(dr, "CCMID"),
                                CCMBOID = ReaderHelper.GetString(dr, "CCMBOID"),
                                CEXCHID = ReaderHelper.GetString(dr, "CEXCHID"),
                                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            }).ToList();
            // As with every mapper in this class, the list is complete when it is returned, or
            // null if the result set had no rows.
            return lReturnValue;
        }
    }
}
