/*
 * Lists rejection and remark details of dematerialisation requests for a firm and saves them from
 * an uploaded file. The DAL runs the query and passes its reader to a callback, where
 * FillDematRejectRemark maps the rows. BLLCompressor then serializes the result into a
 * ServiceResponse. Saving converts the upload name with UploadFileBLL.GenerateCSVFile first and
 * returns the DAL's string unchanged. The user object from the constructor is the only state and
 * is handed to every DAL created.
 */
using System.Collections.Generic;

using System.Linq;
using System.Web;
using System.Transactions;
using DAL.Transactions;
using DAL;
using Model;
using Model.Transactions;
using Model.ReportFilter;
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using System.Text;

// Description          : This is DematRejectRemark BLL class
// Description          : Files FDMT03C
namespace BLL.Transactions
{
    #region "DematRejectRemark BLL Class"
    public sealed class DematRejectRemarkBLL
    {
        #region " Constructors "
        private Model.Authentication.UserSC CurrUserObj
        {
            get; set;
        }

        public DematRejectRemarkBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;

        }

        #endregion

        #region " Dematerialization Reject/Remark"

        /// <summary>
        /// vlcOption reaches the DAL unchanged and is not inspected here. A result with no rows
        /// makes the fill return null and raises the No Data Found message; if the callback never
        /// runs, the empty list is sent instead.
        /// </summary>
        public Model.ServiceResponse GetDematRejectRemarkDetails(int vFirmnumber, string vlcOption)
        {
            Model.ServiceResponse lServiceResponse = null;

            Model.ListContainer lServiceContainer = null;
            List<Model.Transactions.DematRejectRemarkSC> mDematRejectRemarkList = null;
            lServiceResponse = null;

            lServiceContainer = new Model.ListContainer();
            
            mDematRejectRemarkList = new List<Model.Transactions.DematRejectRemarkSC>();
            new DematRejectRemarkDAL(this.CurrUserObj).GetDematRejectRemarkDetails(vFirmnumber, vlcOption, (vReader) =>
            {
                mDematRejectRemarkList = FillDematRejectRemark(vReader);
            });
            if (mDematRejectRemarkList == null) DAL.DALException.SendMessage("No Data Found");
            // Adds the list directly with Add, whereas the other demat list methods wrap theirs in
            // a one-element array for AddCollection.
            lServiceContainer.Add(mDematRejectRemarkList);

            {
                lServiceResponse = BLLCompressor.Serialize(ref lServiceContainer);
            }
            return lServiceResponse;
        }

        public string SaveDematRejectRemarkDetails(int vFirmnumber, string vFileName, string vOption)
        {
            string resultXML = null;
            // The upload name is replaced with the generated CSV name before the DAL call; vOption
            // passes through untouched.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            resultXML = new DematRejectRemarkDAL(this.CurrUserObj).SaveDematRejectRemarkDetails(vFirmnumber, vFileName, vOption);
            return resultXML;
        }
        #endregion

         #region " Methods "

        /// <summary>
        /// Returns null, not an empty list, when the reader has no rows. Several properties take
        /// differently named columns: NDRNNUMBER from ndematrequestnumber, DSETUPDATE from
        /// ddrnsetupdate, NNOOFCERT from nnoofcertificates, NDEMATREJQTY from ndematrejectedqty.
        /// Every value goes through a string or nullable getter.
        /// </summary>
        private static List<Model.Transactions.DematRejectRemarkSC> FillDematRejectRemark(DbDataReader vDbDataReader)
        {
            List<Model.Transactions.DematRejectRemarkSC> mDematRejectRemarkList = null;
            if (!(vDbDataReader.HasRows)) return null;
            mDematRejectRemarkList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                       select new Model.Transactions.DematRejectRemarkSC
                                       {
                                          CDRFNUMBER= ReaderHelper.GetString(dr, "cdrfnumber"),
                                           NDRNNUMBER=ReaderHelper.GetNullableInt32(dr,"ndematrequestnumber"),
                                           DSETUPDATE=ReaderHelper.GetNullableDateTime(dr, "ddrnsetupdate"),
                                           CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                           CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                           CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                           CISINSHORTNAME=ReaderHelper.GetString(dr,"cisinshortname"),
                                           NNOOFCERT=ReaderHelper.GetNullableInt32(dr,"nnoofcertificates"),
                                           NDEMATREQQTY=ReaderHelper.GetNullableDouble(dr,"ndematreqqty"),
                                           NDEMATREJQTY=ReaderHelper.GetNullableDouble(dr,"ndematrejectedqty"),
                                           NREJECTIONCODE=ReaderHelper.GetNullableInt32(dr,"nrejectioncode"),
                                           CREJECTIONREASON=ReaderHelper.GetString(dr,"crejectionreason"),
                                           CREMARKS=ReaderHelper.GetString(dr,"cremarks"),
                                           DREJREMARKDATE=ReaderHelper.GetNullableDateTime(dr,"drejremarkdate"),
                                       }).ToList();
            return mDematRejectRemarkList;
        }

        #endregion
    }
    #endregion
}
