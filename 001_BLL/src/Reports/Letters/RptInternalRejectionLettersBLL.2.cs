/*
 * Gathers the rows behind the InternalRejection* letters, ClientModifyLetter,
 * ClientFeesSchemeLetter and FailedInstructionLetter, and returns them as ServiceResponse objects
 * built by BLLCompressor.Serialize. Each public method picks a DAL class, either from a
 * report-name string or by its own name, and passes it the firm number and date range or a
 * parameter object. The DataTable that comes back is turned into model objects by one of the
 * private Fill methods. The client list and selection methods return short pick lists, while
 * GetDataForInternalRejectionLetters returns the letter rows together with an authorised-signatory
 * object. Sort grouping numbers come from GetSpecialIndex, whose static counter is shared by every
 * instance and keeps counting across calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLL.Reports;
using DAL;
using DAL.Reports;

using BelmeRa.Model;
using BelmeRa.Model.Reports;
namespace BLL.Reports.Letters
{public sealed class RptInternalRejectionLettersBLL
    {
        /// <summary>
        /// Previous key seen by GetSerialNO; when the next key differs, SRNO restarts at 1. As an
        /// instance field it gives each object its own sequence, unlike the static pair used by
        /// GetSpecialIndex.
        /// </summary>
        private string OldSerialCombination;

        /// <summary>
        /// Last combination passed to GetSpecialIndex. Because it is static, every instance and
        /// every request in the process compares against the same stored value, so one report's
        /// last row can affect the next report's first number.
        /// </summary>
        private static string OldCombination;

        /// <summary>
        /// Group number handed out by GetSpecialIndex. It is static and only ever incremented in
        /// this class, so a new report call continues from the value the previous call left rather
        /// than starting again at 1; only equality and order between rows of one list carry
        /// meaning.
        /// </summary>
        private static int SpecialIndex;

        /// <summary>
        /// User context passed into every DAL object this class creates; it is assigned once, by
        /// the constructor.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Counter behind GetSerialNO. It starts at 0, and on the first call either branch of
        /// GetSerialNO yields 1: a non-null key differs from the null OldSerialCombination and
        /// resets to 1, while a null key matches and increments 0 to 1.
        /// </summary>
        int  SRNO = 0;
        
        #region Construcor
        /// <summary>
        /// Only stores the user object. Creating a new instance does not reset the static
        /// OldCombination or SpecialIndex, so sort numbers keep rising across instances.
        /// </summary>
        public RptInternalRejectionLettersBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
            
        }
        #endregion

        /// <summary>
        /// Returns the client pick list for one letter type. vReportName chooses the DAL query; the
        /// checks are separate ifs, but the names are distinct, so at most one runs. The resulting
        /// table goes through FillBoSingle. When the query returns no rows, FillBoSingle yields
        /// null and this method returns null rather than a ServiceResponse, so callers must handle
        /// a null result as well as a serialized list.
        /// </summary>
        public ServiceResponse GetClientListForInternalRejectionLetters(string vReportName, int vFirmnumber, DateTime vFromdate, DateTime vTodate , int? vInstID = null)
        {
             List<SelectedClientSC> vList = null;
             // Stays null unless one of the names below matches; FillBoSingle then reads its Rows,
             // so vReportName has to be one of those names.
             DataTable mDataTable = null;
             // Each branch follows the same pattern: build the DAL for the current user, then
             // query by firm number and the from/to dates.
             if (vReportName == "InternalRejectionClientLetter")
             {
                  
                 RptInternalRejectionClientLetterDAL mISINMasterMaintenanceDAL = new RptInternalRejectionClientLetterDAL(this.CurrUserObj);
                 // The same three filter arguments go to every branch except DIS, which adds
                 // vInstID.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForInternalRejectionClientLetter(vFirmnumber, vFromdate, vTodate);
             }

             if (vReportName == "InternalRejectionDematLetter")
             {

                 RptInternalRejectionDematLetterDAL mISINMasterMaintenanceDAL = new RptInternalRejectionDematLetterDAL(this.CurrUserObj);
                 // Demat client list; the branch variable name is reused in each block, and each
                 // one is scoped to its own if.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForInternalRejectionDematLetter(vFirmnumber, vFromdate, vTodate);
             }
             if (vReportName == "InternalRejectionRematLetter")
             {

                 BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL mISINMasterMaintenanceDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL(this.CurrUserObj);
                 // Remat DAL is referenced by its full BelmeRa.DAL namespace, as are destat and
                 // restat.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForInternalRejectionRematLetter(vFirmnumber, vFromdate, vTodate);
             }
             if (vReportName == "InternalRejectionDestatLetter")
             {

                 BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL mISINMasterMaintenanceDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL(this.CurrUserObj);
                 // Destat client list, same filters.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForInternalRejectionDestatLetter(vFirmnumber,vFromdate, vTodate);
             }
             if (vReportName == "InternalRejectionRestatLetter")
             {

                 BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL mISINMasterMaintenanceDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL(this.CurrUserObj);
                 // Restat client list, same filters.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForInternalRejectionRestatLetter(vFirmnumber, vFromdate, vTodate);
             }
             if (vReportName == "InternalRejectionDISLetter")
             {
                 RptInternalRejectionDISLetterDAL mISINMasterMaintenanceDAL = new RptInternalRejectionDISLetterDAL(this.CurrUserObj);
                 // The only branch that forwards the optional vInstID, which may be null.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForInternalRejectionDISLetter(vFirmnumber, vFromdate, vTodate,vInstID);
             }

             if (vReportName == "InternalRejectionPledgeLetter")
             {

                 RptInternalRejectionPledgeLetterDAL mISINMasterMaintenanceDAL = new RptInternalRejectionPledgeLetterDAL(this.CurrUserObj);
                 // Pledge client list, same filters.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForInternalRejectionPledgeLetter(vFirmnumber, vFromdate, vTodate);
             }
             if (vReportName == "ClientModifyLetter")
             {
                 RptClientModifyLetterDAL mISINMasterMaintenanceDAL = new RptClientModifyLetterDAL(this.CurrUserObj);
                 // ClientModifyLetter reuses this method even though it is not a rejection letter,
                 // so its table must carry the same columns FillBoSingle reads.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForClientModifyLetter(vFirmnumber, vFromdate, vTodate);
             }
             if (vReportName == "ClientFeesSchemeLetter")
             {
                 RptClientFeesSchemeLetterDAL mISINMasterMaintenanceDAL = new RptClientFeesSchemeLetterDAL(this.CurrUserObj);
                 // Fee scheme client list; the DAL method name uses the lowercase spelling
                 // Clientfeesletter.
                 mDataTable = mISINMasterMaintenanceDAL.GetClientListForClientfeesletter(vFirmnumber, vFromdate, vTodate);
             }
           
            // FillBoSingle reads nFirmnumber, cClientBoId, cClientName, cBranchCode, cFamilyCode,
            // cdpstatusdescription and cgroupcode, so every branch's table must provide all seven
            // columns.
            vList = FillBoSingle(mDataTable);
            // A null list here means the table had zero rows; serialization is skipped in that
            // case.
            if (vList != null)
                return BLLCompressor.Serialize(ref vList);
            return null;
        }

        /// <summary>
        /// Builds the DRF pick list for demat rejections. The DAL query is filtered by firm and
        /// dates with null as its last argument, and FillSelectionList turns each row into client
        /// BOID, name, firm and a Selection value taken from CDRFNUMBER. The list, which is null
        /// for an empty table, is still added to a ListContainer, and the container is serialized.
        /// </summary>
        public ServiceResponse GetDRFDetailsForInternalRejectionDematLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            ServiceResponse mServiceResponse;
            // The list is sent inside a ListContainer rather than serialized directly, unlike the
            // client list method above.
            ListContainer mListContainer = new ListContainer();

            List<RptInternalRejectionSelectionSC> vList = null;
            DataTable mDataTable; RptInternalRejectionDematLetterDAL mRptRejectionDematLetterDAL = new RptInternalRejectionDematLetterDAL(this.CurrUserObj);
            mDataTable = mRptRejectionDematLetterDAL.GetDRFDetailsForInternalRejectionDematLetter(vFirmNumber, vFromdate, vTodate, null);
            // The report key only decides which column becomes Selection; for demat it is
            // CDRFNUMBER.
            vList = FillSelectionList(mDataTable, "InternalRejectionDematLetter");
            mListContainer.Add(vList);
            // Serialize takes the container by ref, matching the other methods in this class.
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Same steps as the demat version, but it queries the remat DAL.
        /// </summary>
        public ServiceResponse GetDRFDetailsForInternalRejectionRematLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            ServiceResponse mServiceResponse;
            ListContainer mListContainer = new ListContainer();

            List<RptInternalRejectionSelectionSC> vList = null;
            DataTable mDataTable; BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL mRptRejectionDematLetterDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL(this.CurrUserObj);
            // Null is passed as the last DAL argument, as in the demat version.
            mDataTable = mRptRejectionDematLetterDAL.GetDRFDetailsForInternalRejectionRematLetter(vFirmNumber, vFromdate, vTodate, null);
            // The demat key is used for remat rows; FillSelectionList maps both that key and
            // InternalRejectionRematLetter to CDRFNUMBER, so the Selection values are the same
            // either way.
            vList = FillSelectionList(mDataTable, "InternalRejectionDematLetter");
            mListContainer.Add(vList);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Same steps as the demat version against the destat DAL, whose method is spelled
        /// GetDRFDetailsForInternalRejectionDstatLetter.
        /// </summary>
        public ServiceResponse GetDRFDetailsForInternalRejectionDestatLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            ServiceResponse mServiceResponse;
            ListContainer mListContainer = new ListContainer();

            List<RptInternalRejectionSelectionSC> vList = null;
            DataTable mDataTable; BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL mRptRejectionDematLetterDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL(this.CurrUserObj);
            mDataTable = mRptRejectionDematLetterDAL.GetDRFDetailsForInternalRejectionDstatLetter(vFirmNumber, vFromdate, vTodate, null);
            // Destat key selects CDRFNUMBER for Selection.
            vList = FillSelectionList(mDataTable, "InternalRejectionDestatLetter");
            mListContainer.Add(vList);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Same steps as the demat version against the restat DAL.
        /// </summary>
        public ServiceResponse GetDRFDetailsForInternalRejectionRestatLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            ServiceResponse mServiceResponse;
            ListContainer mListContainer = new ListContainer();

            List<RptInternalRejectionSelectionSC> vList = null;
            DataTable mDataTable; BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL mRptRejectionDematLetterDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL(this.CurrUserObj);
            mDataTable = mRptRejectionDematLetterDAL.GetDRFDetailsForInternalRejectionRestatLetter(vFirmNumber, vFromdate, vTodate, null);
            // The destat key is used for restat rows; it maps to CDRFNUMBER, the same column the
            // restat key would select.
            vList = FillSelectionList(mDataTable, "InternalRejectionDestatLetter");
            mListContainer.Add(vList);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Builds the DIS serial-number pick list. vinsttype and the optional vSerialNo go straight
        /// to the DAL along with firm and dates, and Selection is filled from the NSERIALNO column.
        /// </summary>
        public ServiceResponse GetSerialNoDetailsForInternalRejectionDISLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,int vinsttype,int? vSerialNo = null )
        {
            ServiceResponse mServiceResponse;
            ListContainer mListContainer = new ListContainer();

            List<RptInternalRejectionSelectionSC> vList = null;
            DataTable mDataTable;
            RptInternalRejectionDISLetterDAL mRptInternalRejectionDISLetterDAL = new RptInternalRejectionDISLetterDAL(this.CurrUserObj);
            // vSerialNo may be null; it is forwarded unchanged.
            mDataTable = mRptInternalRejectionDISLetterDAL.GetSerialNoDetailsInternalRejectionDISLetter(vFirmNumber, vFromdate, vTodate, vinsttype,vSerialNo);
            // The DIS key makes FillSelectionList read NSERIALNO as a string for Selection.
            vList = FillSelectionList(mDataTable, "InternalRejectionDISLetter");
            mListContainer.Add(vList);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Builds the pledge pick list. It follows the DIS pattern with the pledge DAL, and
        /// Selection comes from CPRFNUMBER.
        /// </summary>
        public ServiceResponse GetPledgeNoDetailsForInternalRejectionPledgeLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,int vinsttype,int? vSerialNo = null)
        {
            ServiceResponse mServiceResponse;
            ListContainer mListContainer = new ListContainer();

            List<RptInternalRejectionSelectionSC> vList = null;
            DataTable mDataTable;
            RptInternalRejectionPledgeLetterDAL mRptInternalRejectionPledgeLetterDAL = new RptInternalRejectionPledgeLetterDAL(this.CurrUserObj);
            // vinsttype and the nullable vSerialNo are forwarded unchanged.
            mDataTable = mRptInternalRejectionPledgeLetterDAL.GetPledgeNoDetailsForInternalRejectionPledgeLetter(vFirmNumber, vFromdate, vTodate,vinsttype,vSerialNo);
            // The pledge key makes FillSelectionList read the CPRFNUMBER column.
            vList = FillSelectionList(mDataTable, "InternalRejectionPledgeLetter");
            mListContainer.Add(vList);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Produces the rows and signature block for printing one letter type. vReportName picks
        /// the DAL. Each branch reads table TblMain from the returned DataSet as letter rows, and
        /// reads TblAuthSign as the signatory names when that table exists and has rows. The first
        /// six names form an else-if chain; the last four are independent ifs evaluated afterwards,
        /// and since all names differ only one branch matches. The serialized container holds the
        /// list under mReportName and then the signature object.
        /// </summary>
        public ServiceResponse GetDataForInternalRejectionLetters(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionAndClientModifyLetterParamSC, string vReportName)
        {
            List<RptInternalRejectionAndClientModifyLetterSC>  vList = null;
         

            // AllowIndexing is set before anything is added; the list is later added under a name
            // key and the signature object without one.
            ListContainer vCont = new ListContainer(){AllowIndexing = true};
            DataTable mDataTable = null;
            DataSet mDataSet = null;
            // Key under which the letter list is stored; it stays empty if no branch matches.
            string mReportName = string.Empty;
            // Default empty signature object. It is replaced only when TblAuthSign has rows, and
            // FillPrintAuthorisedData never returns null in that case, so the container always
            // gets a non-null signature entry.
            PrintAuthoriseSignNameSC mPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
            if (vReportName == "InternalRejectionClientLetter")
            {
                // The container key equals the report name for this branch.
                mReportName = ("InternalRejectionClientLetter");
                RptInternalRejectionClientLetterDAL mDISMasterMaintenanceDAL =
                    new RptInternalRejectionClientLetterDAL(this.CurrUserObj);
                // The DAL receives the whole parameter object; filtering is decided there.
                mDataSet = mDISMasterMaintenanceDAL.GetDataForInternalRejectionClientLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                // DataSet.Tables by name gives null when no table has that name, and the check two
                // lines below handles that as well as an empty table.
                mDataTable = mDataSet.Tables["TblMain"];
                // Signature data is optional: the fill runs only when the table exists and has at
                // least one row, and FillPrintAuthorisedData expects exactly one row because it
                // uses Single.
                if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                    mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                // Sends the no-data message before mapping; the same message is sent again after
                // the chain if the mapped list is null or empty.
                if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                // vReportName, not mReportName, decides the field layout in the mapping method.
                vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

            }
            else
                if (vReportName == "InternalRejectionDematLetter")
                {
                    // Demat branch: same steps as the client branch with the demat DAL query.
                    mReportName = ("InternalRejectionDematLetter");
                    RptInternalRejectionDematLetterDAL mDISMasterMaintenanceDAL =
                        new RptInternalRejectionDematLetterDAL(this.CurrUserObj);
                    // The demat DataSet must also name its tables TblMain and TblAuthSign.
                    mDataSet = mDISMasterMaintenanceDAL.GetDataForInternalRejectionDematLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                    mDataTable = mDataSet.Tables["TblMain"];
                    if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                        mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                    if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                    // Mapping for demat fills CDPID, CDRFNUMBER, quantity and rejection code in
                    // addition to the address fields.
                    vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                } 
                else
                    if (vReportName == "FailedInstructionLetter")
                    {
                        // FailedInstructionLetter uses FailedInstructionsLetterDAL; the matching
                        // mapping branch reads CERRORDESCRIPTION and DTRANSACTIONDATE, so this
                        // TblMain must carry them.
                        mReportName = ("FailedInstructionLetter");
                        FailedInstructionsLetterDAL mDISMasterMaintenanceDAL =
                            new FailedInstructionsLetterDAL(this.CurrUserObj);
                        // GetReportDataForFailInstLetterData takes the same parameter object as
                        // the rejection letters.
                        mDataSet = mDISMasterMaintenanceDAL.GetReportDataForFailInstLetterData(vRptInternalRejectionAndClientModifyLetterParamSC);
                        mDataTable = mDataSet.Tables["TblMain"];
                        if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                            mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                        if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                        // Failed-instruction rows go through the shared mapping method under their
                        // own name.
                        vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                    }
                    else
                        if (vReportName == "InternalRejectionRematLetter")
                        {
                            // Remat branch: same steps with the remat DAL.
                            mReportName = ("InternalRejectionRematLetter");
                            BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL mDISMasterMaintenanceDAL =
                                new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL(this.CurrUserObj);
                            // The remat DataSet must use the TblMain and TblAuthSign table names
                            // like the others.
                            mDataSet = mDISMasterMaintenanceDAL.GetDataForInternalRejectionRematLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                            mDataTable = mDataSet.Tables["TblMain"];
                            if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                                mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                            // Remat rows get the same field layout as demat rows.
                            vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                        }
                        else
                            if (vReportName == "InternalRejectionDestatLetter")
                            {
                                // Destat branch: same steps with the destat DAL.
                                mReportName = ("InternalRejectionDestatLetter");
                                BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL mDISMasterMaintenanceDAL =
                                    new BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL(
                                        this.CurrUserObj);
                                // The destat DataSet is read by the same table names.
                                mDataSet = mDISMasterMaintenanceDAL.GetDataForInternalRejectionDestatLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                                mDataTable = mDataSet.Tables["TblMain"];
                                if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                                    mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                                if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                                // Destat rows get the same field layout as demat rows.
                                vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                            }
                            else
                                if (vReportName == "InternalRejectionRestatLetter")
                                {
                                    // Restat branch, the last link of the else-if chain.
                                    mReportName = ("InternalRejectionRestatLetter");
                                    BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL mDISMasterMaintenanceDAL =
                                        new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL(
                                            this.CurrUserObj);
                                    // The restat DataSet is read by the same table names.
                                    mDataSet = mDISMasterMaintenanceDAL.GetDataForInternalRejectionRestatLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                                    mDataTable = mDataSet.Tables["TblMain"];
                                    if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                                        mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                                    if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                                    // Restat rows get the same field layout as demat rows.
                                    vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                                }
                                // A separate if, outside the chain above; it is tested for every
                                // report name but matches only DIS.
                                if (vReportName == "InternalRejectionDISLetter")
                                {
                                    mReportName = ("InternalRejectionDISLetter");
                                    RptInternalRejectionDISLetterDAL mDISMasterMaintenanceDAL = new RptInternalRejectionDISLetterDAL(this.CurrUserObj);
                                    // The DIS DAL method is named
                                    // GetDataInternalRejectionDISLetter, without the For used by
                                    // most others.
                                    mDataSet = mDISMasterMaintenanceDAL.GetDataInternalRejectionDISLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                                    mDataTable = mDataSet.Tables["TblMain"];
                                    if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                                        mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                                    if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                                    // DIS mapping shortens CCLIENTBOID to its last eight
                                    // characters and reuses CISINSHORTNAME and CISINCODE for slip
                                    // number and a remarks label.
                                    vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                                }
                                // Pledge branch: same steps with the pledge DAL.
                                if (vReportName == "InternalRejectionPledgeLetter")
                                {
                                    mReportName = ("InternalRejectionPledgeLetter");
                                    RptInternalRejectionPledgeLetterDAL mDISMasterMaintenanceDAL = new RptInternalRejectionPledgeLetterDAL(this.CurrUserObj);
                                    // The pledge DataSet is read by the same table names.
                                    mDataSet = mDISMasterMaintenanceDAL.GetDataForInternalRejectionPledgeLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                                    mDataTable = mDataSet.Tables["TblMain"];
                                    if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                                        mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                                    if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                                    // Pledge mapping adds the CPRFNUMBER and CISINCODE fields.
                                    vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                                }
                                // ClientModifyLetter shares this method and container layout with
                                // the rejection letters.
                                if (vReportName == "ClientModifyLetter")
                                {
                                    mReportName = "ClientModifyLetter";
                                    RptClientModifyLetterDAL mDISMasterMaintenanceDAL = new RptClientModifyLetterDAL(this.CurrUserObj);
                                    // ClientModify rows must include nflag, which the mapping
                                    // appends to the sort combination.
                                    mDataSet = mDISMasterMaintenanceDAL.GetDataClientModifyLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                                    mDataTable = mDataSet.Tables["TblMain"];
                                    if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                                        mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                                    if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                                    // ClientModify rows are mapped with the old/new value and
                                    // upload date fields.
                                    vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                                }
                                // Fee scheme branch; it uses GetReportDataForClientfees on its own
                                // DAL.
                                if (vReportName == "ClientFeesSchemeLetter")
                                {
                                    // The fee scheme list is stored under the key
                                    // ClientModifyLetter, not ClientFeesSchemeLetter, so a
                                    // consumer reading the container by name must use
                                    // ClientModifyLetter for this report.
                                    mReportName = "ClientModifyLetter";
                                    RptClientFeesSchemeLetterDAL mDISMasterMaintenanceDAL = new RptClientFeesSchemeLetterDAL(this.CurrUserObj);
                                    mDataSet = mDISMasterMaintenanceDAL.GetReportDataForClientfees(vRptInternalRejectionAndClientModifyLetterParamSC);
                                    mDataTable = mDataSet.Tables["TblMain"];
                                    if (!(mDataSet.Tables["TblAuthSign"] == null || mDataSet.Tables["TblAuthSign"].Rows.Count == 0))
                                        mPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                                    if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                                    // vReportName is passed here, so the mapping still uses the
                                    // ClientFeesSchemeLetter field layout despite the container
                                    // key above.
                                    vList = FillInternalRejectionLettersData(mDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);

                                }
            // This check also covers a report name that matched no branch, which leaves vList null
            // and mReportName empty.
            if (vList == null || vList.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            // The list goes in first under its name, and the signature object follows it.
            vCont.Add(mReportName, vList);
            // The signature object is added without a key, after the list.
            vCont.Add(mPrintAuthoriseSignNameSC);
            // Returns the serialized container; the same ServiceResponse type is used by every
            // public method here.
            return BLLCompressor.Serialize(ref vCont);
        }

        #region FillMethods

        
        /// <summary>
        /// Maps TblMain rows into RptInternalRejectionAndClientModifyLetterSC objects using a field
        /// layout chosen by vRepotName. Across the branches, address lines are copied, CCLIENTCITY
        /// joins pin, state and country with ", ", and a non-blank telephone gets the prefix "Tel.
        /// Phone : " while a blank one becomes a single space. Each row's SPECIALINDEXFORSORT comes
        /// from GetSpecialIndex during the sequential ToList enumeration, so rows with equal
        /// combinations share a number only when they arrive next to each other. It returns null
        /// for an empty table or an unmatched name.
        /// </summary>
        private List<RptInternalRejectionAndClientModifyLetterSC> FillInternalRejectionLettersData(
            DataTable vDataTable,
            RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionAndClientModifyLetterParamSC,string vRepotName)
        {
            List<RptInternalRejectionAndClientModifyLetterSC> vList = null;
            // An empty table returns null without touching GetSpecialIndex, so the static counter
            // does not move.
            if (vDataTable.Rows.Count == 0) return null;
            // Client letter layout. CFINANCIALYEAR comes from the parameter object, not the row.
            // Example: pin "P", state "S" and country "C" give CCLIENTCITY "P, S, C".
            // CCLIENTSHNAME is "" when cClientShName is blank; otherwise it is "Sh, Th" even when
            // cClientThName is blank, which leaves a trailing ", ". CREMARKS is copied without the
            // label the DRF branches add. The CC, BCC and PAN columns are read with TryGetString.
            if (vRepotName == "InternalRejectionClientLetter")
            {
                 // Sort combination: when NSORTORDER is 0 it is name then BOID, otherwise BOID
                 // then name. For example, name "AB" with BOID "X1" gives "ABX1" under order 0 and
                 // "X1AB" under any other order, so the grouping number changes whenever either
                 // part changes.
                 vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                {
                    INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                    CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                    CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                    CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                    CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                    CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                    CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                    CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                    CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                    CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                    CEMAILADDRESSCC = dr.TryGetString("CEMAILADDRESSCC"),
                    CEMAILADDRESSBCC = dr.TryGetString("CEMAILADDRESSBCC"),
                    CITPANNUMBER = dr.TryGetString("CITPANNUMBER"),
                    CFINANCIALYEAR = vRptInternalRejectionAndClientModifyLetterParamSC.CFINANCIALYEAR,
                    CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                    CREMARKS = dr.GetString("CREMARKS"),
                    CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                    CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                    DREJECTDATE = dr.GetDateTime("DREJECTDATE"),
                    SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),
                    CCLIENTSHNAME = (string.IsNullOrWhiteSpace(dr.GetString("cClientShName"))) ? "" : ((dr.GetString("cClientShName")) + ", " + (dr.GetString("cClientThName"))),

                }).ToList();
            }
                else if (vRepotName == "InternalRejectionDematLetter")
                {
                     // Demat layout. CDPID is the first 8 characters of the BOID while CCLIENTBOID
                     // keeps the full value; BOID "1234567890123456" gives CDPID "12345678".
                     // Substring(0, 8) throws ArgumentOutOfRangeException for a BOID shorter than
                     // 8. NREJECTIONCODE is read as an int and stored as text. CREMARKS becomes
                     // "Remarks : " plus the text, or null when blank, so the label and the remark
                     // appear or vanish together. NQUANTITY is read as a double.
                     vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {
                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                        CDPID = dr.GetString("CCLIENTBOID").Substring(0, 8),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                        CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                        CREJECTIONCODE = dr.GetInt32("NREJECTIONCODE").ToString(),
                        CREMARKS = (!string.IsNullOrWhiteSpace(dr.GetString("CREMARKS"))) ? "Remarks : " + dr.GetString("CREMARKS") : null,
                        CREJECTIONDESC = dr.GetString("CREJECTIONDESC"),
                        CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                        DREJECTDATE = dr.GetDateTime("DREJECTDATE"),
                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),
                        CCLIENTSHNAME = (string.IsNullOrWhiteSpace(dr.GetString("cClientShName"))) ? "" : ((dr.GetString("cClientShName")) + ", " + (dr.GetString("cClientThName"))),
                        CEMAILADDRESSCC = dr.TryGetString("CEMAILADDRESSCC"),
                        CEMAILADDRESSBCC = dr.TryGetString("CEMAILADDRESSBCC"),
                        CITPANNUMBER = dr.TryGetString("CITPANNUMBER"),
                    
                    }).ToList();

                }
                else if (vRepotName == "InternalRejectionRematLetter")
                {
                     // Remat layout is field-for-field the same as demat, including the
                     // 8-character CDPID, the "Remarks : " prefix and the TryGetString reads for
                     // CC, BCC and PAN. DREJECTDATE is assigned last, which has no effect on the
                     // result. Column names must match the demat table for the GetString calls to
                     // succeed.
                     vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {
                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                        CDPID = dr.GetString("CCLIENTBOID").Substring(0, 8),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                        CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                        CREJECTIONCODE = dr.GetInt32("NREJECTIONCODE").ToString(),
                        CREMARKS = (!string.IsNullOrWhiteSpace(dr.GetString("CREMARKS"))) ? "Remarks : " + dr.GetString("CREMARKS") : null,
                        CREJECTIONDESC = dr.GetString("CREJECTIONDESC"),
                        CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),
                        CCLIENTSHNAME = (string.IsNullOrWhiteSpace(dr.GetString("cClientShName"))) ? "" : ((dr.GetString("cClientShName")) + ", " + (dr.GetString("cClientThName"))),
                        CEMAILADDRESSCC = dr.TryGetString("CEMAILADDRESSCC"),
                        CEMAILADDRESSBCC = dr.TryGetString("CEMAILADDRESSBCC"),
                        CITPANNUMBER = dr.TryGetString("CITPANNUMBER"),
                        DREJECTDATE = dr.GetDateTime("DREJECTDATE"),
                    }).ToList();
                }
                else if (vRepotName == "InternalRejectionDestatLetter")
                {
                     // Destat layout mirrors the remat branch exactly; only the DAL query that
                     // produced the table differs. CDRFNUMBER and NREJECTIONCODE must be present
                     // in the destat table as well.
                     vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {
                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                        CDPID = dr.GetString("CCLIENTBOID").Substring(0, 8),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                        CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                        CREJECTIONCODE = dr.GetInt32("NREJECTIONCODE").ToString(),
                        CREMARKS = (!string.IsNullOrWhiteSpace(dr.GetString("CREMARKS"))) ? "Remarks : " + dr.GetString("CREMARKS") : null,
                        CREJECTIONDESC = dr.GetString("CREJECTIONDESC"),
                        CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),
                        CCLIENTSHNAME = (string.IsNullOrWhiteSpace(dr.GetString("cClientShName"))) ? "" : ((dr.GetString("cClientShName")) + ", " + (dr.GetString("cClientThName"))),
                        CEMAILADDRESSCC = dr.TryGetString("CEMAILADDRESSCC"),
                        CEMAILADDRESSBCC = dr.TryGetString("CEMAILADDRESSBCC"),
                        CITPANNUMBER = dr.TryGetString("CITPANNUMBER"),
                        DREJECTDATE = dr.GetDateTime("DREJECTDATE"),
                    }).ToList();
                }
                else if (vRepotName == "InternalRejectionRestatLetter")
                {
                     // Restat layout, again identical to remat and destat, with the same
                     // name-or-BOID sort combination chosen by NSORTORDER.
                     vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {
                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                        CDPID = dr.GetString("CCLIENTBOID").Substring(0, 8),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                        CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                        CREJECTIONCODE = dr.GetInt32("NREJECTIONCODE").ToString(),
                        CREMARKS = (!string.IsNullOrWhiteSpace(dr.GetString("CREMARKS"))) ? "Remarks : " + dr.GetString("CREMARKS") : null,
                        CREJECTIONDESC = dr.GetString("CREJECTIONDESC"),
                        CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),
                        CCLIENTSHNAME = (string.IsNullOrWhiteSpace(dr.GetString("cClientShName"))) ? "" : ((dr.GetString("cClientShName")) + ", " + (dr.GetString("cClientThName"))),
                        CEMAILADDRESSCC = dr.TryGetString("CEMAILADDRESSCC"),
                        CEMAILADDRESSBCC = dr.TryGetString("CEMAILADDRESSBCC"),
                        CITPANNUMBER = dr.TryGetString("CITPANNUMBER"),
                        DREJECTDATE = dr.GetDateTime("DREJECTDATE"),
                    }).ToList();
                }
                else if (vRepotName == "InternalRejectionDISLetter")
                {
                     // DIS layout. CCLIENTBOID keeps only characters 8 to 15 of the BOID, so a
                     // value shorter than 16 characters throws. CREJECTIONDESC falls back to
                     // CREMARKS when the description is blank. CISINSHORTNAME carries the cslipno
                     // value. CISINCODE is set to " Remarks : " only when CREMARKS is non-blank:
                     // blank remarks give null whether or not the description is blank. INDEX and
                     // the sort combination still use the full BOID from the row, not the
                     // shortened CCLIENTBOID.
                     vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {
                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID").Substring(8, 8),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        NSERIALNO = dr.GetInt32("NSERIALNO"),
                        CREJECTIONDESC = (string.IsNullOrWhiteSpace(dr.GetString("CREJECTIONDESC"))) ? dr.GetString("CREMARKS") : dr.GetString("CREJECTIONDESC"),
                        NFILETYPE = dr.GetInt32("NFILETYPE"),
                        CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                        CREMARKS = dr.GetString("CREMARKS"),
                        CDESCRIPTION = dr.GetString("CDESCRIPTION"),
                        DREJECTDATE = dr.GetDateTime("drejectdate"),
                        CISINSHORTNAME = dr.GetString("cslipno"),
                        CISINCODE = ((string.IsNullOrWhiteSpace(dr.GetString("CREMARKS"))) && (string.IsNullOrWhiteSpace(dr.GetString("CREJECTIONDESC")))) ? null : ((string.IsNullOrWhiteSpace(dr.GetString("CREMARKS"))) && !(string.IsNullOrWhiteSpace(dr.GetString("CREJECTIONDESC")))) ? null : " Remarks : ",
                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),
                        CCLIENTSHNAME = (string.IsNullOrWhiteSpace(dr.GetString("cClientShName"))) ? "" : ((dr.GetString("cClientShName")) + ", " + (dr.GetString("cClientThName"))),
                        CEMAILADDRESSCC = dr.TryGetString("CEMAILADDRESSCC"),
                        CEMAILADDRESSBCC = dr.TryGetString("CEMAILADDRESSBCC"),
                        CITPANNUMBER = dr.TryGetString("CITPANNUMBER"),
                    }).ToList();
                }
                else if (vRepotName == "InternalRejectionPledgeLetter")
                {
                     // Pledge layout. CCLIENTBOID keeps characters 8 to 15 and CDPID the first 8,
                     // so "1234567890123456" yields "90123456" and "12345678"; both need a BOID of
                     // at least 16 characters. The pledge number comes from cprfnumber into
                     // CPRFNUMBER. CREJECTIONDESC is copied as-is, without the DIS fallback to
                     // remarks. INDEX and the sort combination use the full BOID.
                     vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {
                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID").Substring(8, 8),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                        CREJECTIONDESC = dr.GetString("CREJECTIONDESC"),
                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                        CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                        CPRFNUMBER = dr.GetString("cprfnumber"),
                        CISINCODE = dr.GetString("CISINCODE"),
                        CDPID = dr.GetString("CCLIENTBOID").Substring(0, 8),

                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),
                        CCLIENTSHNAME = (string.IsNullOrWhiteSpace(dr.GetString("cClientShName"))) ? "" : ((dr.GetString("cClientShName")) + ", " + (dr.GetString("cClientThName"))),
                        CEMAILADDRESSCC = dr.TryGetString("CEMAILADDRESSCC"),
                        CEMAILADDRESSBCC = dr.TryGetString("CEMAILADDRESSBCC"),
                        CITPANNUMBER = dr.TryGetString("CITPANNUMBER"),
                    }).ToList();
                }
                else if (vRepotName == "ClientModifyLetter")
                {
                    // ClientModify layout. Besides the address fields it carries CDESCRIPTION,
                    // COLDVALUE, CNEWVALUE and DUPLOADEDON, reads CITPANNUMBER with GetString, and
                    // puts characters 8 to 15 of the BOID into CLTBOID while CCLIENTBOID stays
                    // full. The sort combination appends nflag read as Int16: name "A", BOID "B"
                    // and nflag 1 give "AB1", and the same client with nflag 2 gives "AB2", so
                    // each flag value starts a new group. There are no CC, BCC or short-name
                    // fields here.
                    vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {

                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        CDESCRIPTION = dr.GetString("CDESCRIPTION"),
                        COLDVALUE = dr.GetString("COLDVALUE"),
                        CNEWVALUE = dr.GetString("CNEWVALUE"),
                        DUPLOADEDON = dr.GetDateTime("DUPLOADEDON"),
                        CITPANNUMBER = dr.GetString("CITPANNUMBER"),
                        CLTBOID = dr.GetString("CCLIENTBOID").Substring(8, 8),
                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") + dr.GetInt16("nflag") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")+ dr.GetInt16("nflag")),
                    }).ToList();
                }
                else if (vRepotName == "FailedInstructionLetter")
                {
                    // Failed-instruction layout. It carries the transaction date, ISIN code and
                    // short name, quantity and CTRANSACTIONSTATUSCODE. CDESCRIPTION is filled from
                    // the CERRORDESCRIPTION column. CLTBOID is the last eight of sixteen BOID
                    // characters, and CITPANNUMBER is read with GetString, so that column is
                    // required.
                    vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {
                        
                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                        DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                        CISINCODE = dr.GetString("CISINCODE"),
                        CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                        NQUANTITY = dr.GetDouble("NQUANTITY"),
                        CTRANSACTIONSTATUSCODE = dr.GetString("CTRANSACTIONSTATUSCODE"),
                        CDESCRIPTION = dr.GetString("CERRORDESCRIPTION"),
                        CLTBOID = dr.GetString("CCLIENTBOID").Substring(8, 8),
                        CITPANNUMBER = dr.GetString("CITPANNUMBER"),
                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),
                         
                    }).ToList();
                }
                else if (vRepotName == "ClientFeesSchemeLetter")
                {
                    // Fee scheme layout. Along with the client address it carries the
                    // CLDCLIENTCODE code, a second branch pair (CBRANCHCODE1 and CBRANCHNAME1),
                    // the fee code and description, and the DFROMDATE to DTODATE range. It uses
                    // the same name-or-BOID sort combination as the rejection letters, without
                    // nflag.
                    vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionAndClientModifyLetterSC()
                    {

                        NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                        INDEX = BLLHelper.ApplyIndex(dr.GetString("CCLIENTBOID")),
                        CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                        CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                        CCLIENTADDRESS1 = dr.GetString("CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = dr.GetString("CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = dr.GetString("CCLIENTADDRESS3"),
                        CCLIENTCITY = dr.GetString("CCLIENTCITYPIN") + ", " + dr.GetString("CCLIENTSTATE") + ", " + dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTSTATE = dr.GetString("CCLIENTSTATE"),
                        CCLIENTCOUNTRY = dr.GetString("CCLIENTCOUNTRY"),
                        CCLIENTCITYPIN = dr.GetString("CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (!string.IsNullOrWhiteSpace(dr.GetString("CCLIENTTELEPHONENO"))) ? "Tel. Phone : " + dr.GetString("CCLIENTTELEPHONENO") : " ",
                        CCLIENTFAXNO = dr.GetString("CCLIENTFAXNO"),
                        CEMAILADDRESS = dr.GetString("CEMAILADDRESS"),
                        CITPANNUMBER = dr.GetString("CITPANNUMBER"),
                        CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                        CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                        CLDCLIENTCODE = dr.GetString("CLDCLIENTCODE"),
                        CBRANCHCODE1 = dr.GetString("CBRANCHCODE1"),
                        CBRANCHNAME1 = dr.GetString("CBRANCHNAME1"),
                        CFEESMAINCODE = dr.GetString("CFEESMAINCODE"),
                        CFEESDESCRIPTION = dr.GetString("CFEESDESCRIPTION"),
                        DFROMDATE = dr.GetDateTime("DFROMDATE"),
                        DTODATE = dr.GetDateTime("DTODATE"),
                        SPECIALINDEXFORSORT = GetSpecialIndex(vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? dr.GetString("CCLIENTNAME") + dr.GetString("CCLIENTBOID") : dr.GetString("CCLIENTBOID") + dr.GetString("CCLIENTNAME")),

                    }).ToList();
                }
            // Null here means no branch matched vRepotName.
            return vList;
        }

        /// <summary>
        /// Numbers rows within runs of the same key using the instance fields SRNO and
        /// OldSerialCombination. A new key restarts at 1, and a repeat adds 1. Example: keys "A",
        /// "A", "B", "A" give 1, 2, 1, 1, because only the immediately previous key is remembered.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            // Differs from the previous key, including the first call where the stored key is
            // null.
            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                // Remember this key so the next call can detect a repeat.
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            else
            {
                // Same key as last time: continue the run.
                SRNO = SRNO + 1;
                return SRNO;
            }
        }
        /// <summary>
        /// Turns a sequence of combination strings into group numbers for sorting. Consecutive
        /// equal strings share a number, and any change bumps the shared static counter. Starting
        /// from 0: "X", "X", "Y", "X" give 1, 1, 2, 3, so a value that reappears after a different
        /// one gets a new number. It is public and static, so all callers share one sequence.
        /// </summary>
        public static int GetSpecialIndex(string vCombination)
        {
            // Compares only with the immediately preceding call, never with earlier history.
            if (OldCombination != vCombination)
            {
                OldCombination = vCombination;
                // Incremented before being returned, so the first distinct combination after a
                // counter of 0 gets 1.
                SpecialIndex++;
                return SpecialIndex;
            }
            // Same combination as last time: repeat the current number without incrementing.
            return SpecialIndex;
        }

        #region Fill Methods

        /// <summary>
        /// Builds pick-list entries of client BOID, name, firm number and one Selection value whose
        /// source column depends on the report name. Pledge reads CPRFNUMBER, DIS reads NSERIALNO,
        /// and demat, remat, destat and restat all read CDRFNUMBER. It returns null for an empty
        /// table.
        /// </summary>
        private List<RptInternalRejectionSelectionSC> FillSelectionList(
         DataTable vDataTable, string vReportName)
        {
            // Stays empty if vReportName matches none of the six names below, and the mapping then
            // looks up an empty column name.
            string mColumnName=string.Empty;
            // Four of the six names map to the same column, which is why the remat and restat
            // callers can pass the demat or destat key without changing the output.
            if (vReportName == "InternalRejectionPledgeLetter")
                mColumnName = "CPRFNUMBER";
            else
                if (vReportName == "InternalRejectionDISLetter")
                    mColumnName = "NSERIALNO";
                else
                    if (vReportName == "InternalRejectionDematLetter")
                        mColumnName = "CDRFNUMBER";
                    else
                        if (vReportName == "InternalRejectionRematLetter")
                            mColumnName = "CDRFNUMBER";
                        else
                            if (vReportName == "InternalRejectionDestatLetter")
                                mColumnName = "CDRFNUMBER";
                            else
                                if (vReportName == "InternalRejectionRestatLetter")
                                    mColumnName = "CDRFNUMBER";
                
            List<RptInternalRejectionSelectionSC> vList = null;
            // Checked after the column is chosen; an empty table returns null before any row is
            // read.
            if (vDataTable.Rows.Count == 0) return null;
            // Selection is always read with GetString, including the NSERIALNO column for DIS;
            // CCLIENTBOID is kept at full length here, unlike the DIS and pledge letter layouts.
            vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptInternalRejectionSelectionSC()
            {
                CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                Selection = dr.GetString(mColumnName),
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),

            }).ToList();
            return vList;
        }

        /// <summary>
        /// Maps client-list rows into SelectedClientSC objects, one per row, and returns null when
        /// the table is empty.
        /// </summary>
        static List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> vList = null;
            if (vDataTable.Rows.Count == 0) return null;
            // Most properties read columns of the same name, but cClientStatus comes from
            // cdpstatusdescription and cGroupCode from cgroupcode.
            vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedClientSC()

            {
                nFirmnumber = dr.GetInt32("nFirmnumber"),
                cClientBoId = dr.GetString("cClientBoId"),
                cClientName = dr.GetString("cClientName"),
                cBranchCode = dr.GetString("cBranchCode"),
                cFamilyCode = dr.GetString("cFamilyCode"),
                cClientStatus = dr.GetString("cdpstatusdescription"),
                cGroupCode = dr.GetString("cgroupcode"),
            }).ToList();
            return vList;
        }

        /// <summary>
        /// Reads the authorised-signatory table into one PrintAuthoriseSignNameSC with
        /// CPRINTSIGNATURE and CAUTHORISEDSIGNATORY. It returns null for a null or empty table,
        /// although GetDataForInternalRejectionLetters only calls it after checking for rows.
        /// </summary>
        static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC vSC = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            // Single throws InvalidOperationException when the table has more than one row, so
            // TblAuthSign must hold exactly one signatory row.
            vSC = vDataTable.Rows.Cast<DataRow>().Select((dr) => new PrintAuthoriseSignNameSC()
            {
                CPRINTSIGNATURE = dr.GetString("CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = dr.GetString("CAUTHORISEDSIGNATORY")
            }).Single();
            return vSC;
        }
        #endregion
        #endregion

    }

}
