/*
 * Checks that the cheque book master load turns two result sets of Sp_getbankchequebook into a
 * reply. The second set becomes the book list at index 0; the first becomes the bank account
 * choices at index 1. The firm number is passed as infirmnumber.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BLL.Masters;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL.Masters
{
    public class ChequebookMasterBLLTests
    {
        [Fact]
        public void GetChequebookMasterGivesTheBooksAndTheBankAccounts()
        {
            OracleStandIn.Reset();
            OracleStandIn.Answer("Sp_getbankchequebook",
                Table("C1,C2", Row("BK01", "Contoso Bank - Current")),
                Table("NFIRMNUMBER,CACCOUNTCODE,NBOOKNUMBER,NSTARTCHEQUE,NENDCHEQUE,CACCOUNTNAME,NDPID",
                    Row(1, "BK01", 3L, 4000000101L, 4000000150L, "Contoso Bank - Current", 12345L)));

            ListContainer vReply = Unpack<ListContainer>(new ChequebookMasterBLL(User()).GetChequebookMaster(1));

            ChequebookMasterSC vBook = Assert.Single((List<ChequebookMasterSC>)vReply[0]);
            // Cheque numbers such as 4000000150 exceed the Int32 range, so they are held as long.
            Assert.Equal(4000000150L, vBook.NENDCHEQUE);
            Assert.Equal(3L, vBook.NBOOKNUMBER);
            ComboBoxData vAccount = Assert.Single((ComboBoxSource)vReply[1]);
            Assert.Equal("BK01", vAccount.CValueMember);
            Assert.Equal("Contoso Bank - Current", vAccount.DisplayMember);
            // Convert.ToInt64 lets the check pass whether the parameter carries an int or a long.
            Assert.Equal(1L, Convert.ToInt64(Sent("Sp_getbankchequebook")["infirmnumber"]));
        }
    }
}
