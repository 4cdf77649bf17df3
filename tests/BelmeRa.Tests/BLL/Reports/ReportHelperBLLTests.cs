/*
 * Checks that CreateReport writes a DataSet to a file in a temporary report location and that
 * DeleteFiles removes it again. The folder is set up for each test and disposed after it.
 */
using System;
using System.Data;
using System.IO;
using BLL.Reports;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Reports
{
    public class ReportHelperBLLTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and calls Dispose afterwards, so each test
        /// gets a folder of its own.
        /// </summary>
        private readonly TempFolder mFolder = TempFolder.AsTempReportLocation("belmera-rpt-");

        public void Dispose()
        {
            mFolder.Dispose();
        }

        [Fact]
        public void CreateReportWritesTheReportDataWithItsSchemaAndDeleteFilesRemovesIt()
        {
            DataSet vReport = new DataSet("Report");
            vReport.Tables.Add(Table("CCLIENTBOID,NQUANTITY", Row("1201090000000011", 25.5)));
            vReport.Tables[0].TableName = "TblHolding";

            string vName = ReportHelperBLL.CreateReport(vReport, "holding_1");

            Assert.Equal("holding_1", vName);
            string vFile = Assert.Single(Directory.GetFiles(mFolder.Folder));
            DataSet vRead = new DataSet();
            using (FileStream vStream = File.OpenRead(vFile))
                vRead.ReadXml(vStream);
            // A double column can come back typed only if the schema was written with the data;
            // without it ReadXml would infer strings.
            Assert.Equal(typeof(double), vRead.Tables["TblHolding"].Columns["NQUANTITY"].DataType);
            Assert.Equal(25.5, vRead.Tables["TblHolding"].Rows[0]["NQUANTITY"]);

            // Names are separated by |, and a name with no file does not make the call return
            // false.
            Assert.True(new ReportHelperBLL().DeleteFiles("other|holding_1"));
            Assert.Empty(Directory.GetFiles(mFolder.Folder));
        }
    }
}
