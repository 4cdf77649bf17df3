/*
 * Builds the records for client letters by choosing a data-access class from a report name string
 * and mapping the rows it returns. Every public method follows the same path. A DAL call returns a
 * DataTable or DataSet, a private Fill method turns each DataRow into a model object, and
 * BLLCompressor.Serialize wraps the result in a ServiceResponse. The selection methods list the
 * request numbers a user can pick. GetDataForInternalRejectionLetters then reads the letter rows
 * from TblMain and the signatory from TblAuthSign. Sort numbers come from GetSpecialIndex, which
 * keeps its counter and last key in static fields shared by every instance and every call.
 */
namespace BLL.Reports.Letters
{
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Holds the calling user, which it passes to every DAL it creates, and two counters used to
    /// number rows. The serial counter lives in instance fields, so it carries over between calls
    /// on the same object. The sort counter is static, so it carries over between all objects.
    /// </summary>
    public sealed class RptInternalRejectionLettersBLL
    {
        #region Private Variables.

        /// <summary>
        /// Set once by the constructor and handed to each DAL constructor, so every query in this
        /// class runs for this user.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Key from the previous GetSerialNO call. It starts as null, so the first key seen always
        /// counts as a change.
        /// </summary>
        private string OldSerialCombination;
        /// <summary>
        /// Running number returned by GetSerialNO. It goes back to 1 whenever the key changes.
        /// </summary>
        private int SRNO = 0;
        #endregion

        #region Constructor.
        /// <summary>
        /// Only stores the user for later DAL calls. No query runs until a public method is called.
        /// </summary>
        public RptInternalRejectionLettersBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Public Method.

