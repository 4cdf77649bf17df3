/*
 * Loads fee-code lookup data and bulk fee-detail rows through BulkModFeesCodeDAL, maps them into
 * model lists and returns them as a ListContainer serialized into a ServiceResponse. Each public
 * method builds a new DAL object with the user stored at construction. It gets either a DataSet or
 * a reader callback from that object, maps the rows with the private fill helpers, and serializes
 * the container with BLLCompressor. The DataSet path maps two named tables. The two reader paths
 * share FillBulkModFeesDtlsSC, so both return the same detail shape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Masters;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using DAL.Masters;


namespace BLL.Masters
{
    public sealed class BulkModFeesCodeBLL
    {
        /// <summary>
        /// User handed to every BulkModFeesCodeDAL this class creates; set once in the constructor
        /// and not changed here.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public BulkModFeesCodeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns a container holding two lists in a fixed order: fee-code master rows from table
        /// TblMain first, then fee description rows from TblBillCheck. Either slot can hold null
        /// when its table is missing or has no rows.
        /// </summary>
        public ServiceResponse GetBulkFeesCodeData(int vFirmnumber,string coption)
        {
            ServiceResponse ServiceResponse = null;
            ListContainer ListContainer = new ListContainer();
            List<FeesCodeMastSC> vFeesCodeMastSC = null;
            List<FeesCodeDetailsSC> vFeesCodeDetailsSC = null;
            DataSet vDataSet = null;

            BulkModFeesCodeDAL objBulkModFeesCodeDAL = new BulkModFeesCodeDAL(CurrUserObj);

            vDataSet = objBulkModFeesCodeDAL.GetBulkFeesCodeData(vFirmnumber,coption);
            if (vDataSet == null) DAL.DALException.SendMessage("No Data Found ");

            // DataSet.Tables indexed by name returns null for a table that is not present, and the
            // fill helpers turn that into a null list rather than an error.
            vFeesCodeMastSC = FillFeesCodeMast(vDataSet.Tables["TblMain"]);
            vFeesCodeDetailsSC = FillFeesCodeDetails(vDataSet.Tables["TblBillCheck"]);

            // The order of these Add calls fixes each list's position inside the container, master
            // list first and details second.
            ListContainer.Add(vFeesCodeMastSC);
            ListContainer.Add(vFeesCodeDetailsSC);

            ServiceResponse = BLLCompressor.Serialize<ListContainer>(ref ListContainer);

            return ServiceResponse;
        }

        public ServiceResponse SaveBulkModFeesCode(BulkModFeesCodeSC vBulkModFeesCodeSC)
        {
            ServiceResponse ServiceResponse = null;
            ListContainer mObject = null;

            mObject = new ListContainer();
            BulkModFeesCodeDAL objBulkModFeesCodeDAL = new BulkModFeesCodeDAL(CurrUserObj);

            // The DAL calls back with a reader. Each callback appends one list to mObject, or null
            // when the reader has no rows, so the container holds one entry per callback.
            objBulkModFeesCodeDAL.SaveBulkModFeesCode(vBulkModFeesCodeSC, delegate(DbDataReader vReader)
            {
                mObject.Add(FillBulkModFeesDtlsSC(vReader));
            });

            ServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mObject);
            return ServiceResponse;
        }

        /// <summary>
        /// Same flow as SaveBulkModFeesCode but through the DAL's GetBulkModFeesDateforSave call;
        /// results map to the same BulkModFeesDtlsSC list shape.
        /// </summary>
        public ServiceResponse GetBulkModFeesDateforSave(BulkModFeesCodeSC vBulkModFeesCodeSC)
        {
            ServiceResponse ServiceResponse = null;
            ListContainer mObject = null;
            mObject = new ListContainer();
            BulkModFeesCodeDAL objBulkModFeesCodeDAL = new BulkModFeesCodeDAL(CurrUserObj);

            objBulkModFeesCodeDAL.GetBulkModFeesDateforSave(vBulkModFeesCodeSC, delegate (DbDataReader vReader)
            {
                mObject.Add(FillBulkModFeesDtlsSC(vReader));
            });

            ServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mObject);
            return ServiceResponse;
        }

        /// <summary>
        /// Maps each row to its numeric fee code and new description. A null table or a zero-row
        /// table gives null, not an empty list, so callers must check for null.
        /// </summary>
        private List<FeesCodeMastSC> FillFeesCodeMast(DataTable vDataTable)
        {

            List<FeesCodeMastSC> vFeesCodeMastSC = null;

            if (vDataTable == null) return null;
            else if (vDataTable.Rows.Count == 0) return null;
            else
            {

                vFeesCodeMastSC = (from DataRow dr in vDataTable.Rows
                                  select new FeesCodeMastSC()
                                     {
                                   
                                     NFEESCODE = BLLConverter.GetDouble(dr,"NFEESCODE"),
                                     CNEWFEESDESCRIPTION = BLLConverter.GetString(dr,"CNEWFEESDESCRIPTION")
                                   
                                   }).ToList();
                return vFeesCodeMastSC;
            }
        }

        /// <summary>
        /// Follows the same null-on-empty rule as FillFeesCodeMast, mapping the main code and
        /// description strings of each row.
        /// </summary>
        private List<FeesCodeDetailsSC> FillFeesCodeDetails(DataTable vDataTable)
        {

            List<FeesCodeDetailsSC> vFeesCodeDetailsSC = null;

            if (vDataTable == null) return null;
            else if (vDataTable.Rows.Count == 0) return null;
            else
            {

                vFeesCodeDetailsSC = (from DataRow dr in vDataTable.Rows
                                   select new FeesCodeDetailsSC()
                                   {

                                   CFEESMAINCODE = BLLConverter.GetString(dr,"CFEESMAINCODE"),
                                   CFEESDESCRIPTION = BLLConverter.GetString(dr,"CFEESDESCRIPTION")
                                      }).ToList();
                return vFeesCodeDetailsSC;
            }
        }



        /// <summary>
        /// Reads the reader's current rows into a list; a reader with no rows returns null before
        /// any mapping.
        /// </summary>
        private List<BulkModFeesDtlsSC> FillBulkModFeesDtlsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            
            List<BulkModFeesDtlsSC> vBulkModFeesDtlsSC = null;

            // ToList forces every row to be read right away, inside the callback, rather than
            // later when the query would otherwise be enumerated.
            vBulkModFeesDtlsSC = (from DbDataRecord dr in vDbDataReader
                                  select new BulkModFeesDtlsSC()
                                         {
                                          NFIRMNUMER = ReaderHelper.GetInt32(dr, "NFIRMNUMER"),
                                         CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                                          NFEESCODE = ReaderHelper.GetDouble(dr, "NFEESCODE"),

                                         DFROMDATE = ReaderHelper.GetDateTime(dr, "DFROMDATE"),
                                         DTODATE = ReaderHelper.GetDateTime(dr, "DTODATE"),
                                         NFIXEDMAT = ReaderHelper.GetDouble(dr, "NFIXEDMAT"),

                                         NMINAMT = ReaderHelper.GetDouble(dr, "NMINAMT"),
                                         NMAXAMT = ReaderHelper.GetDouble(dr, "NMAXAMT"),
                                         NPERCENTAGE = ReaderHelper.GetDouble(dr, "NPERCENTAGE"),
                                         NPERCERTIFICAT = ReaderHelper.GetDouble(dr, "NPERCERTIFICAT"),
                                         NFREEINST = ReaderHelper.GetDouble(dr, "NFREEINST"),
                                         CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                      

                                        }).ToList();


            return vBulkModFeesDtlsSC;
        }

    }
}
