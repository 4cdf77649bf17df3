/*
 * Tests the shared model base through several SC types. SetValue raises PropertyChanged only when
 * the value differs. CreateCopy gives a separate object of the runtime type whose changes do not
 * reach the original's handlers. The IDataErrorInfo indexer returns a rule message from a type's
 * override or from a validation attribute, and an empty string means the property is valid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Transactions;
using Xunit;

namespace BelmeRa.Tests.Model
{
    public class ModelBaseTests
    {
        [Fact]
        public void SetValueNotifiesOnlyRealChanges()
        {
            var vUser = new UserSC { LoginName = "A" };
            var vChanged = new List<string>();
            vUser.PropertyChanged += (s, e) => vChanged.Add(e.PropertyName);

            // Setting the same value raises nothing, so the first notification recorded is for the
            // change to B.
            vUser.LoginName = "A";
            vUser.LoginName = "B";
            vUser.NFirmNumber = 3;

            Assert.Equal(new[] { "LoginName", "NFirmNumber" }, vChanged);
            Assert.Equal("B", vUser.LoginName);
        }

        [Fact]
        public void CreateCopyIsIndependentAndKeepsRuntimeType()
        {
            var vUser = new UserSC { LoginName = "A", Password = "x", IsBranchLogin = "Y" };
            int vNotified = 0;
            vUser.PropertyChanged += (s, e) => vNotified++;

            UserSC vCopy = vUser.CreateCopy();
            vCopy.Password = "y";
            vCopy.IsBranchLogin = "N";

            Assert.Equal("x", vUser.Password);
            Assert.Equal("Y", vUser.IsBranchLogin);
            Assert.Equal("A", vCopy.LoginName);
            Assert.Equal(0, vNotified);

            // The variable is typed CompanySC but holds a ReportBaseSC, so the copy has to follow
            // the runtime type to keep CFROMCODE.
            CompanySC vReport = new ReportBaseSC { CCOMPANYNAME = "Firm", CFROMCODE = "C1" };
            var vReportCopy = vReport.CreateCopy() as ReportBaseSC;
            Assert.NotNull(vReportCopy);
            Assert.Equal("C1", vReportCopy.CFROMCODE);
        }

        [Fact]
        public void PropertyErrorsComeFromOverridesAndAttributes()
        {
            // The quantity rule applies only when Metadata is set; the same values without it give
            // an empty message.
            IDataErrorInfo vSwitch = new SwitchInSwitchOutISINDetailsSC { NQUANTITY = 150, NHOLDINGQTY = 100, Metadata = true };
            Assert.Equal("Quantity can not be greater than holding quantity", vSwitch["NQUANTITY"]);
            Assert.Equal("", ((IDataErrorInfo)new SwitchInSwitchOutISINDetailsSC { NQUANTITY = 150, NHOLDINGQTY = 100 })["NQUANTITY"]);

            // An unset CCODE fails its rule; only a non-empty message is required, not its exact
            // text.
            IDataErrorInfo vCode = new OtherDetailsSelectionSC();
            Assert.NotEqual("", vCode["CCODE"]);
            Assert.Equal("", ((IDataErrorInfo)new OtherDetailsSelectionSC { CCODE = "B1" })["CCODE"]);

            // With CDEBITCREDIT set to Dr and no amount entered, NDEBITAMOUNT is reported as zero.
            var vLine = new CashBankReceiptPaymentAccDetailsSC { CDEBITCREDIT = "Dr" };
            Assert.Equal("Debit Amount can not be zero", vLine["NDEBITAMOUNT"]);
            // Error gathers the property messages, so the debit message appears there as well.
            Assert.Contains("Debit Amount can not be zero", vLine.Error);

            var vCharges = new SpecificCMChargesSC { dFromDate = new System.DateTime(2024, 5, 2), dToDate = new System.DateTime(2024, 5, 1) };
            Assert.Equal("To Date should be greater than From Date", vCharges["dToDate"]);
            // Equal dates pass, so the rule refuses only a To Date earlier than the From Date.
            vCharges.dToDate = vCharges.dFromDate;
            Assert.Equal("", vCharges["dToDate"]);

            // The To Date's Range bounds are written day first ("31/12/2999"), as the product's
            // culture reads them.
            var vCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            try
            {
                // Under en-GB these strings read day first, so the To Date falls a day before the
                // From Date and is refused; moving it to a day after clears the message.
                var vFees = new FeeChargesDetSC { DFROMDATE = "02/05/2024", DTODATE = "01/05/2024" };
                Assert.StartsWith("Invalid Date", vFees["DTODATE"]);
                vFees.DTODATE = "03/05/2024";
                Assert.Equal("", vFees["DTODATE"]);
            }
            finally
            {
                // The saved culture is put back even when an assertion throws, so later tests on
                // this thread keep their culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = vCulture;
            }
        }
    }
}
