/*
 * Loads and saves unpledge verify and unverify data for the current user through
 * UnPledgeVerifyUnVerifyDAL. GetUnPledgeVerifyUnVerifyDetails reads one result set into a list and
 * serializes it through BLLCompressor. SaveUnPledgeVerifyUnVerifyDetails rewrites the parameter's
 * FileName with UploadFileBLL.GenerateCSVFile and then calls the DAL save.
 */
using BelmeRa.DAL;
using System.Collections.Generic; 
using System.Data; 
using BelmeRa.Model; 
using BelmeRa.Model.Transactions;
using System.Data.Common; 
using System.Linq;
using DAL.Transactions;
using static DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class UnPledgeVerifyUnVerifyBLL
    {
        #region Common part

        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public UnPledgeVerifyUnVerifyBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion


        public BelmeRa.Model.ServiceResponse GetUnPledgeVerifyUnVerifyDetails(BelmeRa.Model.Transactions.UnPledgeVerifyUnVerifySC vUnPledgeVerifyUnVerifySC)
        {

            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Starts as an empty list, so if the callback never runs the container holds an empty
            // list. If the callback runs on a reader with no rows, FillUnPledgeVerifyUnVerifySC
            // returns null and that null replaces the list.
            List<UnPledgeVerifyUnVerifySC> mUnPledgeVerifyUnVerifySC = new List<UnPledgeVerifyUnVerifySC>();

            new UnPledgeVerifyUnVerifyDAL(CurrUserObj).GetUnPledgeVerifyUnVerifyDetails(vUnPledgeVerifyUnVerifySC, (DbDataReader vReader) =>
            {
                string[] mColumns = vReader.GetColumnNames();

                mUnPledgeVerifyUnVerifySC = FillUnPledgeVerifyUnVerifySC(vReader);

            });


            mListContainer.AddCollection(new object[] { mUnPledgeVerifyUnVerifySC });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }


        public string SaveUnPledgeVerifyUnVerifyDetails(BelmeRa.Model.Transactions.UnPledgeVerifyUnVerifyParam vUnPledgeVerifyUnVerifyParam, string vUact)
        {
            string mServiceResponse = string.Empty;

            // FileName is overwritten on the caller's object before the DAL call, so the save uses
            // the generated name.
            vUnPledgeVerifyUnVerifyParam.FileName = UploadFileBLL.GenerateCSVFile(vUnPledgeVerifyUnVerifyParam.FileName);

            mServiceResponse = new UnPledgeVerifyUnVerifyDAL(CurrUserObj).SaveUnPledgeVerifyUnVerifyDetails(vUnPledgeVerifyUnVerifyParam, vUact);
            return mServiceResponse;
        }


        /// <summary>
        /// Private to this class, unlike the public Fill methods of the other transaction classes.
        /// </summary>
        private static List<UnPledgeVerifyUnVerifySC> FillUnPledgeVerifyUnVerifySC(DbDataReader vDbDataReader)
        {

            if (!vDbDataReader.HasRows) return null;

            string[] mColumns = vDbDataReader.GetColumnNames();


            // NFIRMNUMBER, NSERIALNO, CCHECKER and NINVOCATIONAMT are read through TryGet methods
            // with the column list; all other columns are read directly by name. NTRANSACTION is
            // filled from NSERIALNO, so a row with serial 7 gets 7 in both. NPLEDGESEQUENCENO is
            // read as Int32, and DTRANSACTIONDATE lands in TransactionDate.
            var mListUnpledgeVerifyUnVerify = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeVerifyUnVerifySC
            {
                NFIRMNUMBER = dr.TryGetInt32("NFIRMNUMBER", mColumns),
                NSERIALNO = dr.TryGetInt64("NSERIALNO", mColumns),
                NTRANSACTION = dr.TryGetInt64("NSERIALNO", mColumns),
                NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                NPLEDGESEQUENCENO = dr.GetInt32("NPLEDGESEQUENCENO"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                CSECURITYTYPE = dr.GetString("CSECURITYTYPE"),
                CPLEDGECODE = dr.GetString("CPLEDGECODE"),
                CPLEDGESUBCODE = dr.GetString("CPLEDGESUBCODE"),
                CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                NQUANTITY = dr.GetDouble("NQUANTITY"),
                NPLEDGEVALUE = dr.GetDouble("NPLEDGEVALUE"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                CMAKER = dr.GetString("CMAKER"),
                CPLEDGETYPE = dr.GetString("CPLEDGETYPE"),
                CPLEDGESUBTYPE = dr.GetString("CPLEDGESUBTYPE"),
                TransactionDate = dr.GetDateTime("DTRANSACTIONDATE"),
                CPLEDGEENAME = dr.GetString("CPLEDGEENAME"),
                CCHECKER = dr.TryGetString("CCHECKER", mColumns),
                ninvocationamt = dr.TryGetDouble("NINVOCATIONAMT", mColumns)
            }).ToList();

            return mListUnpledgeVerifyUnVerify;

        }

    }
}
