/*
 * Loads pledge rows for the verify and unverify screens and saves verification results.
 * GetPledgeVerifyUnverifyDetails hands a reader callback to PledgeVerifyUnVerifyDAL, picks a row
 * mapper by WindowType inside that callback, and wraps the resulting list in a ListContainer that
 * goes through BLLCompressor.Serialize. Each mapper turns every DbDataRecord into a
 * PledgeVerifyUnVerifySC and returns null when the result set has no rows, which the caller treats
 * as no data. Saving first replaces the parameter's FileName with the result of
 * UploadFileBLL.GenerateCSVFile and then passes that updated parameter to the DAL save. Both
 * operations build their DAL from the user object given to the constructor.
 */
using System.Collections.Generic;
using System.Data.Common;
using DAL.Transactions;
using Model;
using Model.Authentication;

using DAL.DALBase;
using Model.Transactions;
using System.Linq;
using Model.Reports;
using Model.Maintainence;

namespace BLL.Transactions
{
    public sealed class PledgeVerifyUnVerifyBLL
    {

        /// <summary>
        /// Set once in the constructor and handed to every PledgeVerifyUnVerifyDAL this class
        /// creates, so loads and saves run for the same user.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public PledgeVerifyUnVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// The DAL owns the reader and calls the lambda with it, so all row mapping happens while
        /// the reader is open. The caller gets back only the serialized container holding the one
        /// list.
        /// </summary>
        public ServiceResponse GetPledgeVerifyUnverifyDetails(PledgeVerifyUnVerifyParam vPledgeVerifyUnVerifyParam)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = null;
            //Varibale Declare
            List<PledgeVerifyUnVerifySC> mPledgeVerifyUnVerifySC = null;
            // The list starts empty rather than null. If the DAL never invokes the callback, an
            // empty list reaches the container and the no-data check below does not fire.
            vListContainer = new ListContainer();

            mPledgeVerifyUnVerifySC = new List<PledgeVerifyUnVerifySC>();

            //Call of Method
            PledgeVerifyUnVerifyDAL vPledgeVerifyUnVerifyDAL = new PledgeVerifyUnVerifyDAL(CurrUserObj);
            vPledgeVerifyUnVerifyDAL.GetPledgeVerifyUnverifyDetails(vPledgeVerifyUnVerifyParam,
                                                                        vReader =>
                                                                            {
                                                                                
                                                                                // The comparison is exact and case-sensitive, so
                                                                                // only "Pending" and "Pending Accept" get the
                                                                                // pending mapper. That mapper leaves out CVERIFY and
                                                                                // the pledgee name. Any other value, including null,
                                                                                // goes to the full mapper.
                                                                                if (vPledgeVerifyUnVerifyParam.WindowType == "Pending" || vPledgeVerifyUnVerifyParam.WindowType == "Pending Accept")
                                                                                {
                                                                                    mPledgeVerifyUnVerifySC = FillPendingPledgeVerifyUnVerifySC(vReader);
                                                                                }
                                                                                else
                                                                                {
                                                                                    mPledgeVerifyUnVerifySC = FillPledgeVerifyUnVerifySC(vReader, vPledgeVerifyUnVerifyParam.WindowType);
                                                                                }
                                                                                
                                                                                
                                                                            }
                                                                        );

            


            // The list can only be null here when the chosen mapper saw a result set without rows.
            if (mPledgeVerifyUnVerifySC == null)
                DAL.DALException.SendMessage("No data Found");

            //Add The Details to container
            vListContainer.AddCollection(mPledgeVerifyUnVerifySC);

          

