/*
 * Loads FATCA details for one firm number and client BOID and saves edited details back, sitting
 * between the caller and FatcaDAL. On the read path, FatcaDAL hands over one multi-result reader.
 * The static Fill methods then turn its result sets, in a fixed order, into typed lists. The six
 * lists are packed into a ListContainer, which is serialized into a ServiceResponse. The save path
 * first rewrites the holder detail strings through UploadFileBLL.GenerateCSVFile and only then
 * passes the parameter object to FatcaDAL. The user object given to the constructor is the only
 * instance state, and every FatcaDAL created here receives it.
 */
using BelmeRa.DAL;
using BelmeRa.DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.FATCA;
using BLL.Masters;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.Masters
{
   /// <summary>
   /// Besides the user object the class keeps no data. The mappers are public and static, so they
   /// can map a reader without an instance.
   /// </summary>
   public class FatcaBLL
    {
        /// <summary>
        /// Set once in the constructor and passed to each FatcaDAL built in GetFatcaDetails and
        /// SaveFatcaDetails.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public FatcaBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the serialized container, whose six slots hold, in order: base client rows,
        /// cities, countries, marital statuses, individual holder details and non-individual
        /// details. Any slot may be null, either because its result set had no rows or because the
        /// reader callback never ran.
        /// </summary>
        public ServiceResponse GetFatcaDetails(int vFirmNumber, string vClientBOID)
        {
            // All list locals start as null, so a callback that is never run, or a Fill that finds
            // no rows, leaves null in that container slot.
            ServiceResponse vResponse = null;
            List<FatcaBaseSC> mlistFatcaBaseSC = null;
            List<CitySC> mlistCitySC = null;
            List<Country> mlistCountrySC = null;
            List<MaritalStatusSC> mlistMaritalStatusSC = null;
            List<FatcaIndividualSC> mlistFatcaIndividualSC = null;
            List<FatcaNonIndSC> mlistFatcaNonIndSC = null;
            FatcaDAL vFacatDAL = new FatcaDAL(CurrUserObj);

            ListContainer vListContainer = null;
            ComboBoxSource listCity = new ComboBoxSource();
            ComboBoxSource listCountry = new ComboBoxSource();
            ComboBoxSource listMarital = new ComboBoxSource();
            vListContainer = new ListContainer();

            // The lambda is given the reader by FatcaDAL. Each Fill reads whatever result set is
            // current, so the order of Fill and NextResult calls must match the order of sets the
            // query returns. Adding or moving a set means changing this sequence and the container
            // array together.
            vFacatDAL.GetFatcaDetails(vFirmNumber, vClientBOID, (DbDataReader vReader) =>
            {
                mlistFatcaBaseSC = FillFatcaDetailsInd(vReader);
                // Advancing is only done after the previous Fill has finished reading its set,
                // which the ToList inside each Fill ensures.
                vReader.NextResult();
                mlistCitySC = FillCitySC(vReader);
                vReader.NextResult();
                mlistCountrySC = FillCountrySC(vReader);
                vReader.NextResult();
                mlistMaritalStatusSC = FillMaritalSC(vReader);
                vReader.NextResult();
                mlistFatcaIndividualSC = FillIndividualSC(vReader);
                vReader.NextResult();
                mlistFatcaNonIndSC = FillNonIndividualSC(vReader);
            });
            // The array order fixes the positions readers of the container rely on: for example,
            // index 2 is countries and index 5 is non-individual details. Null lists are added as
            // they are.
            vListContainer.AddCollection(new object[] { mlistFatcaBaseSC, mlistCitySC, mlistCountrySC, mlistMaritalStatusSC, mlistFatcaIndividualSC, mlistFatcaNonIndSC });


            // The container is passed by ref as Serialize requires and is not used again here.
            vResponse = BLLCompressor.Serialize(ref vListContainer);
            return vResponse;
        }

        /// <summary>
        /// Maps the first result set to one FatcaBaseSC per row and returns null rather than an
        /// empty list when the set has no rows. ToList forces the lazy query to read every row now,
        /// before the caller moves on with NextResult.
        /// </summary>
        public static List<FatcaBaseSC> FillFatcaDetailsInd(DbDataReader vDbDataReader)
        {
            List<FatcaBaseSC> mlistFatcaBaseSC = null;
            // HasRows is checked before enumerating, so an empty set gives null. Anything
            // consuming the lists must treat null as "no rows".
            if (!vDbDataReader.HasRows)
                return null;

            // Casting the reader enumerates the rows of the current result set as DbDataRecord,
            // one object built per row.
            mlistFatcaBaseSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new FatcaBaseSC()
                                {
                                    // Most properties read the column of the same name. The
                                    // exceptions are the three PAN fields, CITPANNUMBER1 to 3,
                                    // which read citpannumber, cshitpannumber and cthitpannumber.
                                    // DDATEOFBIRTH and DDATEOFINCORPORATION take .Date, which
                                    // drops the time part, so a stored 14:30 on a day becomes
                                    // midnight of that day. The holder dates in the other mappers
                                    // keep whatever time is read.
                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                                    CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                    NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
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
                                    CCUSTOMEROCCUPATION = ReaderHelper.GetString(dr, "ccustomeroccupation"),
                                    CITPANNUMBER1 = ReaderHelper.GetString(dr, "citpannumber"),
                                    CITPANNUMBER2 = ReaderHelper.GetString(dr, "cshitpannumber"),
                                    CITPANNUMBER3 = ReaderHelper.GetString(dr, "cthitpannumber")
                                }).ToList();
            return mlistFatcaBaseSC;
        }

        /// <summary>
        /// Maps the individual-holder set to one FatcaIndividualSC per row. Each row carries up to
        /// three holders side by side, marked by the suffixes 1, 2 and 3, rather than one row per
        /// holder. Returns null on an empty set, like the other mappers.
        /// </summary>
        public static List<FatcaIndividualSC> FillIndividualSC(DbDataReader vDbDataReader)
        {
            List<FatcaIndividualSC> mlistFatcaIndividualSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistFatcaIndividualSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new FatcaIndividualSC()
                                      {
                                          // Each suffix group reads the columns with the same
                                          // suffix, so adding a holder field means adding it three
                                          // times. Only the first holder's gender passes through
                                          // MapGender; holders 2 and 3 keep the text exactly as
                                          // read.
                                          INDCCLIENTTYPE1 = ReaderHelper.GetString(dr, "INDCCLIENTTYPE1"),
                                          INDCFATHERNAME1 = ReaderHelper.GetString(dr, "INDCFATHERNAME1"),
                                          INDCSPOUSENAME1 = ReaderHelper.GetString(dr, "INDCSPOUSENAME1"),
                                          INDCGENDER1 = MapGender(ReaderHelper.GetString(dr, "INDCGENDER1")),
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
                                          INDCKYCVERIFICATIONDATE3 = ReaderHelper.GetDateTime(dr, "INDCKYCVERIFICATIONDATE3")
                                      }).ToList();
            return mlistFatcaIndividualSC;
        }

        /// <summary>
        /// Turns spelled-out gender into a one-letter code, ignoring case: "male" gives "M" and
        /// "FEMALE" gives "F". Any other value, including "M", an empty string or null, is returned
        /// unchanged, because string.Equals with a null argument just yields false.
        /// </summary>
        private static string MapGender(string vGender)
        {
            if (string.Equals(vGender, "Male", StringComparison.OrdinalIgnoreCase))
                return "M";
            if (string.Equals(vGender, "Female", StringComparison.OrdinalIgnoreCase))
                return "F";
            return vGender;
        }

        /// <summary>
        /// Maps the non-individual set to one FatcaNonIndSC per row, using the NI suffix, and
        /// returns null when the set is empty.
        /// </summary>
        public static List<FatcaNonIndSC> FillNonIndividualSC(DbDataReader vDbDataReader)
        {
            List<FatcaNonIndSC> mlistFatcaNonIndSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistFatcaNonIndSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new FatcaNonIndSC()
                                  {
                                      // Some property names differ from their columns:
                                      // INDCFATHERSNAMENI reads INDCFATHERNAMENI, INDCSPAUSENAMENI
                                      // reads INDCSPOUSENAMENI, and INDCTINYPENI reads
                                      // INDCTINTYPENI. A search by column name will not find those
                                      // properties. Gender here is taken as read, without
                                      // MapGender.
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
                                      INDCKYCVERIFICATIONDATENI = ReaderHelper.GetDateTime(dr, "INDCKYCVERIFICATIONDATENI")
                                  }).ToList();
            return mlistFatcaNonIndSC;
        }

        /// <summary>
        /// Builds the city lookup from the second result set, two strings per row taken from CDCITY
        /// and CVCITY. Returns null when the set is empty.
        /// </summary>
        public static List<CitySC> FillCitySC(DbDataReader vDbDataReader)
        {
            List<CitySC> mlistCitySC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistCitySC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                           select new CitySC()
                           {
                               CDCITY = ReaderHelper.GetString(dr, "CDCITY"),
                               CVCITY = ReaderHelper.GetString(dr, "CVCITY")
                           }).ToList();
            return mlistCitySC;
        }

        /// <summary>
        /// Builds the country lookup from the third result set as code and name pairs. It yields
        /// the model type Country, not an SC type, and returns null when the set is empty.
        /// </summary>
        public static List<Country> FillCountrySC(DbDataReader vDbDataReader)
        {
            List<Country> mlistCountrySC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistCountrySC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                              select new Country()
                              {
                                  CCOUNTRYCODE = ReaderHelper.GetString(dr, "CCOUNTRYCODE"),
                                  CCOUNTRYNAME = ReaderHelper.GetString(dr, "CCOUNTRYNAME")
                              }).ToList();
            return mlistCountrySC;
        }

        /// <summary>
        /// Builds the marital status lookup from the fourth result set as code and description
        /// pairs. Returns null when the set is empty.
        /// </summary>
        public static List<MaritalStatusSC> FillMaritalSC(DbDataReader vDbDataReader)
        {
            List<MaritalStatusSC> mlistMaritalStatusSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistMaritalStatusSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new MaritalStatusSC()
                                    {
                                        CMARITALSTATUSCODE = ReaderHelper.GetString(dr, "CMARITALSTATUSCODE"),
                                        CMARITALSTATUSDESC = ReaderHelper.GetString(dr, "CMARITALSTATUSDESC")
                                    }).ToList();
            return mlistMaritalStatusSC;
        }

        /// <summary>
        /// GenerateCSVFile runs before the DAL call, so FatcaDAL receives the converted holder
        /// detail strings rather than the raw input. vFirmNumber and vUact go to the DAL untouched,
        /// and its string reply is returned as it is.
        /// </summary>
        public string SaveFatcaDetails(FatcaParam vFatcaParam, int vFirmNumber, string vUact)
        {
            string strResponse = null;
            FatcaDAL vFacatDAL = new FatcaDAL(CurrUserObj);
            // The parameter is reassigned from the return value, so the DAL gets the object
            // GenerateCSVFile hands back.
            vFatcaParam = GenerateCSVFile(vFatcaParam);
            strResponse = vFacatDAL.SaveFatcaDetails(vFatcaParam, vFirmNumber, vUact);
            return strResponse;
        }

        /// <summary>
        /// Replaces each holder detail string, individual and non-individual, with what
        /// UploadFileBLL.GenerateCSVFile returns for it, using DefaultValue.NewFileName as the file
        /// name argument for both. Values that are null, empty or whitespace are left as they were,
        /// so a save carrying only one kind of holder converts only that one.
        /// </summary>
        private FatcaParam GenerateCSVFile(FatcaParam vFatcaParam)
        {
            if (!string.IsNullOrWhiteSpace(vFatcaParam.CFILEHOLDER1DETAILSInd))
            {
                vFatcaParam.CFILEHOLDER1DETAILSInd = UploadFileBLL.GenerateCSVFile(vFatcaParam.CFILEHOLDER1DETAILSInd, DefaultValue.NewFileName);
            }
            if (!string.IsNullOrWhiteSpace(vFatcaParam.CFILEHOLDER1DETAILSNonInd))
            {
                vFatcaParam.CFILEHOLDER1DETAILSNonInd = UploadFileBLL.GenerateCSVFile(vFatcaParam.CFILEHOLDER1DETAILSNonInd, DefaultValue.NewFileName);
            }
            return vFatcaParam;
        }
    }
}
