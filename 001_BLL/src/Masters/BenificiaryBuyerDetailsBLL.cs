/*
 * Reads and uploads beneficiary buyer details for the current user. GetBoidBuyerhelpdata sends the
 * firm, client BO id and buyer BO id to BenificiaryBuyerDetailsDAL, maps the callback's rows to
 * BoidBuyerhelpSC objects and serializes them via a ListContainer. SaveBeneficiaryBuyersDtls
 * converts the file name with GenerateCSVFile, passes it with the firm number to the DAL and
 * returns the DAL's string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public class BenificiaryBuyerDetailsBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors / Destructors

        public BenificiaryBuyerDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructors / Destructors

        /// <summary>
        /// GetBoidBuyerhelpdata
        /// </summary>
        /// <param name="tnfirmnumber"></param>
        /// <param name="tcClientBoid"></param>
        /// <param name="tcBuyerBoid"></param>
        /// <returns></returns>
        public ServiceResponse GetBoidBuyerhelpdata(int tnfirmnumber, string tcClientBoid, string tcBuyerBoid)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = new ListContainer();

            List<BoidBuyerhelpSC> mBoidBuyerhelpSC = null;

            BelmeRa.DAL.Masters.BenificiaryBuyerDetailsDAL lBenificiaryBuyerDetailsDAL = new BelmeRa.DAL.Masters.BenificiaryBuyerDetailsDAL(CurrUserObj);

            // The list is filled only inside the callback; if no rows come back it stays null, and
            // a null collection is added below.
            lBenificiaryBuyerDetailsDAL.GetBoidBuyerhelpdata(tnfirmnumber, tcClientBoid, tcBuyerBoid, vReader =>
            {
                mBoidBuyerhelpSC = FillBoidBuyerhelpdata(vReader);
            });
            lListContainer.AddCollection(mBoidBuyerhelpSC);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }
        /// <summary>
        /// SaveBeneficiaryBuyersDtls
        /// </summary>
        /// <param name="tnfirmnumber"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public string SaveBeneficiaryBuyersDtls(int tnfirmnumber, string vFileName)
        {
            string lnResponse = string.Empty;
            // The parameter is reassigned to the generated name, so the DAL gets GenerateCSVFile's
            // result rather than the input name.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            lnResponse = new BelmeRa.DAL.Masters.BenificiaryBuyerDetailsDAL(CurrUserObj).SaveBeneficiaryBuyersDtls(tnfirmnumber, vFileName);
            return lnResponse;
        }

        /// <summary>
        /// FillBoidBuyerhelpdata
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        public static List<BoidBuyerhelpSC> FillBoidBuyerhelpdata(DbDataReader vDbDataReader)
        {
            List<BoidBuyerhelpSC> mBoidBuyerhelpSC = null;
            if (vDbDataReader.HasRows)
            {
                mBoidBuyerhelpSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BoidBuyerhelpSC
                {
                    NFIRMNUMBER= ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID= ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CBUYERBOID = ReaderHelper.GetString(dr, "CBUYERBOID"),
                    CBUYERBOTYPE = ReaderHelper.GetString(dr, "CBUYERBOTYPE"),
                    CBUYERPANEXMPTIONFLAG = ReaderHelper.GetString(dr, "CBUYERPANEXMPTIONFLAG"),
                    CBUYERPAN = ReaderHelper.GetString(dr, "CBUYERPAN"),
                    CUPLOADSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS")
                }).ToList();
                return mBoidBuyerhelpSC;
            }
            else
            {
                return null;
            }
        }

    }
}
