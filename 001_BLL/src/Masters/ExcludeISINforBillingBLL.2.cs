namespace BLL.Masters
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters;
    using DAL.Masters;
    using DAL;
    /// <summary>
    /// Summary description for ExcludeISINforBillingBLL.
    /// </summary>

    public class ExcludeISINforBillingBLL
    {
        //Initial
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor call by Top Layer
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public ExcludeISINforBillingBLL(UserSC vCurrUserObj)
        {
            // The user is stored once and passed to each DAL created by this class.
            this.CurrUserObj = vCurrUserObj;
        }

        ///<summary>
        /// ExcludeISIN Billing Service Object stores  
        ///</summary>
        /// <param name="vFirmnumber">used to pass the parameter</param>
        /// <returns>Returns BelmeRa.Model.ServiceResponse Object</returns>
        public BelmeRa.Model.ServiceResponse GetExcludeISINBilling(int vFirmnumber)
        {
            BelmeRa.Model.ServiceResponse oServiceResponse = null;

            BelmeRa.Model.ListContainer oListContainer = new BelmeRa.Model.ListContainer();
            List<BelmeRa.Model.Masters.ExcludeISINforBillingSC> mExcludeISINforBillingSC = null;
            ExcludeISINforBillingDAL objExcludeISINforBillingDAL = new ExcludeISINforBillingDAL(this.CurrUserObj);
            // The list is built inside the callback while the reader is open; after the call
            // returns only the list remains usable.
            objExcludeISINforBillingDAL.GetExcludeISINBilling(vFirmnumber, vReader =>
                  {
                      mExcludeISINforBillingSC = FillExcludeISINforBillingSC(vReader);
                  });
            // A null list is still added to the container when the firm has no excluded
            // securities, so the receiver gets a slot either way.
            oListContainer.AddCollection(mExcludeISINforBillingSC);
            // The container, not the bare list, is compressed, so the service layer must unpack it
            // as a ListContainer.
            oServiceResponse = BLLCompressor.Serialize(ref oListContainer);
            return oServiceResponse;
        }

        ///<summary>
        /// Inserting the excludeISIN
        ///</summary>
        /// <param name="vExcludeISINforBillingSC">BelmeRa.Model.Masters.ExcludeISINforBillingSC</param>
        /// <param name="vUact">used to pass the parameter</param>        
        /// <returns>Returns the transaction number</returns>
        public string SaveExcludeISINBilling(BelmeRa.Model.Masters.ExcludeISINforBillingSC vExcludeISINforBillingSC, string vUact)
        {
            string strTrnNo = string.Empty;
            // The DAL result is passed through unchanged; vUact selects the kind of write and is
            // not checked here.
            strTrnNo = new ExcludeISINforBillingDAL(this.CurrUserObj).SaveExcludeISINBilling(vExcludeISINforBillingSC, vUact);
            return strTrnNo;

        }
        /// <summary>
        /// This method is used to ExportToExcelForExcludeISINBillingSetup
        /// </summary>
        /// <param name="vCOPTION">used to pass the parameter</param>
        /// <param name="vCEXPORTFILENAME">used to pass the parameter</param>
        /// <param name="vNFIRMNUMBER">used to pass the parameter</param>
        /// <returns>Returns string</returns>
        public string ExportToExcelForExcludeISINBillingSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
        {
            List<string> returnArr = new List<string>();
            // The DAL returns a message in slot 0 and the file path in slot 1; vCEXPORTFILENAME is
            // not passed on.
            returnArr = new ExcludeISINforBillingDAL(this.CurrUserObj).ExportToExcelForExcludeISINforBillingSetup(vCOPTION, vNFIRMNUMBER);
            // A blank path means the export failed, so the message in slot 0 is raised instead;
            // the list must hold at least two entries or indexing throws.
            if (string.IsNullOrWhiteSpace(returnArr[1])) DALException.SendMessage(returnArr[0]);
            // Reached only when slot 1 holds a path, unless SendMessage returns without throwing.
            return returnArr[1];
        }

        /// <summary>
        /// This method is used to Filling the List Collection
        /// </summary>
        /// <param name="vDbDataReader">used to pass the parameter</param>
        /// <returns>Returns List of ExcludeISINforBillingSC</returns>
        private static List<BelmeRa.Model.Masters.ExcludeISINforBillingSC> FillExcludeISINforBillingSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.ExcludeISINforBillingSC> lstExcludeISINforBillingSC = null;
            // No rows gives null, which then travels through the container as an empty slot.
            if (!vDbDataReader.HasRows)
                return null;
            // Dates are read as non-nullable DateTime, so each row is expected to carry both a
            // start and an end date.
            lstExcludeISINforBillingSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new BelmeRa.Model.Masters.ExcludeISINforBillingSC
                                          {
                                              NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                              CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                              CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                              DSTARTDATE = ReaderHelper.GetDateTime(dr, "DSTARTDATE"),
                                              DENDDATE = ReaderHelper.GetDateTime(dr, "DENDDATE"),
                                              NTRANNO = ReaderHelper.GetInt32(dr, "NTRANNO")
                                          }).ToList();
            return lstExcludeISINforBillingSC;

        }
    }
}
