/*
 * Checks that the CDSL lookup master list is read through pk_executequeryutils.sp_getcdslmasters.
 * Each row maps into a CDSLLookUpMasterSC holding its name and option index.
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
    public class CDSLLookUpMasterBLLTests
    {
        [Fact]
        public void GetCDSLMastersListsTheLookupTables()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("sp_getcdslmasters", Table("CCDSLMASTER,NOPTIONINDEX", Row("Occupation", 3), Row("Nationality", 9)));

            ListContainer vReply = Unpack<ListContainer>(new CDSLLookUpMasterBLL(User()).GetCDSLMasters(new CDSLLookUpMasterSC()));

            var vMasters = (List<CDSLLookUpMasterSC>)vReply[0];
            // Masters keep the row order.
            Assert.Equal(new[] { "Occupation", "Nationality" }, vMasters.ConvertAll(m => m.CCDSLMASTER));
            Assert.Equal(9, vMasters[1].NOPTIONINDEX);
            // Looking the call up by its package-qualified name shows the procedure is reached
            // through pk_executequeryutils.
            Sent("pk_executequeryutils.sp_getcdslmasters");
        }
    }
}
