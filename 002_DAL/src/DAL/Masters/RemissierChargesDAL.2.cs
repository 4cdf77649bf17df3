/*
 * Handles remissier fee schemes: reading one scheme, saving from an import file and producing an
 * Excel export. GetRemissierCharges binds a firm and a scheme code and streams three cursors into
 * a BorrowReader in a fixed order. SaveRemissierCharges maps a RemiClosingParam onto the scheme
 * procedure and returns its result message. ExportToExcelForRemissierChgSetup returns a list
 * holding the result message and the oexcelfile output value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class RemissierChargesDAL : DALBase
    {
        public RemissierChargesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// The three cursors reach vBorrowReader in the order they are added here. Inserting a
        /// cursor in the middle shifts the position of every later set.
        /// </summary>
        public void GetRemissierCharges(int vFirmnumber, string vIcremissierfeescode,BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_remissierschemes");
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(DALCommand, "Icremifeescode", System.Data.DbType.String,vIcremissierfeescode);
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_remischememain");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_remischemedet");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "cur_out_remisharingon");
                DALDatabase.ExecuteReader(currentDatabase, DALCommand, vBorrowReader,true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
        }

        /// <summary>
        /// Every value except the action code comes from vRemiClosingParam. A null argument throws
        /// while the parameters are built and is passed to SendException.
        /// </summary>
        public string SaveRemissierCharges(RemiClosingParam vRemiClosingParam, string vUact)
        {
            string lMessage = string.Empty;
            DbCommand DALCommand = null;

            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_remischeme");
                DALDatabase.SetResult(currentDatabase, DALCommand);
                // The firm number is bound as DbType.String here, while the read method binds it
                // as Int64.
                currentDatabase.AddInParameter(DALCommand, "Infirmnumber", System.Data.DbType.String, vRemiClosingParam.NfirmNumber);
                currentDatabase.AddInParameter(DALCommand, "Icuact", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(DALCommand, "Icremifeescode", System.Data.DbType.String, vRemiClosingParam.CREMIFEESCODE);
                currentDatabase.AddInParameter(DALCommand, "Icremissierdescription", System.Data.DbType.String, vRemiClosingParam.CREMIFEESDESCRIPTION);
                // Both sharing values go as Double, so fractional percentages pass through with no
                // rounding on this side.
                currentDatabase.AddInParameter(DALCommand, "Insharingpercent", System.Data.DbType.Double, vRemiClosingParam.NSHARINGPERCENT);
                currentDatabase.AddInParameter(DALCommand, "Insharingonnet", System.Data.DbType.Double, vRemiClosingParam.NSHARINGONNET);
                // The breakup flag is normalized to "1" or "0". "Y" or "1" give "1". "N", "0",
                // lowercase "y", an empty string or null all give "0", because the comparisons are
                // exact.
                currentDatabase.AddInParameter(DALCommand, "Icindivudalbreakup", System.Data.DbType.String, (vRemiClosingParam.CINDIVIDUALBREAKUP=="Y" || vRemiClosingParam.CINDIVIDUALBREAKUP=="1") ? "1" : "0");
                currentDatabase.AddInParameter(DALCommand, "Icrupeepercent", System.Data.DbType.String, vRemiClosingParam.CRP);
                currentDatabase.AddInParameter(DALCommand, "Icfiledirectory", System.Data.DbType.String, vRemiClosingParam.Icfiledirectory);
                currentDatabase.AddInParameter(DALCommand, "icimportfilename", System.Data.DbType.String, vRemiClosingParam.FileName);

                currentDatabase.ExecuteNonQuery(DALCommand);
                lMessage = DALDatabase.GetResult(currentDatabase, DALCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();

            }
            return lMessage;
        }

        /// <summary>
        /// On success the list has two entries: index 0 is the procedure's result message and index
        /// 1 is the oexcelfile output. Consumers must read them by position.
        /// </summary>
        public List<string> ExportToExcelForRemissierChgSetup(string vCOPTION,int vNFIRMNUMBER)
        {

            List<string> lMessage = new List<string>();
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_remischeme");
                DALDatabase.SetResult(currentDatabase, DALCommand);
                // oexcelfile is an output string parameter sized to 100 characters, and it is read
                // back by name once the procedure has run.
                currentDatabase.AddOutParameter(DALCommand, "oexcelfile", System.Data.DbType.String, 100);
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(DALCommand, "icoption", System.Data.DbType.String, vCOPTION);
                // The file directory is always a single space here, so callers cannot set it.
                currentDatabase.AddInParameter(DALCommand, "icfiledirectory", System.Data.DbType.String, " ");
                currentDatabase.ExecuteNonQuery(DALCommand);
                // The order of these two Add calls fixes the list layout: the result message
                // first, then the file value.
                lMessage.Add(DALDatabase.GetResult(currentDatabase, DALCommand));
                lMessage.Add(DALDatabase.GetValue(currentDatabase, DALCommand, "oexcelfile"));
      
            }

            catch (Exception ex)
            {

                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                {
                    DALCommand.Dispose();
                }
            }

            return lMessage;
        }


    }
}
