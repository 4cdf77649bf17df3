/*
 * Supports client password generation in two steps. GetClientListForPasswordGeneration returns the
 * clients selected by firm and date range. GeneratePassword passes the chosen criteria to the DAL
 * and returns its update result together with the generated password and address rows. The first
 * step works on a DataTable read through BLLConverter, while the second maps a DbDataReader
 * through ReaderHelper inside a DAL callback. Both report an empty result through
 * DALException.SendMessage and otherwise serialize a ListContainer into a compressed
 * ServiceResponse.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using System.ServiceModel;
using Model;
using Model.Authentication;
using Model.Reports;
using DAL;
using Model.ClientMaster;
using Model.Others;
using System.IO.Compression;
using DAL.ClientMaster;
using DAL.AddOnUtility;
using Model.AddOnUtility;

namespace BLL.AddOnUtility
{
    public sealed class ClientPasswordGenerationBLL
    {
        public ClientPasswordGenerationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        private UserSC CurrUserObj
        {
            get;
            set;
        }

        public ServiceResponse GetClientListForPasswordGeneration(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            ServiceResponse resp = null;
            List<SelectedClientSC> vClientList = null;
            ListContainer lct = new ListContainer();
            DataTable dtClientList = null;
            ClientPasswordGenerationDAL dtl = new ClientPasswordGenerationDAL(CurrUserObj);
            // The DAL returns a filled DataTable instead of calling back with a reader, so rows
            // are mapped after the call returns.
            dtClientList = dtl.GetClientListForPasswordGeneration(vFirmnumber, vFromdate, vTodate);          

            // A null table and an empty one are reported with the same message.
            if (dtClientList == null || dtClientList.Rows.Count==0)
                DALException.SendMessage("No Data found for this criteria.");

            vClientList = FillClientPasswordGenerationSC(dtClientList);
            lct.Add(vClientList);

            resp = BLLCompressor.Serialize(ref lct);

            return resp;
        }

        private List<SelectedClientSC> FillClientPasswordGenerationSC(DataTable vDataTable)
        {
            List<SelectedClientSC> vClientList = null;

            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }

            vClientList = vDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedClientSC()
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),

            }).ToList();

            return vClientList;
        }

        public ServiceResponse GeneratePassword(ClientPasswordGenerationSC vClientPasswordGenerationSC)
        {
            ServiceResponse resp =null;
            string mUpdateResult=string.Empty;
            ListContainer lct = null;
            List<PasswordDataSC> PasswordDataSC = null;
            // Starts as an empty list, but FillPawwordData replaces it with null when the reader
            // has no rows.
            PasswordDataSC = new List<PasswordDataSC>();

            lct = new ListContainer(); 
            ClientPasswordGenerationDAL DAL = new ClientPasswordGenerationDAL(CurrUserObj);
            mUpdateResult = DAL.GeneratePassword(vClientPasswordGenerationSC, vReader =>
                {
                    PasswordDataSC = FillPawwordData(vReader);
                });

            // The update result goes first and the password list second. The container holds the
            // list as it stands after the callback, so a null list is added before the check
            // below.
            lct.AddCollection(new object[] { mUpdateResult, PasswordDataSC });
            // Runs only after the DAL call has completed, so the update reported in mUpdateResult
            // has already been attempted when no password rows are found.
            if (PasswordDataSC == null)
                DALException.SendMessage("No Data Found");
            resp = BLLCompressor.Serialize(ref lct);
            return resp;
        }

        private static List<PasswordDataSC> FillPawwordData(DbDataReader vReader)
        {
            List<PasswordDataSC> PasswordDataSC = null;

            if (!vReader.HasRows)
                return null;

            // Each row carries the client's address and contact fields, the branch name and the
            // CPASSWORD value returned by the DAL, all read as strings.
            PasswordDataSC = vReader.Cast<DbDataRecord>().Select(dr => new PasswordDataSC()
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
                CEMAILADDRESS = ReaderHelper.GetString(dr,"CEMAILADDRESS"),
                CPASSWORD = ReaderHelper.GetString(dr, "CPASSWORD"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME")
               
               
            }).ToList();

            return PasswordDataSC;
        }

    }
}
