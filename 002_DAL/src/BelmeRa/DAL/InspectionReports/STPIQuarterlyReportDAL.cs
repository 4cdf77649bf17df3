/*
 * Reads quarterly figures in two steps through package procedures that return ref cursors.
 * GetQuarterList lists the quarters inside a financial year, given as start and end date strings.
 * GetQuarterlyData then loads the detail for one chosen quarter of that year. Both methods bind
 * the firm number, register an output cursor and hand the rows to the caller's BorrowReader
 * instead of returning them. Neither method catches exceptions, so database failures reach the
 * caller directly.
 */
using System;
using DAL;
using Model.InspectionReports;
using Model.Reports;
using Model.Authentication;
using System.Data.Common;
using System.Data;

namespace BelmeRa.DAL.InspectionReports
{
    public sealed class STPIQuarterlyReportDAL:DALBase
    {
                public STPIQuarterlyReportDAL(Model.Authentication.UserSC vCurrUserobj)
                        :base(vCurrUserobj)
                { }

                public void GetQuarterList(STPIQuarterlyReportSC vSTPIQuarterlyReportSC, DALBase.BorrowReader vBorrowReader)
                { 
                    //parameter 
                    // 1. infirmnumber
                      //2.  icfinstartdate
                      //  3.   icfinenddate


                    DbCommand dbCmd = null;
                        dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_querydatabase.sp_getquarterlist");
                        currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vSTPIQuarterlyReportSC.NFIRMNUMBER);
                        // The financial-year bounds are bound as strings, not dates, so the caller
                        // must supply text in the form the procedure reads.
                        currentDatabase.AddInParameter(dbCmd, "icfinstartdate", DbType.String, vSTPIQuarterlyReportSC.CFINSTARTDATE);
                        currentDatabase.AddInParameter(dbCmd, "icfinenddate", DbType.String, vSTPIQuarterlyReportSC.CFINENDDATE);
                        
                        // The rows come back only through this named output cursor, which
                        // DALDatabase.ExecuteReader reads into vBorrowReader.
                        DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_qrtlist");
                        DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
                    
                }

                public void GetQuarterlyData(STPIQuarterlyReportSC vSTPIQuarterlyReportSC, DALBase.BorrowReader vBorrowReader)
                     {
                        
                    DbCommand dbCmd = null;
                        dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_querydatabase.sp_quarterlydata");
                        currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vSTPIQuarterlyReportSC.NFIRMNUMBER);
                        // NQTR is bound as a string and picks the quarter; the same financial-year
                        // bounds as in GetQuarterList follow it.
                        currentDatabase.AddInParameter(dbCmd, "icselectqrt", DbType.String, vSTPIQuarterlyReportSC.NQTR);
                        currentDatabase.AddInParameter(dbCmd, "icfinstartdate", DbType.String, vSTPIQuarterlyReportSC.CFINSTARTDATE);
                        currentDatabase.AddInParameter(dbCmd, "icfinenddate", DbType.String, vSTPIQuarterlyReportSC.CFINENDDATE);

                        // The detail rows arrive through this second output cursor, read the same
                        // way as the quarter list.
                        DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_qrtdetails");
                        DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
                }
    }
}
