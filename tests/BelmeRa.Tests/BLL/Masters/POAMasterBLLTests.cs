/*
 * Tests the POA master BLL in both directions. Reading calls the master query and then
 * sp_getcmlist with the requested POA id, and packs the tables of both into one ListContainer:
 * entries 0 to 9 come from the first call and entries from 10 onward from the second. Saving a
 * clearing-member POA writes each image under the configured image folder. It also writes two text
 * fields to upload files and passes their names to sp_poaassignment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Tests.BLL.Transactions;
using BLL;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class POAMasterBLLTests
    {
        /// <summary>
        /// This is the column list for the first table of the master query; the WideRow call pairs
        /// only a few of these names with values.
        /// </summary>
        private const string POAColumns = "CACCOUNTNAME,CMAKER,CMASTERPOAID,CPOAINTERNALREFID,NFIRMNUMBER,CPANNUMBER,CADDRESS1,CADDRESS2,CADDRESS3,CCITY,CSTATE,CCOUNTRY,CPIN,CTELEPHONE,CFAX,CEMAIL,CSIGNSCANNED,CSTATUSFLAG,NNUMBEROFSIGNS,CCHECKER,CSTATEMENTFREQUENCY,CCONFIRMATIONWAIVED,NCUSTOMERSTATUSCODE,CCUSTOMERSUBSTATUSCODE,CMIDDLENAME,CLASTNAME,CSUFFIX,CTITLE,CUSERFIELD4,NUSERFIELD5,CCUSTOMEROCCUPATION,NBATCHNO,CSETASDEFAULT,NDPID,CSTATUS,CSUBSTATUS,CSTATEMENTDESCRIPTION,CCUSTOMEROCCUPATIONTYPE,CCUSTOMERPRODUCTNO,CMASTERPOATYPE,NMAPPINGFLAG";

        [Fact]
        public void GetPOAMasterDetailsAnswersThePOAsTheirListsAndTheHoldersClearingMembers()
        {
            OracleStandIn.Reset();
            // The master query answers four tables: the POA row, then status, sub-status (empty)
            // and occupation lists.
            OracleStandIn.Answer("sp_getmasterpoa",
                WideRow(POAColumns, "CMASTERPOAID", "2201090000000001", "CACCOUNTNAME", "Contoso Broking POA", "CMASTERPOATYPE", "C", "NMAPPINGFLAG", 1, "NDPID", 12010900L),
                Table("CCUSTOMERSTATUS,NCUSTOMERSTATUSCODE,CCUSTOMERPRODUCTNO", Row("Active", "1", "01")),
                Table("CCUSTOMERPRODUCTNO,CCUSTOMERSUBSTATUSCODE,CSUBSTATUS"),
                Table("CCUSTOMEROCCUPATIONTYPE,CCDSLOCCUPATION", Row("Business", "B")));
            OracleStandIn.Answer("sp_getcmlist",
                Table("CEXCHSHORTCODE,NCLEARINGHOUSEID,CCMID,CMAPCMID,CCMNAME,CEXCHANGEID,CCMBOID",
                    Row("BSE", 1, "CM000123", "Y", "Contoso Broking", "11", "1100001100012345")),
                Table("CPOATYPEDESC,CMASTERPOATYPE", Row("Clearing member", "C")));

            ListContainer vReply = Unpack<ListContainer>(new POAMasterBLL(User()).GetPOAMasterDetails(1, "2201090000000001"));

            MasterPOASC vPOA = Assert.Single((List<MasterPOASC>)vReply[0]);
            Assert.Equal("Contoso Broking POA", vPOA.CACCOUNTNAME);
            // The CMASTERPOATYPE and NMAPPINGFLAG columns arrive as CPOATYPE and NPOAMAPPINGFLAG
            // on the model.
            Assert.Equal("C", vPOA.CPOATYPE);
            Assert.Equal(1, vPOA.NPOAMAPPINGFLAG);
            // Entry 3 is the occupation list as a combo source, and its value member comes from
            // CCDSLOCCUPATION.
            Assert.Equal("B", ((ComboBoxSource)vReply[3])[0].CValueMember);
            // The holder's clearing members follow the ten lists of the first query.
            POACMDetailsSC vCM = Assert.Single((List<POACMDetailsSC>)vReply[10]);
            // "Y" in CMAPCMID becomes true, and CCMBOID fills CUNIFIEDSETTACCOUNT.
            Assert.True(vCM.cMapCmId);
            Assert.Equal("1100001100012345", vCM.CUNIFIEDSETTACCOUNT);
            Assert.Equal("Clearing member", ((ComboBoxSource)vReply[11])[0].DisplayMember);
            Assert.Equal("2201090000000001", Sent("sp_getcmlist")["icmasterpoaid"]);
        }

        [Fact]
        public void SavePOAMasterDetailsOfAClearingMemberPOAStoresItsImagesAndFiles()
        {
            using (UploadFolder vFolder = new UploadFolder())
            {
                // Points the image folder into the temporary upload folder so the written image
                // can be read back.
                BLLPathHelper.vUserSC.CUploadPathPOAImg = Path.Combine(vFolder.Folder, "POASIGNS");
                OracleStandIn.Reset();
                OracleStandIn.Answer("sp_poaassignment").Out("ocresult", "OK POA saved");
                // CCMIDFILENAME and cfilename carry file content. The image key holds a file name
                // before '|' and another field after it.
                MasterPOASC vPOA = new MasterPOASC
                {
                    NFIRMNUMBER = 1, CMASTERPOAID = "2201090000000001", CPOATYPE = "C",
                    POAImages = new Dictionary<string, byte[]> { { "2201090000000001_1.jpg|1", new byte[] { 1, 2, 3 } } },
                    CCMIDFILENAME = "CM000123,Y", cfilename = "2201090000000001,1"
                };

                Assert.Equal("POA saved", new POAMasterBLL(User()).SavePOAMasterDetails(vPOA, "I"));

                // The image goes under the part of its key before '|'.
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(vFolder.Folder, "POASIGNS", "2201090000000001_1.jpg")));
                LoggedCommand vCall = Sent("sp_poaassignment");
                // Each text gets a trailing line break and goes to its own file; the two files are
                // named by icfilecmlist and icfilename.
                Assert.Equal("CM000123,Y" + Environment.NewLine, vFolder.Read((string)vCall["icfilecmlist"]));
                Assert.Equal("2201090000000001,1" + Environment.NewLine, vFolder.Read((string)vCall["icfilename"]));
                // CPOATYPE is sent as the master POA type.
                Assert.Equal("C", vCall["icmasterpoatype"]);
            }
        }
    }
}
