/*
 * Fetches the data behind several RTA demat letters (setup, pending, rejection, rejection
 * follow-up and destat pending) and returns it as serialized service responses. Each method
 * creates a DAL object with the current user, reads a DataTable or DataSet, maps each row into SC
 * objects through BLLConverter and packs the result with BLLCompressor. Two lookup methods pick
 * their DAL query by comparing a form name with WindowType enum names. The print methods
 * deserialize an RRptRTADematLetterSC request, read "TblMain" and an optional "TblAuthSign", and
 * return the mapped rows together with a signatory. The row-fill methods share four thread-static
 * fields through GetSerialNO and GetSpecialIndex, so each fill resets them before mapping, and
 * rows are numbered in the order the table holds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using DAL;
using DAL.Reports;
using BelmeRa.Model.Authentication;
using DAL.Reports.Letters;

namespace BLL.Reports
{
  /// <summary>
  /// The instance methods hand the user given to the constructor to every DAL object they create.
  /// The fill and numbering helpers are static and keep their running state in the thread-static
  /// fields below rather than in the instance, so all instances on one thread share one set of
  /// counters.
  /// </summary>
  public  sealed class RptRTADematSetupAndPendingandRejLetBLL
    {

      /// <summary>
      /// Key passed on the previous GetSerialNO call; a different key restarts the serial count.
      /// Fills reset it to null, and their keys are string concatenations that are never null, so
      /// the first row always counts as a new key.
      /// </summary>
      [ThreadStatic]
      private static string OldSerialCombination;
      /// <summary>
      /// Running serial within the current run of equal keys. Fills reset it to 0, and the first
      /// row sets it to 1.
      /// </summary>
      [ThreadStatic]
      private static int SRNO = 0;

      /// <summary>
      /// Key passed on the previous GetSpecialIndex call. Only the immediately preceding key is
      /// compared, so a key that comes back after a different one counts as new.
      /// </summary>
      [ThreadStatic]
      private static String OldCombination;
      /// <summary>
      /// Number of key changes GetSpecialIndex has seen since the last reset. Fills reset it to 0,
      /// so the first row of a fill gets 1.
      /// </summary>
      [ThreadStatic]
      private static int SpecialIndex = 0;

      /// <summary>
      /// User context handed to each DAL constructor in the instance methods; only the constructor
      /// sets it.
      /// </summary>
      UserSC CurrUserObj { get; set; }
      public RptRTADematSetupAndPendingandRejLetBLL(UserSC vCurrUserObj)
      {
          CurrUserObj = vCurrUserObj;
      }
      /// <summary>
      /// Returns RTA code and name pairs for one letter type. The form name is compared with the
      /// string names of four WindowType members, and each match runs its own DAL query. In two
      /// cases the list stays null and the method returns null instead of a serialized response: no
      /// branch matches, or the matched mapping returns null.
      /// </summary>
      public ServiceResponse GetRTALISTSingleData(string vFormnm, int vFirnumber, DateTime vFromDate, DateTime vToDate)
      {
          List<SelectedRTASC> vSelectedRTASC = null;
          ListContainer lstCSL = new ListContainer();
          // These are separate ifs rather than else-ifs, but enum member names are distinct, so
          // the form name can match at most one of them and at most one query runs.
          if (vFormnm == WindowType.rptRTADematrej.ToString())
          {
             RptRTADematRejLetDAL vRptRTADematRejLetDAL = new RptRTADematRejLetDAL(CurrUserObj);
              // The rejection query is filtered by firm number and both ends of the date range.
              DataTable vTempTable = vRptRTADematRejLetDAL.GetRTADematRejectionListSingleData(vFirnumber, vFromDate,vToDate);
              if (vTempTable == null || vTempTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");            
              vSelectedRTASC = FillRTALISTDATASC(vTempTable);              

          }
          if (vFormnm == WindowType.rptRTADematPend.ToString())
          {
              // The pending query takes only the firm number, so the date range has no effect for
              // pending letters.
              RTAPendingLetDAL vRTAPendingLetDAL = new RTAPendingLetDAL(CurrUserObj);
              DataTable vTempTable = vRTAPendingLetDAL.GetRTADematPendingListSingleData(vFirnumber);
              if (vTempTable == null || vTempTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
              vSelectedRTASC = FillRTALISTDATASC(vTempTable);

          }
          
          if (vFormnm == WindowType.rptRTADematsetup.ToString())
          {
              // The setup query is filtered by firm and both dates, like the rejection queries.
              RptRTADematSetupLetDAL vRptRTADematSetupLetDAL = new RptRTADematSetupLetDAL(CurrUserObj);
              DataTable vLstTable = vRptRTADematSetupLetDAL.GetRTADematSetupListSingleData(vFirnumber, vFromDate,vToDate);
              if (vLstTable == null || vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
              vSelectedRTASC = FillRTALISTDATASC(vLstTable);               
          }
          if (vFormnm == WindowType.RMemoDematRejFollowLetter.ToString())
          {
              // The rejection follow-up letter uses the same DAL class as the rejection letter but
              // calls its follow-up query.
              RptRTADematRejLetDAL vRptRTADematRejLetDAL = new RptRTADematRejLetDAL(CurrUserObj);
              DataTable vTempTable = vRptRTADematRejLetDAL.GetRTADematRejectionFollowListSingleData(vFirnumber, vFromDate, vToDate);
              if (vTempTable == null || vTempTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
              vSelectedRTASC = FillRTALISTDATASC(vTempTable);

          }
          // BLLCompressor.Serialize takes the list by ref; it is only called when a list was
          // actually built.
          if (vSelectedRTASC != null) return BLLCompressor.Serialize(ref vSelectedRTASC);
          else  return null;
      }
      /// <summary>
      /// Returns RTA rows with demat request numbers for one letter type, optionally narrowed by
      /// the serial filter vnsrno. The query is chosen by the same form-name matching as
      /// GetRTALISTSingleData. Unlike that method, the list is always wrapped in a ListContainer
      /// and serialized, even when it is null because no form name matched.
      /// </summary>
      public ServiceResponse GetRTAListSingleDrnData(string vFormnm, int vFirnumber, DateTime vFromDate, DateTime vToDate,Int64? vnsrno)
      {
          ServiceResponse vServiceResponse = null;
          List<RptRtaDrnSC> vRptRtaDrnSCRes = null;
          ListContainer lstContainer = new ListContainer();
          if (vFormnm == WindowType.rptRTADematrej.ToString())
          {
              RptRTADematRejLetDAL vRptRTADematRejLetDAL = new RptRTADematRejLetDAL(CurrUserObj);
              DataTable vLstTable = vRptRTADematRejLetDAL.GetRTADematRejectionListSingleDrnData(vFirnumber, vFromDate, vToDate,vnsrno);
              if (vLstTable == null || vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
              vRptRtaDrnSCRes = FillRTADrnLISTDATASC(vLstTable);

          }
          if (vFormnm == WindowType.rptRTADematPend.ToString())
          {
              RTAPendingLetDAL vRTAPendingLetDAL = new RTAPendingLetDAL(CurrUserObj);
              // The pending query again ignores the date range and uses only the firm number and
              // vnsrno.
              DataTable vLstTable = vRTAPendingLetDAL.GetRTADematPendListSingleDrnData(vFirnumber, vnsrno);
              if (vLstTable == null || vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
              vRptRtaDrnSCRes = FillRTADrnLISTDATASC(vLstTable);

          }

          if (vFormnm == WindowType.rptRTADematsetup.ToString())
          {
              RptRTADematSetupLetDAL vRptRTADematSetupLetDAL = new RptRTADematSetupLetDAL(CurrUserObj);
              DataTable vLstTable = vRptRTADematSetupLetDAL.GetRTADematSetupListSingleDrnData(vFirnumber, vFromDate, vToDate,vnsrno);
              if (vLstTable == null || vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
              vRptRtaDrnSCRes = FillRTADrnLISTDATASC(vLstTable);
          }
          if (vFormnm == WindowType.RMemoDematRejFollowLetter.ToString())
          {
              RptRTADematRejLetDAL vRptRTADematRejLetDAL = new RptRTADematRejLetDAL(CurrUserObj);
              DataTable vLstTable = vRptRTADematRejLetDAL.GetRTADematRejectionFollowListSingleDrnData(vFirnumber, vFromDate, vToDate,vnsrno);
              if (vLstTable == null || vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
              vRptRtaDrnSCRes = FillRTADrnLISTDATASC(vLstTable);

          }

          // The list is added even when null, so the response has the same container shape for
          // every form name.
          lstContainer.Add(vRptRtaDrnSCRes);
          vServiceResponse = BLLCompressor.Serialize(ref lstContainer);
          return vServiceResponse;
      }      
      #region "RTADematRejectionLetter Print"
      /// <summary>
      /// Builds the print data for the rejection letter. The deserialized request supplies both the
      /// DAL filter and the NSORTORDER used by the row mapping. The DAL returns a DataSet:
      /// "TblMain" holds the letter rows, and an optional "TblAuthSign" holds the signatory. Both
      /// end up in one ListContainer, which is serialized as the response.
      /// </summary>
      public ServiceResponse GetLetRTADematRejDataPrint(ServiceRequest vServiceRequest)
      {

          RRptRTADematLetterSC vRRptRTADematRejLetSC = BLLCompressor.DeSerialize<RRptRTADematLetterSC>(vServiceRequest);

          // Starts as an empty object so the container always carries a signatory entry, even when
          // the DataSet has no usable "TblAuthSign" rows.
          PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
          DataTable vLstTable = new DataTable();
          DataSet vdataset = new DataSet();
          ListContainer vListContainer = new ListContainer();
          RptRTADematRejLetDAL vRptRTADematRejLetDAL = new RptRTADematRejLetDAL(CurrUserObj);

          vdataset = vRptRTADematRejLetDAL.GetRTADematRejectionData(vRRptRTADematRejLetSC);
          vLstTable = vdataset.Tables["TblMain"];
          if (vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

          // The mapping resets and then advances the thread-static counters, so serials and
          // special indexes follow the row order the DAL returned.
          List<RptRTADematRejLetSC> vRptRTADematRejLetSCRes = FillReportRTADematRejSC(vLstTable, vRRptRTADematRejLetSC);
          // A missing table gives null from the DataSet's name indexer, and an empty one would
          // make FillPrintAuthorisedData return null. Both tests keep the empty default in those
          // cases.
          if (vdataset.Tables["TblAuthSign"] != null && vdataset.Tables["TblAuthSign"].Rows.Count != 0)
              vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(vdataset.Tables["TblAuthSign"]);

          vListContainer.AddCollection(vRptRTADematRejLetSCRes, vPrintAuthoriseSignNameSC);
          if (vListContainer == null) { return null; }
          else { return BLLCompressor.Serialize(ref vListContainer); }

      }
      #endregion
     #region "RTA Demat Rejection Follow Print"

      /// <summary>
      /// Follows the same flow as the rejection print, but uses the follow-up query and
      /// FillDematRejFollowupSC, whose rows also carry the rejection code, reason and setup date.
      /// </summary>
      public ServiceResponse GetRTADematRejectionFollowDataset(ServiceRequest vServiceRequest)
      {
          RRptRTADematLetterSC vRRptRTADematRejLetSC = BLLCompressor.DeSerialize<RRptRTADematLetterSC>(vServiceRequest);

          PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
          DataTable vLstTable = new DataTable();
          DataSet vDataSet = new DataSet();
          ListContainer vListContainer = new ListContainer();
          RptRTADematRejLetDAL vRptRTADematRejLetDAL = new RptRTADematRejLetDAL(CurrUserObj);

          vDataSet = vRptRTADematRejLetDAL.GetRTADematRejectionFollowDataset(vRRptRTADematRejLetSC);
          vLstTable = vDataSet.Tables["TblMain"];
          if (vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

          // The request is passed along for its NSORTORDER, which decides the field order of the
          // grouping keys.
          List<RptRTADematRejLetSC> vRptRTADematRejLetSCRes = FillDematRejFollowupSC(vLstTable, vRRptRTADematRejLetSC);
          if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
              vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
          vListContainer.AddCollection(vRptRTADematRejLetSCRes, vPrintAuthoriseSignNameSC);
          if (vListContainer == null) { return null; }
          else { return BLLCompressor.Serialize(ref vListContainer); }
      }
      #endregion
      /// <summary>
      /// Maps each row to firm number, RTA code, RTA name and demat request number; the firm number
      /// is read as Int16 here. An empty table gives null rather than an empty list, and callers
      /// pass that null on unchanged.
      /// </summary>
      public static List<RptRtaDrnSC> FillRTADrnLISTDATASC(DataTable VDataTable)
      { 
          List<RptRtaDrnSC> vRptRtaDrnSCRes = null;
          if (VDataTable.Rows.Count == 0) return null;
          vRptRtaDrnSCRes = VDataTable.Rows.Cast<DataRow>().Select(dr => new RptRtaDrnSC
          {
              NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
              NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
              CRTANAME = BLLConverter.GetString(dr, "CRTANAME"),
              NDEMATREQUESTNUMBER = BLLConverter.GetInt64(dr, "NDEMATREQUESTNUMBER"),
              

          }).ToList();
          return vRptRtaDrnSCRes;
          

      }
      /// <summary>
      /// Maps each row to an RTA code and name only. Duplicates are not removed, so every table row
      /// yields one entry. An empty table gives null.
      /// </summary>
      public static List<SelectedRTASC> FillRTALISTDATASC(DataTable VDataTable)
      {
          List<SelectedRTASC> vRptSelectedRTASC = null;
          if (VDataTable.Rows.Count == 0) return null;
          vRptSelectedRTASC = VDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedRTASC
          {
              NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
              CRTANAME = BLLConverter.GetString(dr, "CRTANAME"),
          }).ToList();
          return vRptSelectedRTASC;


      }
      public List<RptRTADematRejLetSC> FillReportRTADematRejSC(DataTable vDataTable, RRptRTADematLetterSC vRRptRTADematRejLetSC)
      {
          // Without this reset, a key left over from an earlier fill on the same thread could
          // equal the first row's key and continue that count instead of starting at 1.
          OldSerialCombination = null;
          SRNO = 0;
          OldCombination = null;
          SpecialIndex = 0;
          List<RptRTADematRejLetSC> vRptRTADematRejLetSCRes = new List<RptRTADematRejLetSC>();
          vRptRTADematRejLetSCRes = vDataTable.Rows.Cast<DataRow>().Select(dr =>
          {
              RptRTADematRejLetSC vRptRTADematRejLetSC = new RptRTADematRejLetSC();
              // INDEX puts the fields in the opposite order to the other keys: with NSORTORDER 0
              // it starts with the RTA id. For example, id 12, name "ABC" and address "X" give
              // "12ABCX" for sort order 0 and "ABC12X" otherwise.
              vRptRTADematRejLetSC.INDEX = BLLHelper.ApplyIndex(vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") : BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1"));
              vRptRTADematRejLetSC.NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER");
              vRptRTADematRejLetSC.NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER");
              vRptRTADematRejLetSC.NRTAID = BLLConverter.GetInt32(dr, "NRTAID");
              vRptRTADematRejLetSC.NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY");
              vRptRTADematRejLetSC.CISINCODE = BLLConverter.GetString(dr, "CISINCODE");
              vRptRTADematRejLetSC.CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID");
              vRptRTADematRejLetSC.CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER");
              vRptRTADematRejLetSC.CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME");
              vRptRTADematRejLetSC.CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1");
              vRptRTADematRejLetSC.CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2");
              vRptRTADematRejLetSC.CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3");
              vRptRTADematRejLetSC.DCLOSEDATE = BLLConverter.GetDateTime(dr, "dclosedate");

              // City and zip are joined with ", Pin ": city "Town" and zip "1000" give "Town, Pin
              // 1000". State and country are joined with a comma and a space.
              vRptRTADematRejLetSC.CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP");
              vRptRTADematRejLetSC.CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY");
              // Only a null first phone suppresses the line. Phones "111" and "222" give
              // "Telephone : 111 , 222", and a null second phone leaves the text ending in " , ".
              vRptRTADematRejLetSC.CRTAPHONE1 = (BLLConverter.GetString(dr, "CRTAPHONE1") != null) ? "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2") : null;
              vRptRTADematRejLetSC.CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2");
              vRptRTADematRejLetSC.CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME");
              vRptRTADematRejLetSC.CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME");
              // RTAIDADDR, NSPECIALINDEX and NSRNO use the same five-part key. Rows with equal
              // keys in a row share one special index and get serials 1, 2, 3 and so on, and any
              // change of RTA, client or address starts a new group.
              vRptRTADematRejLetSC.RTAIDADDR = vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1");
              vRptRTADematRejLetSC.RTANMLIST = vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1");
              // For consecutive keys K1, K1, K2 the special index is 1, 1, 2 and the serial is 1,
              // 2, 1.
              vRptRTADematRejLetSC.NSPECIALINDEX = GetSpecialIndex(vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1"));
              vRptRTADematRejLetSC.NSRNO = GetSerialNO(vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1"));
              // The fourth argument joins the raw city, state and first-phone columns with no
              // separators. It does not use the formatted CRTACITY, CRTASTATE and CRTAPHONE1
              // values set above.
              vRptRTADematRejLetSC.CRTAAddress = ReportFormatingHelper.FormatAddress(BLLConverter.GetString(dr, "CRTAADDRESS1") + " ", BLLConverter.GetString(dr, "CRTAADDRESS2") + " ", BLLConverter.GetString(dr, "CRTAADDRESS3") + " ", BLLConverter.GetString(dr, "CRTACITY") + BLLConverter.GetString(dr, "CRTASTATE") + BLLConverter.GetString(dr, "CRTAPHONE1"));
              // The BO id is split by position: characters 0 to 7 become CDPID and characters 8 to
              // 15 become CCLIENTID, so the column is expected to hold at least 16 characters. For
              // example, "1234567800000042" gives "12345678" and "00000042".
              vRptRTADematRejLetSC.CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8);
              vRptRTADematRejLetSC.CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8);
              vRptRTADematRejLetSC.CRTAEMAILID = BLLConverter.GetString(dr, "CRTAEMAIL");
              // PAN and copy addresses get single-space placeholders, while the RTA email fills
              // both the address and its original copy.
              vRptRTADematRejLetSC.CITPANNUMBER = " ";
              vRptRTADematRejLetSC.CITPANNUMBERORIGNAL = " ";
              vRptRTADematRejLetSC.CEMAILADDRESSBCC = " ";
              vRptRTADematRejLetSC.CEMAILADDRESSCC = " ";
              vRptRTADematRejLetSC.CEMAILADDRESS = BLLConverter.GetString(dr, "CRTAEMAIL");
              vRptRTADematRejLetSC.CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CRTAEMAIL");
              // These three quantities are read with TryGetdouble, whereas the rejected quantity
              // above uses GetDouble.
              vRptRTADematRejLetSC.NAGE = BLLConverter.TryGetdouble(dr, "NAGE");
              vRptRTADematRejLetSC.NDEMATREQQTY = BLLConverter.TryGetdouble(dr, "NDEMATREQQTY");
              vRptRTADematRejLetSC.NDEMATACCEPTEDQTY = BLLConverter.TryGetdouble(dr, "NDEMATACCEPTEDQTY");
              return vRptRTADematRejLetSC;
          }).ToList();
          return vRptRTADematRejLetSCRes;
      }
      public List<RptRTADematRejLetSC> FillDematRejFollowupSC(DataTable vDataTable, RRptRTADematLetterSC vRRptRTADematRejLetSC)
      {
          OldSerialCombination = null;
          SRNO = 0;
          OldCombination = null;
          SpecialIndex = 0;
          List<RptRTADematRejLetSC> vRptRTADematRejLetSCRes = new List<RptRTADematRejLetSC>();
          vRptRTADematRejLetSCRes = vDataTable.Rows.Cast<DataRow>().Select(dr =>
          {
              RptRTADematRejLetSC vRptRTADematRejLetSC = new RptRTADematRejLetSC();
              vRptRTADematRejLetSC.INDEX = BLLHelper.ApplyIndex(vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") : BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1"));
              vRptRTADematRejLetSC.NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER");
              vRptRTADematRejLetSC.NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER");
              vRptRTADematRejLetSC.NRTAID = BLLConverter.GetInt32(dr, "NRTAID");
              vRptRTADematRejLetSC.CISINCODE = BLLConverter.GetString(dr, "CISINCODE");
              vRptRTADematRejLetSC.CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER");
              vRptRTADematRejLetSC.NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY");
              vRptRTADematRejLetSC.DCLOSEDATE = BLLConverter.GetDateTime(dr, "dclosedate");
              vRptRTADematRejLetSC.CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID");
              vRptRTADematRejLetSC.CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME");
              vRptRTADematRejLetSC.CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1");
              vRptRTADematRejLetSC.CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2");
              vRptRTADematRejLetSC.CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3");
              vRptRTADematRejLetSC.CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP");
              vRptRTADematRejLetSC.CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY");
              vRptRTADematRejLetSC.CRTAPHONE1 = (BLLConverter.GetString(dr, "CRTAPHONE1") != null) ? "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2") : null;
              vRptRTADematRejLetSC.CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2");
              vRptRTADematRejLetSC.CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME");
              vRptRTADematRejLetSC.CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS");
              vRptRTADematRejLetSC.CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME");
              vRptRTADematRejLetSC.CRTAEMAILID = BLLConverter.GetString(dr, "CRTAEMAIL");
              // The special index and serial still use the five-part client key, not the
              // ISIN-based RTAIDADDR set below. For example, two consecutive rows for one client
              // and RTA with different ISINs share a special index and get serials 1 and 2, yet
              // have different RTAIDADDR values.
              vRptRTADematRejLetSC.NSPECIALINDEX = GetSpecialIndex(vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1"));
              vRptRTADematRejLetSC.NSRNO = GetSerialNO(vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CRTAADDRESS1"));
              vRptRTADematRejLetSC.CRTAAddress = ReportFormatingHelper.FormatAddress(BLLConverter.GetString(dr, "CRTAADDRESS1") + " ", BLLConverter.GetString(dr, "CRTAADDRESS2") + " ", BLLConverter.GetString(dr, "CRTAADDRESS3") + " ", BLLConverter.GetString(dr, "CRTACITY") + BLLConverter.GetString(dr, "CRTASTATE") + BLLConverter.GetString(dr, "CRTAPHONE1"));
              vRptRTADematRejLetSC.CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8);
              vRptRTADematRejLetSC.CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8);
              vRptRTADematRejLetSC.CEMAILADDRESS = BLLConverter.GetString(dr, "CRTAEMAIL");
              vRptRTADematRejLetSC.CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CRTAEMAIL");
              vRptRTADematRejLetSC.NAGE = BLLConverter.TryGetdouble(dr, "NAGE");
              vRptRTADematRejLetSC.NDEMATREQQTY = BLLConverter.TryGetdouble(dr, "NDEMATREQQTY");
              vRptRTADematRejLetSC.NDEMATACCEPTEDQTY = BLLConverter.TryGetdouble(dr, "NDEMATACCEPTEDQTY");

              vRptRTADematRejLetSC.RTAIDADDR = vRRptRTADematRejLetSC.NSORTORDER == 0 ? Convert.ToString(BLLConverter.GetString(dr, "CRTAFIRSTNAME")) + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAADDRESS1") + BLLConverter.GetString(dr, "CISINCODE") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") + BLLConverter.GetString(dr, "CISINCODE");
              vRptRTADematRejLetSC.CREJECTIONCODE = BLLConverter.GetString(dr, "CREJECTIONCODE");
              vRptRTADematRejLetSC.CREJECTIONREASON = BLLConverter.GetString(dr, "CREJECTIONREASON");
              vRptRTADematRejLetSC.DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE");

              vRptRTADematRejLetSC.CEMAILADDRESSCC = " ";
              vRptRTADematRejLetSC.CEMAILADDRESSBCC = " ";
              return vRptRTADematRejLetSC;
          }).ToList();

          return vRptRTADematRejLetSCRes;
      }
     
      #region "RTADematSetupLetter Print"

      /// <summary>
      /// Builds the setup-letter print data with the same DataSet layout as the rejection print.
      /// The "TblMain" rows are mapped by FillReportRTADematSetupSC, and the optional "TblAuthSign"
      /// signatory falls back to an empty default.
      /// </summary>
      public ServiceResponse GetLetRTADematSetupDataPrint(ServiceRequest vServiceRequest)
      {
          RRptRTADematLetterSC vRRptRTADematLetterSC = BLLCompressor.DeSerialize<RRptRTADematLetterSC>(vServiceRequest);
          PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
          DataTable vLstTable = new DataTable();
          DataSet vdataset = new DataSet();
          ListContainer vListContainer = new ListContainer();
          RptRTADematSetupLetDAL vRptRTADematSetupLetDAL = new RptRTADematSetupLetDAL(CurrUserObj);
          vdataset = vRptRTADematSetupLetDAL.GetRTADematSetupData(vRRptRTADematLetterSC);
          vLstTable = vdataset.Tables["TblMain"];
          if (vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

          // The request is also passed to the mapping for its IsISINWISE, IsRTAWISE and NSORTORDER
          // flags.
          List<RptRTADematSetupLetSC> vRptRTADematSetupLetSCRes = FillReportRTADematSetupSC(vLstTable, vRRptRTADematLetterSC);
          if (vdataset.Tables["TblAuthSign"] != null && vdataset.Tables["TblAuthSign"].Rows.Count != 0)
              vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(vdataset.Tables["TblAuthSign"]);
          vListContainer.AddCollection(vRptRTADematSetupLetSCRes, vPrintAuthoriseSignNameSC);
          if (vListContainer == null) { return null; }
          else { return BLLCompressor.Serialize(ref vListContainer); }
      }


      #endregion
      /// <summary>
      /// Maps setup-letter rows. The counters are reset before the empty check, so they are cleared
      /// even when the method returns null. Unlike the rejection fills, a null or empty table
      /// returns null rather than an empty list. IsISINWISE, IsRTAWISE and NSORTORDER choose the
      /// keys for the serial and RTAIDADDR.
      /// </summary>
      public static List<RptRTADematSetupLetSC> FillReportRTADematSetupSC(DataTable vDataTable, RRptRTADematLetterSC vRRptRTADematLetterSC)
      {
          List<RptRTADematSetupLetSC> vRptRTADematSetupLetSCResLst = new List<RptRTADematSetupLetSC>();
          OldSerialCombination = null;
          SRNO = 0;
          OldCombination = null;
          SpecialIndex = 0;
          if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
          vRptRTADematSetupLetSCResLst = vDataTable.Rows.Cast<DataRow>().Select(dr =>
          {
              RptRTADematSetupLetSC vRptRTADematSetupLetSC = new RptRTADematSetupLetSC();
              // INDEX is keyed on the RTA id text alone, whatever the sort order.
              vRptRTADematSetupLetSC.INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "NRTAID"));
              vRptRTADematSetupLetSC.NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER");
              vRptRTADematSetupLetSC.NDEMATREQUESTNUMBER = BLLConverter.GetInt64(dr, "NDEMATREQUESTNUMBER");
              vRptRTADematSetupLetSC.NRTAID = BLLConverter.GetInt32(dr, "NRTAID");
              vRptRTADematSetupLetSC.NDEMATREQQTY = BLLConverter.GetDouble(dr, "NDEMATREQQTY");
              vRptRTADematSetupLetSC.CISINCODE = BLLConverter.GetString(dr, "CISINCODE");
              vRptRTADematSetupLetSC.CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID");
              vRptRTADematSetupLetSC.CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER");
              vRptRTADematSetupLetSC.DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE");
              vRptRTADematSetupLetSC.NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES");
              vRptRTADematSetupLetSC.CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME");
              // The lot label is set only for a positive lot number: 7 gives "Lot No : 7", while 0
              // or a negative value leaves it null.
              vRptRTADematSetupLetSC.CLOTNO = BLLConverter.GetInt32(dr, "NLOTNO") > 0 ? "Lot No : " + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) : null;
              vRptRTADematSetupLetSC.CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1");
              vRptRTADematSetupLetSC.CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2");
              vRptRTADematSetupLetSC.CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3");
              vRptRTADematSetupLetSC.CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP");
              vRptRTADematSetupLetSC.CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY");
              vRptRTADematSetupLetSC.CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP");
              vRptRTADematSetupLetSC.CRTAPHONE1 = (BLLConverter.GetString(dr, "CRTAPHONE1") != null) ? "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2") : null;
              vRptRTADematSetupLetSC.CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2");
              vRptRTADematSetupLetSC.CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME");
              vRptRTADematSetupLetSC.CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME");
              vRptRTADematSetupLetSC.NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER");
              vRptRTADematSetupLetSC.CISINDESC = BLLConverter.GetString(dr, "ISINDESC");
              // Only exactly "N" becomes "No"; any other value, including null, becomes a single
              // space.
              vRptRTADematSetupLetSC.CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS") == "N" ? "No" : " ";
              vRptRTADematSetupLetSC.CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS");
              // The trimmed title, first, middle and last names are joined with single spaces. If
              // all four are blank the result is three spaces, which IsNullOrWhiteSpace treats as
              // empty, so "-NIL-" is used instead. A blank middle name leaves a double space:
              // "Mr", "A", "", "B" gives "Mr A  B".
              vRptRTADematSetupLetSC.CSECONDHOLDER = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CSHTITLE").Trim()+" "+BLLConverter.GetString(dr, "CSHFIRSTNAME").Trim()+" "+BLLConverter.GetString(dr, "CSHMIDDLENAME").Trim()+" "+BLLConverter.GetString(dr, "CSHLASTNAME").Trim()) ? BLLConverter.GetString(dr, "CSHTITLE").Trim() + " " + BLLConverter.GetString(dr, "CSHFIRSTNAME").Trim() + " " + BLLConverter.GetString(dr, "CSHMIDDLENAME").Trim() + " " + BLLConverter.GetString(dr, "CSHLASTNAME").Trim() : "-NIL-";
              vRptRTADematSetupLetSC.CTHIRDHOLDER = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CTHTITLE").Trim() + " " + BLLConverter.GetString(dr, "CTHFIRSTNAME").Trim() + " " + BLLConverter.GetString(dr, "CTHMIDDLENAME").Trim() + " " + BLLConverter.GetString(dr, "CTHLASTNAME").Trim()) ? BLLConverter.GetString(dr, "CTHTITLE").Trim() + " " + BLLConverter.GetString(dr, "CTHFIRSTNAME").Trim() + " " + BLLConverter.GetString(dr, "CTHMIDDLENAME").Trim() + " " + BLLConverter.GetString(dr, "CTHLASTNAME").Trim() : "-NIL-";
              // The numeric quantity is followed by MyNumberConverter's text in parentheses. The
              // converter is given the absolute value, so a negative quantity keeps its sign only
              // in the leading number.
              vRptRTADematSetupLetSC.CTOTALQTY = Convert.ToString(BLLConverter.GetDouble(dr, "NDEMATREQQTY")) + " " + "( " + MyNumberConverter.Convert(Math.Abs(BLLConverter.GetDouble(dr, "NDEMATREQQTY"))) + " )";
              // Only the first 8 characters of the BO id are kept here; this mapping sets no
              // separate client id.
              vRptRTADematSetupLetSC.CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8);
              vRptRTADematSetupLetSC.CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1");
              vRptRTADematSetupLetSC.CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2");
              vRptRTADematSetupLetSC.CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3");
              // City and PIN code are joined with a space, state and country with a comma and a
              // space.
              vRptRTADematSetupLetSC.CCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITY") + " " + BLLConverter.GetString(dr, "CCLIENTPINCODE");
              vRptRTADematSetupLetSC.CSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "CCLIENTCOUNTRY");
              vRptRTADematSetupLetSC.CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION");
              vRptRTADematSetupLetSC.NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION");
              vRptRTADematSetupLetSC.NSUBTRANSACTION = BLLConverter.GetInt64(dr, "NSUBTRANSACTION");
              // Transaction 101 and sub-transaction 3 give "101 Sub transaction : 3".
              vRptRTADematSetupLetSC.TranSubTranno = Convert.ToString(BLLConverter.GetInt64(dr, "NTRANSACTION")) + " " + "Sub transaction : " + Convert.ToString(BLLConverter.GetInt64(dr, "NSUBTRANSACTION"));
              vRptRTADematSetupLetSC.NSRNO = GetSerialNO(vRRptRTADematLetterSC.IsISINWISE ? vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) + BLLConverter.GetString(dr, "CISINCODE") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) + BLLConverter.GetString(dr, "CISINCODE") : vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1"));
              // RTAIDADDR has three modes. ISIN-wise, it equals the ISIN-wise serial key.
              // RTA-wise, it equals the other serial key. With neither flag, it appends the demat
              // request number and ISIN to name, id and address, separating rows that differ in
              // either. IsISINWISE is tested first, so it wins when both flags are set.
              vRptRTADematSetupLetSC.RTAIDADDR = vRRptRTADematLetterSC.IsISINWISE ? vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) + BLLConverter.GetString(dr, "CISINCODE") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NLOTNO")) + BLLConverter.GetString(dr, "CISINCODE") : vRRptRTADematLetterSC.IsRTAWISE ? vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") : vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") + Convert.ToString(BLLConverter.GetInt64(dr, "NDEMATREQUESTNUMBER")) + BLLConverter.GetString(dr, "CISINCODE") : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") + Convert.ToString(BLLConverter.GetInt64(dr, "NDEMATREQUESTNUMBER")) + BLLConverter.GetString(dr, "CISINCODE");
              vRptRTADematSetupLetSC.NSPECIALINDEX = GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAADDRESS1"));
              vRptRTADematSetupLetSC.CITPANNUMBER = " ";
              vRptRTADematSetupLetSC.CITPANNUMBERORIGNAL = " ";
              vRptRTADematSetupLetSC.CEMAILADDRESSBCC = " ";
              vRptRTADematSetupLetSC.CEMAILADDRESSCC = " ";
              vRptRTADematSetupLetSC.CEMAILADDRESS = BLLConverter.GetString(dr, "CRTAEMAIL");
              vRptRTADematSetupLetSC.CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CRTAEMAIL");
              return vRptRTADematSetupLetSC;
          }).ToList();
          return vRptRTADematSetupLetSCResLst;
      }

      /// <summary>
      /// This returns 1 for a key unlike the previous call's and one more than the last value for a
      /// repeat. The state lives in per-thread statics shared by every caller and instance on that thread.
      /// </summary>
      private static int GetSerialNO(string vNewCombination)
      {
          // For keys A, A, B, A the results are 1, 2, 1, 1, because only the previous key is
          // remembered.
          if (OldSerialCombination != vNewCombination)
          {
              SRNO = 1;
              OldSerialCombination = vNewCombination;
              return SRNO;
          }
          else
          {
              SRNO = SRNO + 1;
              return SRNO;
          }
      }

      /// <summary>
      /// Counts key changes: the value goes up by one when the key differs from the previous call's
      /// and stays the same otherwise. Keys A, A, B, A give 1, 1, 2, 3. Its state is the
      /// thread-static pair that the fill methods reset.
      /// </summary>
      public static int GetSpecialIndex(string vCombination)
      {
          if (OldCombination != vCombination)
          {
              OldCombination = vCombination;
              SpecialIndex++;
              return SpecialIndex;
          }
          else return SpecialIndex;
      }
      #region "RTADematPendingLetter Print"

      /// <summary>
      /// Builds the pending-letter print data with the same request, DataSet and signatory handling
      /// as the other print methods. Rows are mapped by FillReportRTAPendingSC.
      /// </summary>
      public ServiceResponse GetLetRTAPendDataPrint(ServiceRequest vServiceRequest)
      {

          RRptRTADematLetterSC vRRptRTADematLetterSC = BLLCompressor.DeSerialize<RRptRTADematLetterSC>(vServiceRequest);
          List<ReportRTAPendingSC> vReportRTAPendingSCRes = null;

          PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
          DataTable vLstTable = new DataTable();
          DataSet vdataset = new DataSet();
          ListContainer vListContainer = new ListContainer();
          RTAPendingLetDAL vRTAPendingLetDAL = new RTAPendingLetDAL(CurrUserObj);

          vdataset = vRTAPendingLetDAL.GetReportRTAPending(vRRptRTADematLetterSC);
          vLstTable = vdataset.Tables["TblMain"];
          if (vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
          vReportRTAPendingSCRes = FillReportRTAPendingSC(vLstTable, vRRptRTADematLetterSC);
          if (vdataset.Tables["TblAuthSign"] != null && vdataset.Tables["TblAuthSign"].Rows.Count != 0)
              vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(vdataset.Tables["TblAuthSign"]);
          vListContainer.AddCollection(vReportRTAPendingSCRes, vPrintAuthoriseSignNameSC);
          if (vListContainer == null) return null;
          else return BLLCompressor.Serialize(ref vListContainer);
      }
      #endregion

      /// <summary>
      /// Maps pending-letter rows. Only the special-index state is reset, since this mapping
      /// assigns no serials. IsRTAWISE decides whether the ISIN is part of the INDEX, RTAIDADDR and
      /// special-index keys: RTA-wise groups by RTA alone, otherwise by RTA and ISIN. A null or
      /// empty table returns null.
      /// </summary>
      public static List<ReportRTAPendingSC> FillReportRTAPendingSC(DataTable vDataTable, RRptRTADematLetterSC vRRptRTADematLetterSC)
      {
          List<ReportRTAPendingSC> ReportRTAPendingSCResLst = new List<ReportRTAPendingSC>();           
          OldCombination = null;
          SpecialIndex = 0;
          if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
          // Object-initializer members are evaluated in the order written, and ToList walks the
          // rows in table order, so GetSpecialIndex runs once per row in that order. RTA-wise, RTA
          // keys R1, R1, R2 give 1, 1, 2. Not RTA-wise, R1 rows with ISINs I1 and I2 give 1 and 2.
          // NAGE is read as Int32 here.
          ReportRTAPendingSCResLst = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportRTAPendingSC
          {
              INDEX = vRRptRTADematLetterSC.IsRTAWISE ? BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "NRTAID")) : BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CISINCODE")),
              NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
              NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
              NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
              NDEMATREQQTY = BLLConverter.GetDouble(dr, "NDEMATREQQTY"),
              CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
              DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
              CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
              CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
              CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
              CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
              CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
              CRTAPHONE1 = (BLLConverter.GetString(dr, "CRTAPHONE1") != null) ? "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2") : null,
              CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
              CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
              CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
              NAGE = BLLConverter.GetInt32(dr, "NAGE"),
              RTAIDADDR = vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") + ((vRRptRTADematLetterSC.IsRTAWISE == true) ? "" : BLLConverter.GetString(dr, "CISINCODE")) : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") + ((vRRptRTADematLetterSC.IsRTAWISE == true) ? "" : BLLConverter.GetString(dr, "CISINCODE")),
              NSPECIALINDEX = vRRptRTADematLetterSC.IsRTAWISE ? GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAADDRESS1")) : GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAADDRESS1") + BLLConverter.GetString(dr, "CISINCODE")),
              CITPANNUMBER = " ",
              CITPANNUMBERORIGNAL = " ",
              CEMAILADDRESSBCC = " ",
              CEMAILADDRESSCC = " ",
              CEMAILADDRESS = BLLConverter.GetString(dr, "CRTAEMAIL"),
              CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CRTAEMAIL")}).ToList();

          return ReportRTAPendingSCResLst;
      }
      /// <summary>
      /// Maps the signatory row's print-signature and authorised-signatory columns, and returns
      /// null for a null or empty table. The print methods call it only when rows exist, so
      /// otherwise their empty default stays in place.
      /// </summary>
      private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
      {
          PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = null;
          if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

          vPrintAuthoriseSignNameSC = vDataTable.Rows.Single<PrintAuthoriseSignNameSC>(dr => new PrintAuthoriseSignNameSC
          {
              CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
              CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
          });

          return vPrintAuthoriseSignNameSC;
      }

      #region "DestatPendingLetter Print"

      /// <summary>
      /// Builds the destat-pending print data. It uses the pending DAL's destat query, maps rows
      /// with FillDestatPendingSC and the signatory with FillDestatAuthorisedData, and otherwise
      /// matches the pending print.
      /// </summary>
      public ServiceResponse GetDestatPendDataPrint(ServiceRequest vServiceRequest)
      {

          RRptRTADematLetterSC vRRptRTADematLetterSC = BLLCompressor.DeSerialize<RRptRTADematLetterSC>(vServiceRequest);
          PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
          DataTable vLstTable = new DataTable();
          DataSet vdataset = new DataSet();
          ListContainer vListContainer = new ListContainer();
          List<ReportRTAPendingSC> vReportDestatPendingSCRes = null;
          RTAPendingLetDAL vRTAPendingLetDAL = new RTAPendingLetDAL(CurrUserObj);

          vdataset = vRTAPendingLetDAL.GetReportDestatPending(vRRptRTADematLetterSC);
          vLstTable = vdataset.Tables["TblMain"];
          if (vLstTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

          vReportDestatPendingSCRes = FillDestatPendingSC(vLstTable, vRRptRTADematLetterSC);
          if (vdataset.Tables["TblAuthSign"] != null && vdataset.Tables["TblAuthSign"].Rows.Count != 0)
              vPrintAuthoriseSignNameSC = FillDestatAuthorisedData(vdataset.Tables["TblAuthSign"]);
          vListContainer.AddCollection(vReportDestatPendingSCRes, vPrintAuthoriseSignNameSC);
          if (vListContainer == null) return null;
          else return BLLCompressor.Serialize(ref vListContainer);
      }
      #endregion

      #region "DestatPendingLetterFill Print"
      /// <summary>
      /// Applies the same reset, field mapping and IsRTAWISE grouping as FillReportRTAPendingSC to
      /// destat rows. It returns the same ReportRTAPendingSC type, so both letters share one row
      /// shape. A null or empty table returns null.
      /// </summary>
      public static List<ReportRTAPendingSC> FillDestatPendingSC(DataTable vDataTable, RRptRTADematLetterSC vRRptRTADematLetterSC)
      {
          List<ReportRTAPendingSC> vReportDestatPendingSCResLst = new List<ReportRTAPendingSC>();
          OldCombination = null;
          SpecialIndex = 0;
          if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

          vReportDestatPendingSCResLst = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportRTAPendingSC
          {
              INDEX = vRRptRTADematLetterSC.IsRTAWISE ? BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "NRTAID")) : BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CISINCODE")),
              NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
              NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
              NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
              NDEMATREQQTY = BLLConverter.GetDouble(dr, "NDEMATREQQTY"),
              CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
              DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
              CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
              CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
              CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
              CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
              CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
              CRTAPHONE1 = (BLLConverter.GetString(dr, "CRTAPHONE1") != null) ? "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2") : null,
              CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
              CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
              CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
              NAGE = BLLConverter.GetInt32(dr, "NAGE"),
              RTAIDADDR = vRRptRTADematLetterSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAADDRESS1") + ((vRRptRTADematLetterSC.IsRTAWISE == true) ? "" : BLLConverter.GetString(dr, "CISINCODE")) : Convert.ToString(BLLConverter.GetInt32(dr, "NRTAID")) + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CRTAADDRESS1") + ((vRRptRTADematLetterSC.IsRTAWISE == true) ? "" : BLLConverter.GetString(dr, "CISINCODE")),
              NSPECIALINDEX = vRRptRTADematLetterSC.IsRTAWISE ? GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAADDRESS1")) : GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAADDRESS1") + BLLConverter.GetString(dr, "CISINCODE")),
              CITPANNUMBER = " ",
              CITPANNUMBERORIGNAL = " ",
              CEMAILADDRESSBCC = " ",
              CEMAILADDRESSCC = " ",
              CEMAILADDRESS = BLLConverter.GetString(dr, "CRTAEMAIL"),
              CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CRTAEMAIL")

          }).ToList();

          return vReportDestatPendingSCResLst;
      }
      /// <summary>
      /// Uses the same column mapping and null-for-empty rule as FillPrintAuthorisedData; the
      /// destat print is its only caller.
      /// </summary>
      private static PrintAuthoriseSignNameSC FillDestatAuthorisedData(DataTable vDataTable)
      {
          PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = null;
          if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
          vPrintAuthoriseSignNameSC = vDataTable.Rows.Single<PrintAuthoriseSignNameSC>(dr => new PrintAuthoriseSignNameSC
          {
              CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
              CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
          });

          return vPrintAuthoriseSignNameSC;
      }

      #endregion
    }
}
