/*
 * Checks that the sub-status master load reads three result sets from
 * pk_othermaster.sp_getsubstatus. It gives sub-statuses at index 0, statuses at index 1 and a
 * product choice list at index 2.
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
    public class CategoryMasterBLLTests
    {
        [Fact]
        public void GetSubStatusMasterDetailsGivesTheSubStatusesWithTheStatusAndProductChoices()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getsubstatus",
                Table("NCUSTOMERSTATUSCODE,NCUSTOMERSUBSTATUSCODE,CCUSTOMERSTATUS,NCUSTOMERPRODUCTNO", Row(1, 11, "Resident - Ordinary", 1)),
                Table("CCUSTOMERSTATUS,NCUSTOMERSTATUSCODE,NCUSTOMERPRODUCTNO", Row("Resident", 1, 1), Row("Non Resident", 2, 1)),
                Table("CCUSTOMERPRODUCTSTATUS,NCUSTOMERPRODUCTNO", Row("Individual", "1")));

            ListContainer vReply = Unpack<ListContainer>(new CategoryMasterBLL(User()).GetSubStatusMasterDetails());

            SubStatusMasterSC vSubStatus = Assert.Single((List<SubStatusMasterSC>)vReply[0]);
            Assert.Equal(11, vSubStatus.NCUSTOMERSUBSTATUSCODE);
            var vStatuses = (List<Status>)vReply[1];
            // Statuses keep the row order, Resident then Non Resident.
            Assert.Equal(new[] { "Resident", "Non Resident" }, vStatuses.ConvertAll(s => s.CCUSTOMERSTATUS));
            Assert.Equal(2, vStatuses[1].NCUSTOMERSTATUSCODE);
            ComboBoxData vProduct = Assert.Single((ComboBoxSource)vReply[2]);
            // The product choice shows CCUSTOMERPRODUCTSTATUS and carries NCUSTOMERPRODUCTNO as
            // its value.
            Assert.Equal("Individual", vProduct.DisplayMember);
            Assert.Equal("1", vProduct.CValueMember);
            Sent("pk_othermaster.sp_getsubstatus");
        }
    }
}
