/*
 * Supports courier document tracking. It loads the pick lists for document ids and POD statuses,
 * saves courier document details, and loads one lot's documents together with that lot's header.
 * Each method builds its own CourierDocDetailsDAL from the stored user. The lot load takes its
 * parameter by reference. The DAL reports a validation text through a ref string, and a failure is
 * raised with the returned lot numbers appended. On success, the first row's header values are
 * written back into the caller's parameter, which is also packed into the response after the
 * document list.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using DAL.Transactions;
using Model.Authentication;
using Model.Transactions;

namespace BLL.Transactions
{
    public sealed class CourierDocDetailsBLL
    {
        private UserSC CurrUserObj { get; set; }

        public CourierDocDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetListForDoucumentIdPodStatus(int vFirmNumber)
        {
            ServiceResponse mServiceResponse = null;
            DataSet mDataSet = null;

            ListContainer mListContainer = null;

            {
                CourierDocDetailsDAL mCourierDocDetailsDAL = new CourierDocDetailsDAL(CurrUserObj);

                mDataSet = mCourierDocDetailsDAL.GetListForDoucumentIdPodStatus(vFirmNumber);

                mListContainer = new ListContainer();

                // This check comes before either named table is read, because both pick lists
                // index into the DataSet by table name.
                if (mDataSet == null)
                    DAL.DALException.SendMessage("No Data Found");

                Model.ComboBoxSource mComboBoxSource = new Model.ComboBoxSource();

                // Built from the description and code columns of the table named TblPodStatus. The
                // POD status list is added to the container before the document-id list built next
                // from TblDocId.
                mComboBoxSource = mDataSet.Tables["TblPodStatus"].FillComboBoxSource("cPodStatusdesc", "nPodStatus");

                mListContainer.Add(mComboBoxSource);

                mComboBoxSource = mDataSet.Tables["TblDocId"].FillComboBoxSource("CDOCUMENTDESC", "NDOCUMENTCODE");

                mListContainer.Add(mComboBoxSource);

                mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            }
            return mServiceResponse;
        }


        public string SavecourierDocdetails(CourierDocDetailsParamSC vCourierDocDetailsParamSC, string vUact)
        {
            string mResult = string.Empty;

            // The file name is replaced first because the DAL reads it from this same parameter.
            vCourierDocDetailsParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vCourierDocDetailsParamSC.CFILENAME);
          
            mResult = new CourierDocDetailsDAL(CurrUserObj).savecourierDocdetails(vCourierDocDetailsParamSC, vUact);
       
            return mResult;
        }


        public ServiceResponse GetDataCourierDetails(ref CourierDocDetailsParamSC vCourierDocDetailsParamSC)
        {
            string mValidationResult = string.Empty;
            string mValidation = string.Empty;
            ServiceResponse mServiceResponse = null;
            List<CourierDocDetailsSC> mCourierDetailsSCList = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = null;

            {
                CourierDocDetailsDAL mCourierDocDetailsDAL = new CourierDocDetailsDAL(CurrUserObj);

                mDataTable = mCourierDocDetailsDAL.GetDataCourierDetails(vCourierDocDetailsParamSC, ref mValidationResult);

                mListContainer = new ListContainer();


                // Only the exact, case-sensitive text Ok counts as success. Any other text becomes
                // the message, followed by a newline and the nLotNo of every returned row joined
                // with a comma and space. For example, the text Invalid with rows for lots 101 and
                // 102 gives Invalid, a newline, then 101, 102.
                if (mValidationResult != "Ok")
                {
                    string errorMessage = string.Join(", ", mDataTable.AsEnumerable().Select(x => x["nLotNo"].ToString()).ToArray());
                    Model.Helper.ManualException.Throw(mValidationResult + "\n" + errorMessage);
                }
                else {
                    if (mDataTable != null && mDataTable.Rows.Count > 0)
                    {
                        mCourierDetailsSCList = fillCourierDocDetailsList(mDataTable);
                        // Only the first row supplies the header. Its courier code and name are
                        // stored as CFROMCODE and CFROMDESC. With no rows, the parameter keeps the
                        // caller's values and the list stays null.
                        DataRow dr = mDataTable.Rows[0];
                        vCourierDocDetailsParamSC.DENTRYDATE = dr.GetDateTime("DENTRYDATE");
                        vCourierDocDetailsParamSC.CFROMCODE = dr.GetString("CCOURIERCODE");
                        vCourierDocDetailsParamSC.nlotno = dr.GetInt64("NLOTNO");
                        vCourierDocDetailsParamSC.CFROMDESC = dr.GetString("CCOURIERNAME");
                        vCourierDocDetailsParamSC.CINOUTFLAG = dr.GetString("CINOUTFLAG");


                    }
                }
                // The list goes in first and the parameter second. The parameter reaches the
                // caller both through the ref argument and inside the response, which is produced
                // by the container's own Serialize.
                mListContainer.Add(mCourierDetailsSCList);
                mListContainer.Add(vCourierDocDetailsParamSC);
                mServiceResponse = mListContainer.Serialize();         
            }
            return mServiceResponse;
        }

        #region Internal Methods

        /// <summary>
        /// Returns null for an empty table; GetDataCourierDetails calls it only when the table has
        /// rows.
        /// </summary>
        private List<CourierDocDetailsSC> fillCourierDocDetailsList(DataTable mDataTable)
        {
            List<CourierDocDetailsSC> mDocDetails = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            else
            {
                // CDOCUMENTDESC and CPODSTATUSDESC are filled from the NDOCUMENTCODE and
                // NPODSTATUS columns, read as strings. The POD status date and POD date are
                // nullable, so empty cells stay null.
                mDocDetails = mDataTable.Rows.Cast<DataRow>().Select(dr => new CourierDocDetailsSC
                {
                    CDOCUMENTDESC = dr.GetString("NDOCUMENTCODE"),
                    CPODCODE = dr.GetString("CPODCODE"),
                    DSTATUSDATE = dr.GetNullableDateTime("DPODSTATUSDATE"),
                    CREMARK = dr.GetString("CREMARK"),
                    CSEARCHKEY = dr.GetString("CSEARCHKEY"),
                    CPODSTATUSDESC = dr.GetString("NPODSTATUS"),
                    CSTATUSREMARK = dr.GetString("CPODSTATUSREMARK"),
                    CTYPE = dr.GetString("CTYPE"),
                    CTYPEID = dr.GetString("CTYPEID"),
                    DPODDATE = dr.GetNullableDateTime("DPODDATE"),

                }).ToList();
                return mDocDetails;
            }
        }

        #endregion Internal Methods

        

    }
}
