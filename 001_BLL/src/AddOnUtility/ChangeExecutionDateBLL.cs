/*
 * Serves the change-execution-date screen. getChangeExeDate fetches the candidate trade rows
 * through ChangeExecutionDateDAL and returns them as a compressed ServiceResponse.
 * SaveChangeExeDate passes the chosen options and dates straight to the DAL and returns its string
 * result. Both create a fresh DAL bound to the user stored by the constructor.
 */
using System.Linq;
using DAL;
using Model;
using System.Data.Common;
using System.Collections.Generic;
using Model.Authentication;
using System.ServiceModel;
using Model.AddOnUtility;
using DAL.AddOnUtility;

namespace BLL.AddOnUtility
{
    /// <summary>
    /// B/L class for Change Execution Date API
    /// </summary>

    public sealed class ChangeExecutionDateBLL
    {
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        public ChangeExecutionDateBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// To get Change Execution Date
        /// </summary>

        public ServiceResponse getChangeExeDate(int vFirmNumber , string vAllDP, string vICOption, string ICExeDate)
        {
            List<ChangeExecutionDateSC> mlistChangeExecutionDateSC = null;
            ChangeExecutionDateDAL Dtl = null;
            ServiceResponse resp = null;
            ListContainer lct = null;
            Dtl = new ChangeExecutionDateDAL(CurrUserObj);


            lct = new ListContainer();

            Dtl.GetChangeExeDate(vFirmNumber,  vAllDP,  vICOption,  ICExeDate,
            vReader =>
            {
                // Only the first result set is mapped; NextResult then moves the reader past it,
                // so any further sets the DAL returns are not read here.
                mlistChangeExecutionDateSC = FillChangeExeDate(vReader);
                vReader.NextResult();
            });

            // When no rows came back, a null list is added as it is, so callers must expect null
            // rather than an empty list.
            lct.Add(mlistChangeExecutionDateSC);
            resp = BLLCompressor.Serialize(ref lct);
            return resp;
        }

        /// <summary>
        /// To Fill Change Execution Date List
        /// </summary>
        private static List<ChangeExecutionDateSC> FillChangeExeDate(DbDataReader vDbDataReader)
        {
            List<ChangeExecutionDateSC> ChangeDPList = null;

            if (!vDbDataReader.HasRows)
                return null;

            // The nexchangeid column feeds NEXCHANGED and is read as a 16-bit value, the quantity
            // as a 32-bit one, while NSERIALNO is read as a string.
            ChangeDPList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ChangeExecutionDateSC()
            {
                NSERIALNO = ReaderHelper.GetString(dr, "nserialno"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                NEXCHANGED = ReaderHelper.GetInt16(dr, "nexchangeid"),
                CMARTYPE = ReaderHelper.GetString(dr, "cmarkettypedesc"),
                CSETTLEMENT = ReaderHelper.GetString(dr, "csettlementtype"),
                NQUANTITY = ReaderHelper.GetInt32(dr, "nquantity")
            }).ToList();

            return ChangeDPList;
        }

        /// <summary>
        /// To Save Change Execution Date Detail
        /// </summary>


        public string SaveChangeExeDate(int vFirmNumber, string vICUAct, string ICOption, string IDDateOfIssue, string IDExeDate, string IMultiDP )
        {
            string result = null;
            var DAL = new ChangeExecutionDateDAL(CurrUserObj);


            // Nothing is validated or converted here: the dates stay strings, and the DAL's return
            // value is passed back unchanged.
            result = DAL.SaveChangeExeDate(vFirmNumber, vICUAct, ICOption, IDDateOfIssue, IDExeDate, IMultiDP);         
             

            return result;
        }

     
    }
}
