/*
 * Checks that CourierPODStatusAndDocumentTypeBLL.GetCourierAndDocumentTypeDetail reads only the
 * list for the window type it is given. For WindowType.DocumentTypeDesc it queries tblcdsldocument
 * and never the POD status table.
 */
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class CourierPODStatusAndDocumentTypeBLLTests
    {
        [Fact]
        public void GetCourierAndDocumentTypeDetailForDocumentTypesListsTheDocuments()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("from tblcdsldocument", Table("NDOCUMENTCODE,CDOCUMENTDESC", Row(1, "Account opening form"), Row(2, "Closure form")));
            // A POD status answer is primed as well, so the test shows that the table is left
            // unread, not just that it has no answer.
            OracleStandIn.Answer("from TBLCDSLPODSTATUS", Table("NPODSTATUS,CPODSTATUSDESC", Row(1, "Delivered")));

            // CurrentWindowType is the only field set, and it decides which table is read.
            ListContainer vReply = Unpack<ListContainer>(new CourierPODStatusAndDocumentTypeBLL(User())
                .GetCourierAndDocumentTypeDetail(new CourierPODStatusAndDocumentTypeSC { CurrentWindowType = WindowType.DocumentTypeDesc }));

            var vDocuments = (List<CourierPODStatusAndDocumentTypeSC>)vReply[0];
            Assert.Equal(new[] { "Account opening form", "Closure form" }, vDocuments.ConvertAll(d => d.CDOCUMENTDESC));
            // Document codes keep their values in read order; the second row carries code 2.
            Assert.Equal(2, vDocuments[1].NDOCUMENTCODE);
            Sent("from tblcdsldocument");
            // The whole command log is searched to show that no POD status query ran.
            Assert.DoesNotContain(OracleStandIn.Log, c => c.CommandText.Contains("TBLCDSLPODSTATUS"));
        }
    }
}
