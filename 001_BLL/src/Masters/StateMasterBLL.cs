/*
 * Reads and saves the state master, which holds each state's GST state code and number,
 * CGST/SGST/IGST/UGST percentages, union-territory value and default-state flag. Reading fetches a
 * DataTable and maps it with BLLConverter. Saving calls the DAL with a callback that maps the
 * returned reader with ReaderHelper, so two mappers build the same StateMasterSC shape. Both paths
 * wrap their output in a ListContainer and compress it into a ServiceResponse.
 */
using DAL;
using DAL.Masters;
using Model;
using Model.Authentication;
using Model.Masters;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.Common;
using BelmeRa.DAL.Masters;
using System.Linq;

namespace BLL.Masters
{
    public sealed class StateMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public StateMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetStateMasterDetails()
        {
            ServiceResponse lvServiceResponse = null;
            ListContainer mList = new ListContainer();
            List<StateMasterSC> vStateMasterSC = null;
            StateMasterDAL objDAL = new StateMasterDAL(CurrUserObj);

            DataTable mTable = null;

            mTable = objDAL.GetStateMasterDetails();

            // A null or empty table is reported as "No Data Found" through
            // DALException.SendMessage before mapping.
            if (mTable == null || mTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");

            vStateMasterSC = FillStateDetails(mTable);

            mList.Add(vStateMasterSC);

            lvServiceResponse = BLLCompressor.Serialize(ref mList);

            return lvServiceResponse;
        }

        /// <summary>
        /// Runs the save with action flag vIUAct. The DAL returns a list of result strings and,
        /// through the callback, a reader whose first result set is the refreshed state grid. The
        /// response container holds two entries in fixed order: the result strings, then the grid
        /// list, which is null when the grid has no rows.
        /// </summary>
        public ServiceResponse SaveStateMasterDetails(StateMasterSC vStatemasterParamSC, string vIUAct)
        {
            ServiceResponse lvServiceResponse = null;

            List<string> vresult = new List<string>();
            ListContainer mList = new ListContainer();
            List<StateMasterSC> vStateMasterSC = null;
            ComboBoxSource cmbBox = new ComboBoxSource();

            StateMasterDAL objDAL = new StateMasterDAL(CurrUserObj);

            vresult = objDAL.SaveStateMasterDetails(vStatemasterParamSC, vIUAct, vReader =>
            {
                vStateMasterSC = FillGrid(vReader);

                // Moves the reader to its next result set once the grid rows have been consumed.
                vReader.NextResult();
            });

            mList.AddCollection(new object[] { vresult, vStateMasterSC });
            lvServiceResponse = BLLCompressor.Serialize(ref mList);
            return lvServiceResponse;
        }

        /// <summary>
        /// Returns null for an empty reader, replacing the empty list created first. For the two
        /// flags, only the exact string "Y" becomes true. "N", lower-case "y" and any other value
        /// become false.
        /// </summary>
        private static List<StateMasterSC> FillGrid(DbDataReader vDbDataReader)
        {
            List<StateMasterSC> mStateMaster = new List<StateMasterSC>();
            if (!vDbDataReader.HasRows)
                return null;

            mStateMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new StateMasterSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CSTATENAME = ReaderHelper.GetString(dr, "cstatename"),
                CAPPLYSERVICETAX =  (ReaderHelper.GetString(dr, "capplyservicetax") == "Y" ? 1 : 0) == 1,
                CGSTSTATECODE = ReaderHelper.GetString(dr, "cgststatecode"),
                NCGSTPERCENT = ReaderHelper.GetDouble(dr, "ncgstpercent"),
                NSGSTPERCENT = ReaderHelper.GetDouble(dr, "nsgstpercent"),
                NIGSTPERCENT = ReaderHelper.GetDouble(dr, "nigstpercent"),
                NUGSTPERCENT = ReaderHelper.GetDouble(dr, "nugstpercent"),
                NUNIONTERRITORY = ReaderHelper.GetInt32(dr, "nunionterritory"),
                CGSTNUMBER = ReaderHelper.GetString(dr, "cgstnumber"),
                CDEFAULTSTATE = (ReaderHelper.GetString(dr, "cdefaultstate") == "Y" ? 1 : 0) ==1,
                NSTATECODE = ReaderHelper.GetInt32(dr, "NSTATECODE"),
                CCDSLSTATECODE = ReaderHelper.GetString(dr, "CCDSLSTATECODE")
            }).ToList();

            return mStateMaster;
        }

        /// <summary>
        /// Applies the same mapping as FillGrid, but over a DataTable through BLLConverter for the
        /// read path. An empty table gives null.
        /// </summary>
        private static List<StateMasterSC> FillStateDetails(DataTable vDataTable)
        {
            List<StateMasterSC> mStateMaster = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            mStateMaster = vDataTable.Rows.Cast<DataRow>().Select(dr => new StateMasterSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CSTATENAME = BLLConverter.GetString(dr, "cstatename"),
                CAPPLYSERVICETAX = (BLLConverter.GetString(dr, "capplyservicetax") == "Y" ? 1 : 0) == 1,
                CGSTSTATECODE = BLLConverter.GetString(dr, "cgststatecode"),
                NCGSTPERCENT = BLLConverter.GetDouble(dr, "ncgstpercent"),
                NSGSTPERCENT = BLLConverter.GetDouble(dr, "nsgstpercent"),
                NIGSTPERCENT = BLLConverter.GetDouble(dr, "nigstpercent"),
                NUGSTPERCENT = BLLConverter.GetDouble(dr, "nugstpercent"),
                NUNIONTERRITORY = BLLConverter.GetInt32(dr, "nunionterritory"),
                CGSTNUMBER = BLLConverter.GetString(dr, "cgstnumber"),
                CDEFAULTSTATE = (BLLConverter.GetString(dr, "cdefaultstate") == "Y" ? 1 : 0) == 1,
                NSTATECODE = BLLConverter.GetInt32(dr, "NSTATECODE"),
                CCDSLSTATECODE = BLLConverter.GetString(dr, "CCDSLSTATECODE")
            }).ToList();

            return mStateMaster;
        }

    }
}
