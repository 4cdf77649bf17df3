using System.CodeDom;
using System.Data.Common;
using Ionic.Zlib;
using Matrix.Common.BaseDataSource;
using Matrix.Common.DataAccessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Utility;
using Matrix.Common.Security;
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
