/*
 * Builds the minor-holder report in one of two forms, for clients or for nominees, chosen by the
 * window type on the search criteria. The matching DAL query returns a DataTable, and one of two
 * mapping methods turns its rows into the same ClientAndNomineeMinorReportSC list. That list is
 * wrapped in a ListContainer and serialized through BLLCompressor into the ServiceResponse sent
 * back. The current user is taken in the constructor and passed to every DAL object the class
 * creates.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;


namespace BLL.Reports.Main_Reports
{
    public class ClientAndNomineeMinorReportBLL
    {
        #region Data Members
        /// <summary>
        /// The user passed to the constructor; it is handed to the DAL object built on each
        /// request.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObject { get; set; }
        #endregion

        #region ::Constructor::

        /// <summary>
        /// Constructor for ClientAndNomineeMinorReportBLL
        /// </summary>
        /// <param name="vCurrUserObject"></param>
        public ClientAndNomineeMinorReportBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Runs the client or nominee query for the given criteria, maps the rows, and returns the
        /// list packed in a serialized ListContainer.
        /// </summary>
        public ServiceResponse GetClientAndNomineeMinor(ClientAndNomineeMinorReportSC vClientAndNomineeMinorReportSC)
        {
            List<ClientAndNomineeMinorReportSC> lClientMinReportSCList = null;
            DataTable lDataTable = new DataTable();
            ListContainer lLC = new ListContainer();

            DAL.Reports.ClientAndNomineeMinorReportDAL lclientAndNomineeMinorReportDAL = new DAL.Reports.ClientAndNomineeMinorReportDAL(CurrUserObject);

            // Only WindowType.ClientMinor selects the client query; every other window type, not
            // just a nominee one, falls through to the nominee query and mapping.
            if (vClientAndNomineeMinorReportSC.VWindowType == WindowType.ClientMinor)
            {
                lDataTable = lclientAndNomineeMinorReportDAL.GetMinorclient(vClientAndNomineeMinorReportSC);
                lClientMinReportSCList = FillClientMinorReportSC(lDataTable);
            }
            else
            {
                lDataTable = lclientAndNomineeMinorReportDAL.GetNomineeMinor(vClientAndNomineeMinorReportSC);
                lClientMinReportSCList = FillNomineeMinorReportSC(lDataTable);
            }
            // The Fill method has already run at this point, so on an empty table the list is null
            // and the criteria message goes to DALException.SendMessage.
            if (lDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this Criteria.");

            // The list is added as a single element of the object array, so the container holds
            // one collection whether the client or the nominee query ran.
            lLC.AddCollection(new object[] { lClientMinReportSCList });
            if (lLC == null)
                return null;
            return BLLCompressor.Serialize<ListContainer>(ref lLC);

        }

        #endregion Public Method

        #region Static Method

        private static string OldName = string.Empty;
        /// <summary>
        /// Maps each row of the client-minor query to a report object, reading columns by name
        /// through BLLConverter.
        /// </summary>
        public static List<ClientAndNomineeMinorReportSC> FillClientMinorReportSC(DataTable vDataTable)
        {
            List<ClientAndNomineeMinorReportSC> lClientMinReportSCList = new List<ClientAndNomineeMinorReportSC>();
            // An empty table gives null rather than an empty list, so callers must allow for a
            // null result.
            if (vDataTable.Rows.Count == 0)
                return null;

            lClientMinReportSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                      select new ClientAndNomineeMinorReportSC
                                      {
                                          CCLIENTBOID = BLLConverter.GetString(dr, "CClientBOID"),
                                          CCLIENTNAME = BLLConverter.GetString(dr, "CClientName"),
                                          CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                                          DMINORDATEOFBIRTH = BLLConverter.GetDateTime(dr, "DDATEOFBIRTH"),
                                          CMINOR = BLLConverter.GetString(dr, "CMINOR"),
                                          MAJORDOB = BLLConverter.GetDateTime(dr, "MAJORDOB"),
                                          CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                                          CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                          CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                          YEARS = BLLConverter.GetInt32(dr, "YEARS"),
                                          MNTHS = BLLConverter.GetInt32(dr, "MNTHS"),
                                          DAYS = BLLConverter.GetInt32(dr, "DAYS"),
                                      }).ToList();
            return lClientMinReportSCList;
        }

        /// <summary>
        /// Same shape as the client mapping, so both queries yield one list type, but two columns
        /// differ: status comes from CNOMINEESTATUS and the birth date from DMINORDATEOFBIRTH.
        /// </summary>
        public static List<ClientAndNomineeMinorReportSC> FillNomineeMinorReportSC(DataTable vDataTable)
        {
            List<ClientAndNomineeMinorReportSC> lClientMinReportSCList = new List<ClientAndNomineeMinorReportSC>();
            if (vDataTable.Rows.Count == 0)
                return null;

            lClientMinReportSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                      select new ClientAndNomineeMinorReportSC
                                      {
                                          CCLIENTBOID = BLLConverter.GetString(dr, "CClientBOID"),
                                          CCLIENTNAME = BLLConverter.GetString(dr, "CClientName"),
                                          CSTATUS = BLLConverter.GetString(dr, "CNOMINEESTATUS"),
                                          DMINORDATEOFBIRTH = BLLConverter.GetDateTime(dr, "DMINORDATEOFBIRTH"),
                                          CMINOR = BLLConverter.GetString(dr, "CMINOR"),
                                          MAJORDOB = BLLConverter.GetDateTime(dr, "MAJORDOB"),
                                          CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                                          CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                          CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                          YEARS = BLLConverter.GetInt32(dr, "YEARS"),
                                          MNTHS = BLLConverter.GetInt32(dr, "MNTHS"),
                                          DAYS = BLLConverter.GetInt32(dr, "DAYS"),
                                      }).ToList();
            return lClientMinReportSCList;
        }

        #endregion Static Method
    }
}
