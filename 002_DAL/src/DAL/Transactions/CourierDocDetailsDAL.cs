/*
 * Handles courier document lots: a POD status list from TelraVio, a save through
 * sp_savecourierDocdetails, and a lot lookup. The lookup runs two SQL queries in sequence on the
 * inherited currentDatabase. The first turns a search value into one lot number and is skipped
 * when the search is already by lot number. The second loads that lot's document rows with
 * descriptions from lookup tables. Its out message tells the caller whether it got a lot list or
 * document rows.
 */
using System;
using System.Data.Common;
using DAL.Utility;
using System.Data;
using System.Text;

namespace DAL.Transactions
{
    public sealed class CourierDocDetailsDAL : DALBase
    {

        public CourierDocDetailsDAL(Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Returns the DataSet only when the message set by TelraVio.Transaction, trimmed,
        /// equals "OK" exactly; any other message, including "Ok", gives null and the message is
        /// not passed on.
        /// </summary>
        public DataSet GetListForDoucumentIdPodStatus(long vFirmnumber)
        {
            string vMessage = string.Empty;
            try
            {
                TelraVio.Transaction VValidate = new TelraVio.Transaction();
                VValidate.OraConnection = currentDatabase;
                DataSet vDs = VValidate.GetListForDoucumentIdPodStatus(vFirmnumber,ref vMessage,false);
                if (vMessage.Trim() != "OK")
                {
                    return null;
                }
                return vDs;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                // null is also the result when SendException returns after a failure.
                return null;
            }
        }


        public string savecourierDocdetails(Model.Transactions.CourierDocDetailsParamSC vCourierDocDetailsParamSC, string vUact)
        {
            string Vmsg = string.Empty;
            DbCommand VSqlCmd = null;

            try
            {
                string vProcedurename = string.Empty;
                vProcedurename = "dpcdsl.pk_courier.sp_savecourierDocdetails";
                VSqlCmd = currentDatabase.GetStoredProcCommand(vProcedurename);
                DALDatabase.SetResult(currentDatabase, VSqlCmd);
                currentDatabase.AddInParameter(VSqlCmd, "infirmnumber", DbType.Int32, vCourierDocDetailsParamSC.NFIRMNUMBER);                
                currentDatabase.AddInParameter(VSqlCmd, "icflag", DbType.String, vUact);
                currentDatabase.AddInParameter(VSqlCmd, "icentrydate", DbType.String, vCourierDocDetailsParamSC.DENTRYDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(VSqlCmd, "iccouriercode", DbType.String, vCourierDocDetailsParamSC.CFROMCODE);
                // nlotno is converted to Int64; a null value becomes 0, and non-numeric text
                // throws and ends in SendException.
                currentDatabase.AddInParameter(VSqlCmd, "inLotno", DbType.Int64, Convert.ToInt64(vCourierDocDetailsParamSC.nlotno));
                currentDatabase.AddInParameter(VSqlCmd, "icinflag", DbType.String, vCourierDocDetailsParamSC.CINOUTFLAG);
                currentDatabase.AddInParameter(VSqlCmd, "icfile", DbType.String, vCourierDocDetailsParamSC.CFILENAME);
                currentDatabase.ExecuteNonQuery(VSqlCmd);
                Vmsg = DALDatabase.GetResult(currentDatabase, VSqlCmd);


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (VSqlCmd != null) VSqlCmd.Dispose();
            }
            return Vmsg;
        }


        public DataTable GetDataCourierDetails(Model.Transactions.CourierDocDetailsParamSC vCourierDocDetailsParamSC, out string vMessage)
        {
            long Vlotno = 0;
            DataSet vDS = null;
            DbCommand VSqlCmd = null;
            StringBuilder strSql = new StringBuilder();
            // "Ok" is the message on every path except several matching lots.
            vMessage = "Ok";
            try
            {
                // The exact text "LotNo." means CFILTERCODE already is a lot number; any other
                // CSEARCHBY first looks up lots, by CPODCODE for "POD" and by CSEARCHKEY
                // otherwise.
                if (vCourierDocDetailsParamSC.CSEARCHBY != "LotNo.")
                {
                    strSql.AppendFormat("select  distinct nlotno from TBLCourierDOCUMENT where nfirmnumber={0} "
                                       , vCourierDocDetailsParamSC.NFIRMNUMBER);

                    if (vCourierDocDetailsParamSC.CSEARCHBY == "POD")
                        strSql.Append(" and TBLCourierDOCUMENT.CPODCODE=:pfiltercode ");
                    else
                        strSql.Append(" and TBLCourierDOCUMENT.CSEARCHKEY=:pfiltercode ");

                    vDS = new DataSet();
                    VSqlCmd = currentDatabase.GetSqlStringCommand(strSql.ToString());
                    // The filter code is bound, not placed in the text; a null code goes as
                    // DBNull, which matches no row in an equality test.
                    currentDatabase.AddInParameter(VSqlCmd, "pfiltercode", DbType.String, (object)vCourierDocDetailsParamSC.CFILTERCODE ?? DBNull.Value);
                    vDS = currentDatabase.ExecuteDataSet(VSqlCmd);

                    // With two or more distinct lots the lot-number table itself is returned, so
                    // the caller must check vMessage; e.g. a key found on lots 12 and 15 returns
                    // two nlotno rows.
                    if (vDS.Tables[0].Rows.Count > 1)
                    {
                        vMessage = "Multiple Lot No. Found. For Seleted Search Key.Following Are Lots";
                        return vDS.Tables[0];
                    }
                    else if (vDS.Tables[0].Rows.Count > 0)
                    {
                        // Exactly one lot is used; with no match Vlotno stays 0 and the detail
                        // query runs for lot 0.
                        Vlotno = Convert.ToInt64(vDS.Tables[0].Rows[0][0]);
                    }

                }
                else
                {
                    // Non-numeric filter text throws here and goes to SendException.
                    Vlotno = Convert.ToInt64(vCourierDocDetailsParamSC.CFILTERCODE);
                }

                // The builder is reused, so it is cleared before the detail query is built.
                strSql.Clear();
                strSql.AppendFormat("select TBLCourierDOCUMENT.NFIRMNUMBER,TBLCourierDOCUMENT.NLOTNO,TBLCourierDOCUMENT.NSUBTRANSACTION, ");
                strSql.AppendFormat(" TBLCourierDOCUMENT.DENTRYDATE,TBLCourierDOCUMENT.CCOURIERCODE,tblcourier.ccouriername,TBLCourierDOCUMENT.CTYPE,TBLCourierDOCUMENT.CTYPEID, ");
                strSql.AppendFormat(" TBLCourierDOCUMENT.NDOCUMENTCODE,tbldocument.cdocumentdesc,TBLCourierDOCUMENT.CSEARCHKEY,TBLCourierDOCUMENT.CREMARK, ");
                strSql.AppendFormat(" TBLCourierDOCUMENT.CPODCODE,TBLCourierDOCUMENT.DPODDATE,TBLCourierDOCUMENT.NPODSTATUS,tblPODStatusLookup.Cpodstatusdesc, ");
                strSql.AppendFormat(" TBLCourierDOCUMENT.CPODSTATUSREMARK,TBLCourierDOCUMENT.DPODSTATUSDATE,TBLCourierDOCUMENT.COPERATOR,TBLCourierDOCUMENT.DMODIFYDATE,CINOUTFLAG ");
                // In Oracle join syntax (+) marks the side that may be missing, so every join is
                // outer except tbldocument; a row whose document code has no tbldocument entry is
                // dropped.
                strSql.AppendFormat("  from TBLCourierDOCUMENT,tblclmast,tblbrmast,tblfamily,tblPODStatusLookup,tbldocument,tblcourier   ");
                strSql.AppendFormat("  where TBLCourierDOCUMENT.nfirmnumber=tblclmast.nfirmnumber(+) ");
                // Ctypeid is space-padded to the compared code's width, 16 for the client BO id
                // and 10 for branch and family codes; e.g. an 8-character id gets 8 spaces.
                strSql.AppendFormat("  and rpad(TBLCourierDOCUMENT.Ctypeid,16,' ')=tblclmast.cclientboid(+) ");
                strSql.AppendFormat("  and TBLCourierDOCUMENT.nfirmnumber=tblbrmast.nfirmnumber(+) ");
                strSql.AppendFormat("  and rpad(TBLCourierDOCUMENT.Ctypeid,10,' ')=tblbrmast.cbranchcode(+) ");
                strSql.AppendFormat("  and TBLCourierDOCUMENT.nfirmnumber=tblfamily.nfirmnumber(+) ");
                strSql.AppendFormat("  and rpad(TBLCourierDOCUMENT.Ctypeid,10,' ')=tblfamily.cfamilycode(+) ");
                strSql.AppendFormat("  and TBLCourierDOCUMENT.NPODSTATUS=tblPODStatusLookup.NPODSTATUS(+) ");
                strSql.AppendFormat("  and TBLCourierDOCUMENT.NDOCUMENTCODE=tbldocument.NDOCUMENTCODE ");
                strSql.AppendFormat("  and TBLCourierDOCUMENT.CCOURIERCODE=tblcourier.CCOURIERCODE(+) ");
                strSql.AppendFormat("  and TBLCourierDOCUMENT.NLOTNO={0}", Vlotno);

                if (VSqlCmd != null) { VSqlCmd.Dispose(); VSqlCmd = null; }
                vDS = new DataSet();
                VSqlCmd = currentDatabase.GetSqlStringCommand(strSql.ToString());
                vDS = currentDatabase.ExecuteDataSet(VSqlCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (VSqlCmd != null) VSqlCmd.Dispose();
            }
            // The detail rows are the first table of the second query's result.
            return vDS.Tables[0];
        }

    }
}
