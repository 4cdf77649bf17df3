/*
 * Builds the DPC2 report data, a single-client lookup and a customer status combo source for the
 * current user. Each public method asks DPC2ReportDAL for a DataTable, maps its rows into model
 * objects and packs them into a ServiceResponse through BLLCompressor.Serialize. Report rows are
 * mapped by fillList, which numbers them with GetSpecialIndex. Both methods share the static
 * OldCombination and SpecialIndex fields across every instance and thread. fillList therefore
 * resets them and holds SpecialIndexLock for the whole mapping, and GetSpecialIndex relies on
 * being called in row order right after that reset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using DAL;
using DAL.MISReport;
using System.Text;
using System.Data.Common;
using System.ServiceModel;
using System.Xml.Serialization;


namespace BLL.MISReports
{
    public sealed class DPC2ReportBLL
    {
        /// <summary>
        /// Sort key of the previous row seen by GetSpecialIndex; because it is static, one value is
        /// shared by all instances and threads.
        /// </summary>
        private static string OldCombination;
        /// <summary>
        /// Group number last handed out by GetSpecialIndex; fillList resets it to 0 so the first
        /// row of each call gets 1.
        /// </summary>
        private static int SpecialIndex = 0;
        /// <summary>
        /// Guards OldCombination and SpecialIndex. Both fillList and GetSpecialIndex lock on it,
        /// and the nesting works because a C# lock is re-entrant on the same thread.
        /// </summary>
        private static readonly object SpecialIndexLock = new object();
        /// <summary>
        /// User context passed into every DAL object this class creates.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj
        { get; set; }

        public DPC2ReportBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDataForDPC2(DPC2ReportParamSC vDPC2ReportParamSC)
        {
            ServiceResponse vResponse = null;
            ListContainer mResultContainer = new ListContainer();
            List<DPC2ReportSC> mListBO = null;
            DataTable mBoMaster = null;

            DPC2ReportDAL mObjDpcReport = new DPC2ReportDAL(CurrUserObj);
            mBoMaster = mObjDpcReport.GetDataForDPC2(vDPC2ReportParamSC);
            // fillList runs before the empty check, and the container receives its result either
            // way; only the else branch below serializes it.
            mListBO = fillList(mBoMaster, vDPC2ReportParamSC);
            mResultContainer.Add(mListBO);
            if (mBoMaster == null || mBoMaster.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            else
            {
                // Serialization happens only when the table has rows, so on the no-data path
                // vResponse stays null unless the message call leaves the method.
                vResponse = BLLCompressor.Serialize(ref mResultContainer);
            }
            return vResponse;
        }

        public ServiceResponse GetDataForDPC2LetterReport(DPC2ReportParamSC vDPC2ReportParamSC)
        {
            List<DPC2ReportSC> mListResult = null;
            // AllowIndexing is set and the list is added under the "DPC2Letter" key, unlike
            // GetDataForDPC2, which adds its list without a key.
            ListContainer mResultContainer = new ListContainer() { AllowIndexing = true };
            DataTable mBoMaster = null;
            string reporttype = string.Empty;
            reporttype = "DPC2Letter";

            DPC2ReportDAL mObjDpc2Report = new DPC2ReportDAL(CurrUserObj);
            mBoMaster = mObjDpc2Report.GetDataForDPC2(vDPC2ReportParamSC);

            if (mBoMaster == null || mBoMaster.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            mListResult = fillList(mBoMaster, vDPC2ReportParamSC);

            // This second check covers the list itself, since fillList returns null for a table
            // with no rows.
            if (mListResult == null || mListResult.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            mResultContainer.Add(reporttype, mListResult);

            return BLLCompressor.Serialize(ref mResultContainer);
        }
        public ServiceResponse GetBoDPC2Single(string vBoCode, int vFirmnumber)
        {

            List<SelectedClientSC> mBoMaster = null;
            DPC2ReportDAL mObjDpc2Report = null;
            DataTable mDataTable = null;
            mObjDpc2Report = new DPC2ReportDAL(CurrUserObj);
            mDataTable = mObjDpc2Report.GetBoDPC2Single(vBoCode, vFirmnumber);
            // The helper returns null for an empty table, which leads to the null return below
            // instead of a serialized empty list.
            mBoMaster = GetBoDPC2SingleExtracted(mDataTable);
            if (mBoMaster != null)
                return BLLCompressor.Serialize(ref mBoMaster);
            else
                return null;
        }
        public ServiceResponse GetCutomerStatusData()
        {
            ServiceResponse vResponse = null;
            ListContainer mResultContainer = new ListContainer();
            List<DPC2CustomerStatusSC> mListResult = null;
            DataTable mDataTable = null;
            ComboBoxSource mComboSource = new ComboBoxSource();
            DPC2ReportDAL mObjDPC2 = new DPC2ReportDAL(CurrUserObj);
            mDataTable = mObjDPC2.GetCutomerStatusData();
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found For Holding Type Combo");
            // The combo entries are built from the CCUSTOMERSTATUS and NCUSTOMERSTATUSCODE columns
            // of the status table.
            mComboSource = BLLHelper.FillComboBoxSource(mDataTable, "CCUSTOMERSTATUS", "NCUSTOMERSTATUSCODE");
            mResultContainer.Add(mComboSource);
            vResponse = BLLCompressor.Serialize(ref mResultContainer);
            return vResponse;
        }

        /// <summary>
        /// Maps report rows to DPC2ReportSC and returns null when the table has no rows.
        /// SPECIALINDEXFORSORT numbers runs of consecutive rows that share the same name and BO id
        /// key, so the numbers depend on the row order the DAL returns.
        /// </summary>
        private List<DPC2ReportSC> fillList(DataTable mDataTable, DPC2ReportParamSC vDPC2ReportParamSC)
        {

            List<DPC2ReportSC> mListResult = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            // The reset of the shared state and the evaluation of the whole query must happen
            // under one lock; otherwise another call could interleave its rows and shift or
            // restart the numbering.
            lock (SpecialIndexLock)
            {
            OldCombination = null;
            SpecialIndex = 0;
            // ToList forces the deferred query to run here, inside the lock. Moving it after the
            // block would run GetSpecialIndex on state that other calls can change.
            mListResult = (from DataRow dr in mDataTable.Rows
                           select new DPC2ReportSC
                           {
                               // CCLIENTCITY joins pin, state and country with ", ", so "400001",
                               // "MH", "India" gives "400001, MH, India". The telephone gets a
                               // "Tel. Phone : " prefix, or becomes a single space when blank. For
                               // the sort key, NSORTORDER 0 builds name followed by BO id, and any
                               // other value builds BO id followed by name.
                               CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                               CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                               CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                               CCATYPEDESC = BLLConverter.GetString(dr, "CCATYPEDESC"),
                               CISINISSUERNAME = BLLConverter.GetString(dr, "CISINISSUERNAME"),
                               CISINSECTYPE = BLLConverter.GetString(dr, "CISINSECTYPE"),
                               NDIVINTAMT = BLLConverter.GetInt32(dr, "NDIVINTAMT"),
                               NDIVVALUE = BLLConverter.GetInt32(dr, "NDIVVALUE"),
                               CRTANAME = BLLConverter.GetString(dr, "CRTANAME"),
                               CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                               DSETUPDATE = BLLConverter.GetDateTime(dr, "DSETUPDATE"),
                               CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                               CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                               CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                               CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                               CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                               CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                               CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                               CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                               CCLIENTTELEPHONENO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "Tel. Phone : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") : " ",
                               CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                               CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                               CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                               INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                               SPECIALINDEXFORSORT = GetSpecialIndex(vDPC2ReportParamSC.NSORTORDER == 0 ? (BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"))
                                                                                                         : (BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME")))
                           }
                 ).ToList();
            }

            return mListResult;
        }
        /// <summary>
        /// Maps single-client lookup rows and returns null when there are none; note that
        /// cNoHolding is read from the cHolding column.
        /// </summary>
        private static List<SelectedClientSC> GetBoDPC2SingleExtracted(DataTable vDataTable)
        {
            List<SelectedClientSC> mListSelectedClientSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;
            mListSelectedClientSC = (from DataRow dr in vDataTable.Rows
                                     select new SelectedClientSC
                                     {
                                         nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                         cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                         cClientName = BLLConverter.GetString(dr, "cClientName"),
                                         cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                         cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                         cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                                         cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
                                         cNoHolding = BLLConverter.GetString(dr, "cHolding"),
                                         cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                                         cPClientAddress1 = BLLConverter.GetString(dr, "cPClientAddress1"),
                                         cEasiestFacility = BLLConverter.GetString(dr, "cEasiestFacility"),
                                         cOmittransactionstatement = BLLConverter.GetString(dr, "cOmittransactionstatement"),
                                         cDigitalStatus = BLLConverter.GetString(dr, "cDigitalStatus")
                                     }
                 ).ToList();

            return mListSelectedClientSC;

        }
        /// <summary>
        /// Returns the current group number, and advances it by one only when vCombination differs
        /// from the value of the previous call. After a reset, the keys "A", "A", "B", "A" give 1,
        /// 1, 2, 3, because only adjacent repeats share a number. Because the method is public
        /// static, a call made outside fillList continues from whatever state the last report left.
        /// </summary>
        public static int GetSpecialIndex(string vCombination)
        {
            lock (SpecialIndexLock)
            {
            // Inside fillList the key is built by string concatenation and is never null, while
            // OldCombination has just been reset to null. The first row therefore always takes
            // this branch and gets 1.
            if (OldCombination != vCombination)
            {
                OldCombination = vCombination;
                SpecialIndex++;
                return SpecialIndex;
            }
            else
                return SpecialIndex;
            }
        }
    }
}
