/*
 * Runs client query lookups through ClientQueryDAL and packs the results into a ServiceResponse.
 * Each public method creates its own DAL bound to the current user and passes it a callback that
 * reads the DbDataReader. The captured lists are then added to a ListContainer, which
 * BLLCompressor.Serialize turns into the response. Detail lookups read five result sets in a fixed
 * order: POA, fee, SMS, nominee, then guardian nominee. The static Fill methods each read one set
 * and return null when it has no rows. Free-form queries and help lookups return rows as
 * dictionaries and call DALException.SendMessage when no rows come back.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

using Model;
using Model.Authentication;

using DALBase = DAL.DALBase;
using dm = Model.Masters.Client;
using System.Dynamic;
using System.Linq;
namespace BLL.Masters
{
    /// <summary>
    /// Stateless apart from the user object, so one instance can serve several calls in sequence;
    /// every call builds a fresh DAL.
    /// </summary>
    public sealed class ClientQueryBLL
    {
        #region Constructors and Properties
        /// <summary>
        /// User context handed to every ClientQueryDAL this class creates; it is set only in the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The given user object is stored as is; every later DAL call depends on it.
        /// </summary>
        public ClientQueryBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors and Properties

        #region Public Methods
        /// <summary>
        /// Passes all four arguments straight to the DAL and maps the reader with FillColumnList.
        /// When the reader has no rows, FillColumnList returns null, and that null list is what
        /// goes into the container.
        /// </summary>
        public ServiceResponse GetClientQueryColumns(int vFirmNumber, string vQuery1, string vCalledFrom, string vQuery2)
        {
            ServiceResponse lServiceResponse = null;
           
            DAL.Masters.ClientQueryDAL lClientQueryDAL = null;
            List<dm.ClientQueryColumnsSC> mClientQueryColumnsSc = null;
            ListContainer mListContainer = null;

            lClientQueryDAL = new DAL.Masters.ClientQueryDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // The callback writes to the captured local, which is read once the DAL call has
            // returned.
            lClientQueryDAL.GetClientQueryColumns(vFirmNumber, vQuery1, vCalledFrom, vQuery2, delegate (DbDataReader vReader)
            {
                mClientQueryColumnsSc = FillColumnList(vReader);
            });


            mListContainer.AddCollection(mClientQueryColumnsSc);
            lServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return lServiceResponse;
        }

        /// <summary>
        /// Isexcel selects one of two result shapes from the same DAL call. When false, the result
        /// is a single list of dictionary rows whose columns follow the query. When true, it is
        /// five typed detail lists read in the same order as GetDetails. vdtegrpBoxValue and the
        /// column list are only forwarded to the DAL.
        /// </summary>
        public ServiceResponse GetQueryClients(dm.ClientQueryDataSC mClientQueryDataSC, List<dm.ClientQueryColumnsSC> vClientQueryColumnsSC, bool vdtegrpBoxValue)
        {
           
            ServiceResponse lServiceResponse = null;
            DAL.Masters.ClientQueryDAL lClientQueryDAL = null;
            lClientQueryDAL = new DAL.Masters.ClientQueryDAL(CurrUserObj);
          
            List<Dictionary<string, dynamic>> mClientData = null;
          
            ListContainer mListContainer = new ListContainer();
   
            // Non-Excel path: rows are kept as dictionaries because the selected columns vary with
            // vClientQueryColumnsSC.
            if (!mClientQueryDataSC.Isexcel)
            {
                lClientQueryDAL.GetQueryClients(mClientQueryDataSC, vClientQueryColumnsSC, vdtegrpBoxValue, delegate (DbDataReader vReader)
                {

                    // Maps whatever columns the reader returns into a list of dictionaries, so no
                    // fixed model type is needed here.
                    mClientData = ReaderHelper.SqlDataReaderToExpando(vReader);
                });

                // Covers both a callback that never assigned the list (null) and an empty result.
                // Either case sends the no-data message before the container is built.
                if (mClientData == null || mClientData.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");


                mListContainer.Add(mClientData);
                lServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            }
            else
            {
                // Excel path: five typed lists matching the five result sets the reader is
                // expected to return.
                List<dm.ClientQueryDetailsSC> mClientQueryDetailsSC = null;
                List<dm.ClientQueryDetailsSC> mClientFeeDetailsSC = null;
                List<dm.ClientQueryDetailsSC> mClienSMSDetails = null;
                List<dm.ClientNomineeSC> mClienNomineeDetails = null;
                List<dm.ClientGRNomineeSC> mClienGrNomineeDetails = null;
                // Each Fill call reads only the current result set, and NextResult moves on to the
                // next one. The calls must therefore stay in the order POA, fee, SMS, nominee,
                // guardian nominee, or each mapper will look for columns in the wrong set.
                lClientQueryDAL.GetQueryClients(mClientQueryDataSC, vClientQueryColumnsSC, vdtegrpBoxValue, delegate (DbDataReader vReader)
                {
               // A null from the mapper means no rows; replacing it with an empty list keeps all
               // five positions in the container filled.
               mClientQueryDetailsSC = FillPOADetails(vReader);
                if (mClientQueryDetailsSC == null)
                    mClientQueryDetailsSC = new List<dm.ClientQueryDetailsSC>();
                vReader.NextResult();
                mClientFeeDetailsSC = FillFeeDetails(vReader);
                if (mClientFeeDetailsSC == null)
                    mClientFeeDetailsSC = new List<dm.ClientQueryDetailsSC>();
                 vReader.NextResult();
                    mClienSMSDetails = FillSMSDetails(vReader);
                if (mClienSMSDetails == null)
                    mClienSMSDetails = new List<dm.ClientQueryDetailsSC>();
                 vReader.NextResult();
                    mClienNomineeDetails = FillNomineeDetails(vReader);
                if (mClienNomineeDetails == null)
                    mClienNomineeDetails = new List<dm.ClientNomineeSC>();
                 vReader.NextResult();
                    mClienGrNomineeDetails = FillGrNomineeDetails(vReader);
                if (mClienGrNomineeDetails == null)
                    mClienGrNomineeDetails = new List<dm.ClientGRNomineeSC>();

                });

                // The lists are added in the same order they were read, so their positions in the
                // container match the result-set order.
                mListContainer.AddCollection(mClientQueryDetailsSC, mClientFeeDetailsSC, mClienSMSDetails, mClienNomineeDetails, mClienGrNomineeDetails);
                lServiceResponse = BLLCompressor.Serialize(ref mListContainer);


            }
            return lServiceResponse; 
        }

        /// <summary>
        /// Same five-set read as the Excel branch of GetQueryClients, but selected by firm number
        /// and client BOID instead of query criteria. Empty sets become empty lists, so no no-data
        /// message is sent here.
        /// </summary>
        public ServiceResponse GetDetails(int vFirmNumber, string vClientBOID)
        {

               ServiceResponse lServiceResponse = null;
            DAL.Masters.ClientQueryDAL lClientQueryDAL = null;
            ListContainer mListContainer = null;
            lClientQueryDAL = new DAL.Masters.ClientQueryDAL(CurrUserObj);
            List<dm.ClientQueryDetailsSC> mClientQueryDetailsSC = null;
            List<dm.ClientQueryDetailsSC> mClientFeeDetailsSC = null;
            List<dm.ClientQueryDetailsSC> mClienSMSDetails = null;
            List<dm.ClientNomineeSC> mClienNomineeDetails = null;
            List<dm.ClientGRNomineeSC> mClienGrNomineeDetails = null;
            mListContainer = new ListContainer();
            // Each mapper reads up to the end of the current set before NextResult is called, so
            // the order of the calls below fixes which model each set is mapped to.
            lClientQueryDAL.GetDetails(vFirmNumber, vClientBOID, delegate (DbDataReader vReader)
            {

                mClientQueryDetailsSC = FillPOADetails(vReader);
                if (mClientQueryDetailsSC == null)
                    mClientQueryDetailsSC = new List<dm.ClientQueryDetailsSC>();
                // Moves the reader past the POA set to the fee set.
                vReader.NextResult();
                mClientFeeDetailsSC = FillFeeDetails(vReader);
                if (mClientFeeDetailsSC == null)
                    mClientFeeDetailsSC = new List<dm.ClientQueryDetailsSC>();
                vReader.NextResult();
                mClienSMSDetails = FillSMSDetails(vReader);
                if (mClienSMSDetails == null)
                    mClienSMSDetails = new List<dm.ClientQueryDetailsSC>();
                vReader.NextResult();
                mClienNomineeDetails = FillNomineeDetails(vReader);
                if (mClienNomineeDetails == null)
                    mClienNomineeDetails = new List<dm.ClientNomineeSC>();
                vReader.NextResult();
                mClienGrNomineeDetails = FillGrNomineeDetails(vReader);
                if (mClienGrNomineeDetails == null)
                    mClienGrNomineeDetails = new List<dm.ClientGRNomineeSC>();

            });

            // The order here matches the read order: POA, fee, SMS, nominee, guardian nominee.
            mListContainer.AddCollection(mClientQueryDetailsSC, mClientFeeDetailsSC, mClienSMSDetails, mClienNomineeDetails, mClienGrNomineeDetails);
            lServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return lServiceResponse;

        }
        /// <summary>
        /// Forwards the help option, help string and SQL text to the DAL unchanged. The returned
        /// rows are kept as dictionaries, because the columns depend on the help option used.
        /// </summary>
        public ServiceResponse GetClientQueryHelp(int vNFirmNumber, string vICHelpOption, string vICHelpString, string vICSQLQuery)
        {
            ServiceResponse lServiceResponse = null;
            DAL.Masters.ClientQueryDAL lClientQueryDAL = null;

            List<Dictionary<string, dynamic>> mclienthelp = null;
            ListContainer mListContainer = new ListContainer();


   
            lClientQueryDAL = new DAL.Masters.ClientQueryDAL(CurrUserObj);
            lClientQueryDAL.GetClientQueryHelp(vNFirmNumber,vICHelpOption,vICHelpString, vICSQLQuery, delegate (DbDataReader vReader)
            {

                mclienthelp = ReaderHelper.SqlDataReaderToExpando(vReader);
            });

            // Null means the callback never assigned a value, and Count 0 means the query returned
            // no rows; both send the no-data message.
            if (mclienthelp == null || mclienthelp.Count == 0)
                DAL.DALException.SendMessage("No Data Found");


            // Add stores the whole dictionary list as one entry, where the detail methods use
            // AddCollection with several lists.
            mListContainer.Add(mclienthelp);
            lServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            
            return lServiceResponse; 
        }

        public string GetQuery(string mquerystring)
        {
            DAL.Masters.ClientQueryDAL lClientQueryDAL = null;
            lClientQueryDAL = new DAL.Masters.ClientQueryDAL(CurrUserObj);
     

            return mquerystring;

        }


        #endregion Public Methods

        #region Reader Methods

        /// <summary>
        /// Returns null rather than an empty list when the current result set has no rows.
        /// Otherwise it enumerates the reader as DbDataRecord items up to the end of the set,
        /// producing one ClientQueryColumnsSC per row.
        /// </summary>
        public static List<dm.ClientQueryColumnsSC> FillColumnList(DbDataReader vDbDataReader)
        {
            List<dm.ClientQueryColumnsSC> mClientQueryColumns = null;
            if (!vDbDataReader.HasRows)
                return null;

            String[] columnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            mClientQueryColumns = (from DbDataRecord dr in vDbDataReader


          select new dm.ClientQueryColumnsSC()
                {
                  
                    // Each property is read by column name, so column order in the result set does
                    // not matter. CHELPOPTION is filled from the column named chelp.
                    comments = ReaderHelper.GetString(dr, "comments"),
                    ccriteria = ReaderHelper.GetString(dr, "ccriteria"),
                    cqueryvalue = ReaderHelper.GetString(dr, "cqueryvalue"),
                    synonym_name = ReaderHelper.GetString(dr, "synonym_name"),
                    column_name = ReaderHelper.GetString(dr, "column_name"),
                    clookuptable = ReaderHelper.GetString(dr, "clookuptable"),
                    clookupcolumn = ReaderHelper.GetString(dr, "clookupcolumn"),
                    cshowcolumn = ReaderHelper.GetString(dr, "cshowcolumn"),
                    CHELPOPTION = ReaderHelper.GetString(dr, "chelp"),



                }


       ).ToList<dm.ClientQueryColumnsSC>();

            return mClientQueryColumns;
        }


        /// <summary>
        /// Maps the first detail result set. The three date columns become display strings: a
        /// default DateTime becomes an empty string, and any other value is formatted with the
        /// dd/MM/yyyy pattern.
        /// </summary>
        public static List<dm.ClientQueryDetailsSC> FillPOADetails(DbDataReader vDbDataReader)
        {
            List<dm.ClientQueryDetailsSC> mClientQueryDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mClientQueryDetailsSC = (from DbDataRecord dr in vDbDataReader


                                          select new dm.ClientQueryDetailsSC()
                                          {

                                              // NHOLDER is read as a nullable int, so a missing
                                              // holder number stays null instead of becoming zero.
                                              nHolder = ReaderHelper.GetNullableInt32(dr, "NHOLDER"),
                                              CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                              CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                                              cpoaid = ReaderHelper.GetString(dr, "CPOAID"),
                                              dSetupDate = ReaderHelper.GetDateTime(dr, "DSETUPDATE") != default(DateTime) ? ReaderHelper.GetDateTime(dr, "DSETUPDATE").ToString("dd/MM/yyyy") : string.Empty,
                                              dFromDate = ReaderHelper.GetDateTime(dr, "DEFFECTIVEFROMDATE") != default(DateTime) ? ReaderHelper.GetDateTime(dr, "DEFFECTIVEFROMDATE").ToString("dd/MM/yyyy") : string.Empty,
                                              dToDate = ReaderHelper.GetDateTime(dr, "DEFFECTIVEENDDATE") != default(DateTime) ? ReaderHelper.GetDateTime(dr, "DEFFECTIVEENDDATE").ToString("dd/MM/yyyy") : string.Empty,
                                              cPoaOp = ReaderHelper.GetString(dr, "CPOATOOPERATEACCOUNT"),
                                              cPoaGb = ReaderHelper.GetString(dr, "CGPABPAFLAG"),
                                              cPoaSt = ReaderHelper.GetString(dr, "CPOASTATUS"),
                                              cPoaRem = ReaderHelper.GetString(dr, "CREMARKS"),
                                              cPoaName = ReaderHelper.GetString(dr, "CACCOUNTNAME"),


                                          }


             ).ToList<dm.ClientQueryDetailsSC>();

            return mClientQueryDetailsSC;
        }

        /// <summary>
        /// Maps the fee result set into the same ClientQueryDetailsSC type used for the POA and SMS
        /// sets, filling only the BOID, fee code and two dates. Unlike the POA dates, these dates
        /// are kept as DateTime values.
        /// </summary>
        public static List<dm.ClientQueryDetailsSC> FillFeeDetails(DbDataReader vDbDataReader)
        {
            List<dm.ClientQueryDetailsSC> mClientQueryDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mClientQueryDetailsSC = (from DbDataRecord dr in vDbDataReader


                                     select new dm.ClientQueryDetailsSC()
                                     {


                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         cFeescode = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                                         dFeeFromDate = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                                         dFeeToDate = ReaderHelper.GetDateTime(dr, "DTODATE"),



                                     }


             ).ToList<dm.ClientQueryDetailsSC>();

            return mClientQueryDetailsSC;
        }
        /// <summary>
        /// Maps the SMS result set into ClientQueryDetailsSC, filling the BOID, output type,
        /// description and send flag. Its columns are looked up by lower-case names.
        /// </summary>
        public static List<dm.ClientQueryDetailsSC> FillSMSDetails(DbDataReader vDbDataReader)
        {
            List<dm.ClientQueryDetailsSC> mClientQueryDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;


            mClientQueryDetailsSC = (from DbDataRecord dr in vDbDataReader


                                     select new dm.ClientQueryDetailsSC()
                                     {


                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         NSMSOUTPUTTYPE = ReaderHelper.GetInt32(dr, "nsmsoutputtype"),
                                         CSMSOUTPUTDESC = ReaderHelper.GetString(dr, "csmsoutputdesc"),
                                         CSMSTOBESEND = ReaderHelper.GetString(dr, "csmstobesend"),
                                     }


             ).ToList<dm.ClientQueryDetailsSC>();

            return mClientQueryDetailsSC;
        }


        /// <summary>
        /// Maps the nominee result set, one ClientNomineeSC per row. NREGNO is read as a 64-bit
        /// value, and the minor's date of birth is nullable, while the setup date is not.
        /// </summary>
        public static List<dm.ClientNomineeSC> FillNomineeDetails(DbDataReader vDbDataReader)
        {
            List<dm.ClientNomineeSC> mClientNomineeDetails = null;
            if (!vDbDataReader.HasRows)
                return null;


            mClientNomineeDetails = (from DbDataRecord dr in vDbDataReader


                                     select new dm.ClientNomineeSC()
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
                                         CNOMINEETELIND = ReaderHelper.GetString(dr, "CNOMINEETELIND"),
                                         CNOMINEEUID = ReaderHelper.GetString(dr, "CNOMINEEUID"),
                                         CRESIDUALDESC = ReaderHelper.GetString(dr, "CRESIDUALDESC"),
                                         CRELATIONSHIP = ReaderHelper.GetString(dr, "CRELATIONSHIP"),
                                         NREGNO = ReaderHelper.GetInt64(dr, "NREGNO"),
                                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                         NNOMINEENO = ReaderHelper.GetInt32(dr, "NNOMINEENO"),
                                         NRELATIONCODE = ReaderHelper.GetInt32(dr, "NRELATIONCODE"),
                                         NSHAREPERCENT = ReaderHelper.GetInt32(dr, "NSHAREPERCENT"),
                                         DMINORDATEOFBIRTH = ReaderHelper.GetNullableDateTime(dr, "DMINORDATEOFBIRTH"),
                                         DNOMINEESETUPDATE = ReaderHelper.GetDateTime(dr, "DNOMINEESETUPDATE"),
                                     }


             ).ToList<dm.ClientNomineeSC>();

            return mClientNomineeDetails;
        }

        /// <summary>
        /// Maps the guardian nominee result set. Each row carries CCLIENTBOID, NFIRMNUMBER and
        /// NNOMINEENO, the same fields found on nominee rows, so a guardian row can be matched to
        /// its nominee by those values.
        /// </summary>
        public static List<dm.ClientGRNomineeSC> FillGrNomineeDetails(DbDataReader vDbDataReader)
        {
            List<dm.ClientGRNomineeSC> mClientGRNomineeDetails = null;

            // As in the other mappers, an empty set returns null, and the callers replace it with
            // an empty list.
            if (!vDbDataReader.HasRows)
                return null;


            mClientGRNomineeDetails = (from DbDataRecord dr in vDbDataReader


                                       select new dm.ClientGRNomineeSC()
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
                                           NSHAREPERCENT = ReaderHelper.GetInt32(dr, "NSHAREPERCENT"),
                                       }
            ).ToList<dm.ClientGRNomineeSC>();

            return mClientGRNomineeDetails;
        }

        #endregion Reader Methods
    }
}
