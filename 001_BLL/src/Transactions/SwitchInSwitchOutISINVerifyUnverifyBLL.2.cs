/*
 * Loads and saves the verify/unverify screen for switch-in ISIN entries.
 * GetSwitchInVerifyUnverfyDetails runs in two modes, chosen by the reference number. With no
 * reference, it maps summary rows and stamps them with the given setup date. With a reference, it
 * skips the first result set and maps the ISIN rows from the second. In both modes the container
 * gets a two-slot collection, summary list then detail list, with the unused slot left null, and
 * BLLCompressor serializes it. Saving replaces the file name through UploadFileBLL.GenerateCSVFile
 * and passes the parameter object to the DAL.
 */
using BLL.Transactions;
using BelmeRa.DAL.Transactions;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using static DAL.DALBase;
using System.Windows.Forms;
using BelmeRa.Model;

namespace BLL.Transactions
{
    public sealed class SwitchInSwitchOutISINVerifyUnverifyBLL
    {
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        
        public SwitchInSwitchOutISINVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetSwitchInVerifyUnverfyDetails(int vnfirmnumber, DateTime vdsetupdate, string vcoption, string vswitchinrefno)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Filled only in list mode, when the reference number is null or empty.
            List<SwitchInSwitchOutISINVerifyUnverifySC> switchinswitchoutisinverifyunverifysc = null;
            // Filled only in detail mode, when a reference number is given.
            List<SwitchInSwitchOutISINVerifyUnverifyISINDetails> mlist = null;
            
            SwitchInSwitchOutISINVerifyUnverifyDAL mSwitchInSwitchOutISINVerifyUnverifyDAL = new SwitchInSwitchOutISINVerifyUnverifyDAL(CurrUserObj);

            mSwitchInSwitchOutISINVerifyUnverifyDAL.GetSwitchInVerifyUnverfyDetails(vnfirmnumber,vdsetupdate,vcoption,vswitchinrefno, 
                (Reader) =>  
                {
                    // The mode is chosen from the reference number. In detail mode, NextResult
                    // moves past the first result set so that only the second one is mapped.
                    if (string.IsNullOrEmpty(vswitchinrefno))
                    {
                        switchinswitchoutisinverifyunverifysc = FillSwitchInSwitchOutISINVerifyUnverifySC(Reader,vdsetupdate);
                    }
                    else
                    {
                        Reader.NextResult();
                        mlist = FillSwitchInSwitchOutISINVerifyUnverifyISINDetails(Reader);
                    }
                });
            
            // The not-found message is raised only in list mode, and this also covers a callback
            // that never ran. In detail mode an empty result just leaves mlist null.
            if (string.IsNullOrEmpty(vswitchinrefno) && switchinswitchoutisinverifyunverifysc == null) DAL.DALException.SendMessage("No Data Found."); 

            // The slot positions are fixed. An empty reference sends [summary list, null], and a
            // non-empty one sends [null, detail list].
            mListContainer.AddCollection(new object[] { switchinswitchoutisinverifyunverifysc, mlist });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public string SaveSwitchInVerifyUnverfyDetails(SwitchInSwitchOutISINVerifyUnverifyParam vSwitchInSwitchOutISINVerifyUnverifyParam)
        {
            string response;
            SwitchInSwitchOutISINVerifyUnverifyDAL mSwitchInSwitchOutISINVerifyUnverifyDAL = new SwitchInSwitchOutISINVerifyUnverifyDAL(CurrUserObj);
            // The caller's CFILENAME is overwritten with the generated name before the DAL saves
            // the parameter object.
            vSwitchInSwitchOutISINVerifyUnverifyParam.CFILENAME = UploadFileBLL.GenerateCSVFile(vSwitchInSwitchOutISINVerifyUnverifyParam.CFILENAME);
            response = mSwitchInSwitchOutISINVerifyUnverifyDAL.SaveSwitchInVerifyUnverfyDetails(vSwitchInSwitchOutISINVerifyUnverifyParam);
            return response;
        }

        private List<SwitchInSwitchOutISINVerifyUnverifySC> FillSwitchInSwitchOutISINVerifyUnverifySC(DbDataReader vReader, DateTime vdsetupdate)
        {
            if (!vReader.HasRows) return null;
            // DSETUPDATE is copied from the caller's date, not read from the reader, so each row
            // carries the date the query was made with. CCLIENTID is filled from the cclientboid
            // column.
            var mlist = (vReader
                   .Cast<DbDataRecord>()
                   .Select(dr => new SwitchInSwitchOutISINVerifyUnverifySC()
                   {
                       CSWITCHINREFNO = ReaderHelper.GetString(dr, "cswrefnumber"),
                       CCLIENTID = ReaderHelper.GetString(dr, "cclientboid"),
                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                       CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                       CSECONDHOLDER = ReaderHelper.GetString(dr, "cshname"),
                       CTHIRDHOLDER = ReaderHelper.GetString(dr, "cthname"),
                       CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                       CCHECKER = ReaderHelper.GetString(dr, "cchecker"),
                       DSETUPDATE = vdsetupdate,
                   }).ToList());

            return mlist;
        }
        

        private List<SwitchInSwitchOutISINVerifyUnverifyISINDetails> FillSwitchInSwitchOutISINVerifyUnverifyISINDetails(DbDataReader vReader)
        {


            if (!vReader.HasRows) return null;
            // camccode and nquantity go through the plain getters here. FillClientISINDetails in
            // SwitchInSwitchOutISINBLL reads them with TryGet and a column list instead.
            var mlist = (vReader
                   .Cast<DbDataRecord>()
                   .Select(dr => new SwitchInSwitchOutISINVerifyUnverifyISINDetails()
                   {
                       CISINCODEIN = ReaderHelper.GetString(dr, "cisincodein"),
                       CISINSHORTNAMEIN = ReaderHelper.GetString(dr, "cisinshortnamein"),
                       CQTYFLAG = ReaderHelper.GetString(dr, "cqtyflag"),
                       NQUANTITY = ReaderHelper.GetDouble(dr, "nquantity"),
                       NAMOUNT = ReaderHelper.GetDouble(dr, "namount"),
                       CAMCCODE = ReaderHelper.GetString(dr, "camccode"),
                       CISINCODEOUT = ReaderHelper.GetString(dr, "cisincodeout"),
                       CISINSHORTNAMEOUT = ReaderHelper.GetString(dr, "cisinshortnameout")
                   }).ToList());

            return mlist;
        }
    }
}
