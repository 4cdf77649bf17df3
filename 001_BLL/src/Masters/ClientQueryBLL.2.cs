/*
 * Serves client query requests by creating a ClientQueryDAL for the current user and letting it
 * run the query. The DAL hands back a DbDataReader through a callback; the callback maps the
 * reader into lists, and those lists go into a ListContainer that BLLCompressor.Serialize turns
 * into the returned ServiceResponse. Each static Fill method maps one result set of the reader
 * into typed objects and returns null when that set has no rows. The detail paths expect six
 * result sets in a fixed order, step through them with NextResult and replace any null list with
 * an empty one. The only state is the user object given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model.Authentication;
using DAL.Masters;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;

namespace BLL.Masters
{
    /// <summary>
    /// Keeps no state beyond the user object. Each public method builds its own DAL instance and
    /// container, so no call depends on an earlier one.
    /// </summary>
    public sealed class ClientQueryBLL 
    {
        /// <summary>
        /// Set once by the constructor and passed to every ClientQueryDAL this class creates.
        /// Nothing in this class changes it afterwards.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ClientQueryBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Passes its four arguments unchanged to the DAL and maps its single result set with
        /// FillColumnList. Unlike the detail paths, there is no empty-list substitution and no
        /// no-data check here. If the reader has no rows, or the callback never runs, the list
        /// stays null and is added to the container as null.
        /// </summary>
        public ServiceResponse GetClientQueryColumns(int vFirmNumber, String vQuery1, string vCalledFrom, string vQuery2)
        {
            ServiceResponse vServiceResponse = null;
            ClientQueryDAL ClientQueryDAl = null;

            List<ClientQueryColumnsSC> mClientQueryColumnsSc = null;

            ListContainer vListContainer = null;

            ClientQueryDAl = new ClientQueryDAL(CurrUserObj);
            vListContainer = new ListContainer();

            // The callback runs while the DAL holds the reader, so the list has to be fully built
            // inside it. FillColumnList ends in ToList, which reads every row before the callback
            // returns.
            ClientQueryDAl.GetClientQueryColumns(vFirmNumber, vQuery1, vCalledFrom, vQuery2, (DbDataReader vReader) => 
            {
                mClientQueryColumnsSc = FillColumnList(vReader);
            });

            // Wrapping the list in a one-element array makes it the container's single collection.
            vListContainer.AddCollection(new object[] { mClientQueryColumnsSc});
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// Isexcel decides the output shape. When false, rows come back as generic dictionaries,
        /// which need no fixed column mapping. When true, the same DAL call is read as six typed
        /// result sets, as in GetDetails. The column list and vdtegrpBoxValue pass through to the
        /// DAL untouched in both branches.
        /// </summary>
        public ServiceResponse GetQueryClients(ClientQueryDataSC mClientQueryDataSC, List<ClientQueryColumnsSC> vClientQueryColumnsSC,bool vdtegrpBoxValue)
        {
            ServiceResponse vServiceResponse = null;
            ClientQueryDAL ClientQueryDAl = null;
            ClientQueryDAl = new ClientQueryDAL(CurrUserObj);
            List<Dictionary<string, object>> vClientData = null;
            ListContainer vListContainer = new ListContainer();

            if (!mClientQueryDataSC.Isexcel)
            {
                ClientQueryDAl.GetQueryClients(mClientQueryDataSC, vClientQueryColumnsSC, vdtegrpBoxValue, (DbDataReader vReader) =>
                {
                    // Each row of the current result set becomes one dictionary, with no model
                    // class involved. The columns the query returns decide the shape of the
                    // output.
                    vClientData = vReader.SqlDataReaderToExpando();
                });

                // A null list and an empty list both count as no data. This check runs after the
                // callback, so it also covers the case where the callback never ran and the list
                // stayed null.
                if (vClientData == null || vClientData.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");

                // The dictionary list is added as one container entry, unlike the six separate
                // typed lists in the other branch.
                vListContainer.Add(vClientData);
                vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            }
            else
            {
                // Each list starts as null and becomes an empty list when its result set has no
                // rows. Once the callback has run, all six container entries are therefore
                // non-null lists.
                List<ClientQueryDetailsSC> vClientQueryDetailsSC = null;
                List<ClientQueryDetailsSC> vClientFeeDetailsSC = null;
                List<ClientQueryDetailsSC> vClienSMSDetails = null;
                List<ClientNomineeSC> vClienNomineeDetails = null;
                List<ClientGRNomineeSC> vClienGrNomineeDetails = null;
                List<AmcFeeDetailsSC> vClienAmcFeesDetails=null;

                ClientQueryDAl.GetQueryClients(mClientQueryDataSC, vClientQueryColumnsSC, vdtegrpBoxValue, (DbDataReader vReader) =>
                {
                    vClientQueryDetailsSC = FillPOADetails(vReader);
                    if (vClientQueryDetailsSC == null)
                        vClientQueryDetailsSC = new List<ClientQueryDetailsSC>();

                    // The reader must advance exactly once between mappers. The order POA, fee,
                    // SMS, nominee, GR nominee, AMC fee has to match the result-set order the DAL
                    // query produces. A missing or extra NextResult would map every later set with
                    // the wrong column names.
                    vReader.NextResult();
                    vClientFeeDetailsSC = FillFeeDetails(vReader);
                    if (vClientFeeDetailsSC == null)
                        vClientFeeDetailsSC = new List<ClientQueryDetailsSC>();

                    vReader.NextResult();
                    vClienSMSDetails = FillSMSDetails(vReader);
                    if (vClienSMSDetails == null)
                        vClienSMSDetails = new List<ClientQueryDetailsSC>();

                    vReader.NextResult();
                    vClienNomineeDetails = FillNomineeDetails(vReader);
                    if (vClienNomineeDetails == null)
                        vClienNomineeDetails = new List<ClientNomineeSC>();

                    vReader.NextResult();
                    vClienGrNomineeDetails = FillGrNomineeDetails(vReader);
                    if (vClienGrNomineeDetails == null)
                        vClienGrNomineeDetails = new List<ClientGRNomineeSC>();

                    vReader.NextResult();
                    vClienAmcFeesDetails = FillAMCFeeDetails(vReader);
                    if (vClienAmcFeesDetails == null)
                        vClienAmcFeesDetails = new List<AmcFeeDetailsSC>();
                });

                // The container order matches the result-set order, so a consumer reads the six
                // lists by position: details, fees, SMS, nominees, GR nominees and AMC fees.
                vListContainer.AddCollection(new object[] { vClientQueryDetailsSC, vClientFeeDetailsSC, vClienSMSDetails, vClienNomineeDetails, vClienGrNomineeDetails, vClienAmcFeesDetails });
                vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            }
            return vServiceResponse;
        }

        /// <summary>
        /// Fetches the six detail result sets for one client, identified by firm number and BOID,
        /// through the DAL's GetDetails. The response uses the same six-entry container layout as
        /// the Isexcel branch of GetQueryClients, so both can be read the same way.
        /// </summary>
        public ServiceResponse GetDetails(int vFirmNumber, string vClientBOID)
        {
            ServiceResponse vServiceResponse = null;
            ClientQueryDAL ClientQueryDAl = new ClientQueryDAL(CurrUserObj);

            List<ClientQueryDetailsSC> vClientQueryDetailsSC = null;
            List<ClientQueryDetailsSC> vClientFeeDetailsSC = null;
            List<ClientQueryDetailsSC> vClienSMSDetails = null;
            List<AmcFeeDetailsSC> vClienAmcFeesDetails = null;
            List<ClientNomineeSC> vClienNomineeDetails = null;
            List<ClientGRNomineeSC> vClienGrNomineeDetails = null;
            ListContainer vListContainer = new ListContainer();

            ClientQueryDAl.GetDetails(vFirmNumber, vClientBOID, (DbDataReader vReader) =>
            {
                // The first result set is the POA set. Any mapper that finds no rows returns null,
                // and the check that follows swaps in an empty list.
                vClientQueryDetailsSC = FillPOADetails(vReader);
                if (vClientQueryDetailsSC == null)
                    vClientQueryDetailsSC = new List<ClientQueryDetailsSC>();

                // Moves from the POA set to the fee set. Skipping or repeating any NextResult in
                // this chain shifts every later mapping by one set.
                vReader.NextResult();
                vClientFeeDetailsSC = FillFeeDetails(vReader);
                if (vClientFeeDetailsSC == null)
                    vClientFeeDetailsSC = new List<ClientQueryDetailsSC>();

                vReader.NextResult();
                vClienSMSDetails = FillSMSDetails(vReader);
                if (vClienSMSDetails == null)
                    vClienSMSDetails = new List<ClientQueryDetailsSC>();

                vReader.NextResult();
                vClienNomineeDetails = FillNomineeDetails(vReader);
                if (vClienNomineeDetails == null)
                    vClienNomineeDetails = new List<ClientNomineeSC>();

                vReader.NextResult();
                vClienGrNomineeDetails = FillGrNomineeDetails(vReader);
                if (vClienGrNomineeDetails == null)
                    vClienGrNomineeDetails = new List<ClientGRNomineeSC>();

                vReader.NextResult();
                vClienAmcFeesDetails = FillAMCFeeDetails(vReader);
                if (vClienAmcFeesDetails == null)
                    vClienAmcFeesDetails = new List<AmcFeeDetailsSC>();
            });

            // Same positional layout as the Isexcel branch: details, fees, SMS, nominees, GR
            // nominees, AMC fees.
            vListContainer.AddCollection(new object[] { vClientQueryDetailsSC, vClientFeeDetailsSC, vClienSMSDetails, vClienNomineeDetails, vClienGrNomineeDetails, vClienAmcFeesDetails });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// Passes the help option, search string and SQL text straight to the DAL. The rows come
        /// back as generic dictionaries in a single container entry, with the same null-or-empty
        /// check as the non-Excel query path.
        /// </summary>
        public ServiceResponse GetClientQueryHelp(int vNFirmNumber, string vICHelpOption, string vICHelpString, string vICSQLQuery)
        {
            ServiceResponse vServiceResponse = null;
            ClientQueryDAL ClientQueryDAl = null;
            List<Dictionary<string, object>> mclienthelp = null;
            ListContainer vListContainer = new ListContainer();
            ClientQueryDAl = new ClientQueryDAL(CurrUserObj);

            ClientQueryDAl.GetClientQueryHelp(vNFirmNumber, vICHelpOption, vICHelpString, vICSQLQuery, (DbDataReader vReader) =>
            {
                mclienthelp = vReader.SqlDataReaderToExpando();
            });

            // Because the check runs after the callback, a callback that never ran, which leaves
            // the list null, is treated the same as an empty result.
            if (mclienthelp == null || mclienthelp.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            vListContainer.Add(mclienthelp);
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        public string GetQuery(string mquerystring)
        {
            DAL.Masters.ClientQueryDAL ClientQueryDAl = new DAL.Masters.ClientQueryDAL(CurrUserObj);
            return mquerystring;
        }
        /// <summary>
        /// Maps one result set into column descriptors. It returns null rather than an empty list
        /// when the set has no rows, and GetClientQueryColumns passes that null on unchanged. The
        /// chelp column fills CHELPOPTION; every other property has the same name as its column,
        /// apart from letter case.
        /// </summary>
        public static List<ClientQueryColumnsSC> FillColumnList(DbDataReader vDbDataReader)
        {
            List<ClientQueryColumnsSC> vColumnList = null;
            if (!vDbDataReader.HasRows)
                return null;

            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
                // Enumerating a DbDataReader yields one DbDataRecord per row of the current result
                // set. ToList reads them all at once and leaves the reader at the end of that set.
                vColumnList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                               select new ClientQueryColumnsSC()
                               {
                                   comments = ReaderHelper.GetString(dr, "comments"),
                                   ccriteria = ReaderHelper.GetString(dr, "ccriteria"),
                                   cqueryvalue = ReaderHelper.GetString(dr, "cqueryvalue"),
                                   synonym_name = ReaderHelper.GetString(dr, "synonym_name"),
                                   column_name = ReaderHelper.GetString(dr, "column_name"),
                                   clookuptable = ReaderHelper.GetString(dr, "clookuptable"),
                                   clookupcolumn = ReaderHelper.GetString(dr, "clookupcolumn"),
                                   cshowcolumn = ReaderHelper.GetString(dr, "cshowcolumn"),
                                   CHELPOPTION = ReaderHelper.GetString(dr, "chelp")
                               }
                           ).ToList();

                return vColumnList;
        }

        /// <summary>
        /// Maps the POA result set. Its three dates are turned into strings here, while the fee,
        /// AMC fee and nominee mappers keep DateTime values.
        /// </summary>
        public static List<ClientQueryDetailsSC> FillPOADetails(DbDataReader vDbDataReader)
        {
            List<ClientQueryDetailsSC> vClientQueryList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // The query is materialised with ToList before returning. This matters because the
            // caller immediately calls NextResult, and a deferred query would then read rows from
            // the fee set instead.
            vClientQueryList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                select new ClientQueryDetailsSC()
                                {
                                    cHolder = ReaderHelper.GetString(dr, "CHOLDER"),
                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                    CMASTERPOAID = ReaderHelper.GetString (dr, "CMASTERPOAID"),
                                    cpoaid = ReaderHelper.GetString (dr, "CPOAID"),

                                    dSetupDate = (ReaderHelper.GetDateTime(dr, "DSETUPDATE") != default(DateTime) ? ReaderHelper.GetDateTime(dr, "DSETUPDATE").ToString("dd/MM/yyyy") : string.Empty),
                                    dFromDate = (ReaderHelper.GetDateTime(dr, "DEFFECTIVEFROMDATE") != default(DateTime) ? ReaderHelper.GetDateTime(dr, "DEFFECTIVEFROMDATE").ToString("dd/MM/yyyy") : string.Empty),
                                    dToDate = (ReaderHelper.GetDateTime(dr, "DEFFECTIVEENDDATE") != default(DateTime) ? ReaderHelper.GetDateTime(dr, "DEFFECTIVEENDDATE").ToString("dd/MM/yyyy") : string.Empty),

                                    cPoaOp = ReaderHelper.GetString(dr, "CPOATOOPERATEACCOUNT"),
                                    cPoaGb = ReaderHelper.GetString(dr, "CGPABPAFLAG"),
                                    cPoaSt = ReaderHelper.GetString(dr, "CPOASTATUS"),
                                    cPoaRem = ReaderHelper.GetString(dr, "CREMARKS"),
                                    cPoaName = ReaderHelper.GetString(dr, "CACCOUNTNAME")

                                }
                               ).ToList();

            return vClientQueryList;
        }

        /// <summary>
        /// Fills only the BOID, fee code, description and date-range properties of
        /// ClientQueryDetailsSC. The POA and SMS properties of the same class are not set here, so
        /// one class carries three result sets, each filling different fields.
        /// </summary>
        public static List<ClientQueryDetailsSC> FillFeeDetails(DbDataReader vDbDataReader)
        {
            List<ClientQueryDetailsSC> vClientQueryList = null;

            if (!vDbDataReader.HasRows)
                return null;

            vClientQueryList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                select new ClientQueryDetailsSC()
                                {
                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                    cFeescode = ReaderHelper.GetString (dr, "CFEESMAINCODE"),
                                    cFeesdescription = ReaderHelper.GetString (dr, "cfeesdescription"),
                                    dFeeFromDate = ReaderHelper.GetDateTime (dr, "DFROMDATE"),
                                    dFeeToDate = ReaderHelper.GetDateTime (dr, "DTODATE")
                                    
                                    
                                    
                                }
                               ).ToList();

            return vClientQueryList;
        }

        /// <summary>
        /// Reads the same five columns as FillFeeDetails but into AmcFeeDetailsSC. In both detail
        /// paths it maps the sixth and last result set, so it runs after five NextResult calls.
        /// </summary>
        public static List<AmcFeeDetailsSC> FillAMCFeeDetails(DbDataReader vDbDataReader)
        {
            List<AmcFeeDetailsSC> vClientQueryList = null;

            if (!vDbDataReader.HasRows)
                return null;

            vClientQueryList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                select new AmcFeeDetailsSC()
                                {
                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                    cFeescode = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                                    cFeesdescription = ReaderHelper.GetString(dr, "cfeesdescription"),
                                    dFeeFromDate = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                                    dFeeToDate = ReaderHelper.GetDateTime(dr, "DTODATE")



                                }
                               ).ToList();

            return vClientQueryList;
        }


        /// <summary>
        /// Maps the SMS result set, the third one, into ClientQueryDetailsSC. Only the BOID and the
        /// three SMS output properties are set.
        /// </summary>
        public static List<ClientQueryDetailsSC> FillSMSDetails(DbDataReader vDbDataReader)
        {
            List<ClientQueryDetailsSC> vClientQueryList = null;

            if (!vDbDataReader.HasRows)
                return null;

            vClientQueryList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                select new ClientQueryDetailsSC()
                                {
                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                    NSMSOUTPUTTYPE = ReaderHelper.GetInt32 (dr, "nsmsoutputtype"),
                                    CSMSOUTPUTDESC = ReaderHelper.GetString (dr, "csmsoutputdesc"),
                                    CSMSTOBESEND = ReaderHelper.GetString (dr, "csmstobesend")
                                    
                                    
                                    
                                }
                               ).ToList();

            return vClientQueryList;
        }

        /// <summary>
        /// Maps the nominee result set, the fourth one. NREGNO is read through GetInt64, while the
        /// other numeric columns use GetInt32.
        /// </summary>
        public static List<ClientNomineeSC> FillNomineeDetails(DbDataReader vDbDataReader)
        {
            List<ClientNomineeSC> vClientNomineeList = null;

            if (!vDbDataReader.HasRows)
                return null;

            vClientNomineeList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new ClientNomineeSC()
                                  {

                                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                      CMINOR = ReaderHelper.GetString(dr, "CMINOR"),
                                      CNOMINEEADDRESS1 = ReaderHelper.GetString(dr, "CNOMINEEADDRESS1"),
                                      CNOMINEEADDRESS2 = ReaderHelper.GetString(dr, "CNOMINEEADDRESS2"),
                                      CNOMINEEADDRESS3 = ReaderHelper.GetString(dr, "CNOMINEEADDRESS3"),
                                      CNOMINEECITY = ReaderHelper.GetString(dr, "CNOMINEECITY"),
                                      CNOMINEEEMAIL = ReaderHelper.GetString(dr, "CNOMINEEEMAIL"),
                                      CNOMINEECOUNTRY = ReaderHelper.GetString(dr, "CNOMINEECOUNTRY"),
                                      CNOMINEELASTNAME = ReaderHelper.GetString(dr, "CNOMINEELASTNAME"),
                                      CNOMINEEMIDDLENAME = ReaderHelper.GetString(dr, "CNOMINEEMIDDLENAME"),
                                      CNOMINEENAME = ReaderHelper.GetString(dr, "CNOMINEENAME"),
                                      CNOMINEEPAN = ReaderHelper.GetString(dr, "CNOMINEEPAN"),
                                      CNOMINEEPHONE = ReaderHelper.GetString(dr, "CNOMINEEPHONE"),
                                      CNOMINEEPIN = ReaderHelper.GetString(dr, "CNOMINEEPIN"),
                                      CNOMINEESTATE = ReaderHelper.GetString(dr, "CNOMINEESTATE"),
                                      CNOMINEEUID = ReaderHelper.GetString(dr, "CNOMINEEUID"),
                                      CRESIDUALDESC = ReaderHelper.GetString(dr, "CRESIDUALDESC"),
                                      CRELATIONSHIP = ReaderHelper.GetString(dr, "CRELATIONSHIP"),

                                      NREGNO =  ReaderHelper.GetInt64(dr, "NREGNO"),
                                      NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                      NNOMINEENO = ReaderHelper.GetInt32(dr, "NNOMINEENO"),
                                      NRELATIONCODE = ReaderHelper.GetInt32(dr, "NRELATIONCODE"),
                                      NSHAREPERCENT = ReaderHelper.GetInt32(dr, "NSHAREPERCENT"),

                                      DMINORDATEOFBIRTH = (ReaderHelper.GetNullableDateTime(dr, "DMINORDATEOFBIRTH")), 
                                      DNOMINEESETUPDATE = ReaderHelper.GetDateTime(dr, "DNOMINEESETUPDATE")

                                  }).ToList();

            return vClientNomineeList;
        }
         /// <summary>
         /// Maps the GR nominee result set, the fifth one. It shares the CCLIENTBOID, NFIRMNUMBER,
         /// NNOMINEENO, NRELATIONCODE, CRELATIONSHIP, CRESIDUALDESC and NSHAREPERCENT columns with
         /// the nominee set.
         /// </summary>
         public static List<ClientGRNomineeSC> FillGrNomineeDetails(DbDataReader vDbDataReader)
        {
            List<ClientGRNomineeSC> vClientGrNomineeList = null;

            // Like the other mappers, it returns null for a set with no rows. Both detail paths
            // turn that null into an empty list before it reaches the container.
            if (!vDbDataReader.HasRows)
                return null;

            vClientGrNomineeList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new ClientGRNomineeSC()
                                  { 
                                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                      NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                      CNMGUARDIANFIRSTNAME = ReaderHelper.GetString(dr, "CNMGUARDIANFIRSTNAME"), 
                                      CNMGUARDIANMIDDLENAME = ReaderHelper.GetString(dr, "CNMGUARDIANMIDDLENAME"), 
                                      CNMGUARDIANLASTNAME = ReaderHelper.GetString(dr, "CNMGUARDIANLASTNAME"),  
                                      CNMGUARDIANADDRESS1 = ReaderHelper.GetString(dr, "CNMGUARDIANADDRESS1"),  
                                      CNMGUARDIANADDRESS2 = ReaderHelper.GetString(dr, "CNMGUARDIANADDRESS2"),  
                                      CNMGUARDIANADDRESS3 = ReaderHelper.GetString(dr, "CNMGUARDIANADDRESS3"),  
                                      CNMGUARDIANCITY = ReaderHelper.GetString(dr, "CNMGUARDIANCITY"),  
                                      CNMGUARDIANSTATE = ReaderHelper.GetString(dr, "CNMGUARDIANSTATE"),  
                                      CNMGUARDIANCOUNTRY = ReaderHelper.GetString(dr, "CNMGUARDIANCOUNTRY"),  
                                      CNMGUARDIANPIN = ReaderHelper.GetString(dr, "CNMGUARDIANPIN"),  
                                      NNOMINEENO = ReaderHelper.GetInt32(dr, "NNOMINEENO"),
                                      NRELATIONCODE = ReaderHelper.GetInt32(dr, "NRELATIONCODE"),
                                      CRELATIONSHIP = ReaderHelper.GetString(dr, "CRELATIONSHIP"),
                                      CRESIDUALDESC = ReaderHelper.GetString(dr, "CRESIDUALDESC"),
                                      NSHAREPERCENT = ReaderHelper.GetInt32(dr, "NSHAREPERCENT")
                                  }).ToList();

            // The list is fully read by ToList. After this the reader sits at the end of the fifth
            // set, ready for the NextResult that leads to the AMC fee set.
            return vClientGrNomineeList;
        }
    }
}
