/*
 * Reads and saves FATCA data for a client through two procedures in the client master package. The
 * read binds firm and client BOID and registers six output cursors, then hands the result sets to
 * a BorrowReader. After that it reads the ocresult output. The save sends the firm, action code
 * and client type. It then adds a file name chosen by that client type, runs the parameter
 * analyser and returns the procedure's result message.
 */
using System;
using System.Collections.Generic;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.FATCA;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Masters
{
    public sealed class FatcaDAL : DALBase
    {
        public FatcaDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public void GetFatcaDetails(Int32 vFirmNumber, string vClientBOID, BorrowReader vBorrowReader)
        {
            DataSet dsFatca = null;
            DbCommand Command = null;
            List<string> ResultInfo = new List<string>();
            try
            {
                dsFatca = new DataSet();
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_clientmaster.sp_getfatcadetails");
                // SetResult is called before the inputs are added, and ocresult is read only after
                // execution, because output values exist only once the command has run.
                DALDatabase.SetResult(currentDatabase, Command);
                currentDatabase.AddInParameter(Command, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(Command, "icclientboid", DbType.String, vClientBOID);
                // The six cursors are added in a fixed order: client details, city, country,
                // marital status, FATCA details and the NI FATCA details.
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_cldetails");
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_clcity");
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_clcountry");
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_maritalstatus");
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_clfatcadetails");
                DALDatabase.AddCursor(currentDatabase, Command, "cur_out_clfatcadetailsni");
                DALDatabase.ExecuteReader(currentDatabase, Command, vBorrowReader, true);
                // The output value is read after ExecuteReader because it is filled by that
                // execution.
                ResultInfo.Add(DALDatabase.GetValue(currentDatabase, Command, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
        }

        public string SaveFatcaDetails(FatcaParam vParam, Int32 vFirmNumber, string vUact)
        {
            string OutMessage = null;
            DbCommand Command = null;
            try
            {
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_clientmaster.sp_savefatcadetails");
                DALDatabase.SetResult(currentDatabase, Command);
                currentDatabase.AddInParameter(Command, "infirmnumber", DbType.Double, vFirmNumber);
                currentDatabase.AddInParameter(Command, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(Command, "icclienttype", DbType.String, vParam.FatcaBaseSC.CCLIENTTPYE);
                // Client type "I" binds the Ind file field and "N" binds the NonInd field. For any
                // other type no icfilename parameter is added at all.
                if (vParam.FatcaBaseSC.CCLIENTTPYE == "I")
                {
                    currentDatabase.AddInParameter(Command, "icfilename", DbType.String, vParam.CFILEHOLDER1DETAILSInd);
                }
                else if (vParam.FatcaBaseSC.CCLIENTTPYE == "N")
                {
                    currentDatabase.AddInParameter(Command, "icfilename", DbType.String, vParam.CFILEHOLDER1DETAILSNonInd);
                }
                // The analyser runs after every parameter is bound and before execution, so it
                // sees the complete parameter set.
                global::DAL.Analyser.AnalyseParameter(Command, false);
                currentDatabase.ExecuteNonQuery(Command);
                OutMessage = DALDatabase.GetResult(currentDatabase, Command);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
            // If SendException returns after an exception, the caller gets null, because
            // OutMessage is never assigned on that path.
            return OutMessage;
        }
    }
}
