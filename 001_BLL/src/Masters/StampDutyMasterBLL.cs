/*
 * Reads and saves the stamp duty master. Reading fetches a DataTable through StampDutyMasterDAL
 * and maps its rows into StampDutyMasterSC objects with dates as strings. The list is then wrapped
 * in a ListContainer and compressed into a ServiceResponse. Saving converts the uploaded file to
 * CSV and hands only the converted name to the DAL.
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
    public sealed class StampDutyMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public StampDutyMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetStampDutyDetails()
        {
            ServiceResponse lvServiceResponse = null;
            ListContainer mList = new ListContainer();
            List<StampDutyMasterSC> vStampDutyMasterSC = null;
            StampDutyMasterDAL objDAL = new StampDutyMasterDAL(CurrUserObj);

            DataTable mTable = null;

            mTable = objDAL.GetStampDutyDetails();

            // A null or empty table is reported as "No Data Found" through
            // DALException.SendMessage before mapping.
            if (mTable == null || mTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");

            vStampDutyMasterSC = FillStateDetails(mTable);

            // The list goes in as a single element, so the client receives a container holding one
            // list.
            mList.Add(vStampDutyMasterSC);

            lvServiceResponse = BLLCompressor.Serialize(ref mList); 

            return lvServiceResponse;
        }
        
        public string SaveStampDutyDetails(StampDutyMasterSC vStampDutyMasterSC, string vICIMPORTFILENAME)
        {
            string strResult = string.Empty;

            // Conversion must precede the save, because the DAL receives only the returned CSV
            // name.
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);

            StampDutyMasterDAL objDAL = new StampDutyMasterDAL(CurrUserObj);

            
            strResult = objDAL.SaveStampDutyDetails(vStampDutyMasterSC, vICIMPORTFILENAME);

            return strResult;

        }
        
        /// <summary>
        /// Dates become strings with the pattern "dd/MM/yyy", so 5 March 2024 is sent as
        /// "05/03/2024". NSTAMPDUTY may be null, while the two split amounts are read as plain
        /// doubles.
        /// </summary>
        private static List<StampDutyMasterSC> FillStateDetails(DataTable vDataTable)
        {
            List<StampDutyMasterSC> vStampDutyMasterSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            vStampDutyMasterSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new StampDutyMasterSC
            {
                NFEESCODE = BLLConverter.GetInt32(dr, "nfeescode"),
                CDPFEESDESCRIPTION = BLLConverter.GetString(dr, "cfeesdescription"),
                DFROMDATE = BLLConverter.GetDateTime(dr, "dfromdate").ToString("dd/MM/yyy"),
                DTODATE = BLLConverter.GetDateTime(dr, "dtodate").ToString("dd/MM/yyy"),
                NSTAMPDUTY = BLLConverter.GetNullableDouble(dr, "nstampduty"),
                NSTAMPDUTYDEB = BLLConverter.GetDouble(dr, "nstampdutydeb"),
                NSTAMPDUTYGOV = BLLConverter.GetDouble(dr, "nstampdutygov")
            }).ToList();

            return vStampDutyMasterSC;
        }

    }
}
