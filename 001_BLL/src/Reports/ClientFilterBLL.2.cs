/*
 * Fetches the column definitions for a client filter from ClientFilterDAL and returns them
 * serialized. The DAL call gets a callback, and FillColumnList turns the reader it receives into a
 * list of ClientFilterSC. That list becomes the single entry of a ListContainer, which is passed
 * to BLLCompressor.Serialize.
 */
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using DAL.Reports;
using BLL.Reports;

namespace BLL.Reports
{
    public sealed class ClientFilterBLL
    {

        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ClientFilterBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;

        }

        #region Client Filter

        public BelmeRa.Model.ServiceResponse GetClientFilterColumns(int vFirmNumber, string vQuery1, string vCalledFrom, string vQuery2)
        {

            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            ClientFilterDAL mClientFilterDAL = null;
            List<ClientFilterSC> mClientQueryColumnsSc = null;
            BelmeRa.Model.ListContainer mListContainer = null;

            mClientFilterDAL = new ClientFilterDAL(CurrUserObj);
            mListContainer = new BelmeRa.Model.ListContainer();
            // The list is assigned only inside the callback. It stays null if the callback never
            // runs or if the reader has no rows, and the container then holds a null entry.
            mClientFilterDAL.GetClientFilterColumns(vFirmNumber, vQuery1, vCalledFrom, vQuery2, (DbDataReader vReader) =>
            {
                mClientQueryColumnsSc = FillColumnList(vReader);

            });

            mListContainer.AddCollection(new object[] { mClientQueryColumnsSc });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }


        public static List<ClientFilterSC> FillColumnList(DbDataReader vDbDataReader)
        {

            if (!vDbDataReader.HasRows) return null;
            string[] mcolumns = vDbDataReader.GetColumnNames();
            // Each record maps eight string columns by name. ToList reads every row while the
            // reader is still on this result, because the Select is otherwise lazy.
            var mClientQueryColumnsSc = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ClientFilterSC
            {
                comments = dr.GetString("comments"),
                ccriteria = dr.GetString("ccriteria"),
                cqueryvalue = dr.GetString("cqueryvalue"),
                synonym_name = dr.GetString("synonym_name"),
                column_name = dr.GetString("column_name"),
                clookuptable = dr.GetString("clookuptable"),
                clookupcolumn = dr.GetString("clookupcolumn"),
                cshowcolumn = dr.GetString("cshowcolumn")

            }).ToList();


            return mClientQueryColumnsSc;
        }


        #endregion (for error)
    }

}
