/*
 * Builds the annual income transaction value report. The DAL runs the query for the given criteria
 * and returns a DataTable. FillAnnulIncomeTranValue turns each row into an AnnulIncomeTranValueSC,
 * and the list is put in a ListContainer that BLLCompressor.Serialize turns into the
 * ServiceResponse. The class keeps only the current user, which it hands to the DAL it creates for
 * each request.
 */
using BelmeRa.DAL.Reports.Main_Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Common;
using BelmeRa.Model.Reports.Main_Reports;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace BLL.Reports.Main_Reports
{
    public class AnnulIncomeTranValueBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to every AnnulIncomeTranValueDAL this class
        /// creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public AnnulIncomeTranValueBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetAnnualIncomeTranValueData(AnnulIncomeTranValueSC vAnnulIncomeTranValueSC)
        {
            List<AnnulIncomeTranValueSC> lstAnnulIncomeTranValueSC = null;
            DataTable mDataTable = new DataTable();
            ListContainer mListContainer = new ListContainer();

            AnnulIncomeTranValueDAL msAnnulIncomeTranValueDAL = new AnnulIncomeTranValueDAL(CurrUserObj);
            mDataTable = msAnnulIncomeTranValueDAL.GetAnnualIncomeTranValueData(vAnnulIncomeTranValueSC);
            // The table is converted before it is checked, and for zero rows
            // FillAnnulIncomeTranValue gives null, not an empty list.
            lstAnnulIncomeTranValueSC = FillAnnulIncomeTranValue(mDataTable);
            // Whether there is no data is judged from the table's row count, because by this point
            // the converted list is already null for an empty table.
            if (mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this Criteria.");
            mListContainer.AddCollection(lstAnnulIncomeTranValueSC);
            if (mListContainer == null)
            {
                return null;
            }
            else
            {
                return (BLLCompressor.Serialize(ref mListContainer));
            }

        }

        /// <summary>
        /// Quantities are read as Int32, so any fraction in those columns is lost in the
        /// conversion; the closing amount is read as a Double and keeps its paise.
        /// </summary>
        public static List<AnnulIncomeTranValueSC> FillAnnulIncomeTranValue(DataTable vDataTable)
        {
            List<AnnulIncomeTranValueSC> mAnnulIncomeTranValueSC = new List<AnnulIncomeTranValueSC>();

            // An empty table yields null rather than an empty list, so callers of this public
            // method must test for null before reading the result.
            if (vDataTable.Rows.Count == 0)
                return null;

            // Builds one object per DataRow, in the table's row order; a table of 3 rows gives a
            // list of 3, with each column copied into the field of the same name.
            mAnnulIncomeTranValueSC = (from DataRow dr in vDataTable.Rows
                                       select new AnnulIncomeTranValueSC()
                                       {
                                           CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                           CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                           CAIDESCRIPTION = BLLConverter.GetString(dr, "CAIDESCRIPTION"),
                                           CCATEGORYDESC = BLLConverter.GetString(dr, "CCATEGORYDESC"),
                                           DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                           NDEBITQTY = BLLConverter.GetInt32(dr, "NDEBITQTY"),
                                           NCREDIRQTY = BLLConverter.GetInt32(dr, "NCREDIRQTY"),
                                           NCLOSINGAMT = BLLConverter.GetDouble(dr, "NCLOSINGAMT")

                                       }).ToList();
            return mAnnulIncomeTranValueSC;
        }


    }
}
