/*
 * Loads the columns a client filter query can use. The constructor keeps the current user, and
 * GetClientFilterColumns passes that user to a new ClientFilterDAL along with the firm number,
 * both query strings and the caller tag. The DAL returns the rows through a reader callback, and
 * FillColumnList turns them into ClientFilterSC objects. The list is then wrapped in a
 * ListContainer and serialized by BLLCompressor into the ServiceResponse.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Collections.Generic;
using DAL;
using BLL;
using Model;
using Model.Reports;
using DAL.DALBase;
using Model.Authentication;
using Model.Common;
using System.Data.Common;

namespace BLL.Reports
{
    public sealed class ClientFilterBLL
    {
        /// <summary>
        /// The user given at construction, passed to every DAL this class creates.
        /// </summary>
        UserSC CurrUserObj{ get; set;}

        public ClientFilterBLL(UserSC	vCurrUserObj)
		{
			CurrUserObj = vCurrUserObj;
		}

         public ServiceResponse  GetClientFilterColumns(int vFirmNumber,string vQuery1, string vCalledFrom, string vQuery2)
        {
           ServiceResponse rsp = null;
            DAL.Reports.ClientFilterDAL mClientFilterDAL = null;
            List<Model.Reports.ClientFilterSC> mClientQueryColumnsSc =null;
            ListContainer lst = null;
            mClientFilterDAL = new DAL.Reports.ClientFilterDAL(CurrUserObj);
            lst = new ListContainer();

            // The list is only set inside the callback, so if the DAL never calls it, a null
            // collection goes into the container.
            mClientFilterDAL.GetClientFilterColumns(vFirmNumber,vQuery1, vCalledFrom,vQuery2,(vReader) =>
            {
                mClientQueryColumnsSc = FillColumnList(vReader);
            });
            lst.AddCollection(mClientQueryColumnsSc);
            rsp= BLLCompressor.Serialize(ref lst);
            return rsp;
        }

         public static List<ClientFilterSC> FillColumnList(DbDataReader vDbDataReader)
         {
             List<Model.Reports.ClientFilterSC> mDataTable = null;

             // An empty reader gives null, not an empty list.
             if (!vDbDataReader.HasRows) return null;

             string[] cols = ReaderHelper.GetColumnNames(vDbDataReader);
             // Cast walks the reader forward once, and ToList reads every row now, while the
             // reader is still open inside the DAL callback.
             mDataTable = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientFilterSC
             {
                 comments = ReaderHelper.GetString(dr, "comments"),
                 ccriteria = ReaderHelper.GetString(dr, "ccriteria"),
                 cqueryvalue = ReaderHelper.GetString(dr, "cqueryvalue"),
                 synonym_name = ReaderHelper.GetString(dr, "synonym_name"),
                 column_name = ReaderHelper.GetString(dr, "column_name"),
                 clookuptable = ReaderHelper.GetString(dr, "clookuptable"),
                 clookupcolumn = ReaderHelper.GetString(dr, "clookupcolumn"),
                 cshowcolumn = ReaderHelper.GetString(dr, "cshowcolumn"),

             }).ToList();


             return mDataTable;
         }
    }
}
