/*
 * Builds the data for the maker-checker report named ReportMakerCheckerOtherThanInst, as a
 * ServiceResponse. The public method asks the DAL class for one DataTable and uses the NTRANSTYPE
 * code in the search criteria to choose one of eleven private mappers. It adds that mapper's typed
 * list as the container's single entry, sends a no-data message if the table came back empty, and
 * serializes the container. Every mapper follows one pattern: it returns null when the table has
 * no rows, and otherwise turns each DataRow into a new model object by reading columns by name
 * through BLLConverter. The only instance state is the current user, taken at construction and
 * passed to the DAL on each request.
 */
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace BLL.MISReports
{
    /// <summary>
    /// Business-layer wrapper around DAL.MISReport.ReportMakerCheckerOtherThanInstDAL for this
    /// report. It caches nothing, so every call to the public method queries again and builds new
    /// model lists. The mappers below tie database column names to model property names. A column
    /// renamed or dropped in the DAL query for a type code has to be changed in the matching mapper
    /// as well, because every read is done by a literal column-name string.
    /// </summary>
    public class ReportMakerCheckerOtherThanInstBLL
    {
        #region Constructor
        /// <summary>
        /// The user passed to the constructor. The shown code assigns it only in the constructor
        /// and never reassigns it, and it is handed to a new DAL object on every report request.
        /// Because it is private, a caller cannot change the user on an existing instance; a
        /// different user means a new BLL instance.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Stores the user object exactly as given, with no validation here, so the DAL later
        /// receives whatever was passed in.
        /// </summary>
        public ReportMakerCheckerOtherThanInstBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Returns the rows for one transaction type as a serialized ServiceResponse. The steps
        /// are: query the DAL once, choose the mapper by NTRANSTYPE, add that mapper's result as
        /// the container's only entry, check for an empty table, then serialize. Example:
        /// NTRANSTYPE 4 with two returned rows gives a container holding one
        /// List&lt;MakerCheckerMarginPledgeSC&gt; of two items. NTRANSTYPE 4 with zero rows gives a
        /// container holding a null entry and also sends the "No Data found" message.
        /// </summary>
        public ServiceResponse GetDataForMakerCheckerOtherThanInst(MakerCheckerOtherThanInstSC vMakerCheckerOtherThanInstSC)
        {
            // Stays null until the serializer's result is assigned at the end. The method has no
            // early return, so its return value always comes from that serialization.
            ServiceResponse vServiceResponse = null;
            // Receives exactly one entry from the if/else chain below, whichever branch runs. The
            // element type of that entry depends on NTRANSTYPE, so code reading the response has
            // to know which type code it asked for in order to read the list back as the right
            // model type.
            ListContainer lstResponse = new ListContainer();
            DataTable dtblGetData = null;
            // A new DAL object is created on each call and given the same user object this BLL was
            // built with. No connection or result is shared between calls.
            DAL.MISReport.ReportMakerCheckerOtherThanInstDAL objDAL = new DAL.MISReport.ReportMakerCheckerOtherThanInstDAL(CurrUserObj);
            // The whole criteria object goes to the DAL, and the mapper chosen below for the same
            // NTRANSTYPE reads its columns by name from the table that comes back. That table must
            // therefore contain every column name the chosen mapper asks for.
            dtblGetData = objDAL.GetDataForMakerCheckerOtherThanInst(vMakerCheckerOtherThanInstSC);
            // Codes 1 through 10 each select their own mapper. Any other value, including 0,
            // negative numbers or anything above 10, falls through to the final else and is mapped
            // as Restat. A new type code needs its own branch ahead of that else; otherwise its
            // rows are read with the Restat column list.
            if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 1)
            {
                // Code 1: plain pledge rows, mapped by the widest of the pledge-family mappers.
                List<MakerCheckerPledgeSC> vListMakerCheckerPledge = fillgetPledgeDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerPledge);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 2)
            {
                // Code 2: unpledge rows. For the client name this mapper reads the
                // CLDETAILSCCLIENTNAME column rather than CCLIENTNAME.
                List<MakerCheckerUnPledgeSC> vListMakerCheckerUnPledge = fillgetUnPledgeDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerUnPledge);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 3)
            {
                // Code 3: confiscate rows. This mapper reads both CCLIENTNAME and
                // CLDETAILSCCLIENTNAME, so the table for this code needs both columns.
                List<MakerCheckerConfiscateSC> vListMakerCheckerConfiscate = fillgetConfiscateDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerConfiscate);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 4)
            {
                // Code 4: margin pledge rows.
                List<MakerCheckerMarginPledgeSC> vListMakerCheckerMarginPledge = fillgetMarginPledgeDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerMarginPledge);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 5)
            {
                // Code 5: margin re-pledge rows. They are read from the same column set as code 4
                // but into a separate model type.
                List<MakerCheckerMarginRePledgeSC> vListMakerCheckerMarginRePledge = fillgetMarginRePledgeDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerMarginRePledge);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 6)
            {
                // Code 6: margin unpledge rows.
                List<MakerCheckerMarginUnpledgeSC> vListMakerCheckerMarginUnPledge = fillgetMarginUnPledgeDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerMarginUnPledge);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 7)
            {
                // Code 7: margin confiscate rows. The local uses the same name as the one in the
                // code 3 branch. This is legal because each branch body is its own block scope,
                // but the two lists have different element types.
                List<MakerCheckerMarginConfiscateSC> vListMakerCheckerConfiscate = fillgetMarginConfiscateDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerConfiscate);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 8)
            {
                // Code 8: demat rows, the first of the four certificate-style types that use a
                // different column family from the pledge types.
                List<MakerCheckerDematSC> vListMakerCheckerDemat = fillgetDematDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerDemat);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 9)
            {
                // Code 9: remat rows.
                List<MakerCheckerRematSC> vListMakerCheckerRemat = fillgetRematDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerRemat);
            }
            else if (vMakerCheckerOtherThanInstSC.NTRANSTYPE == 10)
            {
                // Code 10: destat rows.
                List<MakerCheckerDestatSC> vListMakerCheckerDestat = fillgetDestatDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerDestat);
            }
            else
            {
                // Fallback for every NTRANSTYPE not matched above, as described at the start of
                // the chain.
                List<MakerCheckerRestatSC> vListMakerCheckerRestat = fillgetRestatDetailsList(dtblGetData);
                lstResponse.Add(vListMakerCheckerRestat);
            }
            // This check runs after the mapper, so for a table with zero rows the container
            // already holds that mapper's null result when "No Data found for this criteria." is
            // sent through DALException.SendMessage. Whether serialization still runs after the
            // message depends on SendMessage itself. Moving this check ahead of the branches would
            // change what the container holds at the time the message is sent.
            if (dtblGetData == null || dtblGetData.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            // The container is passed by ref to BLLCompressor.Serialize, and that call's result is
            // what the method returns. The container is not touched again after this call.
            vServiceResponse = BLLCompressor.Serialize(ref lstResponse);
            return vServiceResponse;
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Maps the pledge rows for code 1. With no rows it returns null rather than an empty list,
        /// and that null is what the caller puts in the container. Otherwise each DataRow becomes
        /// one MakerCheckerPledgeSC in table order. Because ToList runs the query immediately,
        /// every BLLConverter call for every row happens before this method returns.
        /// </summary>
        private List<MakerCheckerPledgeSC> fillgetPledgeDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerPledgeSC> vMakerCheckerPledgeSC = null;

            // Reads mDataTable.Rows.Count directly, so the method needs a table object and checks
            // only for zero rows.
            if (mDataTable.Rows.Count == 0)
                return null;

            // DataTable.Rows is a non-generic DataRowCollection, so Cast<DataRow>() is needed
            // before LINQ can project it. The query keeps the table's row order and makes exactly
            // one object per row, with no filtering, grouping or sorting here. Ordering is
            // therefore whatever the DAL query returned.
            vMakerCheckerPledgeSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                     select new MakerCheckerPledgeSC
                                     {
                                         // Each property takes the column with the same name.
                                         // Strings use GetString, whole numbers GetInt32, dates
                                         // GetDateTime, and quantities and amounts
                                         // GetNullableDouble, so those fields hold the nullable
                                         // result of the converter. Compared with the unpledge
                                         // mapper, this one also reads lock-in, segment and
                                         // exchange columns such as CLOCKINID, CMTFPLEDGE, CUCC,
                                         // CSEGMENTCODE, CCMID, CTMID, CENTITY, NEXCHNGEID, NCCID
                                         // and NREASONCODE. It reads NTRANSACTION as well as
                                         // NSUBTRANSACTION.
                                         CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                         CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                         NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                                         DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                         CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                         CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                         CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                         DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                         NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                         NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE"),
                                         CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                         CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                         CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG"),
                                         NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                                         NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                         NPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NPLEDGEVALUE"),
                                         DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                                         CLOCKINID = BLLConverter.GetString(dr, "CLOCKINID"),
                                         CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                         CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                         DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                         NSEQUENCENO = BLLConverter.GetInt32(dr, "NSEQUENCENO"),
                                         CMTFPLEDGE = BLLConverter.GetString(dr, "CMTFPLEDGE"),
                                         CUCC = BLLConverter.GetString(dr, "CUCC"),
                                         CSEGMENTCODE = BLLConverter.GetString(dr, "CSEGMENTCODE"),
                                         CCMID = BLLConverter.GetString(dr, "CCMID"),
                                         CTMID = BLLConverter.GetString(dr, "CTMID"),
                                         CENTITY = BLLConverter.GetString(dr, "CENTITY"),
                                         CPLEDGECODE = BLLConverter.GetString(dr, "CPLEDGECODE"),
                                         CPLEDGESUBCODE = BLLConverter.GetString(dr, "CPLEDGESUBCODE"),
                                         NEXCHNGEID = BLLConverter.GetInt32(dr, "NEXCHNGEID"),
                                         NCCID = BLLConverter.GetInt32(dr, "NCCID"),
                                         NREASONCODE = BLLConverter.GetInt32(dr, "NREASONCODE"),
                                         NTRANSACTION = BLLConverter.GetNullableDouble(dr, "NTRANSACTION"),
                                         NSUBTRANSACTION = BLLConverter.GetNullableDouble(dr, "NSUBTRANSACTION")
                                     }).ToList();
            // Either null for an empty table or a list whose count equals the table's row count.
            return vMakerCheckerPledgeSC;
        }

        /// <summary>
        /// Maps the unpledge rows for code 2 with the same null-on-empty and one-object-per-row
        /// rules as the pledge mapper.
        /// </summary>
        private List<MakerCheckerUnPledgeSC> fillgetUnPledgeDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerUnPledgeSC> vMakerCheckerUnPledgeSC = null;

            // An empty table returns null, so the caller's container gets a null entry for code 2
            // as well.
            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerUnPledgeSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                       select new MakerCheckerUnPledgeSC
                                       {
                                           // A narrower column set than the pledge mapping: it has
                                           // no CCLIENTNAME, CISINSHORTNAME, DDATEOFPLEDGE,
                                           // DPLEDGEEXPDATE, lock-in or exchange columns, and it
                                           // reads NSUBTRANSACTION but not NTRANSACTION. The
                                           // client name comes only from CLDETAILSCCLIENTNAME, so
                                           // the code 2 query must return that column name.
                                           CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                           CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                           NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                                           DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                           CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                           CLDETAILSCCLIENTNAME = BLLConverter.GetString(dr, "CLDETAILSCCLIENTNAME"),
                                           CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                           CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                           NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                           NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE"),
                                           CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                           CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                           CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG"),
                                           NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                                           NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                           NPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NPLEDGEVALUE"),
                                           CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                           CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                           DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                           NSEQUENCENO = BLLConverter.GetInt32(dr, "NSEQUENCENO"),
                                           CPLEDGECODE = BLLConverter.GetString(dr, "CPLEDGECODE"),
                                           CPLEDGESUBCODE = BLLConverter.GetString(dr, "CPLEDGESUBCODE"),
                                           NSUBTRANSACTION = BLLConverter.GetNullableDouble(dr, "NSUBTRANSACTION")
                                       }).ToList();
            // Null for no rows, otherwise one MakerCheckerUnPledgeSC per row in table order.
            return vMakerCheckerUnPledgeSC;
        }

        /// <summary>
        /// Maps the confiscate rows for code 3, following the same empty-table and projection rules
        /// as the other mappers.
        /// </summary>
        private List<MakerCheckerConfiscateSC> fillgetConfiscateDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerConfiscateSC> vMakerCheckerConfiscateSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerConfiscateSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                         select new MakerCheckerConfiscateSC
                                         {
                                             // Reads the unpledge column list plus CCLIENTNAME and
                                             // CISINSHORTNAME. Both client name columns are
                                             // required here: CCLIENTNAME fills CCLIENTNAME and
                                             // CLDETAILSCCLIENTNAME fills CLDETAILSCCLIENTNAME, so
                                             // the two properties can differ when the query
                                             // returns different values for them.
                                             CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                             CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                             NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                                             DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                             CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                             CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                             CLDETAILSCCLIENTNAME = BLLConverter.GetString(dr, "CLDETAILSCCLIENTNAME"),
                                             CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                             CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                             NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                             NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE"),
                                             CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                             CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                             CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG"),
                                             NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                                             NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                             NPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NPLEDGEVALUE"),
                                             DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                             CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                             CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                             NSEQUENCENO = BLLConverter.GetInt32(dr, "NSEQUENCENO"),
                                             CPLEDGECODE = BLLConverter.GetString(dr, "CPLEDGECODE"),
                                             CPLEDGESUBCODE = BLLConverter.GetString(dr, "CPLEDGESUBCODE"),
                                             NSUBTRANSACTION = BLLConverter.GetNullableDouble(dr, "NSUBTRANSACTION")
                                         }).ToList();
            // Null for no rows, otherwise the list of confiscate rows.
            return vMakerCheckerConfiscateSC;
        }

        /// <summary>
        /// Maps the margin pledge rows for code 4. Like every mapper here, it returns null for an
        /// empty table and one object per row otherwise.
        /// </summary>
        private List<MakerCheckerMarginPledgeSC> fillgetMarginPledgeDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerMarginPledgeSC> vMakerCheckerMarginPledgeSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerMarginPledgeSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                           select new MakerCheckerMarginPledgeSC
                                           {
                                               // Margin rows carry a different set of fields from
                                               // plain pledge rows. They add setup and execution
                                               // dates (DPLEDGESETUPDATE, DPLEDGEEXECDATE),
                                               // CPLEDGEIDENTFIER, CTRANSACTIONSTATUSCODE and
                                               // CMASTERPOAID. They leave out DTRANSACTIONDATE, the
                                               // client name, CSTATUSFLAG, NBATCHNO and
                                               // NSEQUENCENO. Column names such as CPLEDGEIDENTFIER
                                               // are matched exactly as spelled, so the query must
                                               // use the same spelling.
                                               CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                               CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                               NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                                               NSUBTRANSACTION = BLLConverter.GetNullableDouble(dr, "NSUBTRANSACTION"),
                                               NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                               DPLEDGESETUPDATE = BLLConverter.GetDateTime(dr, "DPLEDGESETUPDATE"),
                                               CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                               CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                               CPLEDGECODE = BLLConverter.GetString(dr, "CPLEDGECODE"),
                                               CPLEDGESUBCODE = BLLConverter.GetString(dr, "CPLEDGESUBCODE"),
                                               DPLEDGEEXECDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXECDATE"),
                                               DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                                               CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                               NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                               CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                               CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                               NPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NPLEDGEVALUE"),
                                               CLOCKINID = BLLConverter.GetString(dr, "CLOCKINID"),
                                               CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                               CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                               CPLEDGEIDENTFIER = BLLConverter.GetString(dr, "CPLEDGEIDENTFIER"),
                                               NEXCHNGEID = BLLConverter.GetInt32(dr, "NEXCHNGEID"),
                                               NCCID = BLLConverter.GetInt32(dr, "NCCID"),
                                               CUCC = BLLConverter.GetString(dr, "CUCC"),
                                               CSEGMENTCODE = BLLConverter.GetString(dr, "CSEGMENTCODE"),
                                               CCMID = BLLConverter.GetString(dr, "CCMID"),
                                               CTMID = BLLConverter.GetString(dr, "CTMID"),
                                               CENTITY = BLLConverter.GetString(dr, "CENTITY"),
                                               DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                               CTRANSACTIONSTATUSCODE = BLLConverter.GetString(dr, "CTRANSACTIONSTATUSCODE"),
                                               NREASONCODE = BLLConverter.GetInt32(dr, "NREASONCODE"),
                                               CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                                               NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE")
                                           }).ToList();
            // Null for no rows, otherwise the margin pledge list.
            return vMakerCheckerMarginPledgeSC;
        }

        /// <summary>
        /// Maps the margin re-pledge rows for code 5.
        /// </summary>
        private List<MakerCheckerMarginRePledgeSC> fillgetMarginRePledgeDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerMarginRePledgeSC> vMakerCheckerMarginRePledgeSC = null;

            // Same empty-table rule: zero rows gives null, not an empty list.
            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerMarginRePledgeSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                             select new MakerCheckerMarginRePledgeSC
                                             {
                                                 // Reads exactly the same thirty-three columns, in
                                                 // the same order, as the margin pledge mapper, and
                                                 // only the target model type differs. The two lists
                                                 // are written out separately, so a column change
                                                 // made in one mapper is not picked up by the other.
                                                 CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                                 CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                                 NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                                                 NSUBTRANSACTION = BLLConverter.GetNullableDouble(dr, "NSUBTRANSACTION"),
                                                 NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                                 DPLEDGESETUPDATE = BLLConverter.GetDateTime(dr, "DPLEDGESETUPDATE"),
                                                 CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                                 CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                                 CPLEDGECODE = BLLConverter.GetString(dr, "CPLEDGECODE"),
                                                 CPLEDGESUBCODE = BLLConverter.GetString(dr, "CPLEDGESUBCODE"),
                                                 DPLEDGEEXECDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXECDATE"),
                                                 DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                                                 CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                 NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                                 CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                                 CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                                 NPLEDGEVALUE = BLLConverter.GetNullableDouble(dr, "NPLEDGEVALUE"),
                                                 CLOCKINID = BLLConverter.GetString(dr, "CLOCKINID"),
                                                 CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                                 CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                                 CPLEDGEIDENTFIER = BLLConverter.GetString(dr, "CPLEDGEIDENTFIER"),
                                                 NEXCHNGEID = BLLConverter.GetInt32(dr, "NEXCHNGEID"),
                                                 NCCID = BLLConverter.GetInt32(dr, "NCCID"),
                                                 CUCC = BLLConverter.GetString(dr, "CUCC"),
                                                 CSEGMENTCODE = BLLConverter.GetString(dr, "CSEGMENTCODE"),
                                                 CCMID = BLLConverter.GetString(dr, "CCMID"),
                                                 CTMID = BLLConverter.GetString(dr, "CTMID"),
                                                 CENTITY = BLLConverter.GetString(dr, "CENTITY"),
                                                 DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                                 CTRANSACTIONSTATUSCODE = BLLConverter.GetString(dr, "CTRANSACTIONSTATUSCODE"),
                                                 NREASONCODE = BLLConverter.GetInt32(dr, "NREASONCODE"),
                                                 CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                                                 NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE")
                                             }).ToList();
            // Null for no rows, otherwise the margin re-pledge list.
            return vMakerCheckerMarginRePledgeSC;
        }

        /// <summary>
        /// Maps the margin unpledge rows for code 6.
        /// </summary>
        private List<MakerCheckerMarginUnpledgeSC> fillgetMarginUnPledgeDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerMarginUnpledgeSC> vMakerCheckerMarginUnPledgeSC = null;

            // Zero rows returns null before any column is read.
            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerMarginUnPledgeSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                             select new MakerCheckerMarginUnpledgeSC
                                             {
                                                 // Adds per-part fields not read by the pledge
                                                 // mappers: NPARTCNTR, CINTERNALSLIPNO, NACCEPTEDQTY
                                                 // next to NQUANTITY, CUNPLEDGEDFROM and CREMARKS.
                                                 // The unpledge code, subcode and setup date replace
                                                 // the pledge ones. It reads no exchange,
                                                 // clearing-member or lock-in columns, so those stay
                                                 // at their default values on these objects.
                                                 CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                                 CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                                 NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                                                 NSUBTRANSACTION = BLLConverter.GetNullableDouble(dr, "NSUBTRANSACTION"),
                                                 NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                                 NPARTCNTR = BLLConverter.GetInt32(dr, "NPARTCNTR"),
                                                 CINTERNALSLIPNO = BLLConverter.GetString(dr, "CINTERNALSLIPNO"),
                                                 DUNPLEDGESETUPDATE = BLLConverter.GetDateTime(dr, "DUNPLEDGESETUPDATE"),
                                                 CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                                 CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                                 CUNPLEDGECODE = BLLConverter.GetString(dr, "CUNPLEDGECODE"),
                                                 CUNPLEDGESUBCODE = BLLConverter.GetString(dr, "CUNPLEDGESUBCODE"),                                                 
                                                 CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                 NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                                 NACCEPTEDQTY = BLLConverter.GetNullableDouble(dr, "NACCEPTEDQTY"),
                                                 CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                                 CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                                 CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                                 CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                                 DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                                 CUNPLEDGEDFROM = BLLConverter.GetString(dr, "CUNPLEDGEDFROM"),                                                 
                                                 CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),                                                 
                                                 CTRANSACTIONSTATUSCODE = BLLConverter.GetString(dr, "CTRANSACTIONSTATUSCODE"),
                                                 NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE")
                                             }).ToList();
            // Null for no rows, otherwise the margin unpledge list.
            return vMakerCheckerMarginUnPledgeSC;
        }

        /// <summary>
        /// Maps the margin confiscate rows for code 7.
        /// </summary>
        private List<MakerCheckerMarginConfiscateSC> fillgetMarginConfiscateDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerMarginConfiscateSC> vMakerCheckerMarginConfiscateSC = null;

            // Zero rows returns null, matching every other mapper in this class.
            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerMarginConfiscateSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                               select new MakerCheckerMarginConfiscateSC
                                               {
                                                   // Mirrors the margin unpledge mapper field for
                                                   // field, with CCONFISCATECODE, CCONFISCATESUBCODE,
                                                   // DCONFISCATESETUPDATE and CCONFISCATEFROM in place
                                                   // of the UNPLEDGE-named columns. Any other column
                                                   // change between codes 6 and 7 has to be made in
                                                   // both mappers.
                                                   CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                                   CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                                   NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                                                   NSUBTRANSACTION = BLLConverter.GetNullableDouble(dr, "NSUBTRANSACTION"),
                                                   NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                                   NPARTCNTR = BLLConverter.GetInt32(dr, "NPARTCNTR"),
                                                   CINTERNALSLIPNO = BLLConverter.GetString(dr, "CINTERNALSLIPNO"),
                                                   DCONFISCATESETUPDATE = BLLConverter.GetDateTime(dr, "DCONFISCATESETUPDATE"),
                                                   CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                                   CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                                   CCONFISCATECODE = BLLConverter.GetString(dr, "CCONFISCATECODE"),
                                                   CCONFISCATESUBCODE = BLLConverter.GetString(dr, "CCONFISCATESUBCODE"),
                                                   CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                   NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                                   NACCEPTEDQTY = BLLConverter.GetNullableDouble(dr, "NACCEPTEDQTY"),
                                                   CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                                   CAGREEMENTNO = BLLConverter.GetString(dr, "CAGREEMENTNO"),
                                                   CCDSLPLEDGECODE = BLLConverter.GetString(dr, "CCDSLPLEDGECODE"),
                                                   CCDSLPLEDGESUBCODE = BLLConverter.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                                   DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                                   CCONFISCATEFROM = BLLConverter.GetString(dr, "CCONFISCATEFROM"),                                                  
                                                   CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                                   CTRANSACTIONSTATUSCODE = BLLConverter.GetString(dr, "CTRANSACTIONSTATUSCODE"),
                                                   NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE")
                                               }).ToList();
            // Null for no rows, otherwise the margin confiscate list.
            return vMakerCheckerMarginConfiscateSC;
        }

        /// <summary>
        /// Maps the demat rows for code 8. It uses the same null-on-empty and one-object-per-row
        /// rules, but a column family unrelated to the pledge types.
        /// </summary>
        private List<MakerCheckerDematSC> fillgetDematDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerDematSC> vMakerCheckerDematSC = null;

            // An empty table gives null, and the caller then sends the no-data message.
            if (mDataTable.Rows.Count == 0)
                return null;

            // This initializer and the remaining three call the parameterless constructor with
            // explicit parentheses. That has the same effect as the earlier mappers' form without
            // them.
            vMakerCheckerDematSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                    select new MakerCheckerDematSC()
                                    {
                                        // These rows carry no pledgor or pledgee ids. The client
                                        // is read from CCLIENTBOID, and the request is identified
                                        // by NDRNNUMBER and CDRFNUMBER along with distinctive
                                        // number range, folio, certificate, lock-in, courier,
                                        // rejection and lot columns. NCLOSINGRATE is read next to
                                        // NTRANVALUE. The trailing comma after the last
                                        // initializer is allowed by C# and changes nothing.
                                        CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                        CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),                                          
                                        NTRANSACTION = BLLConverter.GetNullableDouble(dr, "NTRANSACTION"),
                                        NSUBTRANSACTION = BLLConverter.GetNullableDouble(dr, "NSUBTRANSACTION"),
                                        DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                        NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                        CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                        NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                        CSTARTDISTINCTIVENO = BLLConverter.GetString(dr, "CSTARTDISTINCTIVENO"),
                                        CENDDISTINCTIVENO = BLLConverter.GetString(dr, "CENDDISTINCTIVENO"),
                                        CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                                        CCERTIFICATENUMBER = BLLConverter.GetString(dr, "CCERTIFICATENUMBER"),
                                        CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                                        NLOCKINCODE = BLLConverter.GetInt32(dr, "NLOCKINCODE"),
                                        CLOCKINREMARKS = BLLConverter.GetString(dr, "CLOCKINREMARKS"),
                                        DLOCKINEXPIRYDATE = BLLConverter.GetDateTime(dr, "DLOCKINEXPIRYDATE"),
                                        CCOURIERCODE = BLLConverter.GetString(dr, "CCOURIERCODE"),
                                        CINTERNALDOCUMENTID = BLLConverter.GetString(dr, "CINTERNALDOCUMENTID"),
                                        DDISPATCHDATE = BLLConverter.GetDateTime(dr, "DDISPATCHDATE"),
                                        CCERTIFICATENUMBERTO = BLLConverter.GetString(dr, "CCERTIFICATENUMBERTO"),
                                        NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                                        DCOURIERDATE = BLLConverter.GetDateTime(dr, "DCOURIERDATE"),
                                        CCONSIGNEENUMBER = BLLConverter.GetString(dr, "CCONSIGNEENUMBER"),
                                        CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                        DREJDATE = BLLConverter.GetDateTime(dr, "DREJDATE"),
                                        CREJCODE = BLLConverter.GetString(dr, "CREJCODE"),
                                        CREJREMARK = BLLConverter.GetString(dr, "CREJREMARK"),
                                        CDESTINATION = BLLConverter.GetString(dr, "CDESTINATION"),
                                        NLOTNO = BLLConverter.GetInt32(dr, "NLOTNO"),
                                        CGENREMARK = BLLConverter.GetString(dr, "CGENREMARK"),
                                        DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                        CDOCUMENTTYPE = BLLConverter.GetString(dr, "CDOCUMENTTYPE"),
                                        NCLOSINGRATE = BLLConverter.GetNullableDouble(dr, "NCLOSINGRATE"),
                                        NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE"),
                                    }).ToList();
            // Null for no rows, otherwise the demat list.
            return vMakerCheckerDematSC;
        }

        /// <summary>
        /// Maps the remat rows for code 9.
        /// </summary>
        private List<MakerCheckerRematSC> fillgetRematDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerRematSC> vMakerCheckerRematSC = null;

            // Zero rows returns null before any conversion runs.
            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerRematSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                    select new MakerCheckerRematSC()
                                    {
                                        // Several properties take columns with other names.
                                        // CRRFNUMBER is read from CDRFNUMBER, NRRNNUMBER from
                                        // NDRNNUMBER and NACCEPTEDQTY from NDEMATACCEPTEDQTY.
                                        // NCERTDINOMINATOR is read from NQUANTITY, the same column
                                        // as NQUANTITY, so both properties come from one source
                                        // column on every row. The code 9 query therefore has to
                                        // return CDRFNUMBER, NDRNNUMBER and NDEMATACCEPTEDQTY for
                                        // those properties to be filled.
                                        CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                        CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),                                                                              
                                        NTRANSACTION = BLLConverter.GetNullableDouble(dr, "NTRANSACTION"),
                                        DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                        CRRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                        NRRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                                        CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                        NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                        NCERTDINOMINATOR = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                        CRRNSTATUS = BLLConverter.GetString(dr, "CRRNSTATUS"),
                                        CLOTTYPE = BLLConverter.GetString(dr, "CLOTTYPE"),
                                        DLOCKINRELEASEDATE = BLLConverter.GetDateTime(dr, "DLOCKINRELEASEDATE"),
                                        NLOCKINCODE = BLLConverter.GetInt32(dr, "NLOCKINCODE"),
                                        CLOCKINID = BLLConverter.GetString(dr, "CLOCKINID"),
                                        CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                        CUPLOADSTATUS = BLLConverter.GetString(dr, "CUPLOADSTATUS"),
                                        CREJREMARK = BLLConverter.GetString(dr, "CREJREMARK"),
                                        DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                                        NACCEPTEDQTY = BLLConverter.GetNullableDouble(dr, "NDEMATACCEPTEDQTY"),
                                        NDEMATREJECTEDQTY = BLLConverter.GetNullableDouble(dr, "NDEMATREJECTEDQTY"),
                                        NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                                        NCERTIFICATENO = BLLConverter.GetInt32(dr, "NCERTIFICATENO"),
                                        DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                        NQTYCERTIFICATENO = BLLConverter.GetNullableDouble(dr, "NQTYCERTIFICATENO"),
                                        DREJREMARKDATE = BLLConverter.GetDateTime(dr, "DREJREMARKDATE"),
                                        NCLOSINGRATE = BLLConverter.GetNullableDouble(dr, "NCLOSINGRATE"),
                                        NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE"),
                                    }).ToList();
            // Null for no rows, otherwise the remat list.
            return vMakerCheckerRematSC;
        }

        /// <summary>
        /// Maps the destat rows for code 10.
        /// </summary>
        private List<MakerCheckerDestatSC> fillgetDestatDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerDestatSC> vMakerCheckerDestatSC = null;

            // Zero rows returns null, as in the other mappers.
            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerDestatSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                     select new MakerCheckerDestatSC()
                                     {
                                         // As in the remat mapper, NACCEPTEDQTY is read from
                                         // NDEMATACCEPTEDQTY. CREJECTIONCODE is the only string
                                         // property in this class built from a numeric read:
                                         // NREJECTIONCODE goes through GetInt32 and then ToString,
                                         // so a stored code of 12 becomes "12". Whatever GetInt32
                                         // returns for an empty cell is turned into text the same
                                         // way, so this property is never left unset by this
                                         // mapper.
                                         CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                         CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),                                          
                                         DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                         CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                         CSECURITYTYPE = BLLConverter.GetString(dr, "CSECURITYTYPE"),
                                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                         CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                                         NLOCKINCODE = BLLConverter.GetInt32(dr, "NLOCKINCODE"),
                                         CLOCKINREMARKS = BLLConverter.GetString(dr, "CLOCKINREMARKS"),
                                         DLOCKINEXPIRYDATE = BLLConverter.GetDateTime(dr, "DLOCKINEXPIRYDATE"),
                                         CCOURIERCODE = BLLConverter.GetString(dr, "CCOURIERCODE"),
                                         CINTERNALDOCUMENTID = BLLConverter.GetString(dr, "CINTERNALDOCUMENTID"),
                                         DDISPATCHDATE = BLLConverter.GetDateTime(dr, "DDISPATCHDATE"),
                                         DCOURIERDATE = BLLConverter.GetDateTime(dr, "DCOURIERDATE"),
                                         CCONSIGNEENUMBER = BLLConverter.GetString(dr, "CCONSIGNEENUMBER"),
                                         CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                         DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                         NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                         CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                                         NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                                         CCOURIERNAME = BLLConverter.GetString(dr, "CCOURIERNAME"),                                       
                                         NACCEPTEDQTY = BLLConverter.GetNullableDouble(dr, "NDEMATACCEPTEDQTY"),
                                         NDEMATREJECTEDQTY = BLLConverter.GetNullableDouble(dr, "NDEMATREJECTEDQTY"),
                                         CREJECTIONCODE = (BLLConverter.GetInt32(dr, "NREJECTIONCODE")).ToString(),
                                         DLASTUPDATE = BLLConverter.GetDateTime(dr, "DLASTUPDATE"),
                                         DVERIFICATIONDATE = BLLConverter.GetDateTime(dr, "DVERIFICATIONDATE"),
                                         NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                                         CRTAREMARKS = BLLConverter.GetString(dr, "CRTAREMARKS"),
                                         CLOCKINID = BLLConverter.GetString(dr, "CLOCKINID"),
                                         CDPREMARKS = BLLConverter.GetString(dr, "CDPREMARKS"),
                                         DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                                         CDRNSTATUS = BLLConverter.GetString(dr, "CDRNSTATUS"),
                                         CQTYMODE = BLLConverter.GetString(dr, "CQTYMODE"),
                                         CINTREFNO = BLLConverter.GetString(dr, "CINTREFNO"),
                                         NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                                         DREJREMARKDATE = BLLConverter.GetDateTime(dr, "DREJREMARKDATE"),
                                         NCLOSINGRATE = BLLConverter.GetNullableDouble(dr, "NCLOSINGRATE"),
                                         NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE"),

                                     }).ToList();
            // Null for no rows, otherwise the destat list.
            return vMakerCheckerDestatSC;
        }

        /// <summary>
        /// Maps the restat rows. This mapper is used both for its own type and for any NTRANSTYPE
        /// the chain does not recognise.
        /// </summary>
        private List<MakerCheckerRestatSC> fillgetRestatDetailsList(DataTable mDataTable)
        {
            List<MakerCheckerRestatSC> vMakerCheckerRestatSC = null;

            // Zero rows returns null, so an unrecognised type code with an empty result also ends
            // up as a null container entry.
            if (mDataTable.Rows.Count == 0)
                return null;

            vMakerCheckerRestatSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                     select new MakerCheckerRestatSC()
                                     {
                                         // CMFRRFNUMBER is read from the CRRFNUMBER column, while
                                         // NRRNNUMBER reads a column of its own name. The remat
                                         // mapper, by contrast, fills its RRN field from
                                         // NDRNNUMBER. This mapper alone reads CALLQTYFLAG,
                                         // CMFTYPE, NMFAMOUNT and CTRANTYPE, so those columns must
                                         // be present in the restat query.
                                         CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                         CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),                                         
                                         NTRANSACTION = BLLConverter.GetNullableDouble(dr, "NTRANSACTION"),
                                         DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                                         CMFRRFNUMBER = BLLConverter.GetString(dr, "CRRFNUMBER"),
                                         NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),
                                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                         CALLQTYFLAG = BLLConverter.GetString(dr, "CALLQTYFLAG"),
                                         NQUANTITY = BLLConverter.GetNullableDouble(dr, "NQUANTITY"),
                                         CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                                         CLOCKINID = BLLConverter.GetString(dr, "CLOCKINID"),
                                         NLOCKINCODE = BLLConverter.GetInt32(dr, "NLOCKINCODE"),
                                         DLOCKINRELEASEDATE = BLLConverter.GetDateTime(dr, "DLOCKINRELEASEDATE"),
                                         CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                                         CMFTYPE = BLLConverter.GetString(dr, "CMFTYPE"),
                                         NMFAMOUNT = BLLConverter.GetNullableDouble(dr, "NMFAMOUNT"),
                                         DDATEOFRECEIPT = BLLConverter.GetDateTime(dr, "DDATEOFRECEIPT"),
                                         CTRANTYPE = BLLConverter.GetString(dr, "CTRANTYPE"),
                                         DREJREMARKDATE = BLLConverter.GetDateTime(dr, "DREJREMARKDATE"),
                                         NCLOSINGRATE = BLLConverter.GetNullableDouble(dr, "NCLOSINGRATE"),                                         
                                         NTRANVALUE = BLLConverter.GetNullableDouble(dr, "NTRANVALUE")
                                     }).ToList();
            // Null for no rows, otherwise one MakerCheckerRestatSC per row in table order.
            return vMakerCheckerRestatSC;
        }

        #region For Testing
        /// <summary>
        /// Static, so one value is shared by every instance and every thread using this class,
        /// unlike CurrUserObj, which belongs to each instance.
        /// </summary>
        private static double result = 0;
        /// <summary>
        /// Static and shared across instances; it starts as string.Empty rather than null.
        /// </summary>
        private static string OldName = string.Empty;
        /// <summary>
        /// Static like the two fields above, and likewise initialised to string.Empty.
        /// </summary>
        private static string NewName = string.Empty;
       
        #endregion
        #endregion

    }
}
