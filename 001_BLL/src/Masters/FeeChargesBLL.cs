/*
 * Serves fee and charge schemes to the client and saves edits to them. Reads go through
 * DAL.Masters.FeeChargesDAL, either as a multi-result reader handed to a callback or as a DataSet
 * of named tables. Static fill helpers map the rows into Model SC lists. The lists are packed into
 * a ListContainer and passed to BLLCompressor.Serialize, so each read returns one ServiceResponse.
 * The save passes the import file name through UploadFileBLL.GenerateCSVFile, then sends the
 * result, the scheme and the action flag to the DAL and returns the DAL's message unchanged.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using DAL;
using DAL.DALBase;
using Model;
using Model.Masters;

namespace BLL.Masters
{
    /// <summary>
    /// Holds only the current user, which goes to each DAL instance; a new DAL object is built on
    /// every call, so no reader or DataSet is kept between methods.
    /// </summary>
    public sealed class FeeChargesBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; } 

        public FeeChargesBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
 
        /// <summary>
        /// The import file name is replaced by whatever GenerateCSVFile returns before the save, so
        /// the DAL receives that value rather than the uploaded name; vUact is forwarded as it is.
        /// </summary>
        public string SaveClientFeeDetailsList(Model.Masters.FeeChargesMstSC vClientFeeSC, string vICIMPORTFILENAME, string vUact)
        {
            string mRetMsg = string.Empty;

            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);

            mRetMsg = new DAL.Masters.FeeChargesDAL(CurrUserObj).SaveClientFeeDetailsList(vClientFeeSC, vICIMPORTFILENAME, vUact);

            return mRetMsg;
        }
          
        public ServiceResponse GetClientFeeDetails(int vFirmNumber, string vFeeCode)
        {
            ServiceResponse response = null;
            string t;
            ListContainer mContainer = null;
            DAL.Masters.FeeChargesDAL mClientFeeObj = null;

            List<FeeChargesMstSC> mFeeChargesMstSC = null;
            List<FeeChargesDetSC> mFeeChargesDetSC = null;
            List<GeneralCategorySC> mGeneralCategorySC = null;
             
            mClientFeeObj = new DAL.Masters.FeeChargesDAL(CurrUserObj);
            mContainer = new ListContainer();

            // The callback reads three result sets in a fixed order: scheme masters, then slabs,
            // then categories. NextResult must be called between them, and each mapper looks
            // columns up by name, so the DAL query has to return its sets in this same order.
            mClientFeeObj.GetClientFeeDetailsList(vFirmNumber, vFeeCode,out t, reader =>
             {
                 mFeeChargesMstSC = FillClientFeeMasters(reader);
                 reader.NextResult();
                 mFeeChargesDetSC = FillClientFeeDetails(reader);
                 reader.NextResult();
                 mGeneralCategorySC = FillGeneralCategory(reader);                
             });

            // Any of the three lists can be null when its result set was empty; they are added as
            // they are, and their positions in the container follow this order.
            mContainer.AddCollection(mFeeChargesMstSC, mFeeChargesDetSC, mGeneralCategorySC);
            response = BLLCompressor.Serialize(ref mContainer);

            return response;
        }

        /// <summary>
        /// Returns slab rows for one scheme, or for all schemes, from a DataSet whose tables are
        /// looked up by the names TblCharge and TblAmccode.
        /// </summary>
        public ServiceResponse GetFilteredClientFeeDetails(int vFirmNumber, string vFeesMainCode)
        {
            ListContainer mContainer = new ListContainer();
            ServiceResponse vServiceResponse = null;
            List<FeeChargesDetSC> mFeeChargesDetSC = null;
            List<GeneralCategorySC> mGeneralCategorySC = null; 
            DataSet mFilterdSet = null;
            DAL.Masters.FeeChargesDAL mFeeChargesObj = new DAL.Masters.FeeChargesDAL(CurrUserObj);

            mFilterdSet = mFeeChargesObj.GetFilteredClientFeeDetails(vFirmNumber, vFeesMainCode);

            if(mFilterdSet == null)
                DALException.SendMessage("No Data Found");

            // Only a code of exactly one space takes this branch, which also returns the AMC code
            // list. An empty string or any real code returns the charges alone, so the container
            // then holds one list instead of two.
            if (vFeesMainCode == " ")
            {
                // All data
                mFeeChargesDetSC = FillDefaultClientFeeDetails(mFilterdSet.Tables["TblCharge"]);
                mGeneralCategorySC = FillChargesAMC(mFilterdSet.Tables["TblAmccode"]);
                mContainer.AddCollection(mFeeChargesDetSC, mGeneralCategorySC);
                vServiceResponse = BLLCompressor.Serialize(ref mContainer);
            }
            else
            {
                mFeeChargesDetSC = FillDefaultClientFeeDetails(mFilterdSet.Tables["TblCharge"]);
                mContainer.Add(mFeeChargesDetSC);
                vServiceResponse = BLLCompressor.Serialize(ref mContainer);
            }

            return vServiceResponse;
        }

        /// <summary>
        /// Maps the third result set, reading the CCATCODE column as an int into NCATCODE. Returns
        /// null rather than an empty list when the set has no rows, so callers must allow null.
        /// </summary>
        private static List<GeneralCategorySC> FillGeneralCategory(DbDataReader vDbDataReader)
        {
            List<GeneralCategorySC> list = null; 

            if (!vDbDataReader.HasRows)
                return null;

            list = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GeneralCategorySC 
            {
                NCATCD = ReaderHelper.GetInt32(dr, "NCATCD"),
                NCATCODE = ReaderHelper.GetInt32(dr, "CCATCODE"),
                CCATDESC = ReaderHelper.GetString(dr, "CCATDESC"),
            }
               ).ToList();

            return list;

        }

        /// <summary>
        /// Both date columns are turned into text with the pattern dd/MM/yyy, so FROM and TO reach
        /// the client as strings, while DLASTMODIFIEDDATE is read as text directly; the DPFEES
        /// column fills CDPFEESDESCRIPTION.
        /// </summary>
        public static List<FeeChargesDetSC> FillClientFeeDetails(DbDataReader vDbDataReader)
        {
            List<FeeChargesDetSC> list = null;

            if (!vDbDataReader.HasRows)
                return null;

            list = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FeeChargesDetSC
            {
                NFEESCODE = ReaderHelper.GetInt32(dr, "NFEESCODE"),
                NFIXEDAMOUNT = ReaderHelper.GetNullableDouble(dr, "NFIXEDAMOUNT"),
                NMINIMUM = ReaderHelper.GetNullableDouble(dr, "NMINIMUM"),
                NMAXIMUM = ReaderHelper.GetNullableDouble(dr, "NMAXIMUM"),
                NPERCENTAGE = ReaderHelper.GetNullableDouble(dr, "NPERCENTAGE"),
                NPERCERTIFICATE = ReaderHelper.GetNullableDouble(dr, "NPERCERTIFICATE"),
                DLASTMODIFIEDDATE = ReaderHelper.GetString(dr, "DLASTMODIFIEDDATE"),
                DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE").ToString("dd/MM/yyy"),
                DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE").ToString("dd/MM/yyy"),
                NFREEINSTRUCTIONS = ReaderHelper.GetNullableDouble(dr, "NFREEINSTRUCTIONS"),
                CINCLUDECDSLCHGSINRATE = ReaderHelper.GetString(dr, "CINCLUDECDSLCHGSINRATE"),
                CDPFEESDESCRIPTION = ReaderHelper.GetString(dr, "DPFEES"),
            }
            ).ToList();

            return list;
        }

        /// <summary>
        /// DataTable counterpart of FillClientFeeDetails using BLLConverter, with the same date
        /// formatting. It also copies scheme-level columns (main code, operator, firm, default and
        /// holding flags, holding value, AMC code) onto every slab row. NAMCCODE is read as a
        /// 16-bit value here but as a 32-bit one in FillClientFeeMasters.
        /// </summary>
        public static List<FeeChargesDetSC> FillDefaultClientFeeDetails(DataTable vDataTable)
        {
            List<FeeChargesDetSC> list = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            list = vDataTable.Rows.Cast<DataRow>().Select(dr => new FeeChargesDetSC
            {
                NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                NFIXEDAMOUNT = BLLConverter.GetNullableDouble(dr, "NFIXEDAMOUNT"),
                NMINIMUM = BLLConverter.GetNullableDouble(dr, "NMINIMUM"),
                NMAXIMUM = BLLConverter.GetNullableDouble(dr, "NMAXIMUM"),
                NPERCENTAGE = BLLConverter.GetNullableDouble(dr, "NPERCENTAGE"),
                NPERCERTIFICATE = BLLConverter.GetNullableDouble(dr, "NPERCERTIFICATE"),
                DLASTMODIFIEDDATE = BLLConverter.GetString(dr, "DLASTMODIFIEDDATE"),
                DFROMDATE = BLLConverter.GetDateTime(dr, "DFROMDATE").ToString("dd/MM/yyy"),
                DTODATE = BLLConverter.GetDateTime(dr, "DTODATE").ToString("dd/MM/yyy"),
                NFREEINSTRUCTIONS = BLLConverter.GetNullableDouble(dr, "NFREEINSTRUCTIONS"),
                CINCLUDECDSLCHGSINRATE = BLLConverter.GetString(dr, "CINCLUDECDSLCHGSINRATE"),
                CDPFEESDESCRIPTION = BLLConverter.GetString(dr, "DPFEES"),
                CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE"),
                COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CSETASDEFAULT = BLLConverter.GetString(dr, "CSETASDEFAULT"),
                CHOLDINGCHECK = BLLConverter.GetString(dr, "CHOLDINGCHECK"),
                NHOLDINGVALUE = BLLConverter.GetDouble(dr, "NHOLDINGVALUE"),
                NAMCCODE = BLLConverter.GetInt16(dr, "NAMCCODE"),
            }
            ).ToList();

            return list;
        }

        /// <summary>
        /// Same mapping as FillGeneralCategory, but over the TblAmccode table; an empty table
        /// yields null.
        /// </summary>
        private static List<GeneralCategorySC> FillChargesAMC(DataTable vDataTable)
        {
            List<GeneralCategorySC> list = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            list = vDataTable.Rows.Cast<DataRow>().Select(dr => new GeneralCategorySC
            {
                NCATCD = BLLConverter.GetInt32(dr, "NCATCD"),
                NCATCODE = BLLConverter.GetInt32(dr, "CCATCODE"),
                CCATDESC = BLLConverter.GetString(dr, "CCATDESC"),
            }
             ).ToList();

            return list;
        }

        /// <summary>
        /// Maps the first result set. CAMCVALUE takes the text of the CCATCODE column while
        /// NAMCCODE holds the numeric code, so each master row carries both.
        /// </summary>
        private static List<FeeChargesMstSC> FillClientFeeMasters(DbDataReader vDbDataReader)
        {
            List<FeeChargesMstSC> list = null;

            if (!vDbDataReader.HasRows)
                return null;
            list = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FeeChargesMstSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                CHOLDINGCHECK = ReaderHelper.GetString(dr, "CHOLDINGCHECK"),
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                CSETASDEFAULT = ReaderHelper.GetString(dr, "CSETASDEFAULT"),
                CAMCVALUE = ReaderHelper.GetString(dr, "CCATCODE"),
                NAMCCODE = ReaderHelper.GetInt32(dr, "NAMCCODE"),
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                NHOLDINGVALUE = ReaderHelper.GetDouble(dr, "NHOLDINGVALUE"),
                CDORMENTACC = ReaderHelper.GetString(dr, "CDORMENTACC"),
               
            }
            ).ToList();

            return list;
        }

    }
}
