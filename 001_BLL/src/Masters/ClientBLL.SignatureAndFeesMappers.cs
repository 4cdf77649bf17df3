/*
 * Turns rows from DbDataReader result sets into client model objects: duplicate mobile and email
 * matches, BO signatures, lists of client BO IDs, AMC fee schemes and their help entries, and a
 * single PMS detail record. Every mapper returns null rather than an empty list when the reader
 * has no rows, so callers must check for null. The list mappers go through the reader's current
 * result set with Cast<DbDataRecord> and read each column by name through ReaderHelper. The PMS
 * mapper reads one record and may mask its mobile number before returning it. None of these
 * methods move the reader to its next result set.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using System.Security.Cryptography;
using System.Text;
using BelmeRa.Model.Authentication;
using System.Data;
using BelmeRa.Model.Masters.ClientModify;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Client;
using DAL.Masters;

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
		/// <summary>
		/// Builds one duplicate-match entry per row of the current result set. The column names
		/// read here contain spaces and a slash, so they must match the result set's aliases
		/// exactly.
		/// </summary>
		private List<DuplicationMobileAndEmailIDSC> FillDuplicationMobileAndEmailIDSC(DbDataReader vDbDataReader)
		{
			List<DuplicationMobileAndEmailIDSC> mlist = null;
			// An empty result set gives null, not an empty list.
			if (!vDbDataReader.HasRows) return null;
			mlist = vDbDataReader.Cast<DbDataRecord>().Select(dr => new DuplicationMobileAndEmailIDSC
			{
				CCLIENBOID = ReaderHelper.GetString(dr, "Client BO ID"),
				CCLIENTNAME = ReaderHelper.GetString(dr, "Client Name"),
				CBRANCH = ReaderHelper.GetString(dr, "Branch"),
				CFAMILY = ReaderHelper.GetString(dr, "Family"),
				CACCOUNTOPDATE = ReaderHelper.GetDateTime(dr, "A/c Op Date"),
				CTYPE = ReaderHelper.GetString(dr, "TYPE"),
			}).ToList();
			return mlist;
		}
		
        /// <summary>
        /// Maps each signature row and marks it for update by fixing CROWSTATE to "U".
        /// COLDSTATUSFLAG is filled from the same CSTATUSFLAG column as CSTATUSFLAG, so the old
        /// status starts equal to the current one and a later change to CSTATUSFLAG can be compared
        /// against it.
        /// </summary>
        public static List<BOSignatureSC> FillBOSignatureSC(DbDataReader vDbDataReader)
        {
            List<BOSignatureSC> mlist = null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows) return null;
            mlist = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BOSignatureSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NSIGNATURENUMBER = ReaderHelper.GetInt32(dr, "NSIGNATURENUMBER"),
                CFILENAME = ReaderHelper.GetString(dr, "CFILENAME"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                COLDSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
				CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
				CPSIGN = ReaderHelper.GetString(dr, "CPSIGN"),
				CROWSTATE = "U",
            }).ToList();
            return mlist;
        }

        #region BorrowReader
        /// <summary>
        /// Collects the cclientboid column of each row into a plain string list, or returns null
        /// when there are no rows.
        /// </summary>
        private static List<String> FillInstaBOIDList(DbDataReader vDbDataReader)
        {
            List<String> mlist = null;
            if (!vDbDataReader.HasRows) return null;
            mlist = vDbDataReader.Cast<DbDataRecord>().Select(dr => ReaderHelper.GetString(dr, "cclientboid")).ToList();
            return mlist;
        }
        #endregion BorrowReader

        /// <summary>
        /// Reads the scheme code together with its from and to dates for each row.
        /// </summary>
        public static List<CLIENTAMCFEESSC> FillCLIENTAMCFEES(DbDataReader vDbDataReader)
        {
            List<CLIENTAMCFEESSC> mlist = null;
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mlist = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CLIENTAMCFEESSC
            {
                CAMCSCHEMECODE = ReaderHelper.GetString(dr, "CAMCSCHEMECODE"),
                DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE")
            }).ToList();
            return mlist;
        }
        /// <summary>
        /// NFIRMNUMBER is the only field here read through TryGetInt32 with the reader's column
        /// names. The sort code is read from a column named SORTCODE, not CSORTCODE.
        /// </summary>
        public static List<CLIENTAMCFEESHELPSC> FillCLIENTAMCFEESHELP(DbDataReader vDbDataReader)
        {
            List<CLIENTAMCFEESHELPSC> mlist = null;
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mlist = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CLIENTAMCFEESHELPSC
            {
                CAMCSCHEMECODE = ReaderHelper.GetString(dr, "CAMCSCHEMECODE"),
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                CSORTCODE = ReaderHelper.GetString(dr, "SORTCODE")
            }).ToList();
            return mlist;
        }
        /// <summary>
        /// Builds a single PMS detail record through ReaderHelper.Single. Its mobile number is
        /// masked unless ISDISABLEMASK is exactly "Y".
        /// </summary>
        private static PMSDetailsSC FillPMSRevertDetailsSC(DbDataReader vDbDataReader, string ISDISABLEMASK)
        {
            if (!vDbDataReader.HasRows) return null;
            PMSDetailsSC mRetStruct = null;
			string mask = null;
            mRetStruct = ReaderHelper.Single(vDbDataReader, dr => new PMSDetailsSC
            {
                CPMSTITLE = ReaderHelper.GetString(dr, "CPMSTITLE"),
                CPMSSUFFIX = ReaderHelper.GetString(dr, "CPMSSUFFIX"),
                CPMSFIRSTNAME = ReaderHelper.GetString(dr, "CPMSFIRSTNAME"),
                CPMSMIDDLENAME = ReaderHelper.GetString(dr, "CPMSMIDDLENAME"),
                CPMSLASTNAME = ReaderHelper.GetString(dr, "CPMSLASTNAME"),
                CPMSFATHERHUSBANDNAME = ReaderHelper.GetString(dr, "CPMSFATHERHUSBANDNAME"),
                CPMSADDRESS1 = ReaderHelper.GetString(dr, "CPMSADDRESS1"),
                CPMSADDRESS2 = ReaderHelper.GetString(dr, "CPMSADDRESS2"),
                CPMSADDRESS3 = ReaderHelper.GetString(dr, "CPMSADDRESS3"),
                CPMSCOUNTRYCODE = ReaderHelper.GetString(dr, "CPMSCOUNTRYCODE"),
                CPMSPINCODE = ReaderHelper.GetString(dr, "CPMSPINCODE"),
                CPMSSTATECODE = ReaderHelper.GetString(dr, "CPMSSTATECODE"),
                CPMSSTATE = ReaderHelper.GetString(dr, "CPMSSTATE"),
                CPMSCITY = ReaderHelper.GetString(dr, "CPMSCITY"),
                NPMSCSEQNO = ReaderHelper.GetInt16(dr, "NPMSCSEQNO"),
                DPMSDATEOFBIRTH = ReaderHelper.GetDateTime(dr, "DPMSDATEOFBIRTH"),
                CPMSISDCODE = ReaderHelper.GetString(dr, "CPMSISDCODE"),
                CPMSMOBILENO = ReaderHelper.GetString(dr, "CPMSMOBILENO"),
                CPMSFAXNO = ReaderHelper.GetString(dr, "CPMSFAXNO"),
                CPMSITPAN = ReaderHelper.GetString(dr, "CPMSITPAN"),
                CAADHARNUMBER = ReaderHelper.GetString(dr, "CAADHARNUMBER"),
                CPMSUIDVERIFYFLAG = ReaderHelper.GetString(dr, "NPMSUIDVERIFYFLAG"),
                CPMSITCIRCLE = ReaderHelper.GetString(dr, "CPMSITCIRCLE"),
                CPMSEMAILADDRESS = ReaderHelper.GetString(dr, "CPMSEMAILADDRESS"),
                CPMSUSERDEFINED1 = ReaderHelper.GetString(dr, "CPMSUSERDEFINED1"),
                CPMSUSERDEFINED2 = ReaderHelper.GetString(dr, "CPMSUSERDEFINED2"),
                NPMSUSERDEFINED3 = ReaderHelper.GetDouble(dr, "NPMSUSERDEFINED3"),
                CPMSUSERDEFINED4 = ReaderHelper.GetString(dr, "CPMSUSERDEFINED4"),
                NPMSUSERDEFINED5 = ReaderHelper.GetDouble(dr, "NPMSUSERDEFINED5"),


            });
            // The mobile number as read from the row is the input to masking.
            var maskdata = mRetStruct.CPMSMOBILENO;
			
			// The comparison is case-sensitive, so only "Y" turns masking off. A null, empty or
			// whitespace number is also returned as read.
			if (ISDISABLEMASK != "Y" && !string.IsNullOrWhiteSpace(maskdata))
			{
				// Every character except the last four becomes an asterisk, and Count() over a
				// string gives the same value as Length. For "1234567890" that is 6 asterisks plus
				// "7890", giving "******7890". Math.Max keeps both the pad width and the substring
				// start at zero for numbers of four characters or fewer, so "123" comes back
				// unchanged.
				mask = "".PadLeft(Math.Max(0, maskdata.Count() - 4), '*') + maskdata.Substring(Math.Max(0, maskdata.Length - 4));
				mRetStruct.CPMSMOBILENO = mask;
			}
            else
            {
                mRetStruct.CPMSMOBILENO = mRetStruct.CPMSMOBILENO;
            }
            return mRetStruct;
        }
    }
}
