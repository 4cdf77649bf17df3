/*
 * Reads and saves the inward/outward register. GetDataForInwardOutward gets a DataTable from
 * InwardOutwardRegisterDAL for a firm and date, not a reader. It maps each DataRow through
 * BLLConverter into an InwardOutwardRegisterSC, wraps the list in a ListContainer and serializes
 * it into a ServiceResponse. A null or empty table is passed to DALException.SendMessage before
 * mapping. SaveInwardOutwardRegister hands one entry and vIUAct to the DAL and returns its message
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Masters;
using BelmeRa.DAL.Transactions;
using BelmeRa.DAL;
using BelmeRa.Model.Authentication;
using Ionic.Zip;


namespace BLL.Transactions
{
    public sealed class InwardOutwardRegisterBLL
    {
        /// <summary>
        /// User context for each InwardOutwardRegisterDAL created here; within the class only the
        /// constructor assigns it.
        /// </summary>
        private UserSC CurrUserObj { set; get; }
        public InwardOutwardRegisterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        
        /// <summary>
        /// vFirmnumber and vIODate are the only filters passed to the DAL.
        /// </summary>
        public ServiceResponse GetDataForInwardOutward(Int64 vFirmnumber, DateTime vIODate)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer lstContainer = new ListContainer();
            InwardOutwardRegisterDAL mInwardOutwardRegisterDAL = new InwardOutwardRegisterDAL(CurrUserObj);
            System.Data.DataTable dt = mInwardOutwardRegisterDAL.GetDataForInwardOutward(vFirmnumber, vIODate);

            // A null table and a table with zero rows both count as no data, and either is passed
            // to DALException.SendMessage before the query over dt.Rows runs.
            if (dt == null || dt.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            List<InwardOutwardRegisterSC> vInwardOutwardRegisterSC = (from System.Data.DataRow dr in dt.Rows
                                                                      select new InwardOutwardRegisterSC()
                                                                      {
                                                                          DDATE = BLLConverter.GetDateTime(dr,"Diodate"),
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

                                                                      }).ToList<InwardOutwardRegisterSC>();
            lstContainer.Add(vInwardOutwardRegisterSC);
            // Serialize is called here without ref, unlike the status and verify classes, and its
            // response is returned as is.
            vServiceResponse = BLLCompressor.Serialize(lstContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Pass-through to the DAL: the entry and vIUAct go through unchanged, and the DAL's
        /// message string is returned.
        /// </summary>
        public string SaveInwardOutwardRegister(InwardOutwardRegisterSC vInwardOutwardRegisterSC, string vIUAct)
        {
            InwardOutwardRegisterDAL mInwardOutwardRegisterDAL = new InwardOutwardRegisterDAL(CurrUserObj);
            string mStrSaveMessage = mInwardOutwardRegisterDAL.SaveInwardOutwardRegister(vInwardOutwardRegisterSC, vIUAct);
            return mStrSaveMessage;
        }
    }
}
