/*
 * Reads and saves BSDA fee charge slabs for a firm and fee code. GetBSDAChargesDetails gets the
 * fee description and calculation text from DAL out parameters and the slab rows from a reader
 * callback. It combines them into one header object plus a detail list in a ListContainer and
 * serializes that through BLLCompressor. SaveBSDAChargesDetails first replaces the object's file
 * name with the result of UploadFileBLL.GenerateCSVFile and then passes the object to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace BLL.Masters
{
    public sealed class BSDAChargesBLL
    {
        UserSC CurrUserObj { get; set; }

        public BSDAChargesBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Gives back the debt amount as a nullable double: 0 yields 0 and any other amount comes
        /// back as it is, so 2500.75 yields 2500.75. The date argument is not read.
        /// </summary>
        public static double? debtfromvalue(double namt,DateTime vfromdate)
        {
            if (namt == 0)
            {
                return 0;
            }
            else
            {
                return namt;

            }
            
        }
        public ServiceResponse GetBSDAChargesDetails(int vNFIRMNUMBER, string vFeesCode, string vIUACT)
        {
            ServiceResponse mserviceResponse = null;
            ListContainer mlistContainer = new ListContainer();
            string VCFEESDESC = string.Empty;
            string VCALCULATION = string.Empty;
            List<BSDAChargesDetailsSC> mBSDAChargesDetailsSC = null;
            // VCFEESDESC and VCALCULATION are filled through out parameters by the DAL call, so
            // they can only be used after it returns.
            new BSDAChargesDAL(CurrUserObj).GetBSDAChargesDetails(vNFIRMNUMBER, vFeesCode, vIUACT, out VCFEESDESC, out VCALCULATION, vReader =>
            {
                mBSDAChargesDetailsSC = FillBSDAChargesDetailsSC(vReader);
            });
            // The header is built from the caller's firm number and fee code plus the two DAL out
            // values. It is added before the detail list, which may be null when there are no slab
            // rows.
            BSDAChargesSC mBSDAChargesSC = new BSDAChargesSC { NFIRMNUMBER = vNFIRMNUMBER, CFEESCODE = vFeesCode, CFEESDESC = VCFEESDESC, CAMCCAL = VCALCULATION };
            mlistContainer.AddCollection(mBSDAChargesSC, mBSDAChargesDetailsSC);

            mserviceResponse = BLLCompressor.Serialize(ref mlistContainer);
            return mserviceResponse;
        }
        public string SaveBSDAChargesDetails(BSDAChargesSC vBSDAChargesSC)
        {
            string mmessage = string.Empty;
            // Overwrites CFILENAME on the caller's own object with the generated CSV name, so the
            // DAL receives the generated name rather than the one sent in.
            vBSDAChargesSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBSDAChargesSC.CFILENAME);
            mmessage = new BSDAChargesDAL(CurrUserObj).SaveBSDAChargesDetails(vBSDAChargesSC);
            return mmessage;
        }
        private List<BSDAChargesDetailsSC> FillBSDAChargesDetailsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            List<BSDAChargesDetailsSC> vBSDAChargesDetailsSCList = null;
            // Column names differ from property names here, for example NFROMHOLDINGVALUE fills
            // NFROMVALUE, NAMCCHARGE fills NAMCVALUE and CBSDAFEESCODE fills CSELECTFEECODE. Both
            // debt bounds pass through debtfromvalue together with the row's DFROMDATE.
            vBSDAChargesDetailsSCList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BSDAChargesDetailsSC
            {
                NFROMVALUE = ReaderHelper.GetDouble(dr, "NFROMHOLDINGVALUE"),
                NTOVALUE = ReaderHelper.GetDouble(dr, "NTOHOLDINGVALUE"),
                NAMCVALUE = ReaderHelper.GetDouble(dr, "NAMCCHARGE"),
                CSELECTFEECODE = ReaderHelper.GetString(dr, "CBSDAFEESCODE"),
                CSELECTFEEDESC = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),
                NFROMDEBTVALUE = debtfromvalue(ReaderHelper.GetDouble(dr, "NFROMDEBTVALUE"), ReaderHelper.GetDateTime(dr, "DFROMDATE")),
                NTODEBTVALUE = debtfromvalue(ReaderHelper.GetDouble(dr, "NTODEBTVALUE"), ReaderHelper.GetDateTime(dr, "DFROMDATE"))
            }).ToList();
            return vBSDAChargesDetailsSCList;
        }
    }
}
