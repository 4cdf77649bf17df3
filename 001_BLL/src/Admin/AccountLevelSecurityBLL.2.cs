/*
 * Reads the client list, with each client's hide flag, for a firm and user, and imports
 * account-level security data sent as a serialized file. The list path runs the DAL with a
 * BorrowReader callback that maps rows into AccordLevelSecuritySC items and compresses them into a
 * ServiceResponse. The import path turns the bytes into a CSV file before the DAL insert.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using DAL.Admin;
using DAL;
using System.Transactions;
using static DAL.DALBase;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace BLL.Admin
{
    public sealed class AccountLevelSecurityBLL
    {
        private UserSC CurrUserObj { get; set; }
        public AccountLevelSecurityBLL(UserSC vUserSC)
        {
            CurrUserObj = vUserSC;
          
        }


      
        public ServiceResponse GetHideClientList(int vFirmNumber,string vUserID)
        {
            ServiceResponse lcSR = null;
            List<AccordLevelSecuritySC> lsSC = null;
            ListContainer lcLC = null;
            AccountLevelSecurityDAL lcADAL = null;
            lcADAL = new AccountLevelSecurityDAL(CurrUserObj);
            lcLC = new ListContainer();
            // lsSC is set inside the callback. If no rows came back it remains null, and the "No
            // Data Found" message is sent.
            lcADAL.GetHideClientList(vFirmNumber,vUserID, new BorrowReader(vReader => { lsSC = FillAccordLevelGrid(vReader); }));
            if (lsSC == null || lsSC.Count == 0) DALException.SendMessage("No Data Found");
            lcLC.AddCollection(lsSC);
            lcSR = BLLCompressor.Serialize(ref lcLC);
            return lcSR;
        }

        private static List<AccordLevelSecuritySC> FillAccordLevelGrid(System.Data.Common.DbDataReader vReader)
        {
            List<AccordLevelSecuritySC> lsSC = null;
            if (!vReader.HasRows) return null;
            // ChkHide is false only when CHIDECLIENT is exactly "N". Any other value, such as "Y",
            // makes it true.
            lsSC = vReader.Cast<DbDataRecord>().Select(dr => new AccordLevelSecuritySC
            {
                CClientName = dr.GetString("cclientname"),
                cclientboid = dr.GetString("cclientboid"),
                ChkHide = (dr.GetString("CHIDECLIENT") == "N" ? 0 : 1) == 0 ? false : true
            }).ToList();
            return lsSC;
        }

        public string InsertAccountLevelSecurity(byte[] lcFileContent, string FileName, AccordLevelSecuritySC objAccordLevelSecuritySC)
        {
            string retVal = string.Empty;
            // The bytes must deserialize to a string, because the as cast turns any other type
            // into null data. The value GenerateCSVFile returns then replaces FileName, so the
            // caller's FileName never reaches the DAL.
            string data = Serialization.Server.Deserialize(lcFileContent) as string;
            FileName = UploadFileBLL.GenerateCSVFile(data);
            AccountLevelSecurityDAL _oAccountLevelSecDAL = new AccountLevelSecurityDAL(CurrUserObj);
            retVal = _oAccountLevelSecDAL.InsertAccountLevelSecurity(objAccordLevelSecuritySC,FileName);
            return retVal;
        } 
    }
}
