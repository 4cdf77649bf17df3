/*
 * Checks that SpecificAMCBLL.ViewSpecificAMCFeeData reads a firm's AMC slabs with a plain SQL join
 * over four fee tables and returns them as a list. The firm number is written into the SQL text,
 * so the test checks the text instead of a bound parameter.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class SpecificAMCBLLTests
    {
        [Fact]
        public void ViewSpecificAMCFeeDataListsTheAMCSlabsOfTheFirm()
        {
            OracleStandIn.Reset();
            // Two slabs of one scheme meet at 50000 and 50000.01, so each hold value belongs to
            // exactly one slab.
            OracleStandIn.Answer("from TBLCDSLCOMPANY,TBLCDSLCLFEES,TBLCDSLSPACAMCFEES,TBLCDSLDPCLFEES", Table(
                "ndpid,nfirmnumber,cfeesmaincode,cfeesdescription,cnewfeesdescription,nfeescode,NMINHOLDVALUE,NMAXHOLDVALUE,NFIXAMOUNT,nminimum,nmaximum,npercentage,dfromdate,dtodate",
                Row(12010900L, 1, "SCH1", "Scheme one", "AMC", 2, 0.0, 50000.0, 300.0, 0.0, 0.0, 0.0, new DateTime(2026, 4, 1), new DateTime(2027, 3, 31)),
                Row(12010900L, 1, "SCH1", "Scheme one", "AMC", 2, 50000.01, 200000.0, 500.0, 0.0, 0.0, 0.0, new DateTime(2026, 4, 1), new DateTime(2027, 3, 31))));

            List<SpecificAMCFeeDetailsSC> vSlabs = Unpack<List<SpecificAMCFeeDetailsSC>>(new SpecificAMCBLL(User()).ViewSpecificAMCFeeData(1));

            // NFIXAMOUNT maps to nFixed, and NMINHOLDVALUE/NMAXHOLDVALUE map to
            // nFromHoldValue/nToHoldValue, with row order kept.
            Assert.Equal(new[] { 300.0, 500.0 }, vSlabs.ConvertAll(s => s.nFixed));
            Assert.Equal(50000.01, vSlabs[1].nFromHoldValue);
            Assert.Equal(200000.0, vSlabs[1].nToHoldValue);
            Assert.Equal("SCH1", vSlabs[0].CFEESMAINCODE);
            Assert.Contains("and TBLCDSLSPACAMCFEES.nfirmnumber = 1", Sent("TBLCDSLSPACAMCFEES").CommandText);
        }
    }
}
