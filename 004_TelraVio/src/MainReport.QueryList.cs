/*
 * Declares lcQueryList, which pairs SQL text with the table name it is submitted under for
 * ExecuteQueryUsingThread.
 */
using System.CodeDom;
using System.Data.Common;
using Ionic.Zlib;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq.Expressions;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        private struct lcQueryList
        {
            public string lcQuery;
            public string lcTableName;
        }
    }
}
