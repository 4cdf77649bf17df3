/*
 * Loads one issuer's master record together with its ISIN list and returns both as a single
 * serialized response. GetIssuerDetails hands a reader callback to IssuerMasterDAL, which is built
 * with the UserSC stored at construction. The callback fills both lists through the two private
 * Fill methods in result-set order. The lists are then placed in a ListContainer and passed
 * through BLLCompressor.Serialize. Each Fill method turns an empty result set into null rather
 * than an empty list, so either slot in the response can be null.
 */
using System;
using System.Text;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Contract = System.Diagnostics.Contracts.Contract;

using BelmeRa.Model.Authentication;

using static DAL.DALBase;
using DAL.Masters;

using BelmeRa.Model;
using BelmeRa.Model.Masters.View;


using System.ServiceModel;

namespace BLL.Masters
{
    public class IssuerMasterBLL
    {
        /// <summary>
        /// UserSC captured once per instance and handed to every DAL object this class creates, so
        /// all reads made through one instance use that same object.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public IssuerMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetIssuerDetails(Int64 vNISSUERID)
        {
            ServiceResponse lResponse = null;
            IssuerMasterDAL lIssuerMasterDAL = new IssuerMasterDAL(CurrUserObj);
            // Both lists start as null and are assigned only inside the callback; if the DAL never
            // invokes it, the container carries two nulls.
            List<IssuerMasterSC> mIssuerMasterSC = null;
            List<IssuerMasterISINSC> mIssuerMasterISINSC = null;
            ListContainer mListContainer = new ListContainer();
            // The reader's result sets are read strictly in order. The first holds issuer details
            // and the third holds ISINs. The second is skipped without being read.
            lIssuerMasterDAL.GetIssuerDetails(vNISSUERID, delegate (DbDataReader vReader)
            {
                // Each Fill call materializes its rows with ToList before NextResult moves on, so
                // the rows must be read here and not deferred past the NextResult calls.
                mIssuerMasterSC = FillIssuerDetails(vReader);
                vReader.NextResult();
                vReader.NextResult();
                mIssuerMasterISINSC = FillIssuerMasterISINSC(vReader);
                
            });
            // Slot order is the contract with the consumer: index 0 is the issuer list and index 1
            // is the ISIN list.
            mListContainer.AddCollection(new object[] { mIssuerMasterSC, mIssuerMasterISINSC });
            return lResponse = BLLCompressor.Serialize(ref mListContainer);
        }

        /// <summary>
        /// Maps every row of the current result set to an IssuerMasterSC by column name; with no
        /// rows it returns null, not the empty list created on the next line.
        /// </summary>
        private static List<IssuerMasterSC> FillIssuerDetails(DbDataReader vDbDataReader)
        {
            List<IssuerMasterSC> lResult = new List<IssuerMasterSC>();
            if (!vDbDataReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new IssuerMasterSC
                           {
                               NISSUERID = ReaderHelper.GetInt64(dr, "NISSUERID"),
                               CISSUERNAME = ReaderHelper.GetString(dr, "CISSUERNAME"),
                               CISSUERADDRESS1 = ReaderHelper.GetString(dr, "CISSUERADDRESS1"),
                               CISSUERADDRESS2 = ReaderHelper.GetString(dr, "CISSUERADDRESS2"),
                               CISSUERADDRESS3 = ReaderHelper.GetString(dr, "CISSUERADDRESS3"),
                               CISSUERCITY = ReaderHelper.GetString(dr, "CISSUERCITY"),
                               CISSUERSTATE = ReaderHelper.GetString(dr, "CISSUERSTATE"),
                               CISSUERCOUNTRY = ReaderHelper.GetString(dr, "CISSUERCOUNTRY"),
                               CISSUERZIP = ReaderHelper.GetString(dr, "CISSUERZIP"),
                               CISSUERPHONE1 = ReaderHelper.GetString(dr, "CISSUERPHONE1"),
                               CISSUERPHONE2 = ReaderHelper.GetString(dr, "CISSUERPHONE2"),
                               CISSUERFAX = ReaderHelper.GetString(dr, "CISSUERFAX"),
                               CISSUEREMAIL = ReaderHelper.GetString(dr, "CISSUEREMAIL"),
                               CISSUERCONTACTPERSON = ReaderHelper.GetString(dr, "CISSUERCONTACTPERSON"),
                               CISSUERCPDESIGNATION = ReaderHelper.GetString(dr, "CISSUERCPDESIGNATION"),
                               CISSUERCPADDRESS1 = ReaderHelper.GetString(dr, "CISSUERCPADDRESS1"),
                               CISSUERCPADDRESS2 = ReaderHelper.GetString(dr, "CISSUERCPADDRESS2"),
                               CISSUERCPADDRESS3 = ReaderHelper.GetString(dr, "CISSUERCPADDRESS3"),
                               CISSUERCPCITY = ReaderHelper.GetString(dr, "CISSUERCPCITY"),
                               CISSUERCPSTATE = ReaderHelper.GetString(dr, "CISSUERCPSTATE"),
                               CISSUERCPCOUNTRY = ReaderHelper.GetString(dr, "CISSUERCPCOUNTRY"),
                               CISSUERCPZIP = ReaderHelper.GetString(dr, "CISSUERCPZIP"),
                               CISSUERCPPHONE1 = ReaderHelper.GetString(dr, "CISSUERCPPHONE1"),
                               CISSUERCPPHONE2 = ReaderHelper.GetString(dr, "CISSUERCPPHONE2"),
                               CISSUERCPFAX = ReaderHelper.GetString(dr, "CISSUERCPFAX"),
                               CISSUERCPREMARKS = ReaderHelper.GetString(dr, "CISSUERCPREMARKS")
                           }).ToList();

            return lResult;
        }

        /// <summary>
        /// Maps the ISIN result set by column name, reading NMARKETLOT through GetInt16 and
        /// NISINPAIDUPVAL through GetInt64 to match the model's property types; no rows yields
        /// null.
        /// </summary>
        private static List<IssuerMasterISINSC> FillIssuerMasterISINSC(DbDataReader vDbDataReader)
        {
            List<IssuerMasterISINSC> lResult = new List<IssuerMasterISINSC>();
            if (!vDbDataReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new IssuerMasterISINSC
                           {
                               CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                               CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                               NMARKETLOT = ReaderHelper.GetInt16(dr, "NMARKETLOT"),
                               CISINSUSPENSIONFLAG = ReaderHelper.GetString(dr, "CISINSUSPENSIONFLAG"),
                               CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                               NISINPAIDUPVAL = ReaderHelper.GetInt64(dr, "NISINPAIDUPVAL")
                           }).ToList();
            return lResult;
        }
    }
}
