/*
 * Runs a client search described by a criteria object and returns the matching client records
 * serialized for the caller. GetQueryFinderData passes the whole QueryFinderSC criteria to
 * QueryFinderDAL. Its callback maps the first result set into QueryFinderSC rows and then advances
 * the reader. FillQueryFinder picks one of two column mappings by the option text, and duplicate
 * email and duplicate mobile searches read three extra fields. The single list goes into a
 * ListContainer that BLLCompressor serializes. A search that finds no rows yields a null list
 * rather than an empty one.
 */
using DAL;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Masters
{
    public sealed class QueryFinderBLL
    {
        /// <summary>
        /// User context for the QueryFinderDAL built in GetQueryFinderData.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public QueryFinderBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetQueryFinderData(QueryFinderSC vQueryFinderSC)
        {
            List<QueryFinderSC> mQueryFinderSC = null;
            QueryFinderDAL Obj = null;
            ServiceResponse ReturnData = null;
            ListContainer mList = null;
            Obj = new QueryFinderDAL(CurrUserObj);
            mList = new ListContainer();

                // The DAL runs the search and calls this lambda with the reader; mQueryFinderSC is
                // captured so the list filled inside is visible after the call returns.
                Obj.GetQueryFindData(vQueryFinderSC, vReader =>
                {
                    // The ICOPTION value of the criteria object decides which column set
                    // FillQueryFinder reads.
                    mQueryFinderSC = FillQueryFinder(vReader,vQueryFinderSC.ICOPTION);
                    // Moves the reader past the first result set; nothing after it is read in this
                    // callback.
                    vReader.NextResult();
                });
            // Only one list is returned, so the single-collection Add is used here instead of
            // AddCollection.
            mList.Add(mQueryFinderSC);
            ReturnData = BLLCompressor.Serialize(ref mList);
            return ReturnData;
        }

        private static List<QueryFinderSC> FillQueryFinder(DbDataReader vDbDataReader, string voption)
        {
            List<QueryFinderSC> mQueryFinderSC = null;
            // No rows gives null, and that null is what gets added to the container and
            // serialized.
            if (!vDbDataReader.HasRows) return null;

            {
                // The match is exact and case-sensitive: only the strings "Duplicate Email" and
                // "Duplicate Mobile" select the wider mapping. Any other option, null included,
                // falls to the else branch, because string equality with null is simply false.
                if (voption == "Duplicate Email" || voption == "Duplicate Mobile")
                {
                    mQueryFinderSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new QueryFinderSC
                                      {
                                          // The duplicate mapping reads the sixteen common columns
                                          // plus cemailof, cfamilyflag and cmobileof. The closing
                                          // date goes through GetNullableDateTime and the opening
                                          // date through GetDateTime, so only the closing date can
                                          // end up null. The searched value itself arrives in the
                                          // cQueryColumn column and lands in CQUERYVALUE.
                                          CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                          CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                          CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                                          CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                                          CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                                          CFAMILYCODE = ReaderHelper.GetString(dr, "cfamilycode"),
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
                    // Every other option maps the same sixteen common columns only, so cemailof,
                    // cfamilyflag and cmobileof keep their default values on these rows.
                    mQueryFinderSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new QueryFinderSC
                                      {
                                          CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                          CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                          CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                                          CBRANCHNAME = ReaderHelper.GetString(dr, "cbranchname"),
                                          CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                                          CFAMILYCODE = ReaderHelper.GetString(dr, "cfamilycode"),
                                          CFAMILYNAME = ReaderHelper.GetString(dr, "cfamilyname"),
                                          CDPSTATUSDESC = ReaderHelper.GetString(dr, "cdpstatusdescription"),
                                          DACCOPENINGDATE = ReaderHelper.GetDateTime(dr, "daccountopeningdate"),
                                          CCUSTPROSTATUS = ReaderHelper.GetString(dr, "ccustomerproductstatus"),
                                          DACCCLOSINGDATE = ReaderHelper.GetNullableDateTime(dr, "daccountclosingdate"),
                                          CCUSTSTATUS = ReaderHelper.GetString(dr, "ccustomerstatus"),
                                          NCUSSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "ncustomersubstatuscode"),
                                          CCUSTCAT = ReaderHelper.GetString(dr, "ccustomercategory"),
                                          CQUERYVALUE = ReaderHelper.GetString(dr, "cQueryColumn"),
                                          CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE")                                         
                                      }).ToList();
                }
                return mQueryFinderSC;
            }
        }
    }
}
