using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using BLL.File;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Files
{
    public class BillTransactionComparisonBLLTests
    {
        /// <summary>
        /// Columns of the bill comparison sets. Bill fills them in this same order, so a column
        /// added here needs a value added there.
        /// </summary>
        private const string BillColumns = "NFIRMNUMBER,DTRANDT,CCLIENTBOID,NCDSLTRANSACTIONNO,CISINCODE,CISINSHORTNAME,NQUANTITY,CDRCR,NCDSLCHARGES,NCDSLRATE,NFILETYPE,NFEESCODE";
        /// <summary>
        /// Columns of the back-office stamp-duty sets, matched value for value by StampBill.
        /// </summary>
        private const string StampColumns = "NFIRMNUMBER,dtransactiondate,CCLIENTBOID,NCDSLTRANSACTIONNO,CISINCODE,CISINSHORTNAME,CCOUNTERSETTLEMENTID,NCDSLTRADENO,CTRANSACTIONSTATUSCODE,CTRANSACTIONCODE,NFEESCODE,NCONSIDERATIONAMT,CTRANSACTIONBILLED,cnewfeesdescription,CTRANTYPE,NBACKCONDAMT,NCDSLCONDAMT,NBACKSTAMPDUTY,NCDSLSTAMDUTY,NBACKSTPERT,NSTAMPDUTYRATE";

        public BillTransactionComparisonBLLTests()
        {
            OracleStandIn.Reset();
        }

        /// <summary>
        /// Only the transaction number and the charges change between rows, and those are what the
        /// assertions tell apart.
        /// </summary>
        private static object[] Bill(long vTransactionNo, double vCharges)
        {
            return Row(1, new DateTime(2024, 3, 5), "1201234500000001", vTransactionNo, "INE002A01018", "RELIANCE", 10.0, "D", vCharges, 0.5, 1, 12);
        }

        private static object[] StampBill(long vTransactionNo)
        {
            return Row(1, new DateTime(2024, 3, 5), "1201234500000001", vTransactionNo, "INE002A01018", "RELIANCE", " ", 77L, "305", "2", 12, 25000.0, "Y", "Off market", "OFF", 25000.0, 25000.0, 3.75, 3.75, 0.015, 0.015);
        }

        /// <summary>
        /// Builds a row in the eleven-column depository stamp layout used by the third and fourth
        /// stamp sets.
        /// </summary>
        private static object[] CDSLStamp(long vTransactionNo)
        {
            return Row(1, new DateTime(2024, 3, 5), "1201234500000001", vTransactionNo, "INE002A01018", "RELIANCE", 10.0, "OFF", 25000.0, 3.75, 0.015);
        }

        [Fact]
        public void GetCompareBillDataSetsTheBackOfficeBillAgainstTheCDSLBill()
        {
            // The sets are given in reply order. The third set holds transaction 101 and the
            // fourth holds 102 with charges of 7.0 instead of 5.5, so their two slots cannot be
            // confused.
            OracleStandIn.Answer("dpcdsl.pk_billtransl.sp_trnbillcompsl",
                Table(BillColumns, Bill(101, 5.5)),
                Table(BillColumns, Bill(101, 5.5), Bill(102, 5.5)),
                Table(BillColumns, Bill(101, 5.5)),
                Table(BillColumns, Bill(102, 7.0)),
                Table("SrNo,DTRANDT,CCLIENTBOID,NCDSLTRANSACTIONNO,CISINCODE,CISINSHORTNAME,NQUANTITY,CDRCR,cdslSrNo,cdslDTRANDT,cdslCCLIENTBOID,cdslNCDSLTRANSACTIONNO,cdslCISINCODE,cdslCISINSHORTNAME,cdslNQUANTITY,cdslCDRCR,cdslNCDSLCHARGES",
                    Row(1L, new DateTime(2024, 3, 5), "1201234500000001", 103L, "INE002A01018", "RELIANCE", 10.0, "D", 1L, new DateTime(2024, 3, 6), "1201234500000001", 104L, "INE002A01018", "RELIANCE", 10.0, "D", 5.5)));
            var vParam = new CompareBillParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2024, 3, 1), DTODATE = new DateTime(2024, 3, 31), CFILECODE = "DPMH", CTRANSCODE = "ALL" };

            ListContainer vReply = Unpack<ListContainer>(new BillTransactionComparisonBLL(User()).GetCompareBillData(vParam));

            Assert.Single((List<CompareBillSC>)vReply[0]);
            Assert.Equal(2, ((List<CompareBillSC>)vReply[1]).Count);
            Assert.Equal(101L, Assert.Single((List<CompareBillSC>)vReply[2]).NCDSLTRANSACTIONNO);
            Assert.Equal(7.0, Assert.Single((List<CompareBillSC>)vReply[3]).NCDSLCHARGES);
            // The fifth set is read as pairs: back-office columns and cdsl-prefixed columns sit on
            // one row, so transactions 103 and 104 end up in one object.
            UnmatchCompareBillSC vPair = Assert.Single((List<UnmatchCompareBillSC>)vReply[4]);
            Assert.Equal(103L, vPair.NCDSLTRANSACTIONNO);
            Assert.Equal(104L, vPair.cdslNCDSLTRANSACTIONNO);
            LoggedCommand vCall = Sent("sp_trnbillcompsl");
            // The from date is sent as dd/MM/yyyy text, not as a date value.
            Assert.Equal("01/03/2024", vCall["icfromdate"]);
            Assert.Equal("ALL", vCall["ictrancode"]);
        }

        // The stamp-duty comparison reads its six result sets each into its own list.
        [Fact]
        public void TheStampDutyComparisonGivesEachResultSetItsOwnList()
        {
            // The six sets carry transaction numbers 201 to 206 in order, so each assertion below
            // proves that a set went to the slot of the same position.
            OracleStandIn.Answer("dpcdsl.pk_billtransl.sp_stampbillcompsl",
                Table(StampColumns, StampBill(201)),
                Table(StampColumns, StampBill(202)),
                Table("NFIRMNUMBER,DTRANDATE,CCLIENTBOID,NCDSLTRANSACTIONNO,CISINCODE,CISINSHORTNAME,NQUANTITY,CTRANTYPE,NCONSIDERATIONAMT,NSTAMPDUTY,NSTAMPDUTYRATE", CDSLStamp(203)),
                Table("NFIRMNUMBER,DTRANDATE,CCLIENTBOID,NCDSLTRANSACTIONNO,CISINCODE,CISINSHORTNAME,NQUANTITY,CTRANTYPE,NCONSIDERATIONAMT,NSTAMPDUTY,NSTAMPDUTYRATE", CDSLStamp(204)),
                Table(StampColumns, StampBill(205)),
                Table(StampColumns, StampBill(206)));
            var vParam = new CompareBillParamSC { NFIRMNUMBER = 1, DFROMDATE = new DateTime(2024, 3, 1), DTODATE = new DateTime(2024, 3, 31), CFILECODE = "StampDuty", CTRANSCODE = "ALL" };

            ListContainer vReply = Unpack<ListContainer>(new BillTransactionComparisonBLL(User()).GetCompareBillData(vParam));

            // Slots 2 and 3 use the stamp type for the depository layout; every other slot uses
            // the bill type.
            Assert.Equal(201L, Assert.Single((List<CompareBillSC>)vReply[0]).NCDSLTRANSACTIONNO);
            Assert.Equal(202L, Assert.Single((List<CompareBillSC>)vReply[1]).NCDSLTRANSACTIONNO);
            Assert.Equal(203L, Assert.Single((List<CompareStampBillSC>)vReply[2]).NCDSLTRANSACTIONNO);
            Assert.Equal(204L, Assert.Single((List<CompareStampBillSC>)vReply[3]).NCDSLTRANSACTIONNO);
            Assert.Equal(205L, Assert.Single((List<CompareBillSC>)vReply[4]).NCDSLTRANSACTIONNO);
            Assert.Equal(206L, Assert.Single((List<CompareBillSC>)vReply[5]).NCDSLTRANSACTIONNO);
            Assert.Equal("StampDuty", Sent("sp_stampbillcompsl")["icfilecode"]);
        }
    }
}
