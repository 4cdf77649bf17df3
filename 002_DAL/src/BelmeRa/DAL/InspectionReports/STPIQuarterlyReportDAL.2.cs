/*
 * Reads quarter data for a firm's financial year through two stored procedures, each streaming one
 * output cursor into the caller's BorrowReader. GetQuarterList passes the financial year start and
 * end and receives the quarter list. GetQuarterlyData passes the same range plus the selected
 * quarter NQTR and receives that quarter's details. Neither method catches exceptions, so database
 * errors reach the caller directly instead of going through DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.InspectionReports;
using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.InspectionReports
{
    public sealed class STPIQuarterlyReportDAL : DALBase
    {
        #region Constructor

        public STPIQuarterlyReportDAL(UserSC vCurrUserobj) : base(vCurrUserobj)
        {

        }
        #endregion

        /// <summary>
        /// GET Days Based on user Quarter Selection 
        /// </summary> 
        /// <param name="vSTPIQuarterlyReportSC"></param>
        /// <param name="vBorrowReader"></param>
        public void GetQuarterList(STPIQuarterlyReportSC vSTPIQuarterlyReportSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_querydatabase.sp_getquarterlist");

            //input parameters
            currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vSTPIQuarterlyReportSC.NFIRMNUMBER);
            // The financial year start and end are bound as strings exactly as held in the search
            // object, with no date formatting here, so their text must already be in the format
            // the procedure expects.
            currentDatabase.AddInParameter(dbCommand, "icfinstartdate", DbType.String, vSTPIQuarterlyReportSC.CFINSTARTDATE);
            currentDatabase.AddInParameter(dbCommand, "icfinenddate", DbType.String, vSTPIQuarterlyReportSC.CFINENDDATE);

            DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_qrtlist");

            DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);


        }

        public void GetQuarterlyData(STPIQuarterlyReportSC vSTPIQuarterlyReportSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_querydatabase.sp_quarterlydata");

            //input parameters
            currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vSTPIQuarterlyReportSC.NFIRMNUMBER);
            // NQTR is bound with DbType.String, whatever its type in the search object.
            currentDatabase.AddInParameter(dbCommand, "icselectqrt", DbType.String, vSTPIQuarterlyReportSC.NQTR);
            currentDatabase.AddInParameter(dbCommand, "icfinstartdate", DbType.String, vSTPIQuarterlyReportSC.CFINSTARTDATE);
            currentDatabase.AddInParameter(dbCommand, "icfinenddate", DbType.String, vSTPIQuarterlyReportSC.CFINENDDATE);


            DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_qrtdetails");

            DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);


        }

    }
}
