/*
 * Builds the data behind client remat setup and remat rejection letters. Each public method uses
 * the report name to pick a setup or rejection data-access class, maps the returned table rows to
 * model records, and returns them packed by BLLCompressor.Serialize. The letter path also reads an
 * authorised-signatory table and places it after the letter list. While letter rows are mapped,
 * GetSerialNO numbers rows within a run of one key using instance fields, and GetSpecialIndex
 * numbers runs of a sort key using thread-static fields shared by every instance on a thread. Both count correctly
 * only when the rows arrive already grouped by those keys.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

#endregion

namespace BLL.Reports.Letters
{
    /// <summary>
    /// Keeps the current user for the data-access classes, plus serial-number state that stays on
    /// the instance between calls.
    /// </summary>
    public sealed class RptClientRematSetupAndRejectionLetterBLL
    {
        #region VARIABLE DECLARATION

        /// <summary>
        /// Key of the previous row seen by GetSerialNO; when a row's key differs from it, the
        /// serial restarts at 1.
        /// </summary>
        private string OldSerialCombination;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// User passed to every data-access class the public methods create.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Static per thread, so every instance on a thread shares it, and nothing in this class resets it. It starts as
        /// null, so the first key GetSpecialIndex sees counts as a change.
        /// </summary>
        [ThreadStatic]
        private static string OldCombination = null;
        /// <summary>
        /// Static per-thread counter behind SPECIALINDEXFORSORT. It only grows, so a new report on the same
        /// thread continues from the last value of the previous one.
        /// </summary>
        [ThreadStatic]
        private static int SpecialIndex = 0;
        /// <summary>
        /// Last serial handed out by GetSerialNO for the current key.
        /// </summary>
        private int SRNO = 0;

        #endregion

        #region CONSTRUCTOR

        public RptClientRematSetupAndRejectionLetterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Lists clients for the firm and date range from the source chosen by vReportName. It
        /// returns null rather than a response when the source has no rows, because FillBoSingle
        /// returns null in that case.
        /// </summary>
        public Model.ServiceResponse GetBoSingleClientRematSetupAndRejectionLetter(string vReportName, int vFirmnumber,
                                                                                   DateTime vFromdate,
                                                                                   DateTime vTodate)
        {
            List<Model.Reports.SelectedClientSC> list = null;
            DataTable dt = null;
            // Only these two exact report names select a data source.
            if (vReportName == "ClientRematSetupLetter")
            {
                DAL.Reports.Letters.RptClientRematSetupLetterDAL odal = 
                    new DAL.Reports.Letters.RptClientRematSetupLetterDAL(CurrUserObj);
                dt = odal.GetBoSingleClientRematSetupLetter(vFirmnumber, vFromdate, vTodate);
            }
            else if (vReportName == "ClientRematRejectionLetter")
            {
                DAL.Reports.RptClientRematRejectionLetterDAL odal = 
                    new DAL.Reports.RptClientRematRejectionLetterDAL(CurrUserObj);
                dt = odal.GetBoSingleClientRematRejectionLetter(vFirmnumber, vFromdate, vTodate);
            }
            list = FillBoSingle(dt);
            if (list != null)
                return BLLCompressor.Serialize(ref list);
            else
                return null;
        }

        public Model.ServiceResponse GetRRNForClientRematSetupAndRejectionLetter(string vReportName, int vFirmnumber,
                                                                                 DateTime vFromdate, DateTime vTodate,
                                                                                 int? vNDRNNO)
        {
            // Wraps the request-number list in a ListContainer before serializing, unlike the
            // client-list method, which serializes the bare list.
            Model.ServiceResponse response;
            Model.ListContainer lst = new Model.ListContainer();
            DataTable dt = null;
            List<Model.Reports.RptRRNSingleSC> list = null;

            if (vReportName == "ClientRematSetupLetter")
            {
                DAL.Reports.Letters.RptClientRematSetupLetterDAL odal =
                    new DAL.Reports.Letters.RptClientRematSetupLetterDAL(CurrUserObj);
                // The nullable int request number is widened to long? for the data-access call,
                // and null stays null. For example, 42 is passed as 42L.
                dt = odal.GetRRNForClientRematSetupLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO == null ? (long?)null : (long)vNDRNNO);
            }
            else if (vReportName == "ClientRematRejectionLetter")
            {
                DAL.Reports.RptClientRematRejectionLetterDAL odal =
                    new DAL.Reports.RptClientRematRejectionLetterDAL(CurrUserObj);
                dt = odal.GetRRNForClientRematRejectionLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO == null ? (long?)null : (long)vNDRNNO);
            }

            // When there are no rows the list is null, but it is still added and serialized, so
            // callers always get a response holding one container item.
            list = FillRRNList(dt);

            lst.Add(list);
            response = BLLCompressor.Serialize(ref lst);
            return response;
        }

        public Model.ServiceResponse GetDataForClientRematSetupAndRejectionLetter(
            Model.Reports.RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC,
            string vReportName)
        {
            // The container holds the letter list as its first item and the signatory as its
            // second, in the order they are added below.
            Model.ListContainer lst = new Model.ListContainer() {AllowIndexing = true};
            DataTable dt = null;
            DataSet ds = null;
            List<Model.Reports.RptClientRematSetupAndRejectionSC> list = null;
            // Starts as an empty object, so the container still gets a signatory entry when
            // TblAuthSign is missing or has no rows.
            Model.Reports.PrintAuthoriseSignNameSC objPrintAuthoriseSignNameSCs = new Model.Reports.PrintAuthoriseSignNameSC();
            List<Model.Reports.RptClientRematSetupAndRejectionParamSC> objParamList = null;
            if (vReportName == "ClientRematSetupLetter")
            {
                DAL.Reports.Letters.RptClientRematSetupLetterDAL odal = new DAL.Reports.Letters.RptClientRematSetupLetterDAL(CurrUserObj);
                ds = odal.GetDataForClientRematSetupLetter(vRptClientRematSetupAndRejectionParamSC);

                // The data set is read by table name: TblMain holds the letter rows and
                // TblAuthSign the signatory.
                dt = ds.Tables["TblMain"];
                if (ds.Tables["TblAuthSign"] != null && ds.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignNameSCs = FillPrintAuthorisedData(ds.Tables["TblAuthSign"]);

                // An empty result is reported through DALException.SendMessage before any mapping
                // is attempted.
                if (dt == null || dt.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");

                list = FillRematSetupLetter(dt, vRptClientRematSetupAndRejectionParamSC);
            }
            else if (vReportName == "ClientRematRejectionLetter")
            {
                DAL.Reports.RptClientRematRejectionLetterDAL odal = new DAL.Reports.RptClientRematRejectionLetterDAL(CurrUserObj);
                ds = odal.GetDataForClientRematRejectionLetter(vRptClientRematSetupAndRejectionParamSC);

                // Uses the same table names and signatory handling as the setup branch, but maps
                // the rows with the rejection-letter layout.
                dt = ds.Tables["TblMain"];
                if (ds.Tables["TblAuthSign"] != null && ds.Tables["TblAuthSign"].Rows.Count != 0)
                    objPrintAuthoriseSignNameSCs = FillPrintAuthorisedData(ds.Tables["TblAuthSign"]);

                if (dt == null || dt.Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");

                list = FillClientRematRejectionLetter(dt, vRptClientRematSetupAndRejectionParamSC);
            }
            // Adds the letter list first and the signatory second, which fixes their positions in
            // the container.
            lst.Add(list);
            lst.Add(objPrintAuthoriseSignNameSCs);
            return BLLCompressor.Serialize(ref lst);
        }

        /// <summary>
        /// Returns a running count within consecutive rows that share vNewCombination. For example,
        /// keys A, A, B, A give 1, 2, 1, 1. A key that comes back after a different key starts
        /// again at 1, so the rows must arrive sorted by key.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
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
        /// Returns the same number for consecutive equal keys and the next number whenever the key
        /// changes. Starting fresh, keys X, X, Y, X give 1, 1, 2, 3. The counter keeps rising
        /// across every report built on the same thread, so only the order of the values within one
        /// list carries meaning.
        /// </summary>
        public static int GetSpecialIndex(string vCombination)
        {
            if (OldCombination != vCombination)
            {
                OldCombination = vCombination;
                SpecialIndex = SpecialIndex + 1;
                return SpecialIndex;
            }
            return SpecialIndex;
        }
        #endregion

        #region HELPERS

        private static List<Model.Reports.SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<Model.Reports.SelectedClientSC> list = null;
            // Zero rows give null, not an empty list.
            if (vDataTable.Rows.Count == 0) return null;
            list = (from DataRow dr in vDataTable.Rows
                    select new Model.Reports.SelectedClientSC
                        {
                            // Each row is mapped by column name. The client status comes from the
                            // cdpstatusdescription column and the group code from cgroupcode.
                            nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                            cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                            cClientName = BLLConverter.GetString(dr, "cClientName"),
                            cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                            cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                            cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                            cGroupCode = BLLConverter.GetString(dr, "cgroupcode")
                        }).ToList();
            return list;
        }

        private List<Model.Reports.RptRRNSingleSC> FillRRNList(DataTable vDataTable)
        {
            List<Model.Reports.RptRRNSingleSC> list = null;
            // Zero rows give null, which GetRRNForClientRematSetupAndRejectionLetter still puts
            // into its container.
            if (vDataTable.Rows.Count == 0) return null;
            list = (from DataRow dr in vDataTable.Rows
                    select new Model.Reports.RptRRNSingleSC
                        {
                            // Each row maps to the BO ID, client name, request number and firm
                            // number.
                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),
                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
                        }).ToList();
            return list;
        }

        /// <summary>
        /// Maps setup-letter rows into letter records. Each record carries a postal block, a serial
        /// within the client and request, and a sort index that depends on the chosen sort order.
        /// </summary>
        private List<Model.Reports.RptClientRematSetupAndRejectionSC> FillRematSetupLetter(DataTable mDataTable, Model.Reports.RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            // Clears the serial state left by any earlier list, so numbering starts again for this
            // one.
            SRNO = 0;
            OldSerialCombination = string.Empty;
            List<Model.Reports.RptClientRematSetupAndRejectionSC> list = null;
            if (mDataTable.Rows.Count == 0) return null;
            // ToList evaluates the rows in table order, and that is the order in which GetSerialNO
            // and GetSpecialIndex see them. NSRNO is keyed on BO ID plus RRF number, so rows of
            // one client and request are numbered 1, 2, 3. SPECIALINDEXFORSORT is keyed on RTA id,
            // client name, BO ID and RRF number when NSORTORDER is 0, and on RTA id, BO ID, name
            // and RRF number otherwise. NSORTORDER is read through the ReportBaseSC base type of
            // the parameter.
            list = (from DataRow dr in mDataTable.Rows
                    select new Model.Reports.RptClientRematSetupAndRejectionSC
                    {
                        // The city line joins pin, state and country with commas, so P, S and C
                        // give "P, S, C". A blank phone value becomes empty; any
                        // other value is trimmed and prefixed with "Tel No. : ". The short-name
                        // line is empty when cClientShName is blank, and otherwise joins
                        // cClientShName and cClientThName with a comma. CDPID takes the first
                        // eight BO ID characters and CLastClientId the next eight, so a BO ID
                        // shorter than sixteen characters makes Substring throw.
                        INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                        NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),
                        NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                        NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                        CLOTTYPE = BLLConverter.GetString(dr, "CLOTTYPE"),
                        NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                        DLOCKINRELEASEDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINRELEASEDATE"),
                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CRRFNUMBER = BLLConverter.GetString(dr, "CRRFNUMBER"),
                        CRRNSTATUS = BLLConverter.GetString(dr, "CRRNSTATUS"),
                        DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                        NLOCKINCODE = BLLConverter.GetInt32(dr, "NLOCKINCODE"),
                        CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                        CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                        CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                        CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                        CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                        CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", "
                                      + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", "
                                      + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                        CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                        CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"))
                                                 ? ""
                                                 : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim(),
                        CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                        CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                        CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                        CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName"))
                                            ? ""
                                            : BLLConverter.GetString(dr, "cClientShName") + ", "
                                              +
                                              BLLConverter.GetString(dr, "cClientThName"),
                        CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                        CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                        CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                        CLastClientId = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                        NSRNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRRFNUMBER")),
                        SPECIALINDEXFORSORT = GetSpecialIndex(((Model.Reports.ReportBaseSC)vRptClientRematSetupAndRejectionParamSC).NSORTORDER == 0 ? BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRRFNUMBER") : BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CRRFNUMBER"))
                    }).ToList();
            return list;
        }
        /// <summary>
        /// Maps rejection-letter rows. It does not clear SRNO or OldSerialCombination first, so
        /// NSRNO continues from whatever this instance numbered last.
        /// </summary>
        private List<Model.Reports.RptClientRematSetupAndRejectionSC> FillClientRematRejectionLetter(DataTable vDataTable, Model.Reports.RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            List<Model.Reports.RptClientRematSetupAndRejectionSC> list = null;
            // Zero rows give null.
            if (vDataTable.Rows.Count == 0) return null;
            list = (from DataRow dr in vDataTable.Rows
                    select new Model.Reports.RptClientRematSetupAndRejectionSC
                    {
                        // "CDSL Reason : " is put before CREJREMARK and " Dp Remarks : " before
                        // CREMARKS, each only when the value is not blank. Phone and fax form one
                        // contact line: each part is trimmed, labelled and followed by a space.
                        // Fax is dropped when blank, but phone only when it is exactly one space.
                        // NSRNO is keyed on BO ID alone. The sort key is name then BO ID when
                        // NSORTORDER is 0, and BO ID then name otherwise. The BO ID is split at
                        // eight characters, as in the setup letter.
                        INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                        CRRFNUMBER = BLLConverter.GetString(dr, "CRRFNUMBER"),
                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                        NDEMATREJECTEDQTY = BLLConverter.GetInt32(dr, "NDEMATREJECTEDQTY"),
                        DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                        CRRNSTATUS = BLLConverter.GetString(dr, "CRRNSTATUS"),
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CREJREMARK = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJREMARK")) ? "CDSL Reason : " + BLLConverter.GetString(dr, "CREJREMARK") : "",
                        CREMARKS = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) ? " Dp Remarks : " + BLLConverter.GetString(dr, "CREMARKS") : "",
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                        NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),
                        CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                        CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", "
                                      + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", "
                                      + BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                        CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                        CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " "
                                                 ? ""
                                                 : "Tel No. : " +
                                                   BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")
                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO"))
                                                        ? ""
                                                        : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),
                        CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                        CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                        CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                        CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                        CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                        CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                        NSRNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                        CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                        CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName"))
                                            ? ""
                                            : BLLConverter.GetString(dr, "cClientShName") + ", "
                                              +
                                              BLLConverter.GetString(dr, "cClientThName"),
                        SPECIALINDEXFORSORT = GetSpecialIndex(((Model.Reports.ReportBaseSC)vRptClientRematSetupAndRejectionParamSC).NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"))
                    }).ToList();
            return list;
        }

        /// <summary>
        /// Builds the signatory record from the table rows through ReaderHelper.Single.
        /// </summary>
        private static Model.Reports.PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            Model.Reports.PrintAuthoriseSignNameSC objPrintAuthoriseSignNameSC = null;
            // A null or empty table gives null. Both callers call this only when rows exist and
            // otherwise keep their empty default.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;
            else
                objPrintAuthoriseSignNameSC = ReaderHelper.Single(vDataTable.Rows, (DataRow dr) =>
                    new Model.Reports.PrintAuthoriseSignNameSC
                    {
                        CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                        CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
                    });
            return objPrintAuthoriseSignNameSC;
        }
        #endregion
    }
}
