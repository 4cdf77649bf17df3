/*
 * Checks the BO setup print, which sorts clients by branch and then name, sets a joint-holder flag
 * from the second holder's first name, and filters the query by branch code. The Client helper
 * gives three rows that differ only in BO ID, name, branch and second holder. The assertions then
 * read the order, the flags, the group name and the parsed opening date.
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
    public class ReportBoSetupMasterBLLTests
    {
        /// <summary>
        /// Builds a 21-value row in the same column order as the table header below. Only the BO
        /// ID, name, branch name and second holder's first name vary between clients.
        /// </summary>
        private static object[] Client(string vBoid, string vName, string vBranch, string vSecondHolder)
        {
            return Row(vBoid, vName, vBranch, "01/04/2020", null, "ABCDE1234F", vSecondHolder, "A", "Active", "A", "N", null, "B01", "F01", "G01", "LD", "020", "Pune", "411001", "98", "Father");
        }

        [Fact]
        public void GetBoSetupDataPrintSortsTheClientsByBranchAndNameAndMarksJointHolders()
        {
            OracleStandIn.Reset();
            // Zoya's second holder is empty, Ravi's is "Meera" and Asha's is a single space. This
            // lets one call cover three values for the joint-holder flag.
            OracleStandIn.Answer("select tblclmast.cclientboid as CClientBOID",
                Table("CClientBOID,CClientName,CBranchName,DACCOUNTOPENINGDATE,DACCOUNTCLOSINGDATE,CITPANNUMBER,CSHFIRSTNAME,cclientstatus,cdpstatusdescription,cdpstatus,cmajordate,ddateofbirth,cbranchcode,CFAMILYCODE,CGROUPCODE,CLDCLIENTCODE,CCLIENTTELEPHONENO,caddr,cpin,cmob,cfathernm",
                    Client("1201234500000003", "Zoya", "Pune", ""), Client("1201234500000001", "Ravi", "Pune", "Meera"), Client("1201234500000002", "Asha", "Mumbai", " ")));
            RBoSetupMasterSC vCriteria = new RBoSetupMasterSC { NFIRMNUMBER = 1, CBRANCHCODE = "B01", NSORTORDER = 0 };

            ListContainer vReply = Unpack<ListContainer>(new ReportBoSetupMasterBLL(User()).GetBoSetupDataPrint(Request(vCriteria)));

            List<ReportBoSetupMasterSC> vClients = (List<ReportBoSetupMasterSC>)vReply[0];
            // Mumbai sorts before Pune, and Ravi sorts before Zoya within Pune, which gives Asha,
            // Ravi, Zoya.
            Assert.Equal(new[] { "Asha", "Ravi", "Zoya" }, vClients.ConvertAll(c => c.CCLIENTNAME));
            // The expected flags follow the sorted order: "Y" for the single space, "N" for
            // "Meera" and "Y" for the empty string.
            Assert.Equal(new[] { "Y", "N", "Y" }, vClients.ConvertAll(c => c.CJOINTHOLDER));
            // The group name carries the branch name, which is why the first client shows
            // "Mumbai".
            Assert.Equal("Mumbai", vClients[0].CGroupName);
            // The opening date arrives as the text "01/04/2020" and is read day first, as 1 April
            // 2020.
            Assert.Equal(new DateTime(2020, 4, 1), vClients[1].DACCOUNTOPENINGDATE);
            // The fragment used here is not the one used to answer the query. Both are expected to
            // come from the same select statement.
            Assert.Contains("And tblclmast.Cbranchcode = 'B01'", Sent("tblcuststholder.cShfirstname as CSHFIRSTNAME").CommandText);
        }
    }
}
