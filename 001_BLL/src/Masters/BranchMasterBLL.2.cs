/*
 * Serves the branch master screen for a firm: it loads branches, regions and two drop-down
 * sources, saves a branch and requests an Excel export. getBranchDetails reads four result sets in
 * a fixed order from one reader callback and serializes them together through BLLCompressor.
 * SaveBranchDetails and ExportToExcelForBranchMasterSetup pass their arguments to BranchMasterDAL
 * and return the DAL's string result. The two mapper methods turn reader rows into BranchMasterSC
 * and RegionMasterSC lists and return null when a set has no rows.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace BLL.Masters
{
    public sealed class BranchMasterBLL
    {
        /// <summary>
        /// User context handed to each BranchMasterDAL created by this class.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public BranchMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse getBranchDetails(int vFirmNumber)
        {

            List<BranchMasterSC> mBranchDetails = null;
            List<RegionMasterSC> mRegionMasterDetails = null;
            BranchMasterDAL mDAL = null;
            ServiceResponse mserviceResponse = null;
            ListContainer mlistContainer = null;
            ComboBoxSource mBranchStatusSource = new ComboBoxSource();
            ComboBoxSource mpersontrainedSource = new ComboBoxSource();
            mDAL = new BranchMasterDAL(CurrUserObj);
            mlistContainer = new ListContainer();
            // The result sets must be read in this order: branches, regions, branch status
            // options, then trained-in options. Each NextResult moves to the next set.
            mDAL.GetBranchDetails(vFirmNumber, vReader =>
            {
                mBranchDetails = FillBranchMasterSC(vReader);
                vReader.NextResult();
                mRegionMasterDetails = FillRegionMasterSC(vReader);
                vReader.NextResult();
                // Status options show CBRSTATUSDESC and use CBRSTATUS as the value.
                mBranchStatusSource = BLLHelper.FillComboBoxSource(vReader, "CBRSTATUSDESC", "CBRSTATUS", false);
                vReader.NextResult();
                // Trained-in options use CTRDESC for both the shown text and the value, which
                // matches FillBranchMasterSC filling CTRDESC from the same text as
                // CPERSONTRAINEDIN.
                mpersontrainedSource = BLLHelper.FillComboBoxSource(vReader, "CTRDESC", "CTRDESC", false);


            });
            // Four items are added in the same order they were read; a mapper that found no rows
            // contributes null.
            mlistContainer.AddCollection(mBranchDetails, mRegionMasterDetails, mBranchStatusSource, mpersontrainedSource);
            mserviceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mserviceResponse;

        }

        /// <summary>
        /// vUAct is passed through unchanged to the DAL, which decides what kind of save to
        /// perform.
        /// </summary>
        public string SaveBranchDetails(BranchMasterSC vBranchMasterSC, string vUAct)
        {
            string mMessage = string.Empty;
            mMessage = new BranchMasterDAL(CurrUserObj).SaveBranchDetails(vBranchMasterSC, vUAct);
            return mMessage;
        }

        /// <summary>
        /// The DAL returns a list in which the second element holds the export file name and the
        /// first a message. The list needs at least two elements or the indexing fails.
        /// vCEXPORTFILENAME is not passed on.
        /// </summary>
        public string ExportToExcelForBranchMasterSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
        {
            List<string> mMessage = new List<string>();
            mMessage = new BranchMasterDAL(CurrUserObj).ExportToExcelForBranchMasterSetup(vCOPTION, vNFIRMNUMBER);
            // A blank file name means the export produced nothing, so the first element is
            // reported through DALException.SendMessage.
            if (string.IsNullOrWhiteSpace(mMessage[1])) DALException.SendMessage(mMessage[0]);
            return mMessage[1];
        }
        /// <summary>
        /// Maps region rows using the cRoCode and cRoName columns for code and name.
        /// </summary>
        private static List<RegionMasterSC> FillRegionMasterSC(DbDataReader vDbDataReader)
        {
            List<RegionMasterSC> vList = null;
            if (!vDbDataReader.HasRows) return null;
            vList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RegionMasterSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                CREGIONCODE = ReaderHelper.GetString(dr, "cRoCode"),
                CREGIONNAME = ReaderHelper.GetString(dr, "cRoName")
            }).ToList();
            return vList;
        }

        /// <summary>
        /// Public and static so other classes can map a branch reader without an instance.
        /// </summary>
        public static List<BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<BranchMasterSC> vDetailsSClist = null;
            if (!vDbDataReader.HasRows) return null;
            // CBRSTATUS takes the first character of CBRANCHSTATUS, so "Active" gives "A", while a
            // null or blank status gives a single space. Both DDEACTIVATEDATE and
            // DDEACTIVATEDATEAC come from the same ddeactivatedate column.
            vDetailsSClist = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BranchMasterSC
            {
                CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                CBRANCHADD1 = ReaderHelper.GetString(dr, "cBranchAddress1"),
                CBRANCHADD2 = ReaderHelper.GetString(dr, "cBranchAddress2"),
                CBRANCHADD3 = ReaderHelper.GetString(dr, "cBranchAddress3"),
                CBRANCHCOUNTRY = ReaderHelper.GetString(dr, "cBranchCountry"),
                CBRANCHSTATE = ReaderHelper.GetString(dr, "cBranchState"),
                CBRANCHCITY = ReaderHelper.GetString(dr, "cBranchCity"),
                CBRANCHPIN = ReaderHelper.GetString(dr, "cBranchzip"),
                CBRANCHPHONE = ReaderHelper.GetString(dr, "cBranchPhone1"),
                CBRANCHFAX = ReaderHelper.GetString(dr, "cBranchFax"),
                CBRANCHEMAIL = ReaderHelper.GetString(dr, "cBranchEmail"),
                CREGIONCODE = ReaderHelper.GetString(dr, "cRoCode"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                NDPID = ReaderHelper.GetInt64(dr, "nDpId"),

                CCONTACTPERSON = ReaderHelper.GetString(dr, "CCONTACTPERSON"),
                CDESIGNATION = ReaderHelper.GetString(dr, "CDESIGNATION"),
                CPERSONTRAINEDIN = ReaderHelper.GetString(dr, "CPERSONTRAINEDIN"),
                CTRDESC = ReaderHelper.GetString(dr, "CPERSONTRAINEDIN"),
                CBRANCHSTATUS = ReaderHelper.GetString(dr, "CBRANCHSTATUS"),
                CBRSTATUS = !string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "CBRANCHSTATUS")) ? ReaderHelper.GetString(dr, "CBRANCHSTATUS").Substring(0, 1) : " ",
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                DDEACTIVATEDATE = ReaderHelper.GetNullableDateTime(dr, "ddeactivatedate"),
                DDEACTIVATEDATEAC = ReaderHelper.GetNullableDateTime(dr, "ddeactivatedate"),
                DACTIVATEDATE = ReaderHelper.GetNullableDateTime(dr, "DACTIVATEDATE"),
            }).ToList();
            return vDetailsSClist;
        }
    }
}
