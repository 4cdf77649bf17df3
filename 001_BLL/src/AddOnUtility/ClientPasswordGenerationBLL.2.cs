/*
 * Lists clients eligible for password generation and runs the generation itself, returning
 * serialized results. GetClientListForPasswordGeneration works from a DataTable returned by the
 * DAL and sends a "No Data found" message when the table is null or empty, before mapping rows.
 * GeneratePassword receives both a string result and, through a reader callback, per-client
 * password and address rows. Both methods pack their data into a ListContainer and serialize it
 * with BLLCompressor. Each call builds its own ClientPasswordGenerationDAL from the user given at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data;
using BelmeRa.Model.AddOnUtility;
using System.Data.Common;

using static DAL.DALBase;
using DAL.AddOnUtility;
using BelmeRa.Model.Reports;

using DAL;

namespace BLL.AddOnUtility
{
    public sealed class ClientPasswordGenerationBLL
    {
        public ClientPasswordGenerationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Set only by the constructor and passed to each DAL created.
        /// </summary>
        private UserSC CurrUserObj { get; set; }


        public ServiceResponse GetClientListForPasswordGeneration(long vFirmnumber,DateTime vFromdate,DateTime vTodate,string vIncludeinstabo)
        {
            
            ServiceResponse mServiceResponse = null;

            List<SelectedClientSC> mSelectedClientSCList = null;
            
            ListContainer mListContainer = new ListContainer();


            DataTable mDataTable = null;
            
            ClientPasswordGenerationDAL mClientPasswordGenerationDAL = new ClientPasswordGenerationDAL(CurrUserObj);

            // Firm number, date range and the vIncludeinstabo flag go to the DAL unchanged.
            mDataTable = mClientPasswordGenerationDAL.GetClientListForPasswordGeneration(vFirmnumber, vFromdate, vTodate, vIncludeinstabo);
            // A null table and a table with zero rows are treated alike.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
            }
            mSelectedClientSCList = FillClientPasswordGenerationSC(mDataTable);
            mListContainer.Add(mSelectedClientSCList);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);


            return mServiceResponse;
        }

        private List<SelectedClientSC> FillClientPasswordGenerationSC(DataTable vDataTable)
        {
            List<SelectedClientSC> SelectedClientSCList = null;
            // Zero rows returns null; the caller has already sent its message for that case.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            // Reads DataRow values through BLLConverter rather than ReaderHelper, since the data
            // arrives as a DataTable. cClientStatus takes cdpstatusdescription.
            SelectedClientSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                          select new SelectedClientSC
                          {
                              nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                              cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                              cClientName = BLLConverter.GetString(dr, "cClientName"),
                              cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                              cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                              cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                              cGroupCode = BLLConverter.GetString(dr,"cgroupcode")
                          }).ToList();
            return SelectedClientSCList;
        }

        public ServiceResponse GeneratePassword(ClientPasswordGenerationSC vClientPasswordGenerationSC)
        {
            ServiceResponse mServiceResponse = null;
            string mGeneratePassword = string.Empty;
            ListContainer mListContainer = null;
            List<PasswordDataSC> mPasswordDataSC = null; 
 
            // Starts as an empty list, but the callback replaces it with null when the reader has
            // no rows.
            mPasswordDataSC = new List<PasswordDataSC>();
            mListContainer = new ListContainer();
            // The DAL's return value is the string result; the rows come separately through the
            // callback.
            mGeneratePassword = (new ClientPasswordGenerationDAL(CurrUserObj)).GeneratePassword(vClientPasswordGenerationSC, new BorrowReader(delegate(DbDataReader vReader)
            {                
                mPasswordDataSC = FillPawwordData(vReader);
            }));
            // The container is filled before the null check below, holding the string first and
            // the row list second.
            mListContainer.AddCollection(new object[] { mGeneratePassword,mPasswordDataSC });
            // Null here means the reader returned no rows; both items have already been added to
            // the container.
            if (mPasswordDataSC == null)
                DAL.DALException.SendMessage("No Data Found");
            mServiceResponse  =  BLLCompressor.Serialize(ref mListContainer);
                        
            return mServiceResponse;
        }

        private static List<PasswordDataSC> FillPawwordData(DbDataReader vReader)
        {
           
            List<PasswordDataSC> mListPassword = null;
            // No rows gives null, which GeneratePassword answers with a "No Data Found" message.
            if (!vReader.HasRows)
                return null;

            // All fourteen columns are read with GetString, including CPASSWORD and
            // CCLIENTPINCODE, so every field arrives as text.
            mListPassword = (from dr in vReader.Cast<DbDataRecord>()
                             select new PasswordDataSC()
                                  {
                                      CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                      CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                      CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CCLIENTADDRESS1"),
                                      CCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CCLIENTADDRESS2"),
                                      CCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CCLIENTADDRESS3"),
                                      CCLIENTCITY = ReaderHelper.GetString(dr, "CCLIENTCITY"),
                                      CCLIENTSTATE = ReaderHelper.GetString(dr, "CCLIENTSTATE"),
                                      CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCLIENTCOUNTRY"),
                                      CCLIENTPINCODE = ReaderHelper.GetString(dr, "CCLIENTPINCODE"),
                                      CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                                      CCLIENTFAXNO = ReaderHelper.GetString(dr, "CCLIENTFAXNO"),
                                      CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                                      CPASSWORD = ReaderHelper.GetString(dr, "CPASSWORD"),
                                      CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME")
                                  }).ToList();
            return mListPassword;
        }
    }
}
