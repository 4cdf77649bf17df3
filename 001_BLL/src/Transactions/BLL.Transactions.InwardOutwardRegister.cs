/*
 * Reads one firm's inward and outward document register entries for a date and returns them
 * serialized, and passes edited entries back to the DAL for saving. Here the DAL returns a
 * DataTable rather than calling back with a reader, so rows are mapped from DataRow values with
 * BLLConverter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using Model.Authentication;
using Model.Masters;
using Model.Transactions;
using BelmeRa.DAL.Transactions;

namespace BLL.Transactions
{
    public sealed class InwardOutwardRegisterBLL
    {
        /// <summary>
        /// User context given to each DAL instance; set once in the constructor.
        /// </summary>
        UserSC CurrUserObj { set; get; }

        public InwardOutwardRegisterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Maps every row of the DAL's table for the firm and date; a null or empty table is first
        /// reported through SendMessage.
        /// </summary>
        public ServiceResponse GetDataForInwardOutward(long vFirmnumber, DateTime vIODate)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = null;

            var vInwardOutwardRegisterDAL = new InwardOutwardRegisterDAL(CurrUserObj);
            DataTable dt = vInwardOutwardRegisterDAL.GetDataForInwardOutward(vFirmnumber, vIODate);
            if (dt == null || dt.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            // CINOUTCBO depends on an optional column. When the table has Cinwardoutward, "I"
            // gives Inward Register and any other value gives Outward Register; without the column
            // it is an empty string. The test is on dt.Columns, so it gives the same outcome for
            // every row.
            List<InwardOutwardRegisterSC> mInwardOutwardRegisterSC = dt.Rows.Cast<DataRow>().Select(dr => new InwardOutwardRegisterSC
            {
                DDATE = BLLConverter.GetDateTime(dr, "Diodate"),
                CRECEIVEDFROM = BLLConverter.GetString(dr, "Cioreceivedfrom"),
                CDPID = BLLConverter.GetString(dr, "Ciodpid"),
                CTRADINGCODE = BLLConverter.GetString(dr, "Ciotradingcode"),
                CNAME = BLLConverter.GetString(dr, "Cioname"),
                DRTODATE = BLLConverter.GetDateTime(dr, "Diortodate"),
                NQUANTITY = BLLConverter.GetInt32(dr, "Nioquantity"),
                CPARTICULAR = BLLConverter.GetString(dr, "Cioparticulars"),
                CDESCRIPTION = BLLConverter.GetString(dr, "Ciodescription"),
                CDRFDRNNUMBER = BLLConverter.GetString(dr, "Ciodrfdrnnumber"),
                NNOOFCERTIFICATE = BLLConverter.GetInt32(dr, "Nionoofcertificate"),
                CSIGNATURE = BLLConverter.GetString(dr, "Ciosignature"),
                CACTIONTAKEN = BLLConverter.GetString(dr, "Cioactiontaken"),
                CREASONFORPENDING = BLLConverter.GetString(dr, "Cioreasonforpending"),
                CREMARKS = BLLConverter.GetString(dr, "Cioremarks"),
                CREMARKS1 = BLLConverter.GetString(dr, "Cioremarks1"),
                CTHROUGH = BLLConverter.GetString(dr, "Ciothrough"),
                CWAYBILLNO = BLLConverter.GetString(dr, "Ciowaybillnumber"),
                CRTOREASON = BLLConverter.GetString(dr, "Ciortoreason"),
                CRESENDDETAILS = BLLConverter.GetString(dr, "Cioresenddetails"),
                CDESTINATION = BLLConverter.GetString(dr, "Ciodestination"),
                CCITY = BLLConverter.GetString(dr, "Ciocity"),
                CPINCODE = BLLConverter.GetString(dr, "Ciopincode"),
                ROWID = BLLConverter.GetString(dr, "Crowid"),
                CINOUTCBO = dt.Columns.Contains("Cinwardoutward") ? BLLConverter.GetString(dr, "Cinwardoutward") == "I" ? "Inward Register" : "Outward Register" : string.Empty

            }).ToList();

           
            vListContainer = new ListContainer();

            vListContainer.Add(mInwardOutwardRegisterSC);
            
            // This call uses the Serialize overload that takes the container by value, not the ref
            // form used in the other transaction classes.
            vServiceResponse = BLLCompressor.Serialize(vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Passes the entry and vIUAct straight to the DAL and returns its string result unchanged;
        /// this layer does no checks of its own.
        /// </summary>
        public string SaveInwardOutwardRegister(InwardOutwardRegisterSC vInwardOutwardRegisterSC, string vIUAct)
        {

            var vInwardOutwardRegisterDAL = new InwardOutwardRegisterDAL(CurrUserObj);
            string ls_return = vInwardOutwardRegisterDAL.SaveInwardOutwardRegister(vInwardOutwardRegisterSC, vIUAct);

            return ls_return;
        }
    }
}
