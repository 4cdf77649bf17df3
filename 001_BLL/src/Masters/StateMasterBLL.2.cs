/*
 * Business logic for the state master, which holds state names, GST codes and percentages, and
 * service-tax and default-state flags. GetStateMasterDetails reads a DataTable from
 * StateMasterDAL, maps it with FillStateDetails and serializes a one-entry ListContainer with
 * BLLCompressor. SaveStateMasterDetails hands the entry and action code to the DAL save, which
 * returns a list of strings and gives a callback the reader; FillGrid maps the first result set
 * into the grid list. FillGrid and FillStateDetails build the same thirteen StateMasterSC fields,
 * one from a DbDataReader and one from a DataRow.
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
    /// Business Class for State Master
    /// </summary>
    public sealed class StateMasterBLL
    {
        //Global Variables 
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Business class constructor
        /// </summary>
        /// <param name="vCurrUserObj">Input current user object</param>
        public StateMasterBLL(UserSC vCurrUserObj)
        {
            // Passed to each StateMasterDAL created in this class.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// View State Master details
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetStateMasterDetails()
        {
            ServiceResponse vServiceResponse = null;
            // Wrapping the list in a container gives this response the same container shape as
            // SaveStateMasterDetails.
            ListContainer vListContainer = new ListContainer();
            List<StateMasterSC> vListGrid = null;

            StateMasterDAL vStateMasterDAL = new StateMasterDAL(CurrUserObj);


            System.Data.DataTable vDataTableGrid = null;

            vDataTableGrid = vStateMasterDAL.GetStateMasterDetails();
            // A null or empty table is reported through DALException.SendMessage with "No Data
            // Found" before mapping.
            if (vDataTableGrid == null || vDataTableGrid.Rows.Count == 0) DALException.SendMessage("No Data Found");
            vListGrid = FillStateDetails(vDataTableGrid);
            vListContainer.Add(vListGrid);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// Save/Delete details
        /// </summary>
        /// <param name="vStatemasterParamSC"></param>
        /// <param name="vIUAct"></param>
        /// <returns></returns>
        public ServiceResponse SaveStateMasterDetails(StateMasterSC vStatemasterParamSC, string vIUAct)
        {
            ServiceResponse vServiceResponse = null;
            List<string> vResult = new List<string>();
            ListContainer vListContainer = new ListContainer();
            List<StateMasterSC> mList = null;
            ComboBoxSource vComboBoxSource = new ComboBoxSource();
                        
            StateMasterDAL vStateMasterDAL = new StateMasterDAL(CurrUserObj);
            // The DAL returns its result strings and passes the reader to the callback. FillGrid
            // consumes the first result set, and NextResult then moves the reader on to the next
            // one. mList stays null if the callback does not run or the first set has no rows.
            vResult = vStateMasterDAL.SaveStateMasterDetails(vStatemasterParamSC, vIUAct, vReader =>
            {
                mList = FillGrid(vReader);
                vReader.NextResult();
            });

            // The container order is fixed: the result strings come first and the grid list
            // second.
            vListContainer.AddCollection(new object[] { vResult, mList });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// Get Part1 Grid List
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<StateMasterSC> FillGrid(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<StateMasterSC> vlistStateMast = new List<StateMasterSC>();
            // The list created above is dropped when the reader has no rows: null is returned, as
            // in FillStateDetails.
            if (!vDbDataReader.HasRows) return null;
            else
            {
                // Each record becomes one StateMasterSC. The two flag columns become true only for
                // an exact "Y", so "N", "y", an empty string or null all give false.
                vlistStateMast = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                                  select new StateMasterSC()
                                  {

                                      NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                      CSTATENAME = ReaderHelper.GetString(dr, "cstatename"),
                                      CAPPLYSERVICETAX = (ReaderHelper.GetString(dr, "capplyservicetax") == "Y") ? true : false,
                                      CGSTSTATECODE = ReaderHelper.GetString(dr, "cgststatecode"),
                                      NCGSTPERCENT = ReaderHelper.GetDouble(dr, "ncgstpercent"),
                                      NSGSTPERCENT = ReaderHelper.GetDouble(dr, "nsgstpercent"),
                                      NIGSTPERCENT = ReaderHelper.GetDouble(dr, "nigstpercent"),
                                      NUGSTPERCENT = ReaderHelper.GetDouble(dr, "nugstpercent"),
                                      NUNIONTERRITORY = ReaderHelper.GetInt32(dr, "nunionterritory"),
                                      CGSTNUMBER = ReaderHelper.GetString(dr, "cgstnumber"),
                                      CDEFAULTSTATE = (ReaderHelper.GetString(dr, "cdefaultstate") == "Y") ? true : false,
                                      NSTATECODE = ReaderHelper.GetInt32(dr, "NSTATECODE"),
                                      CCDSLSTATECODE = ReaderHelper.GetString(dr, "CCDSLSTATECODE")


                                  }).ToList();
                return vlistStateMast;
            }
        }
        /// <summary>
        /// Convert State Master details DataTable to List
        /// </summary>
        /// <param name="vDataTable"> State Master details DataTable </param>
        /// <returns> List of State Master</returns>
        private static List<StateMasterSC> FillStateDetails(System.Data.DataTable vDataTable)
        {
            List<StateMasterSC> vlistStateMast = null;
            // Only a zero row count returns null; the caller checks for a null table before
            // calling.
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                // Uses the same thirteen fields and "Y" rule as FillGrid, but reads through
                // BLLConverter from a DataRow instead of ReaderHelper from a record, so a column
                // change must be made in both mappers.
                vlistStateMast = (from System.Data.DataRow dr in vDataTable.Rows
                                                 select new StateMasterSC()
                                                 {

                                                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                     CSTATENAME = BLLConverter.GetString(dr, "cstatename"),
                                                     CAPPLYSERVICETAX = (BLLConverter.GetString(dr, "capplyservicetax") == "Y") ? true : false,
                                                     CGSTSTATECODE = BLLConverter.GetString(dr, "cgststatecode"),
                                                     NCGSTPERCENT = BLLConverter.GetDouble(dr, "ncgstpercent"),
                                                     NSGSTPERCENT = BLLConverter.GetDouble(dr, "nsgstpercent"),
                                                     NIGSTPERCENT = BLLConverter.GetDouble(dr, "nigstpercent"),
                                                     NUGSTPERCENT = BLLConverter.GetDouble(dr, "nugstpercent"),
                                                     NUNIONTERRITORY = BLLConverter.GetInt32(dr, "nunionterritory"),
                                                     CGSTNUMBER = BLLConverter.GetString(dr, "cgstnumber"),
                                                     CDEFAULTSTATE = (BLLConverter.GetString(dr, "cdefaultstate") == "Y") ? true : false,
                                                     NSTATECODE = BLLConverter.GetInt32(dr, "NSTATECODE"),
                                                     CCDSLSTATECODE = BLLConverter.GetString(dr, "CCDSLSTATECODE")


                }).ToList();
                return vlistStateMast;
            }
        }

    }
}
