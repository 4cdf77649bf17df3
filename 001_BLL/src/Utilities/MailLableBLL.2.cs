/*
 * Builds mailing label data for the clients that match a parameter object. MailLableDAL returns a
 * DataSet holding a layout table named Paramdata and a client table named MainData. Each table is
 * mapped to its own list: MeasurementSC for label grid sizes and margins, and MailingLabelsSC for
 * client address data. Both lists are added, in that order, to a ListContainer that is serialized
 * into the ServiceResponse. Several label fields are built here by joining columns with fixed
 * text.
 */
using DAL;
using static DAL.DALBase;
using DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.Utilities
{
    public sealed class MailLableBLL
    {
        UserSC CurrUserObj { get; set; }
        public MailLableBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetClientData(MailingLabelsParamSC vMailingLabelsParamSC)
        {

            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<MeasurementSC> mMeasumentDetails = null;
            List<MailingLabelsSC> mMailingLabelsDetails = null;
            DataSet mDataSet = null;
            MailLableDAL mMailLableDAL = new MailLableDAL(CurrUserObj);
            mDataSet = mMailLableDAL.GetClientData(vMailingLabelsParamSC);
            // When the DataSet is null, or the table at index 1 has no rows, SendMessage is called
            // with a no-data text. The fill methods that follow look up tables by name, not by
            // position.
            if ((mDataSet == null) || (mDataSet.Tables[1].Rows.Count == 0))
            { DALException.SendMessage("No Data found for this criteria."); }
            mMeasumentDetails = fillMeasurementlist(mDataSet);
            mMailingLabelsDetails = fillMailingLabelsList(mDataSet);
            // The measurement list is added first and the labels list second, so anything reading
            // the container finds them in that order.
            mListContainer.Add(mMeasumentDetails);
            mListContainer.Add(mMailingLabelsDetails);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        private List<MeasurementSC> fillMeasurementlist(DataSet mDataSet)
        {
            List<MeasurementSC> mlistMeasurement = null;
            // Only an empty Tables collection returns null. Otherwise the Paramdata table is read
            // by name.
            if (mDataSet.Tables.Count == 0)
                return null;
            mlistMeasurement = (from DataRow dr in mDataSet.Tables["Paramdata"].Rows
                                select new MeasurementSC
                                {
                                    // Every layout value is read as an Int32: label columns and
                                    // rows, label width and height, and row and column margins.
                                    // CPRINTBOID is read as a string.
                                    CPRINTBOID = BLLConverter.GetString(dr, "CPRINTBOID"),
                                    NCOLMARGIN = BLLConverter.GetInt32(dr, "NCOLMARGIN"),
                                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                    NLABELCOLS = BLLConverter.GetInt32(dr, "NLABELCOLS"),
                                    NLABELHEIGHT = BLLConverter.GetInt32(dr, "NLABELHEIGHT"),
                                    NLABELROWS = BLLConverter.GetInt32(dr, "NLABELROWS"),
                                    NLABELWIDTH = BLLConverter.GetInt32(dr, "NLABELWIDTH"),
                                    NROWMARGIN = BLLConverter.GetInt32(dr, "NROWMARGIN"),
                                }).ToList();
            return mlistMeasurement;
        }
        private List<MailingLabelsSC> fillMailingLabelsList(DataSet mDataSet)
        {
            if (mDataSet.Tables.Count == 0)
                return null;
            // One MailingLabelsSC is built per MainData row. The raw address columns are kept as
            // they are, and the composed fields below are added beside them.
            List<MailingLabelsSC> mlistMailingLabels = (from DataRow dr in mDataSet.Tables["MainData"].Rows
                                                        select new MailingLabelsSC
                                                        {
                                                            CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                                            CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                            CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                            CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                            CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                                                            CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                            CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                            CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                                                            CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                            CCLIENTCITYPIN = (BLLConverter.GetString(dr, "CCLIENTCITY").Trim()) + " Pin. " + (BLLConverter.GetString(dr, "CCLIENTPINCODE")),
                                                            CCLIENTTELEPHONENO = "Tel. Phone : " + (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")),
                                                            CCLIENTSTATECOUNTRY = (BLLConverter.GetString(dr, "CCLIENTSTATE").Trim()) + " , " + (BLLConverter.GetString(dr, "CCLIENTCOUNTRY").Trim()),
                                                            CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                        }).ToList();
            return mlistMailingLabels;
        }
    }
}
