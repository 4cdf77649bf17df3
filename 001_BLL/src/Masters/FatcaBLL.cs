/*
 * Reads one client account's foreign tax-compliance data and saves edits to it, always through a
 * data-access object built with the user passed to the constructor. GetFatcaDetails has the data
 * layer hand back one reader holding six result sets in a fixed order. It turns each set into a
 * typed list with the static Fill methods, puts the lists in a ListContainer and serializes that
 * into a ServiceResponse. SaveFatcaDetails first replaces any attached holder-detail upload with
 * the result of CSV generation, then passes the changed parameter object to the data layer. The
 * user object is the only state kept between calls, and each call builds its own FatcaDAL.
 */
using Model.Masters.FATCA;
using Model.Authentication;
using DAL.DALBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Model;


namespace BLL.Masters
{

    /// <summary>
    /// An instance is bound to one user when it is built, and both public operations pass that user
    /// to the FatcaDAL they create.
    /// </summary>
    public class FatcaBLL
    {
        #region Data Members

        /// <summary>
        /// Backing field for CurrUserObj, assigned only by the constructor.
        /// </summary>
        private UserSC _CurrUserObj = null;
        private UserSC CurrUserObj
        {
            get { return _CurrUserObj; }
            set { _CurrUserObj = value; }
        }


        private static Func<DbDataRecord, Model.Masters.FATCA.FatcaBaseSC> FunFillFatcaDetailsInd = null;
        private static Func<DbDataRecord, Model.Masters.FATCA.FatcaIndividualSC> FunFillIndividualSC = null;
        private static Func<DbDataRecord, Model.Masters.FATCA.FatcaNonIndSC> FunFillNonIndividualSC = null;
        private static Func<DbDataRecord, Model.Masters.FATCA.CitySC> FunFillCitySC = null;
        private static Func<DbDataRecord, Model.Masters.FATCA.Country> FunFillCountrySC = null;
        private static Func<DbDataRecord, Model.Masters.FATCA.MaritalStatusSC> FunFillMaritalSC = null;
        #endregion

