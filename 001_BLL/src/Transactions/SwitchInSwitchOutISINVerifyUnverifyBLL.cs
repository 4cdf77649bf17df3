/*
 * Supports the maker-checker step for switch requests: it lists requests set up on a date for
 * verification, or fetches the security rows of one request, and saves the verify or unverify
 * decision. The fetch method chooses its mode by the reference number: empty means listing from
 * the first result set, non-empty means skipping to the second result set for security rows. Both
 * modes put the request list and the security row list into one ListContainer, in that order,
 * before compressing it.
 */
#region NameSpaces
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using DAL;
using DAL.DALBase;

using BelmeRa;
using Model;
using Model.Authentication;
using Model.Transactions;
using BelmeRa.DAL.Transactions;
#endregion

namespace BLL.Transactions
{
    /// <summary>
    /// Keeps only the current user; each call builds its own SwitchInSwitchOutISINVerifyUnverifyDAL
    /// from it.
    /// </summary>
    public sealed class SwitchInSwitchOutISINVerifyUnverifyBLL
    {

        private UserSC CurrUserObj { get; set; }

        #region Constructor
        public SwitchInSwitchOutISINVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        public ServiceResponse GetSwitchInVerifyUnverfyDetails(Int32 vnfirmnumber, DateTime vdsetupdate, String vcoption, String vswitchinrefno)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            SwitchInSwitchOutISINVerifyUnverifyDAL SwitchInSwitchOutISINVerifyUnverifyDAL = new SwitchInSwitchOutISINVerifyUnverifyDAL(CurrUserObj);
            List<SwitchInSwitchOutISINVerifyUnverifySC> switchinswitchoutisinverifyunverifysc = null;
            List<SwitchInSwitchOutISINVerifyUnverifyISINDetails> mlist = null;
            SwitchInSwitchOutISINVerifyUnverifyDAL.GetSwitchInVerifyUnverfyDetails(vnfirmnumber, vdsetupdate, vcoption, vswitchinrefno, Reader =>
            {
                // Null and empty reference numbers both select listing mode; only one branch runs
                // per callback, so the other list stays null and is still added to the container
                // in its place.
                if (String.IsNullOrEmpty(vswitchinrefno))
                {
                    switchinswitchoutisinverifyunverifysc = FillSwitchInSwitchOutISINVerifyUnverifySC(Reader, vdsetupdate);
                }
                else
                {
                    // In detail mode the first result set is passed over unread and the security
                    // rows come from the second.
                    Reader.NextResult();
                    mlist = FillSwitchInSwitchOutISINVerifyUnverifyISINDetails(Reader);
                }
            });

            // Only listing mode treats an empty result as an error; in detail mode an empty second
            // result set just leaves the row list null.
            if (String.IsNullOrEmpty(vswitchinrefno) && switchinswitchoutisinverifyunverifysc == null)
                DALException.SendMessage("No Data Found.");

            // The request list goes in before the row list, so the client can read by position
            // whichever mode ran.
            mListContainer.AddCollection(switchinswitchoutisinverifyunverifysc, mlist);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public String SaveSwitchInVerifyUnverfyDetails(SwitchInSwitchOutISINVerifyUnverifyParam vSwitchInSwitchOutISINVerifyUnverifyParam)
        {
            String mServiceResponse = null;
            // As in the other save paths, the file name is swapped for the result of
            // UploadFileBLL.GenerateCSVFile, changing the caller's parameter object before the DAL
            // save.
            vSwitchInSwitchOutISINVerifyUnverifyParam.CFILENAME = UploadFileBLL.GenerateCSVFile(vSwitchInSwitchOutISINVerifyUnverifyParam.CFILENAME);
            SwitchInSwitchOutISINVerifyUnverifyDAL SwitchInSwitchOutISINVerifyUnverifyDAL = new SwitchInSwitchOutISINVerifyUnverifyDAL(CurrUserObj);
            mServiceResponse = SwitchInSwitchOutISINVerifyUnverifyDAL.SaveSwitchInVerifyUnverfyDetails(vSwitchInSwitchOutISINVerifyUnverifyParam);

            return mServiceResponse;
        }

        /// <summary>
        /// DSETUPDATE is not read from the row but stamped with the setup date the caller asked
        /// for, so every request in the list carries that same date; returns null when no rows
        /// exist.
        /// </summary>
        private List<SwitchInSwitchOutISINVerifyUnverifySC> FillSwitchInSwitchOutISINVerifyUnverifySC(DbDataReader vReader, DateTime vdsetupdate)
        {
            List<SwitchInSwitchOutISINVerifyUnverifySC> mlist;
            if (!vReader.HasRows) return null;

            mlist = (from dr in vReader.Cast<DbDataRecord>()
                     select new SwitchInSwitchOutISINVerifyUnverifySC
                     {
                         CSWITCHINREFNO = ReaderHelper.GetString(dr, "cswrefnumber"),
                         CCLIENTID = ReaderHelper.GetString(dr, "cclientboid"),
                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                         CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                         CSECONDHOLDER = ReaderHelper.GetString(dr, "cshname"),
                         CTHIRDHOLDER = ReaderHelper.GetString(dr, "cthname"),
                         CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                         CCHECKER = ReaderHelper.GetString(dr, "cchecker"),
                         DSETUPDATE = vdsetupdate
                     }).ToList<SwitchInSwitchOutISINVerifyUnverifySC>();

            return mlist;
        }

        /// <summary>
        /// All eight columns, including camccode and nquantity, are read with plain getters, unlike
        /// the holdings mapping in SwitchInSwitchOutISINBLL which uses TryGet for those two;
        /// returns null on an empty set.
        /// </summary>
        private List<SwitchInSwitchOutISINVerifyUnverifyISINDetails> FillSwitchInSwitchOutISINVerifyUnverifyISINDetails(DbDataReader vReader)
        {
            if (!vReader.HasRows) return null;
            List<SwitchInSwitchOutISINVerifyUnverifyISINDetails> mlist = (from dr in vReader.Cast<DbDataRecord>()
                                                                          select new SwitchInSwitchOutISINVerifyUnverifyISINDetails
                     {
                         CISINCODEIN = ReaderHelper.GetString(dr, "cisincodein"),
                         CISINSHORTNAMEIN = ReaderHelper.GetString(dr, "cisinshortnamein"),
                         CQTYFLAG = ReaderHelper.GetString(dr, "cqtyflag"),
                         NQUANTITY = ReaderHelper.GetDouble(dr, "nquantity"),
                         NAMOUNT = ReaderHelper.GetDouble(dr, "namount"),
                         CAMCCODE = ReaderHelper.GetString(dr, "camccode"),
                         CISINCODEOUT = ReaderHelper.GetString(dr, "cisincodeout"),
                         CISINSHORTNAMEOUT = ReaderHelper.GetString(dr, "cisinshortnameout")
                     }).ToList<SwitchInSwitchOutISINVerifyUnverifyISINDetails>();

            return mlist;
        }
    }
}
