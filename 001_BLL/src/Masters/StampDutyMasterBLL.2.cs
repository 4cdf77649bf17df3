/*
 * Business logic for the stamp duty master. GetStampDutyDetails takes a DataTable from
 * StampDutyMasterDAL, turns each row into a StampDutyMasterSC, puts the list into a ListContainer
 * and serializes that with BLLCompressor into a ServiceResponse. SaveStampDutyDetails first passes
 * the import file name through UploadFileBLL.GenerateCSVFile, then gives the converted name and
 * the entry to the DAL save and returns its string result.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using static DAL.DALBase;
using BelmeRa.DAL.Masters;
using System.Collections.Generic;
using DAL.Masters;
using System;
using System.Linq;
using DAL;
using BLL;

namespace BLL.Masters
{
    /// <summary>
    /// Business Class for Stamp Duty Master
    /// </summary>
    public sealed class StampDutyMasterBLL
    {
        //Global Variables 
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Business class constructor
        /// </summary>
        /// <param name="vCurrUserObj">Input current user object</param>
        public StampDutyMasterBLL(UserSC vCurrUserObj)
        {
            // Kept for every StampDutyMasterDAL created in this class.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// View Stamp duty details
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetStampDutyDetails()
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<StampDutyMasterSC> vListGrid = null;

            StampDutyMasterDAL vStampDutyMasterDAL = new StampDutyMasterDAL(CurrUserObj);


            System.Data.DataTable vDataTableGrid = null;

            vDataTableGrid = vStampDutyMasterDAL.GetStampDutyDetails();
            // A null table, or one with no rows, is reported through DALException.SendMessage with
            // "No Data Found" before conversion.
            if (vDataTableGrid == null || vDataTableGrid.Rows.Count == 0) DALException.SendMessage("No Data Found");
            vListGrid = FillStateDetails(vDataTableGrid);
            // The list becomes the container's single member, so the response carries a one-entry
            // container rather than a bare list.
            vListContainer.Add(vListGrid);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }
        
        /// <summary>
        /// Save Specific Stamp duty details
        /// </summary>
        /// <param name="vStampDutyMasterSC"></param>
        /// <param name="vICIMPORTFILENAME"></param>
        /// <returns></returns>
        public string SaveStampDutyDetails(StampDutyMasterSC vStampDutyMasterSC, string vICIMPORTFILENAME)
        {
            string vResult = string.Empty;
            // The DAL receives the converted file name, not the one the caller passed.
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            vResult = new StampDutyMasterDAL(CurrUserObj).SaveStampDutyDetails(vStampDutyMasterSC, vICIMPORTFILENAME);
            return vResult;
        }

        /// <summary>
        /// Convert Stamp Duty details DataTable to List
        /// </summary>
        /// <param name="vDataTable"> Stamp Duty details DataTable </param>
        /// <returns> List of Stamp Duty details</returns>
        private static List<StampDutyMasterSC> FillStateDetails(System.Data.DataTable vDataTable)
        {
            List<StampDutyMasterSC> vlistStateMast = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                // Rows are read by lowercase column names. Both dates become strings with the
                // "dd/MM/yyy" pattern, and the stamp duty is nullable while the debit and
                // government parts are plain doubles.
                vlistStateMast = (from System.Data.DataRow dr in vDataTable.Rows
                                  select new StampDutyMasterSC()
                                  {
                                      NFEESCODE = BLLConverter.GetInt32(dr, "nfeescode"),
                  CDPFEESDESCRIPTION = BLLConverter.GetString(dr, "cfeesdescription"),
                  DFROMDATE= (BLLConverter.GetDateTime(dr, "dfromdate")).ToString("dd/MM/yyy"),
                  DTODATE = (BLLConverter.GetDateTime(dr, "dtodate")).ToString("dd/MM/yyy"),
                  NSTAMPDUTY = BLLConverter.GetNullableDouble(dr, "nstampduty"),
                  NSTAMPDUTYDEB = BLLConverter.GetDouble(dr, "nstampdutydeb"),
                  NSTAMPDUTYGOV = BLLConverter.GetDouble(dr, "nstampdutygov"),

                                  }).ToList();
                return vlistStateMast;
            }
        }
        

    }
}
