/*
 * Builds the data behind RTA remat setup letters and remat rejection letters. Each public method
 * picks the setup or rejection DAL by the report name and passes it the current user. It then maps
 * the returned DataTable rows to model objects and serializes the result through BLLCompressor
 * into a ServiceResponse. While letter rows are mapped, each row gets a serial number from a
 * per-instance counter and a sort index from a per-thread counter. Both counters compare each
 * row's key with the key of the row before it, so the numbers depend on the order in which the DAL
 * returns rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using Ionic.Zip;
using System.Linq;

namespace BLL.Reports.Letters
{
    public sealed class RptRTARematSetupAndRejectionLetterBLL
    {
        #region Properties
        /// <summary>
        /// The user object given to the constructor is passed to every DAL this class creates, so
        /// each query runs in that user's context.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors
        public RptRTARematSetupAndRejectionLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        
        /// <summary>
        /// SRNO and OldSerialCombination are instance fields used only by GetSerialNO. The
        /// setup-letter mapper resets them before it maps rows; the rejection mapper does not.
        /// </summary>
        private int SRNO=0;
        private string OldSerialCombination;

        /// <summary>
        /// This field is static per thread, so the last sort key is shared by every instance on the
        /// same thread, and no method here ever resets it.
        /// </summary>
        [ThreadStatic]
        private static string OldCombination;
        /// <summary>
        /// SpecialIndex has no initializer, so each thread starts at 0 and the first key seen on a
        /// thread gets 1. It keeps rising across calls on the same thread, so one call's indexes
        /// continue on from those of earlier calls.
        /// </summary>
        [ThreadStatic]
        private static int SpecialIndex;

        /// <summary>
        /// Returns the serialized list of RTA code and name pairs for the firm and date range, or
        /// null when the query returns no rows.
        /// </summary>
        public ServiceResponse GetRTAListForRematSetupAndRejectionLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vReportName)
        {
            List<SelectedRTASC> vList = null;
            // For any report name other than the two handled here, the table stays null and
            // FillRTASingle then reads its Rows, so callers must pass one of those two names.
            DataTable mDataTable=null;
            if(vReportName=="RTARematSetupLetter")
            {
                DAL.Reports.RptRTARematSetupLetterDAL mRptRTARematSetupLetterDAL = new DAL.Reports.RptRTARematSetupLetterDAL(CurrUserObj);
                mDataTable = mRptRTARematSetupLetterDAL.GetRTAListForRTARematSetupLetter(vFirmnumber,vFromdate,vTodate);
            }
            else if(vReportName=="RTARematRejectionLetter")
            {
                DAL.Reports.RptRTARematRejectionLetterDAL mRptRTARematRejectionLetterDAL = new DAL.Reports.RptRTARematRejectionLetterDAL(CurrUserObj);
                mDataTable = mRptRTARematRejectionLetterDAL.GetRTAListForRTARematRejectionLetter(vFirmnumber,vFromdate,vTodate);
            }
            // FillRTASingle returns null rather than an empty list for zero rows, and this method
            // passes that on as a null response.
            vList = FillRTASingle(mDataTable);
            if (vList != null)
                return BLLCompressor.Serialize(ref vList);
            else
                return null;
        }
         
        /// <summary>
        /// vNDRNNO is passed unchanged to the chosen DAL. The mapped RRN rows go into a
        /// ListContainer that holds that single list.
        /// </summary>
        public ServiceResponse GetRRNForRTARematSetupAndRejectionLetter(string vReportName, int vFirmnumber,DateTime vFromdate,DateTime vTodate,int? vNDRNNO)
        {
            ServiceResponse vResponse;
            ListContainer ReturnList = new ListContainer();

            DataTable vDatatable=null;
            List<RptRRNSingleSC> mList = null;

            if(vReportName=="RTARematSetupLetter")
            {
                DAL.Reports.RptRTARematSetupLetterDAL mRptRTARematSetupLetterDAL = new DAL.Reports.RptRTARematSetupLetterDAL(CurrUserObj);
                vDatatable = mRptRTARematSetupLetterDAL.GetRRNForRTARematSetupLetter(vFirmnumber,vFromdate ,vTodate ,vNDRNNO);
            }
            else if(vReportName=="RTARematRejectionLetter")
            {
                DAL.Reports.RptRTARematRejectionLetterDAL mRptRTARematRejectionLetterDAL = new DAL.Reports.RptRTARematRejectionLetterDAL(CurrUserObj);
                vDatatable = mRptRTARematRejectionLetterDAL.GetRRNForRTARematRejectionLetter(vFirmnumber,vFromdate ,vTodate, vNDRNNO);
            }
            

            // The message is sent before mapping. FillRRNList itself would return null for an
            // empty table.
            if (vDatatable == null || vDatatable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

             mList = FillRRNList(vDatatable);
            // The list is added without a key, unlike the keyed Add in
            // GetDataForRTARematSetupAndRejectionLetter.
            ReturnList.Add(mList);
            vResponse = BLLCompressor.Serialize(ref ReturnList);
            return vResponse;
        }
        
        /// <summary>
        /// Loads a DataSet for the chosen letter. TblMain rows become letter lines, and
        /// TblAuthSign, when it exists and has rows, supplies the signature names. Both go into one
        /// ListContainer with indexing allowed.
        /// </summary>
        public ServiceResponse GetDataForRTARematSetupAndRejectionLetter(RptRTARematSetupAndRejectionLetterParamSC vRptRTARematSetupAndRejectionLetterParamSC, string vReportName)
        {
            List<RptRTARematSetupAndRejectionLetterSC> mList = null;
            ListContainer ReturnList = new ListContainer { AllowIndexing=true};

            // Starting with an empty object means the container always gets a signature entry,
            // even when TblAuthSign is missing or empty.
            PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
            DataTable mDataTable = new DataTable();
            DataSet mainData = new DataSet();

            if (vReportName == "RTARematSetupLetter")
            {
                DAL.Reports.RptRTARematSetupLetterDAL mRptRTARematSetupLetterDAL = new DAL.Reports.RptRTARematSetupLetterDAL(CurrUserObj);
                mainData = mRptRTARematSetupLetterDAL.GetDataForRTARematSetupLetter(vRptRTARematSetupAndRejectionLetterParamSC);
                mDataTable = mainData.Tables["TblMain"];
                mList = FillRTARematSetupLetter(mDataTable, vRptRTARematSetupAndRejectionLetterParamSC);
                if (mainData.Tables["TblAuthSign"] != null && mainData.Tables["TblAuthSign"].Rows.Count != 0)
                    vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mainData.Tables["TblAuthSign"]);
            }
            else if (vReportName == "RTARematRejectionLetter")
            {
                DAL.Reports.RptRTARematRejectionLetterDAL mRptRTARematRejectionLetterDAL = new DAL.Reports.RptRTARematRejectionLetterDAL(CurrUserObj);
                mainData = mRptRTARematRejectionLetterDAL.GetDataForRTARematRejectionLetter(vRptRTARematSetupAndRejectionLetterParamSC);
                mDataTable = mainData.Tables["TblMain"];
                mList = FillRTARematRejectionLetter(mDataTable, vRptRTARematSetupAndRejectionLetterParamSC);
            }

            // mList is null both when TblMain has no rows and when the report name matches neither
            // branch.
            if (mList == null || mList.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            // Any name other than "RTARematSetupLetter" stores the list under the key
            // "RTARematRejection", which differs from the report name "RTARematRejectionLetter".
            ReturnList.Add((vReportName == "RTARematSetupLetter" ? "RTARematSetupLetter" : "RTARematRejection"), mList);

            // The rejection branch does not read TblAuthSign itself, so for that letter the
            // signature names come only from this check.
            if (mainData.Tables["TblAuthSign"] != null && mainData.Tables["TblAuthSign"].Rows.Count != 0)
                vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(mainData.Tables["TblAuthSign"]);

            ReturnList.AddCollection(vPrintAuthoriseSignNameSC);

            return BLLCompressor.Serialize(ref ReturnList);
        }

        /// <summary>
        /// Maps each row to an RTA code and name. Returns null, not an empty list, when the table
        /// has no rows.
        /// </summary>
        private static List<SelectedRTASC> FillRTASingle(DataTable vDataTable)
        {
            List<SelectedRTASC> vList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedRTASC()
            {
                NRTACODE = BLLConverter.GetInt64(dr, NSCDML_Names.NRTACODE),
                CRTANAME = BLLConverter.GetString(dr, NSCDML_Names.CRTANAME),
            }).ToList();
            return vList;
        }

        /// <summary>
        /// Reads nrtaid and crtafirstname by literal column names and the RRN and firm numbers
        /// through NSCDML_Names. Returns null for zero rows.
        /// </summary>
        private List<RptRRNSingleSC> FillRRNList(DataTable vDataTable)
        {
            List<RptRRNSingleSC> vList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptRRNSingleSC()
            {
                nrtaid = BLLConverter.GetInt32(dr, "nrtaid"),
                crtafirstname = BLLConverter.GetString(dr, "crtafirstname"),
                NRRNNUMBER = BLLConverter.GetInt32(dr, NSCDML_Names.NRRNNUMBER),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, NSCDML_Names.NFIRMNUMBER),
            }).ToList();

            return vList;
        }

        /// <summary>
        /// ToList enumerates rows in table order, and GetSerialNO and GetSpecialIndex run once per
        /// row in that order. Rows must therefore sit next to each other to share a serial group or
        /// a sort index.
        /// </summary>
        private List<RptRTARematSetupAndRejectionLetterSC> FillRTARematSetupLetter(DataTable mDataTable,RptRTARematSetupAndRejectionLetterParamSC vRptRTARematSetupAndRejectionLetterParamSC )
        {
            // Resetting here makes each setup-letter run start its numbering at 1. The first key
            // always ends in the RRN digits, so it never equals the cleared value.
            SRNO = 0;
            OldSerialCombination = string.Empty;

            List<RptRTARematSetupAndRejectionLetterSC> mList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            // The full BOID is split into two parts: characters 0-7 become CDPID and characters
            // 8-15 become CCLIENTBOID, so Substring throws if the BOID is shorter than 16
            // characters. City and zip "Pune" and "411001" give "Pune, Pin 411001". Phones "123"
            // and "456" give "Telephone : 123 , 456", and a null first phone gives null. NSRNO is
            // keyed on BOID plus RRN, so three adjacent ISIN rows for one client and RRN get 1, 2,
            // 3. The sort key joins RTA name, RTA id, client name, BOID, RRN and ISIN with no
            // separator.
            mList = mDataTable.Rows.Cast<DataRow>().Select(dr => new RptRTARematSetupAndRejectionLetterSC()
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID)),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, NSCDML_Names.NFIRMNUMBER),
                NRRNNUMBER = BLLConverter.GetInt32(dr, NSCDML_Names.NRRNNUMBER),
                NRTAID = BLLConverter.GetInt32(dr, NSCDML_Names.NRTAID),
                NQUANTITY = BLLConverter.GetInt32(dr, NSCDML_Names.NQUANTITY),
                CISINCODE = BLLConverter.GetString(dr, NSCDML_Names.CISINCODE),
                CCLIENTBOID = BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID).Substring(8, 8),
                CRRFNUMBER = BLLConverter.GetString(dr, NSCDML_Names.CRRFNUMBER),
                DLOCKINRELEASEDATE = BLLConverter.GetNullableDateTime(dr, NSCDML_Names.DLOCKINRELEASEDATE),
                CCLIENTNAME = BLLConverter.GetString(dr, NSCDML_Names.CCLIENTNAME),
                CISINSHORTNAME = BLLConverter.GetString(dr, NSCDML_Names.CISINSHORTNAME),
                ISINDESC = BLLConverter.GetString(dr, NSCDML_Names.ISINDESC),
                CRTAFIRSTNAME=BLLConverter.GetString(dr, NSCDML_Names.CRTAFIRSTNAME),
                CLOCKINSTATUS=BLLConverter.GetString(dr, NSCDML_Names.CLOCKINSTATUS),

                CRTAADDRESS1 = BLLConverter.GetString(dr, NSCDML_Names.CRTAADDRESS1),
                CRTAADDRESS2 = BLLConverter.GetString(dr, NSCDML_Names.CRTAADDRESS2),
                CRTAADDRESS3 = BLLConverter.GetString(dr, NSCDML_Names.CRTAADDRESS3),
                CRTACITY = BLLConverter.GetString(dr, NSCDML_Names.CRTACITY)+", Pin "+BLLConverter.GetString(dr, NSCDML_Names.CRTAZIP),
                CRTASTATE = BLLConverter.GetString(dr, NSCDML_Names.CRTASTATE) + ", "+ BLLConverter.GetString(dr, NSCDML_Names.CRTACOUNTRY),
                CRTACOUNTRY = BLLConverter.GetString(dr, NSCDML_Names.CRTACOUNTRY),
                CRTAPHONE1 = BLLConverter.GetString(dr, NSCDML_Names.CRTAPHONE1)!= null ? "Telephone : " + BLLConverter.GetString(dr, NSCDML_Names.CRTAPHONE1) + " , " + BLLConverter.GetString(dr, NSCDML_Names.CRTAPHONE2) : null,
                CRTAPHONE2 = BLLConverter.GetString(dr, NSCDML_Names.CRTAPHONE2),
                CRTAZIP = BLLConverter.GetString(dr, NSCDML_Names.CRTAZIP),
	            CCLIENTSHNAME = BLLConverter.GetString(dr, NSCDML_Names.CCLIENTSHNAME),
	            CCLIENTTHNAME = BLLConverter.GetString(dr, NSCDML_Names.CCLIENTTHNAME),

                CDPID = BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID).Substring(0, 8),
                NSRNO = GetSerialNO(BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID) + "" + BLLConverter.GetInt32(dr, NSCDML_Names.NRRNNUMBER)),
                CEMAILADDRESS = BLLConverter.GetString(dr, "Crtaemail"),
                SPECIALINDEXFORSORT = GetSpecialIndex(vRptRTARematSetupAndRejectionLetterParamSC.NSORTORDER == 0 ?
                                                                    BLLConverter.GetString(dr, NSCDML_Names.CRTAFIRSTNAME) +
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.NRTAID) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTNAME) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID) + 
                                                                    "" + BLLConverter.GetInt32(dr, NSCDML_Names.NRRNNUMBER) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CISINCODE) : 
                                                                    BLLConverter.GetString(dr, NSCDML_Names.CRTAFIRSTNAME) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.NRTAID) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTNAME) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID) + 
                                                                    "" + BLLConverter.GetInt32(dr, NSCDML_Names.NRRNNUMBER) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CISINCODE) ),

                CRTACITYPIN = BLLConverter.GetString(dr, NSCDML_Names.CRTACITY) + ", Pin " + BLLConverter.GetString(dr, NSCDML_Names.CRTAZIP),

            }).ToList();

            return mList;

        }

        /// <summary>
        /// Of the parameter object, this method reads only NSORTORDER. Because SRNO and
        /// OldSerialCombination are not reset here, numbering continues from the last key this
        /// instance saw.
        /// </summary>
        private List<RptRTARematSetupAndRejectionLetterSC> FillRTARematRejectionLetter(DataTable vDataTable, RptRTARematSetupAndRejectionLetterParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            List<RptRTARematSetupAndRejectionLetterSC> vList = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // NSRNO is keyed on RTA first name, RTA id and BOID, so adjacent rows for one client
            // at one RTA are numbered 1, 2, 3 and then restart at the next client. The sort key
            // uses client name and first address line in place of RRN and ISIN. The BOID split has
            // the same 16-character requirement as the setup mapper, and DCLOSEDATE is read with
            // the non-nullable GetDateTime.
            vList = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptRTARematSetupAndRejectionLetterSC()
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID)),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, NSCDML_Names.NFIRMNUMBER),
                CRRFNUMBER = BLLConverter.GetString(dr, NSCDML_Names.CRRFNUMBER),
                CISINCODE = BLLConverter.GetString(dr, NSCDML_Names.CISINCODE),
                NDEMATREJECTEDQTY=BLLConverter.GetInt32(dr, NSCDML_Names.NDEMATREJECTEDQTY),
                DCLOSEDATE=BLLConverter.GetDateTime(dr, NSCDML_Names.DCLOSEDATE),
                CCLIENTBOID=BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID).Substring(8, 8),
                CCLIENTNAME=BLLConverter.GetString(dr, NSCDML_Names.CCLIENTNAME),

                NRRNNUMBER=BLLConverter.GetInt32(dr, NSCDML_Names.NRRNNUMBER),

                CRTAADDRESS1 = BLLConverter.GetString(dr, NSCDML_Names.CRTAADDRESS1),
                CRTAADDRESS2 = BLLConverter.GetString(dr, NSCDML_Names.CRTAADDRESS2),
                CRTAADDRESS3 = BLLConverter.GetString(dr, NSCDML_Names.CRTAADDRESS3),
                CRTACITY = BLLConverter.GetString(dr, NSCDML_Names.CRTACITY) + ", Pin " + BLLConverter.GetString(dr, NSCDML_Names.CRTAZIP),
                CRTASTATE = BLLConverter.GetString(dr, NSCDML_Names.CRTASTATE) + ", " + BLLConverter.GetString(dr, NSCDML_Names.CRTACOUNTRY),
                CRTACOUNTRY = BLLConverter.GetString(dr, NSCDML_Names.CRTACOUNTRY),
                CRTAPHONE1 = BLLConverter.GetString(dr, NSCDML_Names.CRTAPHONE1) != null ? "Telephone : " + BLLConverter.GetString(dr, NSCDML_Names.CRTAPHONE1) + " , " + BLLConverter.GetString(dr, NSCDML_Names.CRTAPHONE2) : null,
                CRTAPHONE2 = BLLConverter.GetString(dr, NSCDML_Names.CRTAPHONE2),
                CRTAZIP = BLLConverter.GetString(dr, NSCDML_Names.CRTAZIP),

                NRTAID = BLLConverter.GetInt32(dr, NSCDML_Names.NRTAID),
                CRTACITYPIN = BLLConverter.GetString(dr, NSCDML_Names.CRTACITY) + ", Pin " + BLLConverter.GetString(dr, NSCDML_Names.CRTAZIP),
                CISINSHORTNAME = BLLConverter.GetString(dr, NSCDML_Names.CISINSHORTNAME),
                CRTAFIRSTNAME=BLLConverter.GetString(dr, NSCDML_Names.CRTAFIRSTNAME),

                CDPID = BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID).Substring(0, 8),
                CEMAILADDRESS = BLLConverter.GetString(dr, "Crtaemail"),
                NSRNO = GetSerialNO(BLLConverter.GetString(dr, NSCDML_Names.CRTAFIRSTNAME) + 
                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.NRTAID) + 
                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID)),
                SPECIALINDEXFORSORT = GetSpecialIndex(vRptClientRematSetupAndRejectionParamSC.NSORTORDER == 0 ? 
                                                                    BLLConverter.GetString(dr, NSCDML_Names.CRTAFIRSTNAME) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.NRTAID) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTNAME) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CRTAADDRESS1) : 
                                                                    BLLConverter.GetString(dr, NSCDML_Names.CRTAFIRSTNAME) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.NRTAID) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTNAME) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CCLIENTBOID) + 
                                                                    "" + BLLConverter.GetString(dr, NSCDML_Names.CRTAADDRESS1) )
               
            }).ToList();

            return vList;

        }


        /// <summary>
        /// Counts up while the same key repeats and restarts at 1 when it changes. For example,
        /// keys A, A, B, B, B give 1, 2, 1, 2, 3.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            else
            {
                SRNO++;
                return SRNO;
            }
        }

        /// <summary>
        /// Gives consecutive rows that share a key the same index and moves to the next value when
        /// the key changes. For the keys X, X, Y starting from 5, it returns 6, 6, 7. The state is
        /// kept per thread, so concurrent requests on different threads do not share the counter.
        /// </summary>
        public static int GetSpecialIndex(string vCombination)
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
        /// Returns null for a null or empty table. Otherwise ReaderHelper.Single builds one object
        /// holding the print-signature and authorised-signatory strings. Both callers check the row
        /// count first, so they never hit the null case.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;

            vPrintAuthoriseSignNameSC = ReaderHelper.Single(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC()
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, NSCDML_Names.CPRINTSIGNATURE),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, NSCDML_Names.CAUTHORISEDSIGNATORY)
            });

            return vPrintAuthoriseSignNameSC;
        }
    }
}
