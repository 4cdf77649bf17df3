/*
 * Supports a screen that lists clients with their exclusion flag plus lookup lists, and saves an
 * uploaded exclusion file. Getexpclientlist reads four result sets in sequence. Each set is mapped
 * into MilesExcludeClientSC objects that fill only the fields relevant to that set, and all four
 * are returned serialized in one ListContainer. Saveexcludecllist turns the uploaded bytes back
 * into text, writes it out through UploadFileBLL.GenerateCSVFile and passes the resulting file
 * name with the model to the DAL.
 */
using System;
using System.Text;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Contract = System.Diagnostics.Contracts.Contract;

using BelmeRa.Model.Authentication;

using DAL.Masters;
using static DAL.DALBase;

using BelmeRa.Model;
using BelmeRa.Model.Masters;

using System.ServiceModel;

namespace BLL.Masters
{
    public class MilesExcludeClientBLL
    {
        private UserSC CurrUserObj { get; set; }

        public MilesExcludeClientBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse Getexpclientlist(int vFirmNumber)
        {
            ServiceResponse lResponse = null;
            List<MilesExcludeClientSC> mlistSC = null;
            List<MilesExcludeClientSC> mlistTranstypeSC = null;
            List<MilesExcludeClientSC> mlistCAORAutoCA = null;
            List<MilesExcludeClientSC> mlistcltrantype = null;
            ListContainer mlistContainer = null;
            MilesExcludeClientDAL mMilesExcludeClientDAL = null;
            mMilesExcludeClientDAL = new MilesExcludeClientDAL(CurrUserObj);
            mlistContainer = new ListContainer();
            ComboBoxSource mtranstypeSource = new ComboBoxSource();
           
            // The four Fill calls must stay in the DAL's result-set order, each separated by
            // NextResult, and every mapper materializes its rows before the reader advances.
            mMilesExcludeClientDAL.Getexpclientlist(vFirmNumber, delegate (DbDataReader vReader)
            {
                mlistSC = Fillexpclientlist(vReader);
                vReader.NextResult();
                mlistTranstypeSC = FillTranTypelist(vReader);
                vReader.NextResult();
                mlistCAORAutoCA = FilllistCAORAutoCAlist(vReader);
                vReader.NextResult();
                mlistcltrantype = Fillmlistcltrantypelist(vReader);
                     
            });
            // The null test comes first so Count is never read on null; an empty first set, which
            // its Fill method returns as null, triggers the "No Data Found" message.
            if (mlistSC == null ||mlistSC.Count == 0 ) DAL.DALException.SendMessage("No Data Found");
            // Slot order is client list, transaction types, CA types, then client transaction
            // types.
            mlistContainer.AddCollection(new object[] { mlistSC ,mlistTranstypeSC,mlistCAORAutoCA,mlistcltrantype});
            lResponse = BLLCompressor.Serialize(ref mlistContainer);
            return lResponse;
        }

        /* fillMethod */
        private static List<MilesExcludeClientSC> Fillexpclientlist(DbDataReader vReader)
        {
            List<MilesExcludeClientSC> lResult = null;
            if (!vReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                           select new MilesExcludeClientSC
                           {
                               // A row counts as excluded unless the column is exactly "N": "N"
                               // gives false, while "Y", "n" or any other text gives true, since
                               // the comparison is ordinal and case-sensitive.
                               CClientName = ReaderHelper.GetString(dr, "cclientname"),
                               cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                               cexclude = ReaderHelper.GetString(dr, "cexclude") != "N"
                               
                           }).ToList();
            return lResult;
        }

        private static List<MilesExcludeClientSC> FillTranTypelist(DbDataReader vReader)
        {
            List<MilesExcludeClientSC> lResult = null;
            if (!vReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                           select new MilesExcludeClientSC
                           {
                               // Both columns are read as Int16 and turned into digit strings, so
                               // a stored 3 becomes "3"; the CTRANSACTIONTYPE column feeds
                               // CTRANSACTIONTYPEDATA while NTRANSACTIONTYPE feeds
                               // CTRANSACTIONTYPE.
                               CTRANSACTIONTYPEDATA = ReaderHelper.GetInt16(dr, "CTRANSACTIONTYPE").ToString(),
                               CTRANSACTIONTYPE = Convert.ToString(ReaderHelper.GetInt16(dr, "NTRANSACTIONTYPE")),
                               CTRANTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CTRANTYPEDESCRIPTION")
                           }).ToList();
            return lResult;
        }
        private static List<MilesExcludeClientSC> FilllistCAORAutoCAlist(DbDataReader vReader)
        {
            List<MilesExcludeClientSC> lResult = null;
            if (!vReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                           select new MilesExcludeClientSC
                           {
                               ccatype = ReaderHelper.GetString(dr, "ccatype"),
                               ccadesc = ReaderHelper.GetString(dr, "ccadesc"),
                           }).ToList();
            return lResult;
        }


        /// <summary>
        /// Links clients to transaction and CA types; here ccatype holds the text of the numeric
        /// ncatrantype column, whereas FilllistCAORAutoCAlist reads ccatype from a string column.
        /// </summary>
        private static List<MilesExcludeClientSC> Fillmlistcltrantypelist(DbDataReader vReader)
        {
            List<MilesExcludeClientSC> lResult = null;
            if (!vReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                           select new MilesExcludeClientSC
                           {
                               cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                               CTRANSACTIONTYPEDATA = ReaderHelper.GetInt16(dr, "ntransactiontype").ToString(),
                               ccatype = ReaderHelper.GetInt16(dr, "ncatrantype").ToString(),
                           }).ToList();
            return lResult;
        }

        public string Saveexcludecllist(byte[] lcFileContent, string FileName, MilesExcludeClientSC objMilesExcludeClientSC)
        {
            
            string lReturnMsg = string.Empty;
            // The bytes are expected to deserialize to a string; the as-cast yields null for any
            // other object type.
            string lFileContent = Serialization.Server.Deserialize(lcFileContent) as string;
            // The caller's FileName argument is overwritten, and the name returned by
            // GenerateCSVFile is what reaches the DAL.
            FileName = UploadFileBLL.GenerateCSVFile(lFileContent);
            lReturnMsg = new MilesExcludeClientDAL(CurrUserObj).Saveexcludecllist(objMilesExcludeClientSC, FileName);
            return lReturnMsg;
        }
    }
}
