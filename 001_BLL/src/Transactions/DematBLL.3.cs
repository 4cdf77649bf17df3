/*
 * Builds the business-layer responses for demat entries. Each public method creates a DematDAL
 * bound to the stored user and calls it. The result is either returned directly or packed into a
 * ListContainer that BLLCompressor turns into a ServiceResponse. GetDemat reads one DataSet and,
 * depending on the search flag, maps either its first table to a search list or four tables to one
 * record, its certificates and two combo-box sources. SaveDemat converts the import file name
 * before saving and collects the rows the data layer hands back through a callback. A comparer
 * treats demat records as equal when their DRF numbers match.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using BelmeRa.Model;
using Model = BelmeRa.Model;
using Model_Transactions = BelmeRa.Model.Transactions;
using Model_Authentication = BelmeRa.Model.Authentication;
using DataAccessLayer = DAL.Transactions;

namespace BLL.Transactions
{
    /// <summary>
    /// Holds no state besides the user passed to the constructor, so one instance can serve several
    /// calls for that user.
    /// </summary>
    public sealed class DematBLL
    {
        /// <summary>
        /// Given to every DematDAL this class creates, so each data-access call runs under the
        /// constructor's user.
        /// </summary>
        private  Model_Authentication.UserSC CurrUserObj { get; set; }

        public DematBLL(Model_Authentication.UserSC vCurrUserObj)
        {
                CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns a serialized container whose five arguments go to AddCollection in a fixed
        /// order: single record, certificate list, security source, document source, search list.
        /// With vSearchList equal to "Y", only the search list is filled, the first three stay null
        /// and the document source is an empty ComboBoxSource. Any other value fills the first four
        /// and leaves the search list null.
        /// </summary>
        public ServiceResponse GetDemat(int vFirmNumber,string vDRFNumber,string vSearchList)
        {
            ServiceResponse mResponse = null;
            DataSet mDataSet = null;
            ListContainer mListContainer = null;
            List<Model_Transactions.DematSCList> _DematSCList = null;
            List<Model_Transactions.CertificateSC> _CertificateSCList = null;
            Model_Transactions.DematSC _DematSC = null;
            ComboBoxSource mSecurityComboBoxSource = null;           
            ComboBoxSource mDocumentComboBoxSource = new ComboBoxSource();
            ComboBoxSource mReceivedFromComboBoxSource = new ComboBoxSource();
            DataAccessLayer.DematDAL mDematDAL = new DataAccessLayer.DematDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // The same DAL call serves both modes; the detail branch below reads tables 0 to 3 by
            // index, so the DataSet must hold them in that order.
            mDataSet = mDematDAL.GetDemat(vFirmNumber, vDRFNumber,vSearchList);

            // The comparison is exact and case-sensitive, so "y", "N" or null all take the detail
            // branch.
            if (vSearchList == "Y")
            {
                _DematSCList = BLLHelpList.FillDematList(mDataSet.Tables[0]);
            }
            else
            {
                // FillDematSC gives null when table 0 has no rows, but the certificate list is
                // still built from table 1 and is then simply empty.
                _DematSC = FillDematSC(mDataSet.Tables[0]);
                _CertificateSCList = FillCertificateSC(mDataSet.Tables[1]);
                // Tables 2 and 3 are mapped by position, so the DAL's table order decides which
                // list becomes the security source and which the document source.
                mSecurityComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables[2], "CSECURITYTYPEDESCRIPTION", "CSECURITYTYPE");
                mDocumentComboBoxSource = BLLHelper.FillComboBoxSource(mDataSet.Tables[3], "CDOCUMENTDESC", "CDOCUMENTTYPE");
            }
         
                       
            // The argument order is the same in both modes, so each entry keeps its position
            // whether or not it was filled.
            mListContainer.AddCollection(_DematSC, _CertificateSCList, mSecurityComboBoxSource, mDocumentComboBoxSource, _DematSCList);
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;

        }

        /// <summary>
        /// Saves a demat entry and returns a serialized container holding the result rows the data
        /// layer reported, followed by its metadata string. vDematParamSC is changed in place: its
        /// ImportFileName is overwritten before the save, so the caller's object sees the converted
        /// name afterwards.
        /// </summary>
        public  ServiceResponse SaveDemat(string vUact, Model_Transactions.DematParamSC vDematParamSC)
        {

            ServiceResponse _ServiceResponse = null;
            String _Metadata = string.Empty;

            ListContainer mListContainer = new ListContainer();
               // Runs before the DAL call, so the saved record uses the name GenerateCSVFile
               // returns rather than the one the client sent.
               vDematParamSC.ImportFileName = UploadFileBLL.GenerateCSVFile(vDematParamSC.ImportFileName);

            // The DAL invokes this callback with its reader, and each invocation adds one
            // FillCommonResultSC result to the container.
            _Metadata = new DataAccessLayer.DematDAL(CurrUserObj).SaveDemat(vUact, vDematParamSC, delegate(System.Data.Common.DbDataReader vReader)
            {
                mListContainer.Add(BussinessLogic.FillCommonResultSC(vReader));
            });


            // Added after the DAL call returns, so the metadata follows any result entries the
            // callback added.
            mListContainer.Add(_Metadata);
            _ServiceResponse = BLLCompressor.Serialize(mListContainer);
            return _ServiceResponse;
        }

        /// <summary>
        /// Pass-through: both the result string and the vParam array come straight from
        /// DematDAL.CheckDematDetails, with CurrYear and vUact forwarded unchanged.
        /// </summary>
        public string CheckDematDetails(int vFIRMNUMBER, string vCCLIENTBOID, string CurrYear,string vUact,out string[] vParam)
        {
            string vResult = string.Empty;
            vResult = new DataAccessLayer.DematDAL(CurrUserObj).CheckDematDetails(vFIRMNUMBER, vCCLIENTBOID, CurrYear,vUact, out vParam);
            return vResult;
        }

        /// <summary>
        /// Returns the DAL's answer for this DRF number within the firm as-is; nothing is checked
        /// at this level.
        /// </summary>
        public bool CheckDRFNo(string vDRFNo,int vFirmNumber)
        {
            var mResponse = new DataAccessLayer.DematDAL(CurrUserObj).CheckDRFNo(vDRFNo, vFirmNumber);

            return mResponse;
        }

        /// <summary>
        /// vOpttion is forwarded untouched; the returned string is whatever DematDAL.CheckPanStatus
        /// produces.
        /// </summary>
        public string CheckPanStatus( int vFIRMNUMBER, string vCCLIENTBOID,string vOpttion)
        {
            string vResult = string.Empty;
            vResult = new DataAccessLayer.DematDAL(CurrUserObj).CheckPanStatus( vFIRMNUMBER, vCCLIENTBOID,vOpttion);
            return vResult;
        }



        /// <summary>
        /// Maps the header row of a demat record to a DematSC, or gives null when the table is
        /// empty. The receipt date falls back to the entry date: if DDATEOFRECEIPT reads back as
        /// default(DateTime), DENTRYDATE is used instead. Both full names join first, middle and
        /// last names with single spaces and no trimming, so an empty middle name still leaves its
        /// separators.
        /// </summary>
        public static Model_Transactions.DematSC FillDematSC(DataTable vDataTable)
        {
            // Guards the Single call below, so it is only reached with at least one row.
            if (vDataTable.Rows.Count == 0) return null;

            Model_Transactions.DematSC _DematSC = null;
             // Lock-in, dispatch and courier dates are read with the nullable getter, unlike the
             // entry and receipt dates. NTotalQuantity and NTotalCertificate come from the
             // upper-case NTOTALQUANTITY and NTOTALCERTIFICATE columns.
             _DematSC = ReaderHelper.Single(vDataTable.Rows, dr => new Model_Transactions.DematSC
            {
                NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                DENTRYDATE = BLLConverter.TryGetDateTime(dr, "DENTRYDATE"),
                DDATEOFRECEIPT = BLLConverter.TryGetDateTime(dr, "DDATEOFRECEIPT")== default(DateTime)? BLLConverter.TryGetDateTime(dr, "DENTRYDATE"): BLLConverter.TryGetDateTime(dr, "DDATEOFRECEIPT"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),                

                CSHFIRSTNAME = BLLConverter.GetString(dr, "CSHFIRSTNAME"),
                CSHMIDDLENAME = BLLConverter.GetString(dr, "CSHMIDDLENAME"),
                CSHFULLNAME = BLLConverter.GetString(dr, "CSHFIRSTNAME") + " " +
                              BLLConverter.GetString(dr, "CSHMIDDLENAME") + " " +
                             BLLConverter.GetString(dr, "CSHLASTNAME"),
                CSHLASTNAME= BLLConverter.GetString(dr, "CSHLASTNAME"),

                CTHFIRSTNAME = BLLConverter.GetString(dr, "CTHFIRSTNAME"),
                CTHMIDDLENAME = BLLConverter.GetString(dr, "CTHMIDDLENAME"),
                CTHLASTNAME = BLLConverter.GetString(dr, "CTHLASTNAME"),
                CTHFULLNAME = BLLConverter.GetString(dr, "CTHFIRSTNAME") + " " +
                              BLLConverter.GetString(dr, "CTHMIDDLENAME") + " " +
                             BLLConverter.GetString(dr, "CTHLASTNAME"),
                NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),

                CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                CLOCKINCODE = BLLConverter.GetString(dr, "CLOCKINCODE"),
                CLOCKINREMARKS = BLLConverter.GetString(dr, "CLOCKINREMARKS"),
                DLOCKINEXPIRYDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINEXPIRYDATE"),
                CCOURIERCODE= BLLConverter.GetString(dr, "CCOURIERCODE"),
                CCOURIERNAME= BLLConverter.GetString(dr, "CCOURIERNAME"),
                CINTERNALDOCUMENTID = BLLConverter.GetString(dr, "CINTERNALDOCUMENTID"),
                DDISPATCHDATE = BLLConverter.GetNullableDateTime(dr, "DDISPATCHDATE"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                DCOURIERDATE = BLLConverter.GetNullableDateTime(dr, "DCOURIERDATE"),
                CCONSIGNEENUMBER = BLLConverter.GetString(dr, "CCONSIGNEENUMBER"),
                CREMARKS= BLLConverter.GetString(dr, "CREMARKS"),
                NENTRYMETHOD = BLLConverter.GetInt32(dr, "NENTRYMETHOD"),
                CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CSECURITYTYPEDESCRIPTION= BLLConverter.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                NISINPAIDUPVAL = BLLConverter.GetDouble(dr, "NISINPAIDUPVAL"),
                CGENREMARK = BLLConverter.GetString(dr, "CGENREMARK"),
                cstatusflag = BLLConverter.GetString(dr, "cstatusflag"),
                NTotalQuantity = BLLConverter.GetDouble(dr, "NTOTALQUANTITY"),
                NTotalCertificate = BLLConverter.GetInt32(dr, "NTOTALCERTIFICATE"),
                CFEESCODE = BLLConverter.GetString(dr, "CFEESCODE"),                
                CDOCUMENTDESC = BLLConverter.GetString(dr, "CDOCUMENTDESC"),
                creject = BLLConverter.GetString(dr, "creject"),
                CDISPATCHNAME= BLLConverter.GetString(dr, "CDISPATCHNAME"),
                CENTRYTIME = BLLConverter.GetString(dr, "CENTRYTIME")
            });
            return _DematSC;
}
  

        /// <summary>
        /// Maps every row of the certificate table to a CertificateSC. An empty table gives an
        /// empty list, not null as FillDematSC does.
        /// </summary>
        public static List<Model_Transactions.CertificateSC> FillCertificateSC(DataTable vDataTable)
        {
            var _CertificateSCList = (from DataRow dr in vDataTable.Rows
                                    select new Model_Transactions.CertificateSC
                                    {
                                        // DENTRYDATE is read with GetDateTime here rather than
                                        // TryGetDateTime, and the NQUANTITY column fills the
                                        // NTOTAL property.
                                        NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                        DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                        NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                        NTOTAL = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                        CCERTIFICATENUMBER = BLLConverter.GetString(dr, "CCERTIFICATENUMBER"),
                                        CCERTIFICATENUMBERTO = BLLConverter.GetString(dr, "CCERTIFICATENUMBERTO"),
                                        NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                                        CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                                        CSTARTDISTINCTIVENO = BLLConverter.GetString(dr, "CSTARTDISTINCTIVENO"),
                                        CENDDISTINCTIVENO = BLLConverter.GetString(dr, "CENDDISTINCTIVENO")
                                    }).ToList();

            return _CertificateSCList;
        }

    }

    /// <summary>
    /// Compares demat records by DRF number alone, so two DematSC objects that differ in every
    /// other field count as equal when their CDRFNUMBER values match.
    /// </summary>
    class DematSCComparer : IEqualityComparer<Model_Transactions.DematSC>
    {
        public bool Equals(Model_Transactions.DematSC x, Model_Transactions.DematSC y)
        {
            // String == is an ordinal, case-sensitive comparison, and it treats two null DRF
            // numbers as equal.
            return x.CDRFNUMBER == y.CDRFNUMBER;            
        }

        public int GetHashCode(Model_Transactions.DematSC obj)
        {
            // Null DRF numbers hash to 0, which agrees with Equals treating two nulls as equal.
            return obj.CDRFNUMBER == null ? 0 : obj.CDRFNUMBER.GetHashCode();
        }
    }
}
