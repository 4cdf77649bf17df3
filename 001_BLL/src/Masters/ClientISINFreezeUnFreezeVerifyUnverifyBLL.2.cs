/*
 * Loads client ISIN freeze or unfreeze records for verification and saves the verify or unverify
 * decision. The actual database work is done by the matching DAL class. The load path gives the
 * DAL a reader callback that maps two result sets in order: first a client list, shaped by whether
 * the request is a freeze or an unfreeze, then per-ISIN detail rows. Both lists are packed into a
 * list container and serialized into the service response. The save path rewrites the request's
 * file name before calling the DAL.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using DAL.Masters;
using static BLL.BLLCompressor;
using static DAL.DALBase;

namespace BLL.Masters
{
    public sealed class ClientISINFreezeUnFreezeVerifyUnverifyBLL
    {
        /// <summary>
        /// User context set once in the constructor and handed to every DAL instance this class
        /// creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ClientISINFreezeUnFreezeVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }


		/// <summary>
		/// Returns a serialized container holding two entries, the client list and the ISIN detail
		/// list, in that order; either entry is null when its result set has no rows.
		/// </summary>
		public ServiceResponse GetClientISINFreezeUnFreezeVerifyUnverify(ClientISINFreezeUnFreezeVerifyUnverifyParam vClientISINFreezeUnFreezeVerifyUnverifyParam)
		{
			ServiceResponse mServiceResult = null;
			ListContainer mListContainer = new ListContainer();
			List<ClientISINFreezeUnFreezeVerifyUnverifySC> mClientISINFreezeUnFreezeVerifyUnverifySC = null;
			List<FreezeClientISINDetailsSC> mFreezeClientISINDetailsSC = null;
			ClientISINFreezeUnFreezeVerifyUnverifyDAL mClientISINFreezeUnFreezeVerifyUnverifyDAL = new ClientISINFreezeUnFreezeVerifyUnverifyDAL(CurrUserObj);
			// The callback runs against the DAL's open reader, so both lists are filled inside it
			// and are only read after the DAL call returns.
			mClientISINFreezeUnFreezeVerifyUnverifyDAL.GetClientISINFreezeUnFreezeVerifyUnverify(vClientISINFreezeUnFreezeVerifyUnverifyParam, new BorrowReader((vReader) =>
			{
                // Only the exact value "F" selects the freeze mapping; any other value, null
                // included, takes the unfreeze mapping, which reads DUNFREEZEDATE instead of
                // DFREEZEINITDATE.
                if (vClientISINFreezeUnFreezeVerifyUnverifyParam.COPTION == "F")
                {
				    mClientISINFreezeUnFreezeVerifyUnverifySC = FillISINFreezeVerifyUnverifySC(vReader);
                }
                else
                {
                    mClientISINFreezeUnFreezeVerifyUnverifySC = FillISINUnFreezeVerifyUnverifySC(vReader);
                }
				// Moves the reader to the second result set; the detail mapping below depends on
				// it, since the first set has already been fully read by the mapper above.
				vReader.NextResult();
                mFreezeClientISINDetailsSC = FillFreezeClientISINDetailsSC(vReader);
			}));
		
			// Consumers must rely on this position order: index 0 holds the client rows and index
			// 1 the ISIN details.
			mListContainer.AddCollection(new object[] { mClientISINFreezeUnFreezeVerifyUnverifySC, mFreezeClientISINDetailsSC });
			mServiceResult = Serialize(ref mListContainer);
			return mServiceResult;
		}

        public string SaveClientISINFreezeUnFreezeVerifyUnverify(ClientISINFreezeUnFreezeVerifyUnverifyParam vClientISINFreezeUnFreezeVerifyUnverifyParam,string vIUACT)
		{
			string mResult = string.Empty;
           	// The incoming file name is replaced by the value GenerateCSVFile returns, so the DAL
           	// receives that result rather than the caller's original name.
           	vClientISINFreezeUnFreezeVerifyUnverifyParam.FileName=UploadFileBLL.GenerateCSVFile(vClientISINFreezeUnFreezeVerifyUnverifyParam.FileName);
            mResult= new ClientISINFreezeUnFreezeVerifyUnverifyDAL(CurrUserObj).SaveClientISINFreezeUnFreezeVerifyUnverify(vClientISINFreezeUnFreezeVerifyUnverifyParam, vIUACT);
			return mResult;
		}
		/// <summary>
		/// Maps each row of the freeze client result set. It returns null rather than an empty list
		/// when there are no rows.
		/// </summary>
		private static List<ClientISINFreezeUnFreezeVerifyUnverifySC> FillISINFreezeVerifyUnverifySC(DbDataReader vDbDataReader)
            {
                if (!vDbDataReader.HasRows) return null;
                // The column list lets TryGetString read CCHECKER only when that column is present
                // in this result set.
                string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

                return (from DbDataRecord dr in vDbDataReader
                    select new ClientISINFreezeUnFreezeVerifyUnverifySC()
                    {
                        // The property and column names differ: CSHFIRSTNAME and CTHFIRSTNAME come
                        // from CSHNAME and CTHNAME, and CMAKER comes from COPERATOR.
                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                        CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
						DFREEZEINITDATE = ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE"),
                        CSHFIRSTNAME = ReaderHelper.GetString(dr, "CSHNAME"),
                        CTHFIRSTNAME = ReaderHelper.GetString(dr, "CTHNAME"),
						CMAKER=ReaderHelper.GetString(dr,"COPERATOR"),
						CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns)
                    }).ToList();
            }
		/// <summary>
		/// Maps the per-ISIN detail rows. Both dates are nullable here, and DFREEZEDATE is filled
		/// from the DFREEZEINITDATE column.
		/// </summary>
		private static List<FreezeClientISINDetailsSC> FillFreezeClientISINDetailsSC(DbDataReader vDbDataReader)
            {
                if (!vDbDataReader.HasRows) return null;
                string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

                return (from DbDataRecord dr in vDbDataReader
                    select new FreezeClientISINDetailsSC()
                    {
                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                        NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                        DUNFREEZEDATE = ReaderHelper.GetNullableDateTime(dr, "DUNFREEZEDATE"),
						DFREEZEDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEINITDATE"),                       
                    }).ToList();
            } 
		/// <summary>
		/// Same shape as the freeze mapping, but it reads DUNFREEZEDATE as a required date and does
		/// not fill DFREEZEINITDATE.
		/// </summary>
		private static List<ClientISINFreezeUnFreezeVerifyUnverifySC> FillISINUnFreezeVerifyUnverifySC(DbDataReader vDbDataReader)
            {
                if (!vDbDataReader.HasRows) return null;
                string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

                return (from DbDataRecord dr in vDbDataReader
                    select new ClientISINFreezeUnFreezeVerifyUnverifySC()
                    {
                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                        CSHFIRSTNAME = ReaderHelper.GetString(dr, "CSHNAME"),
                        CTHFIRSTNAME = ReaderHelper.GetString(dr, "CTHNAME"),
						CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
						DUNFREEZEDATE = ReaderHelper.GetDateTime(dr,"DUNFREEZEDATE"),
						CMAKER=ReaderHelper.GetString(dr,"COPERATOR"),
						CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns)
                    }).ToList();
            }
    }
}