        #region Public Function
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">object of UserSC</param>
        public FatcaBLL(UserSC vCurrUserObj)
        {
            // There is no null check here, so a null user is handed as is to every FatcaDAL this
            // instance creates.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Nothing in this method catches exceptions, so a failure in the data layer, in a Fill
        /// method or in serialization reaches the caller instead of coming back as a
        /// ServiceResponse.
        /// </summary>
        public ServiceResponse GetFatcaDetails(int vFirmNumber, string vClientBOID)
        {
            ServiceResponse vErrorResponse = null;
            List<FatcaBaseSC> mlistFatcaBaseSC = null;
            List<Model.Masters.FATCA.CitySC> mlistCitySC = null;
            List<Model.Masters.FATCA.Country> mlistCountrySC = null;
            List<Model.Masters.FATCA.MaritalStatusSC> mlistMaritalStatusSC = null;
            List<Model.Masters.FATCA.FatcaIndividualSC> mlistFatcaIndividualSC = null;
            List<Model.Masters.FATCA.FatcaNonIndSC> mlistFatcaNonIndSC = null;
            // A fresh data-access object is built for each call, with the user given to the
            // constructor.
            var objDAL = new BelmeRa.DAL.Masters.FatcaDAL(CurrUserObj);
            ListContainer objLstContainer = null;
            ComboBoxSource objOccupationCodeSource = new ComboBoxSource();
            ComboBoxSource objCountryCodeSource = new ComboBoxSource();
            ComboBoxSource objAdressSource = new ComboBoxSource();
            // The container is created before the read but filled only after the callback has set
            // the six lists, and any list the callback does not reach stays null.
            objLstContainer = new ListContainer();

            // The delegate reads every result set while the reader is open, and it stores the
            // lists in the outer locals so they can be used once the DAL call returns.
            objDAL.GetFatcaDetails(vFirmNumber, vClientBOID, delegate(DbDataReader vReader)
            {

                // The Fill calls must run in the same order the query returns its sets: account
                // header, cities, countries, marital statuses, individual holders, non-individual
                // holders. Swapping two calls would make one set be read with the other set's
                // column names.
                mlistFatcaBaseSC = FillFatcaDetailsInd(vReader);
                // NextResult is safe to call here because each Fill method has already copied its
                // rows with ToList, so advancing the reader loses nothing.
                vReader.NextResult();

                mlistCitySC = FillCitySC(vReader);
                vReader.NextResult();

                mlistCountrySC = FillCountrySC(vReader);
                vReader.NextResult();

                mlistMaritalStatusSC = FillMaritalSC(vReader);
                vReader.NextResult();

                mlistFatcaIndividualSC = FillIndividualSC(vReader);
                vReader.NextResult();

                // This is the last set, so no NextResult follows it.
                mlistFatcaNonIndSC = FillNonIndividualSC(vReader);


            });
            // The lists go into the container in the order they were read. Any of them is null
            // rather than empty when its result set had no rows, so the receiving side sees null
            // entries.
            objLstContainer.AddCollection(mlistFatcaBaseSC, mlistCitySC, mlistCountrySC, mlistMaritalStatusSC, mlistFatcaIndividualSC, mlistFatcaNonIndSC);
            // Serialize takes the container by ref, and the ServiceResponse it returns is the
            // method's result.
            vErrorResponse = BLLCompressor.Serialize(ref objLstContainer);
            return vErrorResponse;


        }
        #endregion

        #region PRIVATE FUNCTIONS

        /// <summary>
        /// Maps the account header result set, building one FatcaBaseSC per row.
        /// </summary>
        public static List<Model.Masters.FATCA.FatcaBaseSC> FillFatcaDetailsInd(DbDataReader vDbDataReader)
        {
            List<FatcaBaseSC> objProp = null;
            // An empty result set gives null, not an empty list, and the other Fill methods follow
            // the same rule.
            if (!vDbDataReader.HasRows)
                return null;

            // Cast walks the reader row by row, and ToList forces those reads now, before the
            // caller moves on with NextResult. Both dates keep only their date part, which drops
            // the time of day. For example, 2 March 1985 14:30 comes back as 2 March 1985 at
            // midnight. The three PAN properties read columns with other names: citpannumber,
            // cshitpannumber and cthitpannumber.
            objProp = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FatcaBaseSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                CENTRYMODE = ReaderHelper.GetString(dr, "CENTRYMODE"),
                CFREEZACCOUNT = ReaderHelper.GetString(dr, "CFREEZACCOUNT"),
                CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "ccustomerproductstatus"),
                CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                CCUSTOMERSUBSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSUBSTATUS"),
                CCUSTOMERCATEGORY = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORY"),
                CGENDER = ReaderHelper.GetString(dr, "CGENDER"),
                DDATEOFBIRTH = ReaderHelper.GetDateTime(dr, "DDATEOFBIRTH").Date,
                DDATEOFINCORPORATION = ReaderHelper.GetDateTime(dr, "DDATEOFINCORPORATION").Date,
                CNATIONDESCRIPTION = ReaderHelper.GetString(dr, "CNATIONDESCRIPTION"),
                CCUSTOMEROCCUPATIONTYPE = ReaderHelper.GetString(dr, "CCUSTOMEROCCUPATIONTYPE"),
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                NHOLDERS = ReaderHelper.GetInt32(dr, "NHOLDERS"),
                CNATIONALITY = ReaderHelper.GetString(dr, "CNATIONALITY"),
                NCUSTOMEROCCUPATION = ReaderHelper.GetInt32(dr, "ncustomeroccupation"),
                CITPANNUMBER1 = ReaderHelper.GetString(dr, "citpannumber"),
                CITPANNUMBER2 = ReaderHelper.GetString(dr, "cshitpannumber"),
                CITPANNUMBER3 = ReaderHelper.GetString(dr, "cthitpannumber"),

            }).ToList();


