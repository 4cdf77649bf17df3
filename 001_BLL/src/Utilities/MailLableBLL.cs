/*
 * Builds mailing label data for clients selected by a MailingLabelsParamSC. MailLableDAL returns a
 * DataSet with a page-layout table named Paramdata and a client address table named MainData. Each
 * table is mapped to its own list, and both lists are added to a ListContainer, layout first and
 * labels second, then compressed. When the set is null or its second table is empty,
 * DALException.SendMessage is called with a "no data" message before any mapping starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using BLL.Utilities;
using DAL.Utilities;
using Model.Authentication;
using System.Data;
using Model.Utilities;

namespace BLL.Utilities
{
    public sealed class MailLableBLL
    {
        #region Properties

        /// <summary>
        /// The user context for the MailLableDAL created on each request.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public MailLableBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse GetClientData(MailingLabelsParamSC vMailingLabelsParamSC)
        {
            ServiceResponse serviceResponse = null;
            ListContainer listContainer = new ListContainer();
            List<MeasurementSC> measurementSCList = null;
            List<MailingLabelsSC> mailingLabelsSCList = null;

            DataSet mDataSet = null;
            MailLableDAL objMailLableDAL = new MailLableDAL(CurrUserObj);
            mDataSet = objMailLableDAL.GetClientData(vMailingLabelsParamSC);

            // The null test comes first, so Tables[1] is read only when a set exists. The check
            // needs at least two tables, and it tests by index while the fill methods look tables
            // up by name.
            if (mDataSet == null || mDataSet.Tables[1].Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            measurementSCList = fillMeasurementlist(mDataSet);
            mailingLabelsSCList = fillMailingLabelsList(mDataSet);
            // Add is used here, not AddCollection, so the measurement list sits at index 0 and the
            // label list at index 1.
            listContainer.Add(measurementSCList);
            listContainer.Add(mailingLabelsSCList);

            serviceResponse = BLLCompressor.Serialize<ListContainer>(ref listContainer);
            return serviceResponse;
        }

        /// <summary>
        /// Maps the Paramdata rows into label layout values: label rows, columns, height, width,
        /// row and column margins, and CPRINTBOID. A set with no tables yields null.
        /// </summary>
        List<MeasurementSC> fillMeasurementlist(DataSet mDataSet)
        {
            List<MeasurementSC> measurementSCList = null;

            if (mDataSet.Tables.Count == 0)
                return null;

            // Looks the table up by name, so a set that has tables but none named Paramdata will
            // not reach this mapping.
            measurementSCList = (from dr in mDataSet.Tables["Paramdata"].Rows.Cast<DataRow>() select new MeasurementSC { CPRINTBOID = BLLConverter.GetString(dr, "CPRINTBOID"), NCOLMARGIN = BLLConverter.GetInt32(dr, "NCOLMARGIN"), NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"), NLABELCOLS = BLLConverter.GetInt32(dr, "NLABELCOLS"), NLABELHEIGHT = BLLConverter.GetInt32(dr, "NLABELHEIGHT"), NLABELROWS = BLLConverter.GetInt32(dr, "NLABELROWS"), NLABELWIDTH = BLLConverter.GetInt32(dr, "NLABELWIDTH"), NROWMARGIN = BLLConverter.GetInt32(dr, "NROWMARGIN") }).ToList();
            return measurementSCList;
        }

        /// <summary>
        /// Maps each MainData row to one label; a set with no tables gives null.
        /// </summary>
        List<MailingLabelsSC> fillMailingLabelsList(DataSet mDataSet)
        {
            if (mDataSet.Tables.Count == 0)
                return null;

            return (from dr in mDataSet.Tables["MainData"].Rows.Cast<DataRow>()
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
                        CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + " Pin. " + BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                        CCLIENTTELEPHONENO = "Tel. Phone : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                        CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATE").Trim() + " , " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY").Trim(),
                        CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS")
                    }).ToList();
        }
    }
}
