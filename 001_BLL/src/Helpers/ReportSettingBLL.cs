/*
 * Business-layer entry for stored report templates: each public method builds a ReportSettingDAL
 * with the user held since construction, then calls one DAL operation. The read methods map the
 * returned DataTable into model lists, wrap them in a ListContainer and serialize it through
 * BLLCompressor.Serialize into the ServiceResponse they return. Saving passes the template bytes
 * and file location straight to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Helpers;
using BLL.Authentication;
using BelmeRa.DAL.Helpers;
using DAL;
using BelmeRa.DAL;


namespace BLL.Helpers
{
    public sealed class ReportSettingBLL
    {
        /// <summary>
        /// User supplied at construction and handed to every ReportSettingDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportSettingBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse SaveReportTemplate(byte[] Mdata, ReportSettingSC vReportSettingSC, string strImageName, string vReportPath, string vFileName)
        {
            ServiceResponse mServiceResponse = null;
            ReportSettingDAL mReportSettingDAL = new ReportSettingDAL(CurrUserObj);
            // The setting object, image bytes, report path and file name go to the DAL as given.
            mReportSettingDAL.SavingTemplate(vReportSettingSC, Mdata, vReportPath, vFileName);
            return mServiceResponse;
        }

        public ServiceResponse GetAllTemplates(Int32 vFirmNumber)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer hListContainer = null;
            DataTable vMDataTable = new DataTable();

            List<ImageSourceSC> mlistImageSourceSC = new List<ImageSourceSC>();

            hListContainer = new ListContainer();

            ReportSettingDAL mReportSettingDAL = new ReportSettingDAL(CurrUserObj);
            vMDataTable = mReportSettingDAL.GetAllTemplates(vFirmNumber);

            // With no rows the empty list created above is still added, so the response carries an
            // empty collection rather than no collection at all.
            if (vMDataTable.Rows.Count > 0)
            {
                mlistImageSourceSC = FillAllTemplates(vMDataTable);
            }
            hListContainer.AddCollection(mlistImageSourceSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref hListContainer);
            return mServiceResponse;
        }

        public ServiceResponse UpdateSelectedTemplate(Int32 ID, string userid, string lcAction,int vFirmNumber)
        {
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            List<ReportSettingSC> mlistReportSettingSC = new List<ReportSettingSC>();
            ServiceResponse mServiceResponse = null;

            ReportSettingDAL mReportSettingDAL = new ReportSettingDAL(CurrUserObj);
            mDataTable = mReportSettingDAL.UpdateSelectedTemplate(ID, userid, lcAction, vFirmNumber);

            // Only action code "U" maps the table the DAL returns. For any other code the DAL call
            // still runs, but the container gets the empty list, so the response holds zero
            // settings.
            if (lcAction == "U")
            {
                mlistReportSettingSC = DataBLL.FillReportSetting(mDataTable);
            }
            mListContainer.AddCollection(mlistReportSettingSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Projects each row into an ImageSourceSC, taking nid as Id and casting the raw
        /// bimagebytes value to byte[]. A DBNull in that column would throw InvalidCastException on
        /// the cast.
        /// </summary>
        private static List<ImageSourceSC> FillAllTemplates(DataTable mDbDataReader)
        {
            List<ImageSourceSC> mlistImageSourceSC = null;

            mlistImageSourceSC = (from DataRow dr in mDbDataReader.Rows
                                  select new ImageSourceSC
                                  {
                                      Id = BLLConverter.GetInt32(dr, "nid"),
                                      ImageData = (byte[])dr["bimagebytes"]
                                  }).ToList();

            return mlistImageSourceSC;
        }



    }
}