            // Holds one entry per row of the header set, in reader order.
            return objProp;
        }

        /// <summary>
        /// Each row carries up to three holders side by side in columns ending in 1, 2 and 3, and
        /// these become the numbered properties of a single FatcaIndividualSC.
        /// </summary>
        public static List<FatcaIndividualSC> FillIndividualSC(DbDataReader vDbDataReader)
        {
            List<FatcaIndividualSC> objProp = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Only holder 1's gender is converted: exactly "Male" becomes "M", and any other
            // value, including an empty one, becomes "F". Holders 2 and 3 keep their gender text
            // as read. Dates here are copied straight from the reader, keeping the time of day
            // that the header set drops.
            objProp = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FatcaIndividualSC
            {
                /* holder 1 */
                INDCCLIENTTYPE1 = ReaderHelper.GetString(dr, "INDCCLIENTTYPE1"),
                INDCFATHERNAME1 = ReaderHelper.GetString(dr, "INDCFATHERNAME1"),
                INDCSPOUSENAME1 = ReaderHelper.GetString(dr, "INDCSPOUSENAME1"),
                INDCGENDER1 = ReaderHelper.GetString(dr, "INDCGENDER1") == "Male" ? "M" : "F",
                INDNOCCUPATIONCODE1 = ReaderHelper.GetInt32(dr, "INDNOCCUPATIONCODE1"),
                INDCNATIONALITY1 = ReaderHelper.GetString(dr, "INDCNATIONALITY1"),
                INDDDATEOFBIRTH1 = ReaderHelper.GetDateTime(dr, "INDDDATEOFBIRTH1"),
                INDDDATEOFINCORPORATION1 = ReaderHelper.GetDateTime(dr, "INDDDATEOFINCORPORATION1"),
                INDCBIRTHCITY1 = ReaderHelper.GetString(dr, "INDCBIRTHCITY1"),
                INDCPLACEOFBIRTH1 = ReaderHelper.GetString(dr, "INDCPLACEOFBIRTH1"),
                INDCBIRTHCOUNTRY1 = ReaderHelper.GetString(dr, "INDCBIRTHCOUNTRY1"),
                INDCOTHERTAXRESD1 = ReaderHelper.GetString(dr, "INDCOTHERTAXRESD1"),
                INDCTAXRESDADDRESS1 = ReaderHelper.GetString(dr, "INDCTAXRESDADDRESS1"),
                INDCTAXRESDCOUNTRY1 = ReaderHelper.GetString(dr, "INDCTAXRESDCOUNTRY1"),
                INDCTAXIDNUMBER1 = ReaderHelper.GetString(dr, "INDCTAXIDNUMBER1"),
                INDCTINTYPE1 = ReaderHelper.GetString(dr, "INDCTINTYPE1"),
                INDCMARITALSTATUS1 = ReaderHelper.GetString(dr, "INDCMARITALSTATUS1"),
                INDCMAIDENNAME1 = ReaderHelper.GetString(dr, "INDCMAIDENNAME1"),
                INDCMOTHERNAME1 = ReaderHelper.GetString(dr, "INDCMOTHERNAME1"),
                INDCKYCPERSONNAME1 = ReaderHelper.GetString(dr, "INDCKYCPERSONNAME1"),
                INDCKYCDESIGNATION1 = ReaderHelper.GetString(dr, "INDCKYCDESIGNATION1"),
                INDCKYCVERIFICATIONDATE1 = ReaderHelper.GetDateTime(dr, "INDCKYCVERIFICATIONDATE1"),

                /* holder 2 */
                INDCCLIENTTYPE2 = ReaderHelper.GetString(dr, "INDCCLIENTTYPE2"),
                INDCFATHERNAME2 = ReaderHelper.GetString(dr, "INDCFATHERNAME2"),
                INDCSPOUSENAME2 = ReaderHelper.GetString(dr, "INDCSPOUSENAME2"),
                INDCGENDER2 = ReaderHelper.GetString(dr, "INDCGENDER2"),
                INDNOCCUPATIONCODE2 = ReaderHelper.GetInt32(dr, "INDNOCCUPATIONCODE2"),
                INDCNATIONALITY2 = ReaderHelper.GetString(dr, "INDCNATIONALITY2"),
                INDDDATEOFBIRTH2 = ReaderHelper.GetDateTime(dr, "INDDDATEOFBIRTH2"),
                INDDDATEOFINCORPORATION2 = ReaderHelper.GetDateTime(dr, "INDDDATEOFINCORPORATION2"),
                INDCBIRTHCITY2 = ReaderHelper.GetString(dr, "INDCBIRTHCITY2"),
                INDCPLACEOFBIRTH2 = ReaderHelper.GetString(dr, "INDCPLACEOFBIRTH2"),
                INDCBIRTHCOUNTRY2 = ReaderHelper.GetString(dr, "INDCBIRTHCOUNTRY2"),
                INDCOTHERTAXRESD2 = ReaderHelper.GetString(dr, "INDCOTHERTAXRESD2"),
                INDCTAXRESDADDRESS2 = ReaderHelper.GetString(dr, "INDCTAXRESDADDRESS2"),
                INDCTAXRESDCOUNTRY2 = ReaderHelper.GetString(dr, "INDCTAXRESDCOUNTRY2"),
                INDCTAXIDNUMBER2 = ReaderHelper.GetString(dr, "INDCTAXIDNUMBER2"),
                INDCTINTYPE2 = ReaderHelper.GetString(dr, "INDCTINTYPE2"),
                INDCMARITALSTATUS2 = ReaderHelper.GetString(dr, "INDCMARITALSTATUS2"),
                INDCMAIDENNAME2 = ReaderHelper.GetString(dr, "INDCMAIDENNAME2"),
                INDCMOTHERNAME2 = ReaderHelper.GetString(dr, "INDCMOTHERNAME2"),
                INDCKYCPERSONNAME2 = ReaderHelper.GetString(dr, "INDCKYCPERSONNAME2"),
                INDCKYCDESIGNATION2 = ReaderHelper.GetString(dr, "INDCKYCDESIGNATION2"),
                INDCKYCVERIFICATIONDATE2 = ReaderHelper.GetDateTime(dr, "INDCKYCVERIFICATIONDATE2"),

                /* holder 3 */
                INDCCLIENTTYPE3 = ReaderHelper.GetString(dr, "INDCCLIENTTYPE3"),
                INDCFATHERNAME3 = ReaderHelper.GetString(dr, "INDCFATHERNAME3"),
                INDCSPOUSENAME3 = ReaderHelper.GetString(dr, "INDCSPOUSENAME3"),
                INDCGENDER3 = ReaderHelper.GetString(dr, "INDCGENDER3"),
                INDNOCCUPATIONCODE3 = ReaderHelper.GetInt32(dr, "INDNOCCUPATIONCODE3"),
                INDCNATIONALITY3 = ReaderHelper.GetString(dr, "INDCNATIONALITY3"),
                INDDDATEOFBIRTH3 = ReaderHelper.GetDateTime(dr, "INDDDATEOFBIRTH3"),
                INDDDATEOFINCORPORATION3 = ReaderHelper.GetDateTime(dr, "INDDDATEOFINCORPORATION3"),
                INDCBIRTHCITY3 = ReaderHelper.GetString(dr, "INDCBIRTHCITY3"),
                INDCPLACEOFBIRTH3 = ReaderHelper.GetString(dr, "INDCPLACEOFBIRTH3"),
                INDCBIRTHCOUNTRY3 = ReaderHelper.GetString(dr, "INDCBIRTHCOUNTRY3"),
                INDCOTHERTAXRESD3 = ReaderHelper.GetString(dr, "INDCOTHERTAXRESD3"),
                INDCTAXRESDADDRESS3 = ReaderHelper.GetString(dr, "INDCTAXRESDADDRESS3"),
                INDCTAXRESDCOUNTRY3 = ReaderHelper.GetString(dr, "INDCTAXRESDCOUNTRY3"),
                INDCTAXIDNUMBER3 = ReaderHelper.GetString(dr, "INDCTAXIDNUMBER3"),
                INDCTINTYPE3 = ReaderHelper.GetString(dr, "INDCTINTYPE3"),
                INDCMARITALSTATUS3 = ReaderHelper.GetString(dr, "INDCMARITALSTATUS3"),
                INDCMAIDENNAME3 = ReaderHelper.GetString(dr, "INDCMAIDENNAME3"),
                INDCMOTHERNAME3 = ReaderHelper.GetString(dr, "INDCMOTHERNAME3"),
                INDCKYCPERSONNAME3 = ReaderHelper.GetString(dr, "INDCKYCPERSONNAME3"),
                INDCKYCDESIGNATION3 = ReaderHelper.GetString(dr, "INDCKYCDESIGNATION3"),
                INDCKYCVERIFICATIONDATE3 = ReaderHelper.GetDateTime(dr, "INDCKYCVERIFICATIONDATE3"),

            }).ToList();


            // Returns null when the set had no rows, so callers check for null before using the
            // holder data.
            return objProp;
        }

        /// <summary>
        /// Maps the non-individual holder set, one FatcaNonIndSC per row, using the same fields as
        /// a single individual holder but with the NI suffix.
        /// </summary>
        public static List<FatcaNonIndSC> FillNonIndividualSC(DbDataReader vDbDataReader)
        {
            List<FatcaNonIndSC> objProp = null;
            if (!vDbDataReader.HasRows)
                return null;

            // Three properties are spelled differently from the columns they read:
            // INDCFATHERSNAMENI reads INDCFATHERNAMENI, INDCSPAUSENAMENI reads INDCSPOUSENAMENI,
            // and INDCTINYPENI reads INDCTINTYPENI. Renaming either side means updating this map.
            objProp = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FatcaNonIndSC
            {
                INDCCLIENTTYPENI = ReaderHelper.GetString(dr, "INDCCLIENTTYPENI"),
                INDCFATHERSNAMENI = ReaderHelper.GetString(dr, "INDCFATHERNAMENI"),
                INDCSPAUSENAMENI = ReaderHelper.GetString(dr, "INDCSPOUSENAMENI"),
                INDCGENDERNI = ReaderHelper.GetString(dr, "INDCGENDERNI"),
                INDNOCCUPATIONCODENI = ReaderHelper.GetInt32(dr, "INDNOCCUPATIONCODENI"),
                INDCNATIONALITYNI = ReaderHelper.GetString(dr, "INDCNATIONALITYNI"),
                INDDDATEOFBIRTHNI = ReaderHelper.GetDateTime(dr, "INDDDATEOFBIRTHNI"),
                INDDDATEOFINCORPORATIONNI = ReaderHelper.GetDateTime(dr, "INDDDATEOFINCORPORATIONNI"),
                INDCBIRTHCITYNI = ReaderHelper.GetString(dr, "INDCBIRTHCITYNI"),
                INDCPLACEOFBIRTHNI = ReaderHelper.GetString(dr, "INDCPLACEOFBIRTHNI"),
                INDCBIRTHCOUNTRYNI = ReaderHelper.GetString(dr, "INDCBIRTHCOUNTRYNI"),
                INDCOTHERTAXRESDNI = ReaderHelper.GetString(dr, "INDCOTHERTAXRESDNI"),
                INDCTAXRESDADDRESSNI = ReaderHelper.GetString(dr, "INDCTAXRESDADDRESSNI"),
                INDCTAXRESDCOUNTRYNI = ReaderHelper.GetString(dr, "INDCTAXRESDCOUNTRYNI"),
                INDCTAXIDNUMBERNI = ReaderHelper.GetString(dr, "INDCTAXIDNUMBERNI"),
                INDCTINYPENI = ReaderHelper.GetString(dr, "INDCTINTYPENI"),
                INDCMARITALSTATUSNI = ReaderHelper.GetString(dr, "INDCMARITALSTATUSNI"),
                INDCMAIDENNAMENI = ReaderHelper.GetString(dr, "INDCMAIDENNAMENI"),
                INDCMOTHERNAMENI = ReaderHelper.GetString(dr, "INDCMOTHERNAMENI"),
                INDCKYCPERSONNAMENI = ReaderHelper.GetString(dr, "INDCKYCPERSONNAMENI"),
                INDCKYCDESIGNATIONNI = ReaderHelper.GetString(dr, "INDCKYCDESIGNATIONNI"),
                INDCKYCVERIFICATIONDATENI = ReaderHelper.GetDateTime(dr, "INDCKYCVERIFICATIONDATENI"),

            }).ToList();
            return objProp;
        }

        /// <summary>
        /// Builds the city lookup from CDCITY and CVCITY pairs, keeping the reader's order with no
        /// filtering or removal of duplicates.
        /// </summary>
        public static List<CitySC> FillCitySC(DbDataReader vDbDataReader)
        {
            List<CitySC> objProp = null;
            if (!vDbDataReader.HasRows)
                return null;

            objProp = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CitySC
            {
                CDCITY = ReaderHelper.GetString(dr, "CDCITY"),
                CVCITY = ReaderHelper.GetString(dr, "CVCITY"),

            }).ToList();
            return objProp;
        }

        /// <summary>
        /// Builds the country lookup as code and name pairs, in the order the query returns them.
        /// </summary>
        public static List<Country> FillCountrySC(DbDataReader vDbDataReader)
        {
            List<Country> objProp = null;
            if (!vDbDataReader.HasRows)
                return null;

            objProp = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Country
            {
                CCOUNTRYCODE = ReaderHelper.GetString(dr, "CCOUNTRYCODE"),
                CCOUNTRYNAME = ReaderHelper.GetString(dr, "CCOUNTRYNAME"),

            }).ToList();
            return objProp;
        }

        /// <summary>
        /// Builds the marital-status lookup as code and description pairs, in reader order.
        /// </summary>
        public static List<MaritalStatusSC> FillMaritalSC(DbDataReader vDbDataReader)
        {
            List<MaritalStatusSC> objProp = null;
            if (!vDbDataReader.HasRows)
                return null;

            objProp = vDbDataReader.Cast<DbDataRecord>().Select(dr => new MaritalStatusSC
            {
                CMARITALSTATUSCODE = ReaderHelper.GetString(dr, "CMARITALSTATUSCODE"),
                CMARITALSTATUSDESC = ReaderHelper.GetString(dr, "CMARITALSTATUSDESC"),

            }).ToList();
            return objProp;
        }

        /// <summary>
        /// vFirmNumber and vUact are passed through unchanged, and the returned string is whatever
        /// the data layer's save returns.
        /// </summary>
        public string SaveFatcaDetails(FatcaParam vFatcaParam, int vFirmNumber, string vUact)
        {
            string Flag = null;
            var objDAL = new BelmeRa.DAL.Masters.FatcaDAL(CurrUserObj);
            // CSV generation runs before the save, so if it throws, the DAL call is never reached
            // and nothing is saved.
            vFatcaParam =GenerateCSVFile(vFatcaParam);
            Flag = objDAL.SaveFatcaDetails(vFatcaParam, vFirmNumber, vUact);
            return Flag;
        }

        /// <summary>
        /// Changes the object it is given and returns that same instance, so the caller's own
        /// reference also sees the replaced values.
        /// </summary>
        private FatcaParam GenerateCSVFile(FatcaParam vFatcaParam)
        {
            // A null, empty or whitespace-only value is left exactly as it is; for example "  "
            // stays "  ". Only the holder-1 individual and non-individual fields are handled here.
            if (!string.IsNullOrWhiteSpace(vFatcaParam.CFILEHOLDER1DETAILSInd))
            {
                // The field's text and DefaultValue.NewFileName go to
                // UploadFileBLL.GenerateCSVFile, and its return value overwrites the field.
                vFatcaParam.CFILEHOLDER1DETAILSInd = UploadFileBLL.GenerateCSVFile(vFatcaParam.CFILEHOLDER1DETAILSInd, DefaultValue.NewFileName);
            }

            if (!string.IsNullOrWhiteSpace(vFatcaParam.CFILEHOLDER1DETAILSNonInd))
            {
                // Applies the same replacement to the non-individual upload, independently of the
                // individual one, so either field, both or neither may change.
                vFatcaParam.CFILEHOLDER1DETAILSNonInd = UploadFileBLL.GenerateCSVFile(vFatcaParam.CFILEHOLDER1DETAILSNonInd, DefaultValue.NewFileName);
            }

            // Returns the same instance that was passed in, after any replacements.
            return vFatcaParam;
        }
        #endregion


    }
}
