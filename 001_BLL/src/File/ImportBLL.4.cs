/*
 * Converts result sets from staged import tables into typed lists of row objects, with one private
 * static converter per import kind and two readers of the import history. Every converter follows
 * the same path. It checks HasRows and returns null when the result is empty. Otherwise it walks
 * the open reader once with LINQ, copies named columns through ReaderHelper into a new object per
 * row, and materialises the list before returning. No state is shared between methods, but each
 * one consumes the reader it is handed, so the caller must keep that reader open for the call and
 * cannot read the same rows again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Import;
using DAL;
using DAL.File;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Model.Masters;
using System.Data.Common;
namespace BLL.File
{
    public sealed partial class ImportBLL
    {

       /// <summary>
       /// Maps registrar rows. NRTAID is read as a 32-bit integer and every other column as a
       /// string, so status and registration fields reach the caller as raw stored text without
       /// conversion.
       /// </summary>
       private static List<TempRTASC> FillRTADetailsSC(DbDataReader vDbDataReader)
       {
           List<TempRTASC> listTempRTA = null;
           // HasRows is checked first so that an empty result yields null rather than an empty
           // list, and callers must test for null before using Count or iterating.
           if (vDbDataReader.HasRows)
           {
               // Enumerating the reader produces one DbDataRecord per row in reader order. ToList
               // forces that enumeration here while the reader is still open; a lazy Select handed
               // back to the caller would try to read after the reader had moved on or been
               // closed.
               listTempRTA = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempRTASC()
               {
                   NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
                   CRTANAME = ReaderHelper.GetString(dr, "CRTANAME"),
                   CBANKNAME = ReaderHelper.GetString(dr, "CBANKNAME"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CRTASTATUS = ReaderHelper.GetString(dr, "CRTASTATUS"),
                   CSEBIREGNO = ReaderHelper.GetString(dr, "CSEBIREGNO"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               // The local is still null at this point, so this return and the final one give the
               // same result for an empty reader; the early exit only makes the empty case
               // explicit.
               return null;
           }

           return listTempRTA;
       }

       /// <summary>
       /// Maps participant master rows to TempNsdlDpSC using only four string columns, with the
       /// remarks column looked up as "CRemarks" while the property is CREMARKS.
       /// </summary>
       private static List<TempNsdlDpSC> FillNSDLMasterSC(DbDataReader vDbDataReader)
       {
           List<TempNsdlDpSC> listTempNSDLMaster = null;

           if (vDbDataReader.HasRows)
           {
               listTempNSDLMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempNsdlDpSC()
               {
                   CDPID = ReaderHelper.GetString(dr, "CDPID"),
                   CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CRemarks"),
               }).ToList();
           }
           else
           {
               return null;
           }

           return listTempNSDLMaster;
       }
       
       /// <summary>
       /// Maps BSDA staging rows. DBSDADATE is kept as a string rather than parsed, so its format
       /// is whatever the query returns.
       /// </summary>
       private static List<TempBsdaSC> FillTempBsdaSC(DbDataReader vDbDataReader)
       {
           List<TempBsdaSC> tempBsdaSC = null;

           if (vDbDataReader.HasRows)
           {
               // CRECORDSTATUS is filled from the CSTATUS column, not from a column of the same
               // name, so a query feeding this method must expose CSTATUS.
               tempBsdaSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempBsdaSC()
               {
                   CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                   CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                   CCLIENTPAN = ReaderHelper.GetString(dr, "CCLIENTPAN"),
                   CBSDAFLAG = ReaderHelper.GetString(dr, "CBSDAFLAG"),
                   DBSDADATE = ReaderHelper.GetString(dr, "DBSDADATE"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               return null;
           }

           return tempBsdaSC;
       }

       /// <summary>
       /// Maps postal code rows. Property names keep the column casing (cPincode, cStatus), and
       /// cPinStatus and cStatus are copied as two separate strings.
       /// </summary>
       private static List<TempPinCodesSC> FillPinCodeSC(DbDataReader vDbDataReader)
       {
           List<TempPinCodesSC> tempPinCodeSC = null;

           if (vDbDataReader.HasRows)
           {
               tempPinCodeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempPinCodesSC()
               {
                   cPincode = ReaderHelper.GetString(dr, "cPincode"),
                   cDistrictCode = ReaderHelper.GetString(dr, "cDistrictCode"),
                   cDistrictName = ReaderHelper.GetString(dr, "cDistrictName"),
                   cStateName = ReaderHelper.GetString(dr, "cStateName"),
                   cPinStatus = ReaderHelper.GetString(dr, "cPinStatus"),
                   cStatus = ReaderHelper.GetString(dr, "cStatus"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               return null;
           }
           
           return tempPinCodeSC;
       }

       /// <summary>
       /// Maps issuer rows. nissuerid is the only numeric field and is read as a 32-bit integer,
       /// and the record status comes from cRecordStatus.
       /// </summary>
       private static List<TempIssuerSC> FillIssuerSC(DbDataReader vDbDataReader)
       {
           List<TempIssuerSC> tempIssuerSC = null;

           if (vDbDataReader.HasRows)
           {
               tempIssuerSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempIssuerSC()
               {
                   nissuerid = ReaderHelper.GetInt32(dr, "nissuerid"),
                   cissuername = ReaderHelper.GetString(dr, "cissuername"),
                   cContactPerson = ReaderHelper.GetString(dr, "cContactPerson"),
                   cDesignation = ReaderHelper.GetString(dr, "cDesignation"),
                   cRemarks = ReaderHelper.GetString(dr, "cRemarks"),
                   cRecordStatus = ReaderHelper.GetString(dr, "cRecordStatus"),
               }).ToList();
           }
           else
           {
               return null;
           }
           
           return tempIssuerSC;
       }

       /// <summary>
       /// Maps security rows together with the registrar that services each one, so every
       /// TempISINSC carries both NRTAID and CRTANAME taken from the same row. The query must
       /// therefore return those registrar columns alongside the security columns.
       /// </summary>
       private static List<TempISINSC> FillISINDetailsSC(DbDataReader vDbDataReader)
       {
           List<TempISINSC> listTempISIN = null;

           if (vDbDataReader.HasRows)
           {
               listTempISIN = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempISINSC()
               {
                   CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                   CISINNAME = ReaderHelper.GetString(dr, "CISINNAME"),
                   CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CRTANAME = ReaderHelper.GetString(dr, "CRTANAME"),
                   NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
                   CREMARKS = ReaderHelper.GetString(dr, "CRemarks"),
               }).ToList();
           }
           else
           {
               return null;
           }
           
           return listTempISIN;
       }

       /// <summary>
       /// Maps closing price rows, where each row pairs an ISIN code with an exchange and its rate.
       /// </summary>
       private static List<TempClosingRatesSC> FillClosingDetailsSC(DbDataReader vDbDataReader)
       {
           List<TempClosingRatesSC> listTempClosingrate = null;

           if (vDbDataReader.HasRows)
           {
               // NCLOSINGRATE is read as a double, so a rate such as 101.25 is held as a binary
               // floating value and may not compare exactly with a decimal figure computed
               // elsewhere.
               listTempClosingrate = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempClosingRatesSC()
               {
                   CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                   CEXCHANGE = ReaderHelper.GetString(dr, "CEXCHANGE"),
                   CISINNAME = ReaderHelper.GetString(dr, "CISINNAME"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                   CREMARKS = ReaderHelper.GetString(dr, "CRemarks"),
               }).ToList();
           }
           else
           {
               return null;
           }
           
           return listTempClosingrate;
       }

       /// <summary>
       /// Maps exchange rows. Each row links an exchange ID to a clearing house ID, both read as
       /// 32-bit integers, alongside the names and the mail column.
       /// </summary>
       private static List<TempExchangeSC> FillExchangeDetailsSC(DbDataReader vDbDataReader)
       {
           List<TempExchangeSC> listTempExchange = null;

           if (vDbDataReader.HasRows)
           {
               listTempExchange = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempExchangeSC()
               {
                   CEMAILID = ReaderHelper.GetString(dr, "CEMAILID"),
                   CEXCHNAME = ReaderHelper.GetString(dr, "CEXCHNAME"),
                   CCLEARINGHOUSENAME = ReaderHelper.GetString(dr, "CCLEARINGHOUSENAME"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   NCLEARINGHOUSEID = ReaderHelper.GetInt32(dr, "NCLEARINGHOUSEID"),
                   NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                   CREMARKS = ReaderHelper.GetString(dr, "CRemarks"),
               }).ToList();
           }
           else
           {
               return null;
           }
           
           return listTempExchange;
       }

       /// <summary>
       /// Maps settlement calendar rows. All five date columns (earmark, trade start, trade end,
       /// settlement start and settlement date) stay as strings, while the exchange, settlement
       /// type and record count are read as 32-bit integers.
       /// </summary>
       private static List<TempSettlementSC> FillSettlementDetailsSC(DbDataReader vDbDataReader)
       {
           List<TempSettlementSC> listTempSettlementSC = null;

           if (vDbDataReader.HasRows)
           {
               listTempSettlementSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempSettlementSC()
               {
                   CAUCSETID = ReaderHelper.GetString(dr, "CAUCSETID"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CSETTLEMENTID = ReaderHelper.GetString(dr, "CSETTLEMENTID"),
                   DEARMARKDATE = ReaderHelper.GetString(dr, "DEARMARKDATE"),
                   DENDTRADEDATE = ReaderHelper.GetString(dr, "DENDTRADEDATE"),
                   DSETTLEMENTDATE = ReaderHelper.GetString(dr, "DSETTLEMENTDATE"),
                   DSETTLEMENTSTARTDATE = ReaderHelper.GetString(dr, "DSETTLEMENTSTARTDATE"),
                   DSTARTTRADEDATE = ReaderHelper.GetString(dr, "DSTARTTRADEDATE"),
                   NAUCSETIDRECCOUNT = ReaderHelper.GetInt32(dr, "NAUCSETIDRECCOUNT"),
                   NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID"),
                   NSETTLEMENTTYPE = ReaderHelper.GetInt32(dr, "NSETTLEMENTTYPE"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               return null;
           }

           return listTempSettlementSC;
       }

       /// <summary>
       /// Maps clearing member rows into TempCMIDSC, copying the exchange and clearing house IDs,
       /// the member ID and name, and the four account columns.
       /// </summary>
       private static List<TempCMIDSC> FillCMIDdpa7SC(DbDataReader vDbDataReader)
       {
           List<TempCMIDSC> listtempCMIDSC = null;
           if (vDbDataReader.HasRows)
           {
               listtempCMIDSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempCMIDSC()
               {
                   NEXCHID = ReaderHelper.GetInt32(dr, "NEXCHID"),
                   NCHSID = ReaderHelper.GetInt32(dr, "NCHSID"),
                   CCMID = ReaderHelper.GetString(dr, "CCMID"),
                   CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                   CMPRINCIPLEACCOUNT = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                   CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                   CCISAACCOUNT = ReaderHelper.GetString(dr, "CCISAACCOUNT"),
                   CEARLYPAYINACCOUNT = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               return null;
           }
           
           return listtempCMIDSC;
       }

       /// <summary>
       /// Reads the same ten columns as FillCMIDdpa7SC but builds TempCMIDdpa7SC objects, so only
       /// the result type, not the mapping, sets it apart.
       /// </summary>
       private static List<TempCMIDdpa7SC> FillCMIDdpa72SC(DbDataReader vDbDataReader)
       {
           List<TempCMIDdpa7SC> listtempCMIDSC = null;
           if (vDbDataReader.HasRows)
           {
               listtempCMIDSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempCMIDdpa7SC()
               {
                   NEXCHID = ReaderHelper.GetInt32(dr, "NEXCHID"),
                   NCHSID = ReaderHelper.GetInt32(dr, "NCHSID"),
                   CCMID = ReaderHelper.GetString(dr, "CCMID"),
                   CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                   CMPRINCIPLEACCOUNT = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                   CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                   CCISAACCOUNT = ReaderHelper.GetString(dr, "CCISAACCOUNT"),
                   CEARLYPAYINACCOUNT = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               return null;
           }
           
           return listtempCMIDSC;
       }

       /// <summary>
       /// The column mapping matches the two clearing member converters above, and the result type
       /// matches FillCMIDdpa7SC. A change to the clearing member columns has to be made in all
       /// three.
       /// </summary>
       private static List<TempCMIDSC> FillCMIDcd11SC(DbDataReader vDbDataReader)
       {
           List<TempCMIDSC> listtempCMIDSC = null;
           if (vDbDataReader.HasRows)
           {
               listtempCMIDSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempCMIDSC()
               {
                   NEXCHID = ReaderHelper.GetInt32(dr, "NEXCHID"),
                   NCHSID = ReaderHelper.GetInt32(dr, "NCHSID"),
                   CCMID = ReaderHelper.GetString(dr, "CCMID"),
                   CCMNAME = ReaderHelper.GetString(dr, "CCMNAME"),
                   CMPRINCIPLEACCOUNT = ReaderHelper.GetString(dr, "CMPRINCIPLEACCOUNT"),
                   CUNIFIEDSETTACCOUNT = ReaderHelper.GetString(dr, "CUNIFIEDSETTACCOUNT"),
                   CCISAACCOUNT = ReaderHelper.GetString(dr, "CCISAACCOUNT"),
                   CEARLYPAYINACCOUNT = ReaderHelper.GetString(dr, "CEARLYPAYINACCOUNT"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               return null;
           }
           
           return listtempCMIDSC;
       }

       /// <summary>
       /// Builds TempBsdaSC with the same column mapping as FillTempBsdaSC, including CRECORDSTATUS
       /// taken from CSTATUS. Both must be kept in step when the BSDA columns change.
       /// </summary>
       private static List<TempBsdaSC> FillBsdaSC(DbDataReader vDbDataReader)
       {
           List<TempBsdaSC> tempBsdaSC = null;

           if (vDbDataReader.HasRows)
           {
               tempBsdaSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempBsdaSC()
               {
                   CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                   CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                   CCLIENTPAN = ReaderHelper.GetString(dr, "CCLIENTPAN"),
                   CBSDAFLAG = ReaderHelper.GetString(dr, "CBSDAFLAG"),
                   DBSDADATE = ReaderHelper.GetString(dr, "DBSDADATE"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               return null;
           }

           return tempBsdaSC;
       }

       /// <summary>
       /// Maps power-of-attorney link rows per client account and holder. NHOLDER is the only
       /// integer, and the effective-from, effective-to and setup dates are kept as strings.
       /// </summary>
       private static List<TempPOALinkSC> FillTempPOALinkSC(DbDataReader vDbDataReader)
       {
           // This call comes before the HasRows test, so it runs on every reader passed in,
           // including an empty one, and before any row has been consumed.
           DAL.Analyser.AnalyseColumnNames(vDbDataReader);
           List<TempPOALinkSC> tempPOALinkSC = null;

           if (vDbDataReader.HasRows)
           {
               tempPOALinkSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempPOALinkSC()
               {
                   CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                   NHOLDER = ReaderHelper.GetInt32(dr, "NHOLDER"),
                   CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                   CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                   CPOAOPERATE = ReaderHelper.GetString(dr, "CPOAOPERATE"),
                   CPOATYPE = ReaderHelper.GetString(dr, "CPOATYPE"),
                   CPOAEFFECTIVEFROM = ReaderHelper.GetString(dr, "CPOAEFFECTIVEFROM"),
                   CPOAEFFECTIVETO = ReaderHelper.GetString(dr, "CPOAEFFECTIVETO"),
                   CPOAREMARKS = ReaderHelper.GetString(dr, "CPOAREMARKS"),
                   CPOASETUPDATE = ReaderHelper.GetString(dr, "CPOASETUPDATE"),
                   CPOASTATUS = ReaderHelper.GetString(dr, "CPOASTATUS"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
               }).ToList();
           }
           else
           {
               return null;
           }

           return tempPOALinkSC;
       }

       /// <summary>
       /// Maps new power-of-attorney master rows. Unlike the link converter above, DPOADATE is read
       /// through GetDateTime rather than kept as text.
       /// </summary>
       private static List<TempNewPOALinkSC> FillTempNewPOALinkSC(DbDataReader vDbDataReader)
       {
           List<TempNewPOALinkSC> tempNewPOALinkSC = null;

           if (vDbDataReader.HasRows)
           {
               tempNewPOALinkSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempNewPOALinkSC()
               {
                   CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                   CPOANAME = ReaderHelper.GetString(dr, "CPOANAME"),
                   DPOADATE = ReaderHelper.GetDateTime(dr, "DPOADATE"),
                   CPOATYPE = ReaderHelper.GetString(dr, "CPOATYPE"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
               }).ToList();
           }
           else
           {
               return null;
           }

           return tempNewPOALinkSC;
       }

       /// <summary>
       /// Builds the import history list, then sorts the whole list newest first by ImpExpDate
       /// before returning it.
       /// </summary>
       private static List<RecentImportSC> FillRecentImportSC(DbDataReader vDbDataReader)
       {
           List<RecentImportSC> lstRecenetImport = null;
           if (vDbDataReader.HasRows)
           {
               // FirmNumber and NDPID are read here but not in FillLatestImport. DFILEDATE is
               // passed as the raw column value to ReplaceNullDateTime instead of going through
               // ReaderHelper. NoOfRecords uses GetInt64, so record counts beyond the 32-bit range
               // are kept.
               lstRecenetImport = vDbDataReader.Cast<DbDataRecord>().Select(dr => new RecentImportSC()
               {
                   FirmNumber = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                   NDPID = ReaderHelper.GetInt32(dr, "ndpid"),
                   FileDescription = ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
                   FileName = ReaderHelper.GetString(dr, "CFILENAME"),
                   FileType = ReaderHelper.GetString(dr, "CFILETYPE"),
                   FileDir = ReaderHelper.GetString(dr, "CFILEDIR"),
                   UserName = ReaderHelper.GetString(dr, "CUSERNAME"),
                   ImpExpDate = ReaderHelper.GetDateTime(dr, "CIMPEXPDATE"),
                   ImpExpTime = ReaderHelper.GetString(dr, "CIMPEXPTIME"),
                   NoOfRecords = ReaderHelper.GetInt64(dr, "NNOOFRECORDS"),
                   Option = ReaderHelper.GetString(dr, "COPTION"),
                   ImpExpStatus = ReaderHelper.GetString(dr, "CIMPEXPSTATUS"),
                   FileCode = ReaderHelper.GetString(dr, "CFILECODE"),
                   FileDate = ReplaceNullDateTime(dr["DFILEDATE"]),
                   FileDateFrom = ReaderHelper.GetString(dr, "DFILEDATEFROM"),
                   FileTime = ReaderHelper.GetString(dr, "CFILETIME"),
               }).ToList();
               // OrderByDescending is a stable sort, so rows sharing one ImpExpDate keep the order
               // the reader returned them in. For example, rows read as A, B, C, where B has the
               // latest date and A and C share an earlier one, come back as B, A, C. The sort runs
               // on the already materialised list, after the reader has been consumed.
               lstRecenetImport = lstRecenetImport.OrderByDescending(x => x.ImpExpDate).ToList();
           }
           else
           {
               return null;
           }
           
           return lstRecenetImport;
       }

       /// <summary>
       /// Reads one import history entry into a single RecentImportSC, or returns null when the
       /// reader has no rows.
       /// </summary>
       private static RecentImportSC FillLatestImport(DbDataReader vDbDataReader)
       {
           RecentImportSC objRecenetImport = null;
           if (vDbDataReader.HasRows)
           {
               var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
               // The mapping reads the same columns as FillRecentImportSC except FirmNumber and
               // NDPID, which keep their default values. FileDate is derived differently: a
               // non-empty DFILEDATE text is parsed with DateTime.Parse under the current culture,
               // and text that does not parse throws FormatException out of this method. An empty
               // value gives DateTime.Now, so the entry shows the time of reading rather than a
               // stored file date.
               objRecenetImport = ReaderHelper.Single<RecentImportSC>(vDbDataReader, dr => new RecentImportSC()
               {
                   FileDescription = ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
                   FileName = ReaderHelper.GetString(dr, "CFILENAME"),
                   FileType = ReaderHelper.GetString(dr, "CFILETYPE"),
                   FileDir = ReaderHelper.GetString(dr, "CFILEDIR"),
                   UserName = ReaderHelper.GetString(dr, "CUSERNAME"),
                   ImpExpDate = ReaderHelper.GetDateTime(dr, "CIMPEXPDATE"),
                   ImpExpTime = ReaderHelper.GetString(dr, "CIMPEXPTIME"),
                   NoOfRecords = ReaderHelper.GetInt64(dr, "NNOOFRECORDS"),
                   Option = ReaderHelper.GetString(dr, "COPTION"),
                   ImpExpStatus = ReaderHelper.GetString(dr, "CIMPEXPSTATUS"),
                   FileCode = ReaderHelper.GetString(dr, "CFILECODE"),
                   FileDate = ReaderHelper.GetString(dr, "DFILEDATE").ToString() != "" && ReaderHelper.GetString(dr, "DFILEDATE").ToString() != null ?
                              DateTime.Parse(ReaderHelper.GetString(dr, "DFILEDATE")) : DateTime.Now,
                   FileDateFrom = ReaderHelper.GetString(dr, "DFILEDATEFROM"),
                   FileTime = ReaderHelper.GetString(dr, "CFILETIME"),
               });
           }
           else
           {
               return null;
           }
           
           return objRecenetImport;
       }

       /// <summary>
       /// Maps on-market instruction rows keyed by client account and serial number. NSERIALNO is
       /// read as a 64-bit integer and NQUANTITY as a double, so fractional quantities are carried
       /// through.
       /// </summary>
       private static List<TempInstructionSC> FillOnMarketSC(DbDataReader vDbDataReader)
       {
           List<TempInstructionSC> tempInstructionSC = null;

           if (vDbDataReader.HasRows)
           {
               // CREMARKS is filled from the CSTATUS column rather than a remarks column, so the
               // query must supply CSTATUS for remarks text to appear. DINSTDATE goes through
               // GetDateTime, unlike the string dates in the other converters.
               tempInstructionSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempInstructionSC()
               {
                   CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                   NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                   CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                   CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                   CRECORDSTATUS = ReaderHelper.GetString(dr, "CRECORDSTATUS"),
                   CREMARKS = ReaderHelper.GetString(dr, "CSTATUS"),
                   DINSTDATE = ReaderHelper.GetDateTime(dr, "DINSTDATE"),
                   CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                   NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                   CCMID = ReaderHelper.GetString(dr, "CCMID"),
               }).ToList();
           }
           else
           {
               // As in every converter here, a reader with no rows gives null rather than an empty
               // list.
               return null;
           }
           
           return tempInstructionSC;
       }

    }
}
