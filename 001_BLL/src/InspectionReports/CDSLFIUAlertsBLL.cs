/*
 * Fetches CDSL FIU alert data for one alert option and returns it as a serialized ListContainer.
 * GetFIUAlertData reads CTRANOPTION twice: first to choose which numeric parameter goes to
 * CDSLFIUAlertsDAL, then to choose the mapper that turns the DataTable rows into typed objects.
 * Most options yield lists of CDSLFIUAlertsSC, and each mapper fills a different subset of its
 * properties from its own set of columns. The "Alertparametrs" option yields DAYSPERIODSC values
 * instead. The user object from the constructor is the only shared state and is passed to the DAL.
 */
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;

using DAL;
using BelmeRa.Model.InspectionReports;
using DAL.InspectionReports;

namespace BLL.InspectionReports
{
    /// <summary>
    ///  This class is Used For CDSLFIUAlerts
    /// </summary>
    public class CDSLFIUAlertsBLL
    {

        /// <summary>
        /// User context given to CDSLFIUAlertsDAL; only the constructor assigns it.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        public CDSLFIUAlertsBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

        
        /// <summary>
        /// Options are matched with exact, case-sensitive string equality. An option outside the
        /// seven listed ones leaves mDataTable null, so it reaches the no-data message, and no
        /// mapper branch adds anything to the container.
        /// </summary>
        public ServiceResponse GetFIUAlertData(CDSLFIUAlertsParamSC vCDSLFIUAlertsParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<CDSLFIUAlertsSC> mlstCDSLFIUAlertsSC = null;
            List<DAYSPERIODSC> mlstacdetailssc = null;
            DataTable mDataTable = null;
            CDSLFIUAlertsDAL mFIU = new CDSLFIUAlertsDAL(CurrUserObj);
           
            // These two options send NPERIOD as the last DAL argument, together with the firm
            // number, the date range and the option string itself.
            if (vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2374" ||vCDSLFIUAlertsParamSC.CTRANOPTION =="Alertparametrs")
            {
                 mDataTable = mFIU.GetFIUAlertData(vCDSLFIUAlertsParamSC.NFIRMNUMBER,
                                                   vCDSLFIUAlertsParamSC.DFROMDATE,
                                                   vCDSLFIUAlertsParamSC.DTODATE,
                                                   vCDSLFIUAlertsParamSC.CTRANOPTION,

                                                   vCDSLFIUAlertsParamSC.NPERIOD);
            }
               
           
          
            // The five numbered alerts send NSUBSTANTIALPERCENT instead of NPERIOD. For example,
            // "FIU_2368" calls the DAL with the firm, the dates, the option and the percentage,
            // and its rows are later mapped by FillFIU_2368.
            if (vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2373" ||
                vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2368" ||
                vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2367"|| 
                vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2371"||
                vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2324")
            {
                 mDataTable = mFIU.GetFIUAlertData(vCDSLFIUAlertsParamSC.NFIRMNUMBER,
                                                   vCDSLFIUAlertsParamSC.DFROMDATE,
                                                   vCDSLFIUAlertsParamSC.DTODATE,
                                                   vCDSLFIUAlertsParamSC.CTRANOPTION,
                                                   vCDSLFIUAlertsParamSC.NSUBSTANTIALPERCENT);
            }
      
            // A null table covers both an unrecognised option and a DAL call that returned
            // nothing, and both are reported through DALException.SendMessage.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found ");

            // This is the second dispatch on the same option string. Each branch maps the table
            // with its own method and adds that list to the container.
            if (vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2374")
            {
                // FIU_2374 rows carry account opening and closing data, so they go through
                // FillACCloseDataAlerts rather than a FillFIU_ method.
                mlstCDSLFIUAlertsSC = FillACCloseDataAlerts(mDataTable);
                mListContainer.Add(mlstCDSLFIUAlertsSC);
            }
            else if (vCDSLFIUAlertsParamSC.CTRANOPTION == "Alertparametrs")
            {
                // This option returns alert parameter rows, not alerts, so for it the container
                // holds DAYSPERIODSC objects.
                mlstacdetailssc = FillDaysPeriod(mDataTable);
                mListContainer.Add(mlstacdetailssc);
            }
            else if (vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2373")
            {
                mlstCDSLFIUAlertsSC = FillFIU_2373(mDataTable);
                mListContainer.Add(mlstCDSLFIUAlertsSC);
            }
            else if (vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2368")
            {
                mlstCDSLFIUAlertsSC = FillFIU_2368(mDataTable);
                mListContainer.Add(mlstCDSLFIUAlertsSC);
            }
            else if (vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2367")
            {
                mlstCDSLFIUAlertsSC = FillFIU_2367(mDataTable);
                mListContainer.Add(mlstCDSLFIUAlertsSC);
            }
            else if (vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2371")
            {
                mlstCDSLFIUAlertsSC = FillFIU_2371(mDataTable);
                mListContainer.Add(mlstCDSLFIUAlertsSC);
            }
            else if(vCDSLFIUAlertsParamSC.CTRANOPTION == "FIU_2324")
            {
                mlstCDSLFIUAlertsSC = FillFIU_2324(mDataTable);
                mListContainer.Add(mlstCDSLFIUAlertsSC);
            }
           

            // The container, holding whatever list the matching branch added, is serialized by
            // BLLCompressor into the response returned to the caller.
            return mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
        }



        /// <summary>
        /// Maps transaction rows with ISIN, quantity, value, consideration and instrument payment
        /// details. NINSTPAYMENTMODE is read as a double and turned into text, so a stored 2
        /// becomes "2" in CINSTPAYMENTMODE. Zero rows give null rather than an empty list.
        /// </summary>
        private List<CDSLFIUAlertsSC> FillFIU_2373(DataTable mDataTable)
        {
            List<CDSLFIUAlertsSC> mlstCDSLFIUAlertsSC = null;


            if (mDataTable.Rows.Count == 0)
                return null;

            // Select keeps the table's row order, and ToList runs the mapping at once, so the
            // returned list no longer depends on the DataTable.
            return mlstCDSLFIUAlertsSC = mDataTable.Rows.Cast<DataRow>().Select
                (
                 dr => new CDSLFIUAlertsSC
                 {

                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                     NQUANTITY = BLLConverter.GetDouble(dr,"NQUANTITY"),
                     NTRANVALUE = BLLConverter.GetDouble(dr,"NTRANVALUE"),
                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr,"DTRANSACTIONDATE"),
                     NCONSIDERATIONAMT = BLLConverter.GetDouble(dr,"NCONSIDERATIONAMT"),
                     DINSTPAYMENTDATE = BLLConverter.GetDateTime(dr,"DINSTPAYMENTDATE"),
                     CINSTPAYMENTMODE =BLLConverter.GetDouble(dr,"NINSTPAYMENTMODE").ToString(),
                     CINSTPAYMENTBANKAC = BLLConverter.GetString(dr,"CINSTPAYMENTBANKAC"),
                     CINSTPAYMENTBANKBRANCH = BLLConverter.GetString(dr,"CINSTPAYMENTBANKBRANCH"),
                     CINSTPAYMENTCHEQUENUMBER = BLLConverter.GetString(dr,"CINSTPAYMENTCHEQUENUMBER"),
                     CINSTPAYMENTDESC = BLLConverter.GetString(dr,"CINSTPAYMENTDESC"),

                 }
                ).ToList();

        }


        /// <summary>
        /// Fills only client, ISIN, quantity and transaction date. The ISIN comes from the
        /// cisincode column and the quantity from ntotalquantity, not from NQUANTITY as in
        /// FillFIU_2373. Zero rows give null.
        /// </summary>
        private List<CDSLFIUAlertsSC> FillFIU_2368(DataTable mDataTable)
        {
            List<CDSLFIUAlertsSC> mlstCDSLFIUAlertsSC = null;


            if (mDataTable.Rows.Count == 0)
                return null;

            return mlstCDSLFIUAlertsSC = mDataTable.Rows.Cast<DataRow>().Select
                (
                 dr => new CDSLFIUAlertsSC
                 {

                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     CISINCODE = BLLConverter.GetString(dr, "cisincode"),
                     NQUANTITY = BLLConverter.GetDouble(dr, "ntotalquantity"),

                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr,"DTRANSACTIONDATE"),
                 }
                ).ToList();

        }

        /// <summary>
        /// Fills client, transaction date and income details. NTRANVALUE is taken from the
        /// ninstvalue column, and caicode, nincomefrom and nincometo are copied as read, the last
        /// two as doubles. Zero rows give null.
        /// </summary>
        private List<CDSLFIUAlertsSC> FillFIU_2367(DataTable mDataTable)
        {
            List<CDSLFIUAlertsSC> mlstCDSLFIUAlertsSC = null;


            if (mDataTable.Rows.Count == 0)
                return null;

            return mlstCDSLFIUAlertsSC = mDataTable.Rows.Cast<DataRow>().Select
                (
                 dr => new CDSLFIUAlertsSC
                 {

                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                     NTRANVALUE = BLLConverter.GetDouble(dr,"ninstvalue"),
                     caicode=BLLConverter.GetString(dr,"caicode"),
                     nincomefrom=BLLConverter.GetDouble(dr,"nincomefrom"),
                     nincometo=BLLConverter.GetDouble(dr,"nincometo"),
                 }
                ).ToList();

        }
        /// <summary>
        /// Same mapping as FillFIU_2367 without caicode and the income range, so only client, date
        /// and the ninstvalue amount in NTRANVALUE are set.
        /// </summary>
        private List<CDSLFIUAlertsSC> FillFIU_2371(DataTable mDataTable)
        {
            List<CDSLFIUAlertsSC> mlstCDSLFIUAlertsSC = null;


            if (mDataTable.Rows.Count == 0)
                return null;

            return mlstCDSLFIUAlertsSC = mDataTable.Rows.Cast<DataRow>().Select
                (
                 dr => new CDSLFIUAlertsSC
                 {

                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                     NTRANVALUE = BLLConverter.GetDouble(dr,"ninstvalue")
                 }
                ).ToList();

        }


        /// <summary>
        /// Used for FIU_2374. Maps account opening and closing dates, NDAYS as a double, and
        /// branch, family and client codes. Zero rows give null.
        /// </summary>
        private List<CDSLFIUAlertsSC> FillACCloseDataAlerts(DataTable mDataTable)
        {
            List<CDSLFIUAlertsSC> mlstCDSLFIUAlertsSC = null;


            if (mDataTable.Rows.Count == 0)
                return null;

            return mlstCDSLFIUAlertsSC = mDataTable.Rows.Cast<DataRow>().Select
                (
                 dr => new CDSLFIUAlertsSC
                 {

                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr,"DACCOUNTOPENINGDATE"),
                     DACCOUNTCLOSINGDATE = BLLConverter.GetDateTime(dr,"DACCOUNTCLOSINGDATE"),
                     NDAYS = BLLConverter.GetDouble(dr,"NDAYS"),
                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                     CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                 }
                ).ToList();

        }

        /// <summary>
        /// Reads the same columns as FillFIU_2373, including the double-to-text payment mode, and
        /// adds NBASE as a double. A change to the shared columns has to be made in both mappers to
        /// keep the two alerts alike.
        /// </summary>
        private List<CDSLFIUAlertsSC> FillFIU_2324(DataTable mDataTable)
        {
            List<CDSLFIUAlertsSC> mlstCDSLFIUAlertsSC = null;


            if (mDataTable.Rows.Count == 0)
                return null;

            return mlstCDSLFIUAlertsSC = mDataTable.Rows.Cast<DataRow>().Select
                (
                 dr => new CDSLFIUAlertsSC
                 {

                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                     NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                     NTRANVALUE = BLLConverter.GetDouble(dr, "NTRANVALUE"),
                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                     NCONSIDERATIONAMT = BLLConverter.GetDouble(dr, "NCONSIDERATIONAMT"),
                     DINSTPAYMENTDATE = BLLConverter.GetDateTime(dr, "DINSTPAYMENTDATE"),
                     CINSTPAYMENTMODE = BLLConverter.GetDouble(dr, "NINSTPAYMENTMODE").ToString(),
                     CINSTPAYMENTBANKAC = BLLConverter.GetString(dr, "CINSTPAYMENTBANKAC"),
                     CINSTPAYMENTBANKBRANCH = BLLConverter.GetString(dr, "CINSTPAYMENTBANKBRANCH"),
                     CINSTPAYMENTCHEQUENUMBER = BLLConverter.GetString(dr, "CINSTPAYMENTCHEQUENUMBER"),
                     CINSTPAYMENTDESC = BLLConverter.GetString(dr, "CINSTPAYMENTDESC"),
                     NBASE=BLLConverter.GetDouble(dr,"NBASE"),

                 }
                ).ToList();

        }


        /// <summary>
        /// Maps the parameter rows returned for "Alertparametrs" into DAYSPERIODSC, reading
        /// NACCOUNTCLOSEDINDAYS and NSUBSTANTIALPERCENT as doubles. Zero rows give null.
        /// </summary>
        private List<DAYSPERIODSC> FillDaysPeriod(DataTable mDataTable)
        {
            List<DAYSPERIODSC> mlstDAYSPERIODSC = null;


            if (mDataTable.Rows.Count == 0)
                return null;

            return mlstDAYSPERIODSC = mDataTable.Rows.Cast<DataRow>().Select
                (
                 dr => new DAYSPERIODSC
                 {
                     NACCOUNTCLOSEDINDAYS = BLLConverter.GetDouble(dr, "NACCOUNTCLOSEDINDAYS"),
                     NSUBSTANTIALPERCENT = BLLConverter.GetDouble(dr, "NSUBSTANTIALPERCENT"),
                 }
                ).ToList();

        }
    }


}
