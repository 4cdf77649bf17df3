/*
 * Checks ErrorBLL.ViewErrorLog, which reads one user's rows from the error-log table with a plain
 * query. It returns them as ErrorSC items in a ListContainer, with the newest first.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BLL;
using Oracle.ManagedDataAccess;
using Xunit;
using static BelmeRa.Tests.BLL.TestSupport;

namespace BelmeRa.Tests.BLL
{
    public class ErrorBLLTests
    {
        [Fact]
        public void ViewErrorLogListsTheUsersErrorsNewestDayFirst()
        {
            OracleStandIn.Reset();
            // The answer is matched on a piece of the query text. Row 2 has the later time, so it
            // must come out first.
            OracleStandIn.Answer("from TBLCDSLERRORLOG where cUserID",
                Table("ID,ErrID,UserID,ErrDateTime,ErrorStage,FunctionName,UserErrMsg,Exception,MailingStatus,Remarks",
                    Row(1L, "01Dec2026-CLERK-0900-1", "CLERK", new DateTime(2026, 12, 1, 9, 0, 0), "BLL", "BLL#Func#ClientBLL.Save", "Save failed", "ORA-00001", false, "N/A"),
                    Row(2L, "05Dec2026-CLERK-1000-2", "CLERK", new DateTime(2026, 12, 5, 10, 0, 0), "DAL", "DAL#Func#ClientDAL.Get", "Read failed", "timeout", true, "mailed")));

            ListContainer vReply = Unpack<ListContainer>(new ErrorBLL(User()).ViewErrorLog("CLERK"));

            var vErrors = (List<ErrorSC>)vReply[0];
            Assert.Equal(new long[] { 2, 1 }, vErrors.ConvertAll(e => e.ID));
            // ErrMsg comes from UserErrMsg, CurrUser.Name from UserID, MailingStat from
            // MailingStatus and InnerException from Exception.
            Assert.Equal("Read failed", vErrors[0].ErrMsg);
            Assert.Equal("CLERK", vErrors[0].CurrUser.Name);
            Assert.True(vErrors[0].MailingStat);
            Assert.Equal("ORA-00001", vErrors[1].InnerException);
            // Unlike the procedure calls, this query binds the user as @UserID.
            Assert.Equal("CLERK", Sent("TBLCDSLERRORLOG")["@UserID"]);
        }
    }
}
