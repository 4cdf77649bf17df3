/*
 * Converts database result rows into typed lists of harmonized error records, with one private
 * static filler for each error record type from 5 to 21 in the partial ImportBLL class. Each
 * filler takes an open DbDataReader and returns null when the reader reports no rows. Otherwise it
 * enumerates the reader as DbDataRecord items, builds one model object per row by reading named
 * columns through ReaderHelper, and collects the objects with ToList. The fillers share no state.
 * They read only the current result set and never call NextResult, so moving between result sets
 * is left to the code that owns the reader.
 */
#region Using

using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.Import;

#endregion

namespace BLL.File
{
    /// <summary>
    /// Business Logic - ImportBLL
    /// </summary>
    public sealed partial class ImportBLL
    {
        #region FillEntity Method


        /// <summary>
        /// Builds ClMstHarmonizedErr5 objects from string columns only. Like every filler here, the
        /// string passed to ReaderHelper is the result column name, so renaming a column in the
        /// query means changing the matching literal too.
        /// </summary>
        private static List<ClMstHarmonizedErr5> FillImportClMstHarmonizedErr5(DbDataReader vDbDataReader)
        {
            // Starts as null, and the method returns this value only after the HasRows check has
            // passed.
            List<ClMstHarmonizedErr5> objList = null;

            // An empty result gives null rather than an empty list, so whatever receives the
            // result must test for null before it counts or loops. In that case the reader is not
            // advanced.
            if (!vDbDataReader.HasRows)
                return null;

            // The Select is lazy, so ToList performs all the reading here, one forward pass. The
            // reader must still be open when this runs. Rows read before the call are not
            // included, and after it returns the current result set has no rows left to read.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr5
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CNMGUARDIANFIRSTNAME = ReaderHelper.GetString(dr, "CNMGUARDIANFIRSTNAME"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            CRELATIONCODE = ReaderHelper.GetString(dr, "CRELATIONCODE")
                        }).ToList();


            // Entries keep the order in which the reader returned the rows.
            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr6 objects. Unlike Err5, it reads a guardian full name instead
        /// of a first name and adds a date column read with GetDateTime.
        /// </summary>
        private static List<ClMstHarmonizedErr6> FillImportClMstHarmonizedErr6(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr6> objList = null;

            // Same rule as every filler: no rows means null, not an empty list.
            if (!vDbDataReader.HasRows)
                return null;

            // DMINORDATEOFBIRTH is the only typed read here, and whatever ReaderHelper.GetDateTime
            // returns for a database null is what the object receives.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr6
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CGUARDIANNAME = ReaderHelper.GetString(dr, "CGUARDIANNAME"),
                            DMINORDATEOFBIRTH = ReaderHelper.GetDateTime(dr, "DMINORDATEOFBIRTH"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                            CRELATIONCODE = ReaderHelper.GetString(dr, "CRELATIONCODE")

                        }).ToList();


            return objList;
        }