        /// <summary>
        /// Fetches the clients that have letters of one type in the date range and returns them as
        /// SelectedClientSC records. The report name is compared with each known string in turn.
        /// The names all differ, so at most one DAL query runs. vInstID reaches only the DIS query.
        /// When the table has no rows, FillBoSingle returns null and this method returns null
        /// instead of a serialized empty list, so callers must check for a null response.
        /// </summary>
        public ServiceResponse GetClientListForInternalRejectionLetters(string vReportName, int vFirmnumber, DateTime vFromdate, DateTime vTodate, int? vInstID = null)
        {
            List<Model.Reports.SelectedClientSC> vClientList = null;
            // Stays null unless one of the report names below matches.
            DataTable dtClients = null;

            // Every branch builds its own DAL with the current user and passes the firm number and
            // the date range unchanged.
            if (vReportName == "InternalRejectionClientLetter")
            {
                var lobjClientDal = new DAL.Reports.RptInternalRejectionClientLetterDAL(CurrUserObj);
                dtClients = lobjClientDal.GetClientListForInternalRejectionClientLetter(vFirmnumber, vFromdate, vTodate);
            }
            if (vReportName == "InternalRejectionDematLetter")
            {
                var lobjClientDal = new DAL.Reports.RptInternalRejectionDematLetterDAL(CurrUserObj);
                dtClients = lobjClientDal.GetClientListForInternalRejectionDematLetter(vFirmnumber, vFromdate, vTodate);
            }
            if (vReportName == "InternalRejectionRematLetter")
            {
                // The remat, destat and restat DAL classes come from a different namespace than
                // the other letter types, but they are called the same way.
                var lobjClientDal = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL(CurrUserObj);
                dtClients = lobjClientDal.GetClientListForInternalRejectionRematLetter(vFirmnumber, vFromdate, vTodate);
            }
            if (vReportName == "InternalRejectionDestatLetter")
            {
                var lobjClientDal = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL(CurrUserObj);
                dtClients = lobjClientDal.GetClientListForInternalRejectionDestatLetter(vFirmnumber, vFromdate, vTodate);
            }
            if (vReportName == "InternalRejectionRestatLetter")
            {
                var lobjClientDal = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL(CurrUserObj);
                dtClients = lobjClientDal.GetClientListForInternalRejectionRestatLetter(vFirmnumber, vFromdate, vTodate);
            }
            if (vReportName == "InternalRejectionDISLetter")
            {
                var lobjClientDal = new DAL.Reports.RptInternalRejectionDISLetterDAL(CurrUserObj);
                // Only the DIS query takes the extra vInstID argument. The other branches ignore
                // it.
                dtClients = lobjClientDal.GetClientListForInternalRejectionDISLetter(vFirmnumber, vFromdate, vTodate, vInstID);
            }
            if (vReportName == "InternalRejectionPledgeLetter")
            {
                var lobjClientDal = new DAL.Reports.RptInternalRejectionPledgeLetterDAL(CurrUserObj);
                dtClients = lobjClientDal.GetClientListForInternalRejectionPledgeLetter(vFirmnumber, vFromdate, vTodate);
            }
            // The client modification letter shares this client list method with the rejection
            // letters, and its rows map to the same SelectedClientSC fields.
            if (vReportName == "ClientModifyLetter")
            {
                var lobjClientDal = new DAL.Reports.RptClientModifyLetterDAL(CurrUserObj);
                dtClients = lobjClientDal.GetClientListForClientModifyLetter(vFirmnumber, vFromdate, vTodate);
            }

            // Maps each row to a client record. A table with no rows gives null here.
            vClientList = FillBoSingle(dtClients);
            
            // A null list is returned as a null response rather than being serialized.
            if (vClientList != null)
                return BLLCompressor.Serialize(ref vClientList);
            else
                return null;
        }
        /// <summary>
        /// Lists the demat requests in the date range so the user can pick them. FillSelectionList
        /// keys each row by its CDRFNUMBER value. The result is one list inside a ListContainer,
        /// which BLLCompressor.Serialize turns into the ServiceResponse.
        /// </summary>
        public ServiceResponse GetDRFDetailsForInternalRejectionDematLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,
                                                                            string vCDRFNO = null)
        {
            Model.ServiceResponse ServRes;
            // The selection methods all wrap their list in a container, so each response has the
            // same shape.
            Model.ListContainer ObjListCont = new Model.ListContainer();
            List<Model.Reports.RptInternalRejectionSelectionSC> lstRptInternalRejectionSelectionSC = null;

            DataTable dt;

            // A new DAL is created on every call, each with the current user.
            DAL.Reports.RptInternalRejectionDematLetterDAL objDAL = new DAL.Reports.RptInternalRejectionDematLetterDAL(CurrUserObj);
            dt = objDAL.GetDRFDetailsForInternalRejectionDematLetter(vFirmNumber, vFromdate, vTodate);

            // Selection is filled from the CDRFNUMBER column of each row.
            lstRptInternalRejectionSelectionSC = FillSelectionList(dt, "InternalRejectionDematLetter");
            // The list is passed to the container even when FillSelectionList returned null for an
            // empty table, so the caller still gets a response.
            ObjListCont.Add(lstRptInternalRejectionSelectionSC);

            // Serialize takes the container by ref and returns the response that this method hands
            // back.
            ServRes = BLLCompressor.Serialize(ref ObjListCont);

            return ServRes;
        }
        /// <summary>
        /// Same flow as the demat list, but the remat DAL supplies the rows.
        /// </summary>
        public ServiceResponse GetDRFDetailsForInternalRejectionRematLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,
                                                                           string vCDRFNO = null)
        {
            Model.ServiceResponse ServRes;
            Model.ListContainer ObjListCont = new Model.ListContainer();
            List<Model.Reports.RptInternalRejectionSelectionSC> lstRptInternalRejectionSelectionSC = null;

            DataTable dt;

            BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL objDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL(CurrUserObj);
            dt = objDAL.GetDRFDetailsForInternalRejectionRematLetter(vFirmNumber, vFromdate, vTodate);

            // The demat report name is passed here. FillSelectionList maps it to the same
            // CDRFNUMBER column it uses for the remat name, so the Selection values come out the
            // same.
            lstRptInternalRejectionSelectionSC = FillSelectionList(dt, "InternalRejectionDematLetter");
            ObjListCont.Add(lstRptInternalRejectionSelectionSC);

            ServRes = BLLCompressor.Serialize(ref ObjListCont);

            return ServRes;
        }

        /// <summary>
        /// Same flow for destat requests. Note that the DAL method's name is spelled with Dstat.
        /// </summary>
        public ServiceResponse GetDRFDetailsForInternalRejectionDestatLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,
                                                                           string vCDRFNO = null)
        {
            Model.ServiceResponse ServRes;
            Model.ListContainer ObjListCont = new Model.ListContainer();
            List<Model.Reports.RptInternalRejectionSelectionSC> lstRptInternalRejectionSelectionSC = null;

            DataTable dt;

            BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL objDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL(CurrUserObj);
            dt = objDAL.GetDRFDetailsForInternalRejectionDstatLetter(vFirmNumber, vFromdate, vTodate);

            // Destat rows are keyed by CDRFNUMBER, as demat and remat rows are.
            lstRptInternalRejectionSelectionSC = FillSelectionList(dt, "InternalRejectionDestatLetter");
            ObjListCont.Add(lstRptInternalRejectionSelectionSC);

            ServRes = BLLCompressor.Serialize(ref ObjListCont);

            return ServRes;
        }

        /// <summary>
        /// Lists the restat requests for the restat letter selection. The rows are mapped with the
        /// destat report name, which also reads CDRFNUMBER.
        /// </summary>
        public ServiceResponse GetDRFDetailsForInternalRejectionRestatLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,
                                                                          string vCDRFNO = null)
        {
            Model.ServiceResponse ServRes;
            Model.ListContainer ObjListCont = new Model.ListContainer();
            List<Model.Reports.RptInternalRejectionSelectionSC> lstRptInternalRejectionSelectionSC = null;

            DataTable dt;

            BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL objDAL = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL(CurrUserObj);
            dt = objDAL.GetDRFDetailsForInternalRejectionRestatLetter(vFirmNumber, vFromdate, vTodate);

            lstRptInternalRejectionSelectionSC = FillSelectionList(dt, "InternalRejectionDestatLetter");
            ObjListCont.Add(lstRptInternalRejectionSelectionSC);

            ServRes = BLLCompressor.Serialize(ref ObjListCont);

            return ServRes;
        }
        /// <summary>
        /// Lists DIS rejections for selection. vinsttype and the optional vSerialNo go to the query
        /// unchanged, and each row's Selection value comes from NSERIALNO.
        /// </summary>
        public ServiceResponse GetSerialNoDetailsForInternalRejectionDISLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,
                                                                            int vinsttype, int? vSerialNo = null)
        {
            Model.ServiceResponse ServRes;
            Model.ListContainer ObjListCont = new Model.ListContainer();
            List<Model.Reports.RptInternalRejectionSelectionSC> lstRptInternalRejectionSelectionSC = null;

            DataTable dt;

            // The DIS DAL's method name has no For in it, unlike the other selection queries.
            DAL.Reports.RptInternalRejectionDISLetterDAL objDAL = new DAL.Reports.RptInternalRejectionDISLetterDAL(CurrUserObj);
            dt = objDAL.GetSerialNoDetailsInternalRejectionDISLetter(vFirmNumber, vFromdate, vTodate, vinsttype, vSerialNo);

            // Selection is filled from the NSERIALNO column, as FillSelectionList chooses for the
            // DIS report name.
            lstRptInternalRejectionSelectionSC = FillSelectionList(dt, "InternalRejectionDISLetter");
            ObjListCont.Add(lstRptInternalRejectionSelectionSC);

            ServRes = BLLCompressor.Serialize(ref ObjListCont);

            return ServRes;
        }

        /// <summary>
        /// Lists pledge rejections for selection, keyed by CPRFNUMBER. vinsttype and vSerialNo are
        /// passed to the query unchanged, as in the DIS method.
        /// </summary>
        public ServiceResponse GetPledgeNoDetailsForInternalRejectionPledgeLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate,
                                                                                   int vinsttype, int? vSerialNo = null)
        {
            Model.ServiceResponse ServRes;
            Model.ListContainer ObjListCont = new Model.ListContainer();
            List<Model.Reports.RptInternalRejectionSelectionSC> lstRptInternalRejectionSelectionSC = null;

            DataTable dt;

            DAL.Reports.RptInternalRejectionPledgeLetterDAL objDAL = new DAL.Reports.RptInternalRejectionPledgeLetterDAL(CurrUserObj);
            dt = objDAL.GetPledgeNoDetailsForInternalRejectionPledgeLetter(vFirmNumber, vFromdate, vTodate, vinsttype, vSerialNo);

            // The pledge report name makes FillSelectionList read CPRFNUMBER for the Selection
            // value.
            lstRptInternalRejectionSelectionSC = FillSelectionList(dt, "InternalRejectionPledgeLetter");
            ObjListCont.Add(lstRptInternalRejectionSelectionSC);

            ServRes = BLLCompressor.Serialize(ref ObjListCont);

            return ServRes;
        }

        /// <summary>
        /// Fetches the letter rows and the signatory for the chosen report and returns them in one
        /// container. Every branch takes the same steps. It calls the report's DAL with the
        /// parameter object, takes TblMain for the letter rows and TblAuthSign for the signatory,
        /// reports the no-data message when TblMain is empty, and maps the rows with
        /// FillInternalRejectionLettersData. The first five names form an else-if chain and the
        /// last three are separate ifs. Only one branch can run because no two names are equal.
        /// </summary>
        public ServiceResponse GetDataForInternalRejectionLetters(Model.Reports.RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionAndClientModifyLetterParamSC, string vReportName)
        {
            List<Model.Reports.RptInternalRejectionAndClientModifyLetterSC> vDataList = null;
            // Indexing is switched on before the letter list is added with a key at the end of the
            // method.
            var vListContainer = new Model.ListContainer { AllowIndexing = true };
            var vDataTable = default(DataTable);

            var vDataSet = default(DataSet);

            // Set to the report name in the matching branch and used as the key for the letter
            // list.
            string myKey = string.Empty;

            // Starts as an empty signatory record. Only a branch that reads TblAuthSign replaces
            // it. A missing or empty TblAuthSign leaves the empty record in place.
            var objPrintAuthoriseSignName = new Model.Reports.PrintAuthoriseSignNameSC();

            List<Model.Reports.RptInternalRejectionAndClientModifyLetterParamSC> lstRptInternalRejectionAndClientModifyLetterParamSC = null;

            // Client letter branch. Its rows carry per-client address and remark fields, plus the
            // financial year from the parameters.
            if (vReportName == "InternalRejectionClientLetter")
            {
                myKey = "InternalRejectionClientLetter";
                var vobjDALRptInternalRejectionClientLetter = new DAL.Reports.RptInternalRejectionClientLetterDAL(CurrUserObj);
                vDataSet = vobjDALRptInternalRejectionClientLetter.GetDataForInternalRejectionClientLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                // The main table is looked up by name. A DataSet with no table named TblMain gives
                // null here, and the check below then reports no data.
                vDataTable = vDataSet.Tables["TblMain"];
                // The signatory details come from a second table in the same DataSet returned by
                // the same DAL call.
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignName = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                // An empty main table is reported before mapping. FillInternalRejectionLettersData
                // also returns null for zero rows, and the later check catches that result.
                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                // Mapping uses NSORTORDER and CFINANCIALYEAR from the same parameter object that
                // was sent to the DAL.
                vDataList = FillInternalRejectionLettersData(vDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);
            }
            else if (vReportName == "InternalRejectionDematLetter")
            {
                // Demat branch. Its rows carry request number, quantity and rejection code and
                // description.
                myKey = "InternalRejectionDematLetter";
                var vobjDALRptInternalRejectionDematLetter = new DAL.Reports.RptInternalRejectionDematLetterDAL(CurrUserObj);
                vDataSet = vobjDALRptInternalRejectionDematLetter.GetDataForInternalRejectionDematLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                vDataTable = vDataSet.Tables["TblMain"];
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignName = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                vDataList = FillInternalRejectionLettersData(vDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);
            }
            else if (vReportName == "InternalRejectionRematLetter")
            {
                // Remat branch. The local variable has the demat name, but the object is the remat
                // DAL.
                myKey = "InternalRejectionRematLetter";
                var vobjDALRptInternalRejectionDematLetter = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRematLetterDAL(CurrUserObj);
                vDataSet = vobjDALRptInternalRejectionDematLetter.GetDataForInternalRejectionRematLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                vDataTable = vDataSet.Tables["TblMain"];
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignName = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                vDataList = FillInternalRejectionLettersData(vDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);
            }
            else if (vReportName == "InternalRejectionDestatLetter")
            {
                // Destat branch, using the destat DAL and its own data query.
                myKey = "InternalRejectionDestatLetter";
                var vobjDALRptInternalRejectionDematLetter = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionDestatLetterDAL(CurrUserObj);
                vDataSet = vobjDALRptInternalRejectionDematLetter.GetDataForInternalRejectionDestatLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                vDataTable = vDataSet.Tables["TblMain"];
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignName = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                vDataList = FillInternalRejectionLettersData(vDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);
            }
            else if (vReportName == "InternalRejectionRestatLetter")
            {
                // Restat branch, using the restat DAL and its own data query.
                myKey = "InternalRejectionRestatLetter";
                var vobjDALRptInternalRejectionDematLetter = new BelmeRa.DAL.Reports.Letters.RptInternalRejectionRestatLetterDAL(CurrUserObj);
                vDataSet = vobjDALRptInternalRejectionDematLetter.GetDataForInternalRejectionRestatLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                vDataTable = vDataSet.Tables["TblMain"];
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignName = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                vDataList = FillInternalRejectionLettersData(vDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);
            }

            // From here on the checks are separate ifs, not else-ifs. Because no report name
            // matches two branches, the result is the same.
            if (vReportName == "InternalRejectionDISLetter")
            {
                myKey = "InternalRejectionDISLetter";
                var vobjDALRptInternalRejectionDISLetter = new DAL.Reports.RptInternalRejectionDISLetterDAL(CurrUserObj);
                // The DIS DAL's data method also has no For in its name.
                vDataSet = vobjDALRptInternalRejectionDISLetter.GetDataInternalRejectionDISLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                vDataTable = vDataSet.Tables["TblMain"];
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignName = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                vDataList = FillInternalRejectionLettersData(vDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);
            }

            // Pledge branch. Its rows carry the CPRFNUMBER and CISINCODE columns.
            if (vReportName == "InternalRejectionPledgeLetter")
            {
                myKey = "InternalRejectionPledgeLetter";
                var vobjDALRptInternalRejectionPledgeLetter = new DAL.Reports.RptInternalRejectionPledgeLetterDAL(CurrUserObj);
                vDataSet = vobjDALRptInternalRejectionPledgeLetter.GetDataForInternalRejectionPledgeLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                vDataTable = vDataSet.Tables["TblMain"];
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignName = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                vDataList = FillInternalRejectionLettersData(vDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);
            }

            // Client modification branch. Its rows carry the old and new value of each changed
            // detail instead of rejection fields.
            if (vReportName == "ClientModifyLetter")
            {
                myKey = "ClientModifyLetter";
                var vobjDALRptClientModifyLetter = new DAL.Reports.RptClientModifyLetterDAL(CurrUserObj);
                vDataSet = vobjDALRptClientModifyLetter.GetDataClientModifyLetter(vRptInternalRejectionAndClientModifyLetterParamSC);
                vDataTable = vDataSet.Tables["TblMain"];
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignName = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

                if (vDataTable == null || vDataTable.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                vDataList = FillInternalRejectionLettersData(vDataTable, vRptInternalRejectionAndClientModifyLetterParamSC, vReportName);
            }
            // Catches both a report name that matched no branch and a mapping that produced no
            // rows.
            if (vDataList == null || vDataList.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");


            // The letter list is stored under the report name, and the signatory record is added
            // after it. Both travel in the one container.
            vListContainer.Add(myKey, vDataList);
            vListContainer.Add(objPrintAuthoriseSignName);

            return BLLCompressor.Serialize(ref vListContainer);

        }

        #endregion

        #region Private Method.

        /// <summary>
        /// Maps each row of the main table to a letter record, choosing the fields by report name.
        /// All branches build CCLIENTCITY from pin, state and country. All of them label a
        /// non-blank telephone number. All of them compute SPECIALINDEXFORSORT from the name and
        /// the BO ID, in the order NSORTORDER gives. ToList runs the Select at once and in table
        /// order, and GetSpecialIndex depends on that order. A report name that matches no branch
        /// gives null.
        /// </summary>
        private List<Model.Reports.RptInternalRejectionAndClientModifyLetterSC> FillInternalRejectionLettersData(DataTable vDataTable,
                Model.Reports.RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionAndClientModifyLetterParamSC, string vRepotName)
        {
            List<Model.Reports.RptInternalRejectionAndClientModifyLetterSC> vDataList = null;

            lock (SpecialIndexLock)
            {
            // Returns null rather than an empty list, so callers check for null.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }

            if (vRepotName == "InternalRejectionClientLetter")
            {
                // Client letter rows keep the full CCLIENTBOID and add CEMAILADDRESSCC,
                // CEMAILADDRESSBCC and CITPANNUMBER through TryGetString. The financial year comes
                // from the parameter object, not from the row. A blank telephone becomes a single
                // space, not null. CCLIENTSHNAME is empty when cClientShName is blank, and
                // otherwise is cClientShName, a comma and cClientThName.
                vDataList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionAndClientModifyLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                    CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                    CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                    CCLIENTTELEPHONENO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "Tel. Phone : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") : " ",
                    CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                    CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                    CEMAILADDRESSCC = BLLConverter.TryGetString(dr, "CEMAILADDRESSCC"),
                    CEMAILADDRESSBCC = BLLConverter.TryGetString(dr, "CEMAILADDRESSBCC"),
                    CITPANNUMBER = BLLConverter.TryGetString(dr, "CITPANNUMBER"),
                    CFINANCIALYEAR = vRptInternalRejectionAndClientModifyLetterParamSC.CFINANCIALYEAR,
                    CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                    SPECIALINDEXFORSORT = GetSpecialIndex((vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))),
                    CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")
                }).ToList();
            }

            // Demat rows add the request fields. CDPID is the first eight characters of
            // CCLIENTBOID, so an ID of 1234567800000042 gives 12345678. An ID shorter than eight
            // characters makes Substring throw ArgumentOutOfRangeException. CREMARKS gets a
            // Remarks label when non-blank and is null otherwise. Pin 400001, state MH and country
            // India give a CCLIENTCITY of 400001, MH, India.
            if (vRepotName == "InternalRejectionDematLetter")
            {
                vDataList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionAndClientModifyLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                    CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                    CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                    CCLIENTTELEPHONENO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "Tel. Phone : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") : " ",
                    CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                    CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                    CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                    NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                    CREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) ? "Remarks : " + BLLConverter.GetString(dr, "CREMARKS") : null,
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    DREJECTDATE = BLLConverter.GetDateTime(dr, "DREJECTDATE"),
                    SPECIALINDEXFORSORT = GetSpecialIndex((vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))),
                    CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")
                }).ToList();
            }
            // Same fields as the demat mapping, except that DREJECTDATE is not set for remat rows.
            // The eight-character CDPID prefix and the Remarks label work the same way.
            if (vRepotName == "InternalRejectionRematLetter")
            {
                vDataList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionAndClientModifyLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                    CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                    CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                    CCLIENTTELEPHONENO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "Tel. Phone : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") : " ",
                    CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                    CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                    CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                    NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                    CREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) ? "Remarks : " + BLLConverter.GetString(dr, "CREMARKS") : null,
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    SPECIALINDEXFORSORT = GetSpecialIndex((vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))),
                    CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")
                }).ToList();
            }

            // Destat rows use the same fields as remat rows, including the eight-character CDPID
            // prefix and no DREJECTDATE.
            if (vRepotName == "InternalRejectionDestatLetter")
            {
                vDataList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionAndClientModifyLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                    CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                    CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                    CCLIENTTELEPHONENO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "Tel. Phone : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") : " ",
                    CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                    CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                    CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                    NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                    CREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) ? "Remarks : " + BLLConverter.GetString(dr, "CREMARKS") : null,
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    SPECIALINDEXFORSORT = GetSpecialIndex((vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))),
                    CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")
                }).ToList();
            }
            // Restat rows use the same fields as remat and destat rows.
            if (vRepotName == "InternalRejectionRestatLetter")
            {
                vDataList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionAndClientModifyLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                    CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                    CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                    CCLIENTTELEPHONENO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "Tel. Phone : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") : " ",
                    CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                    CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                    CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                    NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                    CREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) ? "Remarks : " + BLLConverter.GetString(dr, "CREMARKS") : null,
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    SPECIALINDEXFORSORT = GetSpecialIndex((vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))),
                    CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")
                }).ToList();
            }

            // DIS rows keep only characters 8 to 15 of CCLIENTBOID, so 1234567800000042 is shown
            // as 00000042, while the sort key still uses the full ID from the row. CREJECTIONDESC
            // falls back to CREMARKS when blank. CISINSHORTNAME carries the cslipno column.
            // CISINCODE holds a Remarks label only when CREMARKS is non-blank. Blank remarks give
            // null whatever CREJECTIONDESC holds.
            if (vRepotName == "InternalRejectionDISLetter")
            {
                vDataList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionAndClientModifyLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                    CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                    CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                    CCLIENTTELEPHONENO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "Tel. Phone : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") : " ",
                    CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                    CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                    CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                    NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                    CREJECTIONDESC = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJECTIONDESC")) ? BLLConverter.GetString(dr, "CREMARKS") : BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                    CDESCRIPTION = BLLConverter.GetString(dr, "CDESCRIPTION"),
                    DREJECTDATE = BLLConverter.GetDateTime(dr, "drejectdate"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "cslipno"),
                    CISINCODE = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) && string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJECTIONDESC"))) ? null :
                   (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) && !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJECTIONDESC"))) ? null : " Remarks : ",
                    SPECIALINDEXFORSORT = GetSpecialIndex((vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))),
                    CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")
                }).ToList();
            }

            // Pledge rows also shorten CCLIENTBOID to characters 8 to 15 and take CDPID from the
            // first eight, so both Substring calls need an ID at least sixteen characters long.
            // CPRFNUMBER is read from the lower-case cprfnumber column. CISINCODE here is the
            // actual CISINCODE column, not a label.
            if (vRepotName == "InternalRejectionPledgeLetter")
            {
                vDataList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionAndClientModifyLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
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
                    NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                    CREJECTIONDESC = BLLConverter.GetString(dr, "CREJECTIONDESC"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CPRFNUMBER = BLLConverter.GetString(dr, "cprfnumber"),
                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                    CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                    SPECIALINDEXFORSORT = GetSpecialIndex((vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))),
                    CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")
                }).ToList();
            }

            // Client modification rows carry CDESCRIPTION, COLDVALUE, CNEWVALUE and DUPLOADEDON.
            // Their sort key appends nflag to the name and BO ID. Two rows for the same client
            // with different nflag values therefore get different SPECIALINDEXFORSORT numbers.
            // CCLIENTSHNAME is not set for this report.
            if (vRepotName == "ClientModifyLetter")
            {
                vDataList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionAndClientModifyLetterSC
                {
                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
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
                    CDESCRIPTION = BLLConverter.GetString(dr, "CDESCRIPTION"),
                    COLDVALUE = BLLConverter.GetString(dr, "COLDVALUE"),
                    CNEWVALUE = BLLConverter.GetString(dr, "CNEWVALUE"),
                    DUPLOADEDON = BLLConverter.GetDateTime(dr, "DUPLOADEDON"),
                    SPECIALINDEXFORSORT = GetSpecialIndex((vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetInt16(dr, "nflag") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetInt16(dr, "nflag")))
                }).ToList();
            }

            // Null when the report name matched no branch.
            return vDataList;
            }
        }

        /// <summary>
        /// Numbers rows within a run of equal keys. With a fresh instance, the keys X, X, Y, X
        /// return 1, 2, 1, 1, because only the previous key is compared. The state sits in instance
        /// fields, so the count continues across calls on the same object.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            // A null previous key differs from any non-null key, so the first call starts at 1.
            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            SRNO = SRNO + 1;
            return SRNO;
        }

        /// <summary>
        /// Shared by all instances and calls. It holds the key from the previous GetSpecialIndex
        /// call, and the first non-null key counts as new.
        /// </summary>
        private static string OldCombination = null;
        /// <summary>
        /// Increases by one for each change of key. Nothing in this class sets it back, so the
        /// numbers continue from earlier reports.
        /// </summary>
        private static int SpecialIndex = 0;
        private static readonly object SpecialIndexLock = new object();

        /// <summary>
        /// Gives consecutive calls with the same key the same number and gives a new key the next
        /// number. With SpecialIndex at 10, the keys A, A, B, A return 11, 11, 12, 13. Rows share a
        /// number only when the table already lists equal keys next to each other.
        /// </summary>
        public static int GetSpecialIndex(String vCombination)
        {
            if (OldCombination != vCombination)
            {
                OldCombination = vCombination;
                SpecialIndex = SpecialIndex + 1;
                return SpecialIndex;
            }
            else
            {
                return SpecialIndex;
            }
        }
        /// <summary>
        /// Builds the pick list of request numbers. Each row gives BO ID, name, firm number and a
        /// Selection value read from a column chosen by report name. That column is CPRFNUMBER for
        /// pledge, NSERIALNO for DIS, and CDRFNUMBER for demat, remat, destat and restat.
        /// </summary>
        private List<Model.Reports.RptInternalRejectionSelectionSC> FillSelectionList(DataTable vDataTable, string vReportName)
        {
            List<Model.Reports.RptInternalRejectionSelectionSC> vRegulatorList = null;
            string mColumnName = string.Empty;

            if (vReportName == "InternalRejectionPledgeLetter")
            {
                mColumnName = "CPRFNUMBER";
            }
            else if (vReportName == "InternalRejectionDISLetter")
            {
                mColumnName = "NSERIALNO";
            }
            else if (vReportName == "InternalRejectionDematLetter")
            {
                mColumnName = "CDRFNUMBER";
            }
            else if (vReportName == "InternalRejectionRematLetter")
            {
                mColumnName = "CDRFNUMBER";
            }
            else if (vReportName == "InternalRejectionDestatLetter")
            {
                mColumnName = "CDRFNUMBER";
            }
            else if (vReportName == "InternalRejectionRestatLetter")
            {
                mColumnName = "CDRFNUMBER";
            }

            vRegulatorList = null;

            // An empty table gives null, not an empty list. The callers still add that null to
            // their container.
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                vRegulatorList = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.RptInternalRejectionSelectionSC
                {
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    Selection = BLLConverter.GetString(dr, mColumnName),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
                }).ToList();
            }

            return vRegulatorList;
        }

        /// <summary>
        /// Maps the client rows for the client picker. cClientStatus is read from
        /// cdpstatusdescription and cGroupCode from cgroupcode. An empty table gives null, which
        /// GetClientListForInternalRejectionLetters turns into a null response.
        /// </summary>
        private static List<Model.Reports.SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<Model.Reports.SelectedClientSC> vClientlist = null;
            
            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                vClientlist = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.SelectedClientSC
                {
                    nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                    cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                    cClientName = BLLConverter.GetString(dr, "cClientName"),
                    cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                    cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                    cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                    cGroupCode = BLLConverter.GetString(dr, "cgroupcode")
                }).ToList();
            }

            return vClientlist;
        }

        /// <summary>
        /// Builds one signatory record from the CPRINTSIGNATURE and CAUTHORISEDSIGNATORY columns
        /// through ReaderHelper.Single. A null or empty table gives null.
        /// </summary>
        private static Model.Reports.PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            Model.Reports.PrintAuthoriseSignNameSC vObjDtls = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                vObjDtls = ReaderHelper.Single(vDataTable.Rows, dr => new Model.Reports.PrintAuthoriseSignNameSC
                {
                    CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                    CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
                });
            }

            return vObjDtls;
        }
        #endregion
    }
}
