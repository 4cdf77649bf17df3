/*
 * Checks that the category-wise holding summary maps each category row to its holding value and
 * product number, and writes the firm and holding date into its SQL. Also checks the error the
 * category list raises when no category exists.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BLL.Reports.Main_Reports;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports.MainReports
{
    public class CategoryHoldingBLLTests
    {
        [Fact]
        public void GetDataForCatagorywiseHoldingSummaryTotalsTheHoldingValueOfEachCategory()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("tblcdslboholdingnew.dholdingdate", Table("CCUSTOMERPRODUCTSTATUS,HOLDINGVALUE,NCUSTOMERPRODUCTNO",
                Row("Individual", 125000.5, 1L), Row("Corporate", 9000.0, 2L)));

            // NCUSTOMERPRODUCTNO goes in as the string "1" but comes back on each row as a long,
            // here 2 for the second row.
            ListContainer vReply = Unpack<ListContainer>(new CategoryHoldingBLL(User()).GetDataForCatagorywiseHoldingSummary(
                new CategoryWiseHoldingParamSC { NFIRMNUMBER = 3, DHOLDINGDATE = new DateTime(2026, 12, 1), NCUSTOMERPRODUCTNO = "1" }));

            List<CategoryWiseHoldingSummSC> vSummary = (List<CategoryWiseHoldingSummSC>)vReply[0];
            Assert.Equal(new[] { 125000.5, 9000.0 }, vSummary.ConvertAll(s => s.NHOLDINGVALUE));
            Assert.Equal(2L, vSummary[1].NCUSTOMERPRODUCTNO);
            string vSql = Sent("tblcdslboholdingnew.dholdingdate").CommandText;
            Assert.Contains("tblcdslboholdingnew.nfirmnumber = 3", vSql);
            // The holding date is written as a to_date literal, day first: 1 December 2026 becomes
            // '01/12/2026'.
            Assert.Contains("to_date('01/12/2026', 'dd/MM/yyyy')", vSql);
        }

        [Fact]
        public void GetCatagoryTypeDetailsReportsThatNoCategoryIsSetUp()
        {
            OracleStandIn.Reset();
            // The table has columns and no rows, so the query returns an empty result rather than
            // being skipped.
            OracleStandIn.Answer("from tblcdslcustproduct", Table("CCUSTOMERPRODUCTSTATUS,NCUSTOMERPRODUCTNO"));

            CustomException vError = Assert.Throws<CustomException>(() => new CategoryHoldingBLL(User()).GetCatagoryTypeDetails());

            Assert.Contains("No Data found", vError.Message);
        }
    }
}
