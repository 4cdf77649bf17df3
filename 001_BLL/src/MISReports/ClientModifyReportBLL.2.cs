/*
 * Builds the client-modification report. GetDataForModifyClient fetches one DataTable from
 * ClientModifyReportDAL for the given parameters. It then maps the rows into either
 * online-modification items or regular modification items, depending on the IsOnlineModify flag.
 * Exactly one of the two lists goes into a ListContainer, and BLLCompressor.Serialize turns that
 * into the ServiceResponse returned to the caller. The user passed to the constructor is kept for
 * the object's lifetime and handed to the DAL on every call, so one instance serves a single user.
 */
#region NameSpaces...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using BelmeRa.DAL;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.DAL.MISReport;
using BelmeRa.Model.Authentication;

#endregion

namespace BLL.MISReports
{
    public sealed class ClientModifyReportBLL
    {
        #region Properties...
        /// <summary>
        /// Get or set Current User Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor...
        /// <summary>
        /// Keeps the user so each report call can construct its DAL with the same identity; the
        /// object holds no other state between calls.
        /// </summary>
        public ClientModifyReportBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods...
        public ServiceResponse GetDataForModifyClient(ClientModifyReportParam vClientModifyReportParam)
        {
            ServiceResponse response = null;
            DataTable mDataTable = null;
            ListContainer listContainer = new ListContainer();
            List<ClientModifyReportDetailsSC> vClientModifyReportDetailsSC = new List<ClientModifyReportDetailsSC>();
            List<OnLineClientModifyReportDetailsSC> vClientOnLineModifyReportDetailsSC = new List<OnLineClientModifyReportDetailsSC>();
            ClientModifyReportDAL modifyReportDAL = new ClientModifyReportDAL(CurrUserObj);
            // The DAL receives the parameter object unchanged, and the empty-table check below
            // runs before any row mapping.
            mDataTable = modifyReportDAL.GetDataForModifyClient(vClientModifyReportParam);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found");
            // The comparison is ordinal and case-sensitive, so only the exact string "Y" picks the
            // online shape; "y", "N", null or any other value falls to the regular branch.
            if (vClientModifyReportParam.IsOnlineModify == "Y")
            {
                vClientOnLineModifyReportDetailsSC = FillOnLineClientModifyDetails(mDataTable);
                listContainer.Add(vClientOnLineModifyReportDetailsSC);
            }
            else
            {
                vClientModifyReportDetailsSC = FillClientModifyDetails(mDataTable);
                listContainer.Add(vClientModifyReportDetailsSC);
            }
            // The container holds a single list, and that list's element type tells the consumer
            // which of the two report shapes was produced.
            response = BLLCompressor.Serialize(ref listContainer);
            return response;
        }
        #endregion
        #region Private Methods...

        /// <summary>
        /// Projects each row into one ClientModifyReportDetailsSC, keeping row order; a table with
        /// no rows returns null rather than an empty list.
        /// </summary>
        private static List<ClientModifyReportDetailsSC> FillClientModifyDetails(DataTable mDataTable)
        {
            List<ClientModifyReportDetailsSC> items = null;
            if (mDataTable.Rows.Count == 0) return null;
            // Most columns map one-to-one, but DOB reads the DDOB column and DUPLOADEDON is turned
            // into text. When its date part equals DateTime.MinValue's day it becomes a single
            // space. Otherwise it is formatted as two-digit day, two-digit month and four-digit
            // year, so the fifth of March becomes 05/03 followed by the year, with the slash
            // replaced by the current culture's date separator.
            items = mDataTable.Rows.Cast<DataRow>().Select(dr => new ClientModifyReportDetailsSC
            {
                NEDITTRANNUMBER = BLLConverter.GetInt64(dr, "NEDITTRANNUMBER"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                DUPDATEDON = BLLConverter.GetDateTime(dr, "DUPDATEDON"),
                CCAPTION = BLLConverter.GetString(dr, "CCAPTION"),
                CCOLUMNVALUE = BLLConverter.GetString(dr, "CCOLUMNVALUE"),
                COLDVALUE = BLLConverter.GetString(dr, "COLDVALUE"),
                NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG"),
                CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                DOB = BLLConverter.GetDateTime(dr, "DDOB"),
                DUPLOADEDON =  BLLConverter.GetDateTime(dr, "DUPLOADEDON").Date == DateTime.MinValue? " ": BLLConverter.GetDateTime(dr, "DUPLOADEDON").ToString("dd/MM/yyyy")
                

            }).ToList();

            return items;
        }

        /// <summary>
        /// Online counterpart of FillClientModifyDetails with the same null-on-empty rule. NTRANNO
        /// and NCDSLCODE are read as 16-bit integers, DOB again comes from DDOB, and dates stay
        /// DateTime values instead of being formatted to text.
        /// </summary>
        private static List<OnLineClientModifyReportDetailsSC> FillOnLineClientModifyDetails(DataTable mDataTable)
        {
            List<OnLineClientModifyReportDetailsSC> items = null;
            if (mDataTable.Rows.Count == 0) return null;
            items = mDataTable.Rows.Cast<DataRow>().Select(dr => new OnLineClientModifyReportDetailsSC
            {
                NTRANNO = BLLConverter.GetInt16(dr, "NTRANNO"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CCDSLDATA1 = BLLConverter.GetString(dr, "CCDSLDATA1"),
                CCDSLDATA2 = BLLConverter.GetString(dr, "CCDSLDATA2"),
                CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                CCDSLMODIFYCODE = BLLConverter.GetString(dr, "CCDSLMODIFYCODE"),
                CNEWDESCRIPTION = BLLConverter.GetString(dr, "CNEWDESCRIPTION"),
                COLDDESCRIPTION = BLLConverter.GetString(dr, "COLDDESCRIPTION"),
                NCDSLCODE = BLLConverter.GetInt16(dr, "NCDSLCODE"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                DOB = BLLConverter.GetDateTime(dr, "DDOB"),
                DTRANDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
            }).ToList();

            return items;
        }
        #endregion
    }
}
