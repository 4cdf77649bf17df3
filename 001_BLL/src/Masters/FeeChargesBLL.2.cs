/*
 * Turns fee and charge data from the data layer into serialized responses, and passes fee saves
 * through to it. Each public method builds a FeeChargesDAL with the user given to the constructor.
 * Reads either stream several result sets through a callback, mapping each with a Fill method in a
 * fixed order, or take a DataSet whose tables are looked up by name. The mapped lists go into a
 * ListContainer in a set slot order and are serialized by BLLCompressor, so callers depend on that
 * order. A result set or table with no rows yields null in its slot, not an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;

using DAL;
using static DAL.DALBase;
using DAL.Masters;

using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public sealed class FeeChargesBLL
    {
        /// <summary>
        /// User context handed to every FeeChargesDAL this class creates; only the constructor sets
        /// it.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public FeeChargesBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public string SaveClientFeeDetailsList(FeeChargesMstSC vClientFeeSC, string vICIMPORTFILENAME, string vUact)
        {
            string retMsg = string.Empty;
            // The import file name is replaced by what UploadFileBLL.GenerateCSVFile returns, and
            // that value, not the caller's, goes to the DAL save together with the fee object and
            // the action code vUact; the DAL's message string is returned unchanged.
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            retMsg = new FeeChargesDAL(CurrUserObj).SaveClientFeeDetailsList(vClientFeeSC, vICIMPORTFILENAME, vUact);
            return retMsg;
        }

        public ServiceResponse GetClientFeeDetails(int vFirmNumber, string vFeeCode)
        {
            ServiceResponse Mres = null;
            string Mresult = string.Empty;
            ListContainer MlistCon = null;
            FeeChargesDAL MFeeChargesDAL = null;
            List<FeeChargesMstSC> mFeeChargesMstSC = null;
            List<FeeChargesDetSC> mFeeChargesDetSC = null;
            List<GeneralCategorySC> mGeneralCategorySC = null;

            MFeeChargesDAL = new FeeChargesDAL(CurrUserObj);
            MlistCon = new ListContainer();
            // The callback must read the result sets in the order the DAL returns them: masters,
            // then details, then general categories. Each Fill call enumerates its set to the end,
            // and NextResult then moves on, so dropping or reordering a NextResult would map the
            // wrong columns.
            MFeeChargesDAL.GetClientFeeDetailsList(vFirmNumber, vFeeCode, out Mresult, reader =>
            {
                mFeeChargesMstSC = FillClientFeeMasters(reader);
                reader.NextResult();
                mFeeChargesDetSC = FillClientFeeDetails(reader);
                reader.NextResult();
                mGeneralCategorySC = FillGeneralCategory(reader);
            });
            // Slot order is masters, details, categories; a null list still holds its slot, so
            // positions never shift.
            MlistCon.AddCollection(new object[] { mFeeChargesMstSC, mFeeChargesDetSC, mGeneralCategorySC });
            Mres = BLLCompressor.Serialize(ref MlistCon);
            return Mres;
        }

        public ServiceResponse GetFilteredClientFeeDetails(int vFirmNumber, string vFeesMainCode)
        {
            ListContainer MlistCon = new ListContainer();
            ServiceResponse Mres = null;
            List<FeeChargesDetSC> mFeeChargesDetSC = null;
            List<GeneralCategorySC> mGeneralCategorySC = null;
            DataSet MDataSetParamSC = null;

            FeeChargesDAL MFeeChargesDAL = new FeeChargesDAL(CurrUserObj);
            MDataSetParamSC = MFeeChargesDAL.GetFilteredClientFeeDetails(vFirmNumber, vFeesMainCode);

            // A null DataSet is reported through DALException.SendMessage before any table is
            // read.
            if (MDataSetParamSC == null) DALException.SendMessage("No Data Found");

            // Only a single space selects the default branch; an empty or null code compares
            // unequal and falls to the else branch. The default branch returns two collections,
            // charges from TblCharge then AMC categories from TblAmccode, while any other code
            // returns charges alone, so the response shape depends on the code.
            if (vFeesMainCode == " ")
            {
                mFeeChargesDetSC = FillDefaultClientFeeDetails(MDataSetParamSC.Tables["TblCharge"]);
                mGeneralCategorySC = FillChargesAMC(MDataSetParamSC.Tables["TblAmccode"]);
                MlistCon.AddCollection(new object[] { mFeeChargesDetSC, mGeneralCategorySC });
                Mres = BLLCompressor.Serialize(ref MlistCon);

            }
            else
            {
                mFeeChargesDetSC = FillDefaultClientFeeDetails(MDataSetParamSC.Tables["TblCharge"]);
                MlistCon.Add(mFeeChargesDetSC);
                Mres = BLLCompressor.Serialize(ref MlistCon);
            }

            return Mres;
        }

        /// <summary>
        /// Maps the reader's current result set to category entries, reading the CCATCODE column as
        /// an integer into NCATCODE, and returns null rather than an empty list when the set has no
        /// rows.
        /// </summary>
        static List<GeneralCategorySC> FillGeneralCategory(DbDataReader vDbDataReader)
        {
            List<GeneralCategorySC> mFeeChargesDetSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mFeeChargesDetSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GeneralCategorySC
            {
                NCATCD = ReaderHelper.GetInt32(dr, "NCATCD"),
                NCATCODE = ReaderHelper.GetInt32(dr, "CCATCODE"),
                CCATDESC = ReaderHelper.GetString(dr, "CCATDESC"),
            })
            .ToList();

            return mFeeChargesDetSC;
        }

        /// <summary>
        /// Reader-based mapping of fee rows. Dates use "dd/MM/yyy", where the three-letter year
        /// pads to at least three digits, so a four-digit year prints in full, e.g. day 5 of month
        /// 3 gives "05/03/" followed by the whole year. The DPFEES column fills CDPFEESDESCRIPTION,
        /// and the last-modified date is kept as the string the reader gives.
        /// </summary>
        public static List<FeeChargesDetSC> FillClientFeeDetails(DbDataReader vDbDataReader)
        {
            List<FeeChargesDetSC> mFeeChargesDetSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mFeeChargesDetSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FeeChargesDetSC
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
            }).ToList();

            return mFeeChargesDetSC;
        }

        /// <summary>
        /// DataTable form of FillClientFeeDetails with the same date format. It adds the main code,
        /// operator, firm, default flag, holding check and value, and an Int16 AMC code. Zero rows
        /// gives null.
        /// </summary>
        public static List<FeeChargesDetSC> FillDefaultClientFeeDetails(DataTable vDataTable)
        {
            List<FeeChargesDetSC> mFeeChargesDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mFeeChargesDetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new FeeChargesDetSC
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
            }).ToList();

            return mFeeChargesDetSC;
        }

        /// <summary>
        /// Same mapping as FillGeneralCategory, but over a DataTable through BLLConverter; used
        /// here for TblAmccode.
        /// </summary>
        static List<GeneralCategorySC> FillChargesAMC(DataTable vDataTable)
        {
            List<GeneralCategorySC> mFeeChargesDetSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mFeeChargesDetSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new GeneralCategorySC
            {
                NCATCD = BLLConverter.GetInt32(dr, "NCATCD"),
                NCATCODE = BLLConverter.GetInt32(dr, "CCATCODE"),
                CCATDESC = BLLConverter.GetString(dr, "CCATDESC"),
            })
            .ToList();

            return mFeeChargesDetSC;
        }

        /// <summary>
        /// Maps fee master rows. CCATCODE is read here as a string into CAMCVALUE, while the
        /// category mappers read the same column name as an integer; NDPID is read as a 64-bit
        /// integer.
        /// </summary>
        static List<FeeChargesMstSC> FillClientFeeMasters(DbDataReader vDbDataReader)
        {
            List<FeeChargesMstSC> mFeeChargesMstSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mFeeChargesMstSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FeeChargesMstSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                CHOLDINGCHECK = ReaderHelper.GetString(dr, "CHOLDINGCHECK"),
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                CSETASDEFAULT = ReaderHelper.GetString(dr, "CSETASDEFAULT"),
                CAMCVALUE = ReaderHelper.GetString(dr, "CCATCODE"),
                NAMCCODE = ReaderHelper.GetInt32(dr, "NAMCCODE"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                NHOLDINGVALUE = ReaderHelper.GetDouble(dr, "NHOLDINGVALUE"),
                CDORMENTACC = ReaderHelper.GetString(dr, "CDORMENTACC")
            }).ToList();

            return mFeeChargesMstSC;
        }
    }
}