        /// <summary>
        /// Builds ClMstHarmonizedErr7 objects from ten columns. This is the widest mapping in the
        /// file, with two dates (DSETUPDATE and DEFFECTIVEDATEFROM) and strings for the rest.
        /// </summary>
        private static List<ClMstHarmonizedErr7> FillImportClMstHarmonizedErr7(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr7> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // All ten column names must exist in the current result set, because each row is read
            // by name.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr7
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                            CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                            DSETUPDATE = ReaderHelper.GetDateTime(dr, "DSETUPDATE"),
                            DEFFECTIVEDATEFROM = ReaderHelper.GetDateTime(dr, "DEFFECTIVEDATEFROM"),
                            CGPABPAFLAG = ReaderHelper.GetString(dr, "CGPABPAFLAG"),
                            CPOASTATUS = ReaderHelper.GetString(dr, "CPOASTATUS"),
                            CHOLDER = ReaderHelper.GetString(dr, "CHOLDER"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();


            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr8 objects from five string columns: the two identifiers shared
        /// with most fillers, a clearing corporation id, an exchange id and remarks.
        /// </summary>
        private static List<ClMstHarmonizedErr8> FillImportClMstHarmonizedErr8(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr8> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Because the reads are string-only, any conversion of these ids is left to
            // ReaderHelper.GetString.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr8
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CCLEARINGCORPORATIONID = ReaderHelper.GetString(dr, "CCLEARINGCORPORATIONID"),
                            CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();


            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr9 objects. This is one of the smallest mappings, reading four
        /// string columns with CFEESMAINCODE as its only column not shared with the other fillers.
        /// </summary>
        private static List<ClMstHarmonizedErr9> FillImportClMstHarmonizedErr9(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr9> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // The same deferred enumeration applies, and nothing is read until ToList runs.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr9
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();


            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr10 objects from six string columns, including account type,
        /// operation mode and communication preference.
        /// </summary>
        private static List<ClMstHarmonizedErr10> FillImportClMstHarmonizedErr10(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr10> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // These codes are copied as text without validation here, so checking their values
            // falls to whoever consumes the list.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr10
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CARTYPE = ReaderHelper.GetString(dr, "CARTYPE"),
                            COPERATIONMODE = ReaderHelper.GetString(dr, "COPERATIONMODE"),
                            CCOMMUNICATIONPREF = ReaderHelper.GetString(dr, "CCOMMUNICATIONPREF"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();


            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr11 objects. It reads a file name and a signature setup date
        /// together with the usual identifier and remarks columns.
        /// </summary>
        private static List<ClMstHarmonizedErr11> FillImportClMstHarmonizedErr11(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr11> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // DSIGNSETUPDATE goes through GetDateTime, and the other four columns are strings.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr11
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CFILENAME = ReaderHelper.GetString(dr, "CFILENAME"),
                            DSIGNSETUPDATE = ReaderHelper.GetDateTime(dr, "DSIGNSETUPDATE"),

                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr12 objects. Unlike most fillers, it reads no
        /// CDPINTERNALREFERENCENO and keys rows by CCLIENTBOID together with exchange, UCC, segment
        /// and member id columns.
        /// </summary>
        private static List<ClMstHarmonizedErr12> FillImportClMstHarmonizedErr12(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr12> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // NCONSENTFLAG is the one numeric read and goes through GetInt16, while the other
            // eight columns are strings. Changing the column's database type therefore means
            // revisiting this read.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr12
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CLINKSTATUS = ReaderHelper.GetString(dr, "CLINKSTATUS"),
                            NCONSENTFLAG =ReaderHelper.GetInt16(dr, "NCONSENTFLAG"),
                            CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                            CUCC = ReaderHelper.GetString(dr, "CUCC"),
                            CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                            CCMID = ReaderHelper.GetString(dr, "CCMID"),
                            CTMID = ReaderHelper.GetString(dr, "CTMID"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr13 objects from four string columns, where CFOREIGNADDRESS1 is
        /// the only column not shared with the other fillers.
        /// </summary>
        private static List<ClMstHarmonizedErr13> FillImportClMstHarmonizedErr13(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr13> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Each row becomes one object, so a client that appears in several rows yields several
            // entries.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr13
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CFOREIGNADDRESS1 = ReaderHelper.GetString(dr, "CFOREIGNADDRESS1"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr14 objects. It reads a POA id and its setup date, which are a
        /// subset of the columns Err7 reads.
        /// </summary>
        private static List<ClMstHarmonizedErr14> FillImportClMstHarmonizedErr14(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr14> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // DSETUPDATE goes through GetDateTime, as it does in Err7, so both fillers treat a
            // null date the same way.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr14
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                            DSETUPDATE = ReaderHelper.GetDateTime(dr, "DSETUPDATE"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr15 objects with one 16-bit numeric column, NSMSOUTPUTTYPE, next
        /// to the string flag CSMSTOBESEND.
        /// </summary>
        private static List<ClMstHarmonizedErr15> FillImportClMstHarmonizedErr15(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr15> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // NSMSOUTPUTTYPE is read with GetInt16, so it arrives as a number rather than text.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr15
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            NSMSOUTPUTTYPE = ReaderHelper.GetInt16(dr, "NSMSOUTPUTTYPE"),
                            CSMSTOBESEND = ReaderHelper.GetString(dr, "CSMSTOBESEND"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }

        /// <summary>
        /// Builds ClMstHarmonizedErr16 objects from two string descriptors and a numeric NASNUMBER,
        /// read with GetInt16.
        /// </summary>
        private static List<ClMstHarmonizedErr16> FillImportClMstHarmonizedErr16(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr16> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Reads five columns by name. NASNUMBER is the only non-string read.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr16
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CASNAME = ReaderHelper.GetString(dr, "CASNAME"),
                            CASTYPE = ReaderHelper.GetString(dr, "CASTYPE"),
                            NASNUMBER = ReaderHelper.GetInt16(dr, "NASNUMBER"),

                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }


        /// <summary>
        /// Builds ClMstHarmonizedErr17 objects. Mobile number and email id are read as plain
        /// strings with no format check here.
        /// </summary>
        private static List<ClMstHarmonizedErr17> FillImportClMstHarmonizedErr17(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr17> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Duplicate rows produce duplicate entries, because nothing here removes repeats.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr17
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CMOBILENUMBER = ReaderHelper.GetString(dr, "CMOBILENUMBER"),
                            CEMAILID = ReaderHelper.GetString(dr, "CEMAILID"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }

        /// <summary>
        /// Builds ClMstHarmonizedErr18 objects from an inclusion or exclusion string plus an upload
        /// date read with GetDateTime.
        /// </summary>
        private static List<ClMstHarmonizedErr18> FillImportClMstHarmonizedErr18(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr18> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Reads five columns. DUPLOADDATE is the only date among them.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr18
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CINCLEXCL = ReaderHelper.GetString(dr, "CINCLEXCL"),
                            DUPLOADDATE = ReaderHelper.GetDateTime(dr, "DUPLOADDATE"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }

        /// <summary>
        /// Builds ClMstHarmonizedErr19 objects. Its fee code is numeric here (NFEESCODE, read with
        /// GetInt16), while Err9 reads a fee main code as a string.
        /// </summary>
        private static List<ClMstHarmonizedErr19> FillImportClMstHarmonizedErr19(DbDataReader vDbDataReader)
        {
            List<ClMstHarmonizedErr19> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // With four columns, this mapping matches Err9 and Err13 as the smallest in the file.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr19
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            NFEESCODE = ReaderHelper.GetInt16(dr, "NFEESCODE"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }

        /// <summary>
        /// Null on no rows, otherwise one ClMstHarmonizedErr20 per row. Each property is filled
        /// from the column that shares the property's name.
        /// </summary>
        private static List<ClMstHarmonizedErr20> FillImportClMstHarmonizedErr20(DbDataReader vDbDataReader)
        {
            // Initialized to null, so the early return and the final return both hand back a
            // reference that may be null.
            List<ClMstHarmonizedErr20> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // NREPORTCODE goes through GetInt16 and CSENDMAIL through GetString, alongside the
            // shared identifier and remarks columns.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr20
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                            NREPORTCODE = ReaderHelper.GetInt16(dr, "NREPORTCODE"),
                            CSENDMAIL = ReaderHelper.GetString(dr, "CSENDMAIL"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            return objList;
        }



        /// <summary>
        /// Null on no rows, otherwise one ClMstHarmonizedErr21 per row. Like Err12, this filler
        /// reads no CDPINTERNALREFERENCENO column, and each property takes the column that shares
        /// its name.
        /// </summary>
        private static List<ClMstHarmonizedErr21> FillImportClMstHarmonizedErr21(DbDataReader vDbDataReader)
        {
            // Same null start and HasRows rule as the other fillers.
            List<ClMstHarmonizedErr21> objList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Reads five string columns: client id, first name, change reason code, email address
            // and remarks. None of them are typed conversions.
            objList = vDbDataReader
                        .Cast<DbDataRecord>()
                        .Select(dr => new ClMstHarmonizedErr21
                        {

                            CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                            CPMSFIRSTNAME = ReaderHelper.GetString(dr, "CPMSFIRSTNAME"),
                            CCHANGEREASONCODE = ReaderHelper.GetString(dr, "CCHANGEREASONCODE"),
                            CPMSEMAILADDRESS = ReaderHelper.GetString(dr, "CPMSEMAILADDRESS"),
                            CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")

                        }).ToList();

            // Entries keep the reader's row order.
            return objList;
        }


        #endregion
    }
}
