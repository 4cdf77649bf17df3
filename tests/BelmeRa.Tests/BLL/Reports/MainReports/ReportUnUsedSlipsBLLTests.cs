/*
 * Checks the unused-slip report for a branch login. The report calls a stored procedure whose
 * first cursor returns a status and whose second returns one cheque book with its unused slip
 * numbers. The test reads the condition text sent in the iccond parameter, which shows where the
 * financial year and operator came from.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports.Master.Cheque_Book;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class ReportUnUsedSlipsBLLTests
    {
        [Fact]
        public void GetDataForUnusedSlipListsTheUnusedSlipsOfTheBranchesTheSignedInUserServes()
        {
            OracleStandIn.Reset();
            // There are two tables for the one call: a one-row status table first, and then the
            // cheque book detail.
            OracleStandIn.Answer("dpcdsl.PK_DATA.sp_getdatafordislet", Table("NST", Row("1")),
                Table("CCLIENTBOID,CCLIENTNAME,NBOOKNUMBER,NSTARTCHEQUENO,NTOTALCHEQUES,DISSUEDATE,NENDCHEQUENO,CSLIPNO",
                    Row("1201234500000001", "Asha Rao", 7L, 1001L, 25L, new DateTime(2026, 6, 1), 1025L, "1004,1007")));

            List<ReportUnUsedSlipDetailsSC> vBooks = Unpack<List<ReportUnUsedSlipDetailsSC>>(new ReportUnUsedSlipsBLL(BranchUser()).GetDataForUnusedSlip(
                new ReportUnusedSlipParamSC { NFIRMNUMBER = 1, UserName = "SOMEONE", CFINANCIALYEAR = "1999-2000" }));

            ReportUnUsedSlipDetailsSC vBook = Assert.Single(vBooks);
            // The unused slips come back as a single comma-separated string, "1004,1007", not as a
            // list.
            Assert.Equal("1004,1007", vBook.CSLIPNO);
            Assert.Equal(1025L, vBook.NENDCHEQUENO);
            string vCondition = (string)Sent("sp_getdatafordislet")["iccond"];
            // The condition carries year '2026-2027' and operator 'DPUSER' in place of the
            // request's values.
            Assert.Contains("tblCdslInetuser.cfinancialyear='2026-2027'", vCondition);
            Assert.Contains("tblCdslInetuser.cOperator='DPUSER'", vCondition);
        }
    }
}
