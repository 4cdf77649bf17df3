/*
 * Checks that CourierMasterBLL.GetSubFamilyDetails calls pk_executequerymasters.sp_getcourier.
 * Each row of the procedure's first table becomes a CourierMasterSC in the returned list.
 */
using System.Collections.Generic;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class CourierMasterBLLTests
    {
        [Fact]
        public void GetSubFamilyDetailsListsTheCouriers()
        {
            OracleStandIn.Reset();
            // One courier row in the first table, with every courier column named.
            OracleStandIn.Answer("sp_getcourier",
                Table("CCOURIERCODE,CCOURIERNAME,CCOURIERADDRESS1,CCOURIERADDRESS2,CCOURIERADDRESS3,CCOURIERCOUNTRY,CCOURIERSTATE,CCOURIERCITY,CCOURIERZIP,CCOURIEREMAIL,CCOURIERPHONE1,CCOURIERPHONE2,CCOURIERFAX,CCOURIERCONTACTPERSONNAME,CCOURIERCONTACTPERSONDESG",
                    Row("FX", "Fast Express", "2 Dock Road", "", "", "India", "Maharashtra", "Mumbai", "400009", "desk@fastexpress.example", "022-3", "", "", "Vikram", "Manager")),
                Table("X"));

            var vCouriers = Unpack<List<CourierMasterSC>>(new CourierMasterBLL(User()).GetSubFamilyDetails());

            CourierMasterSC vCourier = Assert.Single(vCouriers);
            Assert.Equal("Fast Express", vCourier.CCOURIERNAME);
            // Some fields take other names on the model: CCOURIERZIP fills CPIN, and
            // CCOURIERCONTACTPERSONNAME fills CCONTACT.
            Assert.Equal("400009", vCourier.CPIN);
            Assert.Equal("Vikram", vCourier.CCONTACT);
            // Sent is called here only to check that the call was logged under the packaged
            // procedure name.
            Sent("pk_executequerymasters.sp_getcourier");
        }
    }
}
