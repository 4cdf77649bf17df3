/*
 * Loads the margin pledge screen by having MarginPledgeDAL run one query whose reader returns
 * several result sets, which are mapped in a fixed order by the static Fill methods. The mapped
 * lists are packed into a ListContainer, and BLLCompressor turns it into a ServiceResponse. The
 * beneficial owner lookup follows the same path with two result sets plus a name returned by the
 * DAL. Saving first swaps the request's file name for a generated CSV file and then hands the
 * request to the DAL. Every Fill method returns null, not an empty list, when its result set has
 * no rows, so any container item may be null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Data.Common;
using System.Data;
using DAL.DALBase;
using DAL.Transactions;
using Model.Authentication;
using Utility.Logger;
using Utility.Exceptions;
using Model.Transactions;
using CDSLAccess;
using Utility;
using Model.Masters.Client;
using System.Data.SqlClient;

namespace BLL.Transactions
{
   /// <summary>
   /// Holds no state except the user object, so each public method builds its own MarginPledgeDAL
   /// and calls can run independently.
   /// </summary>
   public sealed class MarginPledgeBLL
    {

       /// <summary>
       /// Set only by the constructor and passed to every MarginPledgeDAL this class creates; it is
       /// not checked for null here.
       /// </summary>
       private UserSC CurrUserObj { get; set; }

       public MarginPledgeBLL(UserSC vCurrUserObj)
       {
           CurrUserObj = vCurrUserObj;
       }
       /// <summary>
       /// The callback reads seven result sets in this order: pledge types, subtypes, pledges, one
       /// pledge detail record, ISIN rows, holdings and UCC rows. That order must match the sets
       /// the DAL's query returns, because each Fill method reads columns by name and a shifted set
       /// would fail or map the wrong data.
       /// </summary>
       public ServiceResponse GetMarginPledgeDetails(MarginPledgeParam vMarginPledgeParam)
       {
            ServiceResponse response = null;
            var lContainerResponse = new ListContainer();
            List<MarginPledgeSC> mMarginPledgeSC = null;
            MarginPledgeDetailsSC mMarginPledgeDetailsSC = null;
            List<MarginPledgeISINSC> mMarginPledgeISINSC = null;
            List<MarginPledgeHoldingSC> mMarginPledgeHoldingSC = null;
            List<MarginPledgeTypeSC> mMarginPledgeTypeSC = null;
            List<MarginPledgeSubTypeSC> mMarginPledgeSubTypeSC = null;
            List<UCCClientInfoSC> mUCCGridDetails = null;
            MarginPledgeDAL mMarginPledgeDAL = new MarginPledgeDAL(CurrUserObj);

            // The lambda runs while the DAL holds the reader open, and each Fill method finishes
            // with ToList or a single record before NextResult moves on, so no lazy query outlives
            // its result set.
            mMarginPledgeDAL.GetMarginPledgeDetails(vMarginPledgeParam, vReader =>
            {
                mMarginPledgeTypeSC = FillMarginPledgeTypeSC(vReader);
                // NextResult is called even when the previous set was empty, because a Fill method
                // that returns null on no rows reads nothing and leaves the reader on the same
                // set.
                vReader.NextResult();
                mMarginPledgeSubTypeSC = FillMarginPledgeSubTypeSC(vReader);
                vReader.NextResult();
                mMarginPledgeSC = FillMarginPledgeSC(vReader);
                vReader.NextResult();
                mMarginPledgeDetailsSC = FillMarginPledgeDetailsSC(vReader);
                vReader.NextResult();
                mMarginPledgeISINSC = FillMarginPledgeISINSC(vReader);
                vReader.NextResult();
                mMarginPledgeHoldingSC = FillMarginPledgeHoldingSC(vReader);
                vReader.NextResult();
                mUCCGridDetails = FillMPGetBOName(vReader);

            });
            // Items go into the container in a different order from the read order: pledges,
            // detail record, ISIN rows, holdings, types, subtypes, then UCC rows.
            lContainerResponse.AddCollection(mMarginPledgeSC, mMarginPledgeDetailsSC, mMarginPledgeISINSC, mMarginPledgeHoldingSC, mMarginPledgeTypeSC, mMarginPledgeSubTypeSC,mUCCGridDetails);
            // The container is passed by ref to the compressor, and the ServiceResponse it
            // produces is returned as is.
            response = BLL.BLLCompressor.Serialize<ListContainer>(ref lContainerResponse);
            return response;
       }
       /// <summary>
       /// The DAL returns the owner's name as its result, while the callback maps the first result
       /// set to UCC rows and the second to holdings. If the UCC set is empty, FillMPGetBOName
       /// returns null without reading, and NextResult still moves on to the holdings set.
       /// </summary>
       public ServiceResponse MPGetBOName(int vNFirmnumber, string vClientBoid)
       {
           ServiceResponse response = null;
           string BOName = string.Empty;
           ListContainer lContainerResponse = new ListContainer();
           List<UCCClientInfoSC> mMarginPledgeSC = null;
           List<MarginPledgeHoldingSC> mMarginPledgeHoldingSC = null;
           string EntityName = string.Empty;

           MarginPledgeDAL mMarginPledgeDAL = new MarginPledgeDAL(CurrUserObj);
           BOName = mMarginPledgeDAL.MPGetBOName(vNFirmnumber, vClientBoid, vReader =>
           {
               mMarginPledgeSC = FillMPGetBOName(vReader);
               vReader.NextResult();
               mMarginPledgeHoldingSC = FillMarginPledgeHoldingSC(vReader);
           });
           // The name is placed between the two lists, so the container order is UCC rows, name,
           // holdings; both lists may be null.
           lContainerResponse.AddCollection(mMarginPledgeSC,  BOName, mMarginPledgeHoldingSC);
           response = BLL.BLLCompressor.Serialize<ListContainer>(ref lContainerResponse);
           return response;
        }


        /// <summary>
        /// Overwrites IFileName on the caller's parameter object with the value GenerateCSVFile
        /// returns, before the save. The DAL therefore stores the generated file's name, and the
        /// caller sees the changed property afterwards. The DAL's result string is returned
        /// unchanged.
        /// </summary>
        public string SaveMarginPledgeDetails(MarginPledgeParam vMarginPledgeParam)
        {
            string result = string.Empty;
            vMarginPledgeParam.IFileName = UploadFileBLL.GenerateCSVFile(vMarginPledgeParam.IFileName);
            result = new MarginPledgeDAL(CurrUserObj).SaveMarginPledgeDetails(vMarginPledgeParam);
            return result;
        }


        /// <summary>
        /// Passes the reference number and firm number to the DAL and returns its boolean without
        /// changing it, so the check is scoped to one firm.
        /// </summary>
        public bool CheckPRFNoForMargin(Int32 vPRFNo,Int32 vFirmNumber)
        {
            bool lbResult = new MarginPledgeDAL(CurrUserObj).CheckPRFNoForMargin(vPRFNo, vFirmNumber);
            return lbResult;

        }

       #region *  FILL METHODS
        /// <summary>
        /// Column names are read once so that the TryGet helpers can handle the optional columns
        /// (serial number, entry method, sequence number, internal slip number and execution date).
        /// The plain Get calls need their columns in every row. DDATEOFPLEDGE is filled from the
        /// DPLEDGEEXECDATE column as a nullable date.
        /// </summary>
        public static List<MarginPledgeSC> FillMarginPledgeSC(DbDataReader vDbDataReader)
       {
           List<MarginPledgeSC> lList = null;

           if (!vDbDataReader.HasRows)
               return null;

             var lColumns = ReaderHelper.GetColumnNames(vDbDataReader);

           lList = vDbDataReader.Cast<DbDataRecord>()
                      .Select(dr =>

                         new MarginPledgeSC
                         {
                             NSERIALNO = ReaderHelper.TryGetInt64(dr, "NSERIALNO", lColumns),                //long ?
                             NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),                        //32
                             CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),                      //string
                             CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),                        //string
                             CMAKER = ReaderHelper.GetString(dr, "CMAKER"),                                  //string 
                             NENTRYMETHOD = ReaderHelper.TryGetInt32(dr, "NENTRYMETHOD", lColumns),          //32 ?                     
                             NPLEDGESEQUENCENO = ReaderHelper.TryGetInt64(dr, "NPLEDGESEQUENCENO", lColumns),//int64
                             CINTERNALSLIPNO = ReaderHelper.TryGetString(dr, "CINTERNALSLIPNO", lColumns),   //string
                             DDATEOFPLEDGE =ReaderHelper.TryGetNullableDateTime(dr, "DPLEDGEEXECDATE", lColumns),  //datetime,
                             NSUBTRAN = ReaderHelper.GetInt32(dr, "NSUBTRAN")

                         }).AsParallel().ToList();


           return lList;
       }
       /// <summary>
       /// Builds one record through ReaderHelper.Single. DTRANSACTIONDATE comes from
       /// DPLEDGESETUPDATE, DDATEOFPLEDGE from DPLEDGEEXECDATE, and PRFNO from the optional
       /// NSERIALNO column.
       /// </summary>
       public static MarginPledgeDetailsSC FillMarginPledgeDetailsSC(DbDataReader vDbDataReader)
       {
           MarginPledgeDetailsSC lListMarginPledgeDetailsSC = null;

           if (!vDbDataReader.HasRows)
               return null;

           var columns = ReaderHelper.GetColumnNames(vDbDataReader);

           lListMarginPledgeDetailsSC = ReaderHelper.Single(vDbDataReader, dr =>
               {
                   // The receipt date falls back to another column. When TryGetDateTime on
                   // DDATEOFRECEIPT gives default(DateTime), the value is read from the
                   // DDATEOFPLEDGE column instead, so that column must exist whenever the receipt
                   // date is empty. DDATEOFPLEDGE is a different column from the DPLEDGEEXECDATE
                   // used above.
                   return new MarginPledgeDetailsSC
                    {
                        DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DPLEDGESETUPDATE"),
                        CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                        CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                        CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                        DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXECDATE"),
                        DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                        CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                        CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),                       
                        CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                        CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                        CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                        CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                        CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                        NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                        CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),

                        CPLEDGENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME"),
                        CPLACCEPTREJECT = ReaderHelper.GetString(dr, "PLACCEPTREJECT"),
                        CLOCKINID = ReaderHelper.GetString(dr, "CLOCKINID"),
                        DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", columns) == default(DateTime) ?
                                            ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE") :
                                            ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),

                        PRFNO = ReaderHelper.TryGetInt64(dr, "NSERIALNO", columns)

                    };
               });

           return lListMarginPledgeDetailsSC;
       }
        /// <summary>
        /// Maps one row per security in the pledge and is called only from GetMarginPledgeDetails.
        /// No column list is taken, so every column named here must be present. NEXCHANGEDID is
        /// read from NEXCHNGEID and CIdentifier from CENTITY. Quantity is nullable, but pledge
        /// value and rate use the non-nullable getter.
        /// </summary>
        private static List<MarginPledgeISINSC> FillMarginPledgeISINSC(DbDataReader vDbDataReader)
       {
           List<MarginPledgeISINSC> lList = null;

           if (!vDbDataReader.HasRows)
               return null;

           lList = vDbDataReader.Cast<DbDataRecord>()
                      .Select(dr =>

                         new MarginPledgeISINSC
                         {
                             CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                             NQUANTITY = ReaderHelper.GetNullableDouble(dr, "NQUANTITY"),
                             CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                             NSUBTRANSACTION=ReaderHelper.GetInt32(dr,"NSUBTRANSACTION"),
                             NPLEDGEVALUE= ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                             CLRATE = ReaderHelper.GetDouble(dr, "CLRATE"),
                             NEXCHANGEDID = ReaderHelper.GetInt32(dr, "NEXCHNGEID"),
                             NCCID = ReaderHelper.GetInt32(dr, "NCCID"),
                             CUCC = ReaderHelper.GetString(dr, "CUCC"),
                             CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                             CCMID = ReaderHelper.GetString(dr, "CCMID"),
                             CTMID = ReaderHelper.GetString(dr, "CTMID"),
                             CIdentifier = ReaderHelper.GetString(dr, "CENTITY")
                         }).AsParallel().ToList();

           return lList;
       }
        /// <summary>
        /// Shared by both loaders, so the holdings set from either query must carry these five
        /// columns. Only the holding quantity is read as nullable, while the closing rate and value
        /// are required numbers.
        /// </summary>
        public static List<MarginPledgeHoldingSC> FillMarginPledgeHoldingSC(DbDataReader vDbDataReader)
       {
           List<MarginPledgeHoldingSC> lList = null;

           if (!vDbDataReader.HasRows)
               return null;

           lList = vDbDataReader.Cast<DbDataRecord>()
                      .Select(dr =>

                         new MarginPledgeHoldingSC
                         {
                             CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                             CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                             NHOLDINGQTY= ReaderHelper.GetNullableDouble(dr, "NHOLDINGQTY"),
                             NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                             NVALUE = ReaderHelper.GetDouble(dr, "NVALUE")
                         }).AsParallel().ToList();

           return lList;
       }
        /// <summary>
        /// Maps pledge type code and name pairs from the first result set of
        /// GetMarginPledgeDetails.
        /// </summary>
        public static List<MarginPledgeTypeSC> FillMarginPledgeTypeSC(DbDataReader vDbDataReader)
       {
           List<MarginPledgeTypeSC> lList = null;

           if (!vDbDataReader.HasRows)
               return null;


           lList = vDbDataReader.Cast<DbDataRecord>().AsParallel()
                      .Select(dr =>

                         new MarginPledgeTypeSC
                         {
                             CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                             CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
                         }).AsParallel().ToList();

           return lList;
       }
        /// <summary>
        /// Each subtype row also carries CPLEDGECODE, which links it to a type from the preceding
        /// set by code.
        /// </summary>
        public static List<MarginPledgeSubTypeSC> FillMarginPledgeSubTypeSC(DbDataReader vDbDataReader)
       {
           List<MarginPledgeSubTypeSC> lList = null;

           if (!vDbDataReader.HasRows)
               return null;

           lList = vDbDataReader.Cast<DbDataRecord>().AsParallel()
                      .Select(dr =>

                         new MarginPledgeSubTypeSC
                         {
                             CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                             CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                             CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE")
                         }).AsParallel().ToList();

           return lList;
       }
        /// <summary>
        /// Builds one record through ReaderHelper.Single. Unlike FillMarginPledgeDetailsSC, it
        /// reads DTRANSACTIONDATE and DDATEOFPLEDGE directly and also fills NTRANSACTION,
        /// CINTERNALSLIPNO and CPLARREMARKS. All of these are required columns, with only the
        /// expiry date allowed to be null.
        /// </summary>
        private static MarginPledgeDetailsSC FillExternalPledgorDetailsSC(DbDataReader vDbDataReader)
       {
           MarginPledgeDetailsSC lListMarginPledgeDetailsSC = null;

           if (!vDbDataReader.HasRows)
               return null;


           lListMarginPledgeDetailsSC = ReaderHelper.Single(vDbDataReader, dr =>
               {
                   return new MarginPledgeDetailsSC
                    {
                        DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                        CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),                     
                        CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                        CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                        DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),                   
                        DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                        CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                        CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                        NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                        CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                        CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                        CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                        CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                        CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                        NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                        CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                        CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                        CPLARREMARKS = ReaderHelper.GetString(dr, "CPLARREMARKS")
                    };

               });

           return lListMarginPledgeDetailsSC;
       }
       #endregion
       #region * FILL UCC REDIRECTION

        /// <summary>
        /// Maps the trading code rows that both public loaders add to their containers: exchange,
        /// UCC, segment, CM and TM identifiers and clearing corporation id, one row each. Every
        /// column is read with a required getter, so each must be present in the set.
        /// </summary>
        public static List<UCCClientInfoSC> FillMPGetBOName(DbDataReader vDbDataReader)
        {
            List<UCCClientInfoSC> lList = null;
            if (!vDbDataReader.HasRows)
                return null;
            string[] lColumns = ReaderHelper.GetColumnNames(vDbDataReader);


            lList = vDbDataReader.Cast<DbDataRecord>()
                       .Select(dr =>

                          new UCCClientInfoSC
                          {
                              NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                              CUCC = ReaderHelper.GetString(dr, "CUCC"),
                              CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                              CCMID = ReaderHelper.GetString(dr, "CCMID"),
                              CTMID = ReaderHelper.GetString(dr, "CTMID"),
                              NCCID = ReaderHelper.GetInt32(dr, "NCCID"),
                         }).AsParallel().ToList();


            return lList;
        }
        #endregion
   }
}