            //Compress Service Response Before Transfer to Client
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Mapper for the non-pending windows. Unlike the public overload, it also reads
        /// NFIRMNUMBER, CCHECKER, CINTERNALSLIPNO and NPLEDGESEQUENCENO through the TryGet helpers,
        /// and it reads NTRANSACTION with GetInt32 instead of GetInt64.
        /// </summary>
        private static List<PledgeVerifyUnVerifySC> FillPledgeVerifyUnVerifySC(DbDataReader vDbDataReader, string p)
        {
            List<PledgeVerifyUnVerifySC> mPledgeVerifyUnVerifySC = null;
            if (!vDbDataReader.HasRows) { return null; }
            // Column names are read once before the rows are walked, so each TryGet call can check
            // the optional columns against this array instead of against the reader.
            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // Cast enumerates the reader forward-only, and ToList forces every row to be read now,
            // before the DAL closes the reader. The pledgee name joins three columns with no
            // separator: "AB", "CD" and "" give "ABCD".
            mPledgeVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PledgeVerifyUnVerifySC
            {
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER",columns),
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CVERIFY = ReaderHelper.GetString(dr, "CVERIFY"),
                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER",columns),
                CINTERNALSLIPNO = ReaderHelper.TryGetString(dr, "CINTERNALSLIPNO", columns),
                NPLEDGESEQUENCENO = ReaderHelper.TryGetInt64(dr, "NPLEDGESEQUENCENO", columns),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME1") + ReaderHelper.GetString(dr, "CPLEDGEENAME2") + ReaderHelper.GetString(dr, "CNAME")
            }).ToList();


            return mPledgeVerifyUnVerifySC;
        }

        /// <summary>
        /// The parameter object is changed in place, so after the call the caller's FileName holds
        /// the generated CSV name rather than the one it passed in. The DAL's string result is
        /// returned unchanged.
        /// </summary>
        public string SavePledgeVerifyUnverifySDetails(PledgeVerifyUnVerifyParam vPledgeVerifyUnVerifyParam,string vUact)
        {
            string vResult = string.Empty;
            // This must run before the DAL save, because the DAL receives the parameter carrying
            // the generated file name.
            vPledgeVerifyUnVerifyParam.FileName = UploadFileBLL.GenerateCSVFile(vPledgeVerifyUnVerifyParam.FileName);
            PledgeVerifyUnVerifyDAL vPledgeVerifyUnVerifyDAL = new PledgeVerifyUnVerifyDAL(CurrUserObj);
            vResult = vPledgeVerifyUnVerifyDAL.SavePledgeVerifyUnverifySDetails(vPledgeVerifyUnVerifyParam, vUact);
            return vResult;
        }

        /// <summary>
        /// Public overload with the same null-on-empty rule. It has no column-name lookup, so every
        /// field it reads must be present in the result set.
        /// </summary>
        public static List<PledgeVerifyUnVerifySC> FillPledgeVerifyUnVerifySC(DbDataReader vDbDataReader)
        {
            List<PledgeVerifyUnVerifySC> mPledgeVerifyUnVerifySC = null;
            if (!vDbDataReader.HasRows) { return null; }

            mPledgeVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PledgeVerifyUnVerifySC
            {
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                NTRANSACTION = ReaderHelper.GetInt64(dr, "NTRANSACTION"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CVERIFY = ReaderHelper.GetString(dr, "CVERIFY"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME1") + ReaderHelper.GetString(dr, "CPLEDGEENAME2") + ReaderHelper.GetString(dr, "CNAME")
            }).ToList();


            return mPledgeVerifyUnVerifySC;
        }


        /// <summary>
        /// Mapper for the pending windows. It fills the shared pledge fields but leaves CVERIFY,
        /// CPLEDGEENAME and the checker and slip fields at their defaults.
        /// </summary>
        public static List<PledgeVerifyUnVerifySC> FillPendingPledgeVerifyUnVerifySC(DbDataReader vDbDataReader)
        {
            List<PledgeVerifyUnVerifySC> mPledgeVerifyUnVerifySC = null;
            if (!vDbDataReader.HasRows) { return null; }

            mPledgeVerifyUnVerifySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new PledgeVerifyUnVerifySC
            {
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                NTRANSACTION = ReaderHelper.GetInt64(dr, "NTRANSACTION"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME")
            }).ToList();


            return mPledgeVerifyUnVerifySC;
        }

    }

}
