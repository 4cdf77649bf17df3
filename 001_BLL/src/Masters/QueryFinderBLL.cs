/*
 * Runs a client lookup described by a QueryFinderSC and returns the matching clients as a single
 * list in a compressed container. The data layer runs a callback on its reader, and the callback
 * maps only the first result set. The columns it maps are chosen by the option text on the same
 * object that supplied the search criteria.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.DALBase;
using Model.Authentication;
using Model;
using System.Data.Common;
using Model.Masters.Client;
using Model.Masters;
using Model.Masters.Options;

namespace BLL.Masters
{
    public sealed class QueryFinderBLL
    {
        #region PROPERTIES

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor
        public QueryFinderBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Functions

        public ServiceResponse GetQueryFinderData(QueryFinderSC vQueryFinderSC)
        {
            DAL.Masters.QueryFinderDAL _dal = null;
            ServiceResponse _rese = null;
            ListContainer _LisCont = null;
            List<QueryFinderSC> mQueryFinderSC = null;

            _dal = new DAL.Masters.QueryFinderDAL(CurrUserObj);
            _LisCont = new ListContainer();
            _dal.GetQueryFindData(vQueryFinderSC, reader =>
            {
                // ICOPTION comes from the same criteria object that went to the data layer, so the
                // mapping follows the lookup that was requested.
                mQueryFinderSC = FillQueryFinder(reader,vQueryFinderSC.ICOPTION);
                // Only the first result set is mapped; any later sets are left unread.
                reader.NextResult();               

            });
            // Add places the single list in the container, or null when nothing matched, where the
            // other classes use AddCollection for several lists.
            _LisCont.Add(mQueryFinderSC);
            _rese = BLLCompressor.Serialize<ListContainer>(ref _LisCont);
            return _rese;
        }

        #endregion Functions

        #region Private Functions
        static List<QueryFinderSC> FillQueryFinder(System.Data.Common.DbDataReader vDbDataReader, string voption)
        {
            List<QueryFinderSC> _qryFin = null;

            // No rows gives null for every option, before the option is even checked.
            if (!vDbDataReader.HasRows) return null;

            // The comparison is exact and case-sensitive. Only "Duplicate Email" or "Duplicate
            // Mobile" take the wider mapping, and any other text, including a change of capitals,
            // falls to the else branch.
            if (voption == "Duplicate Email" || voption == "Duplicate Mobile")
            {
                _qryFin = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new QueryFinderSC()
                           {

                               CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                               CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),

                               CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),

                               CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                               CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                               CFAMILYCODE =ReaderHelper.GetString(dr, "cfamilycode"),
                               CFAMILYNAME = ReaderHelper.GetString(dr, "cfamilyname"),
                               CDPSTATUSDESC = ReaderHelper.GetString(dr, "cdpstatusdescription"),

                               DACCOPENINGDATE = ReaderHelper.GetDateTime(dr, "daccountopeningdate"),
                               CCUSTPROSTATUS = ReaderHelper.GetString(dr, "ccustomerproductstatus"),
                               DACCCLOSINGDATE = ReaderHelper.GetNullableDateTime(dr, "daccountclosingdate"),

                               CCUSTSTATUS = ReaderHelper.GetString(dr, "ccustomerstatus"),
                               NCUSSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "ncustomersubstatuscode"),
                               CCUSTCAT = ReaderHelper.GetString(dr, "ccustomercategory"),
                               CQUERYVALUE = ReaderHelper.GetString(dr, "cQueryColumn"),
                               CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                               cemailof = ReaderHelper.GetString(dr, "cemailof"),
                               cfamilyflag = ReaderHelper.GetString(dr, "cfamilyflag"),
                               cmobileof = ReaderHelper.GetString(dr, "cmobileof")
                           }).ToList();
            }
            else
            {
                // Same mapping as above without cemailof, cfamilyflag and cmobileof, so result
                // sets for other options need not carry those columns.
                _qryFin = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new QueryFinderSC()
                           {
                               CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                               CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),

                               CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),

                               CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                               CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                               CFAMILYCODE =ReaderHelper.GetString(dr, "cfamilycode"),
                               CFAMILYNAME = ReaderHelper.GetString(dr, "cfamilyname"),
                               CDPSTATUSDESC = ReaderHelper.GetString(dr, "cdpstatusdescription"),

                               DACCOPENINGDATE = ReaderHelper.GetDateTime(dr, "daccountopeningdate"),
                               CCUSTPROSTATUS = ReaderHelper.GetString(dr, "ccustomerproductstatus"),
                               DACCCLOSINGDATE = ReaderHelper.GetNullableDateTime(dr, "daccountclosingdate"),

                               CCUSTSTATUS = ReaderHelper.GetString(dr, "ccustomerstatus"),
                               NCUSSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "ncustomersubstatuscode"),
                               CCUSTCAT = ReaderHelper.GetString(dr, "ccustomercategory"),
                               CQUERYVALUE = ReaderHelper.GetString(dr, "cQueryColumn"),
                               CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                           }).ToList();
            }
            return _qryFin;
        }

        #endregion Private Functions
    }
}
