/*
 * Handles courier document lots: listing document ids with their POD status, saving a lot entry,
 * and fetching every document in one lot. The list call goes through a Transaction helper on the
 * shared connection and gives null unless the helper reports "OK". The save call runs
 * pk_courier.sp_savecourierDocdetails and returns its message. GetDataCourierDetails first works
 * out a lot number, then runs one join query for that lot. When several lots match the search it
 * returns the list of lots instead, together with a message.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using System.Text;


namespace DAL.Transactions
{
	public sealed class CourierDocDetailsDAL:DALBase
	{
		public CourierDocDetailsDAL(UserSC vCurrUserObj):base(vCurrUserObj)
		{}
		//returns data set of docID,Pod code ,Pod Status
		public DataSet GetListForDoucumentIdPodStatus(long vFirmnumber)
		{
			// Filled by reference by the helper; it is trimmed before comparison, so " OK " with
			// surrounding spaces still counts as success.
			string mResult="";
			try
			{

				Transaction objTransaction = new Transaction();
				objTransaction.OraConnection=currentDatabase;
				DataSet ds = objTransaction.GetListForDoucumentIdPodStatus(vFirmnumber,ref mResult,false);
				// Any message other than "OK" makes the method return null, even if the helper
				// also produced a DataSet.
				if(mResult.Trim()!="OK")
				{
					return null;
				}
				return ds;
			}
			catch(Exception Ex)
			{
				
				DALException.SendException(Ex);
				return null;
			}
		}
		/// <summary>
		/// Returns the save procedure's message, or an empty string if no message is read.
		/// </summary>
		public string savecourierDocdetails(CourierDocDetailsParamSC vCourierDocDetailsParamSC,string vUact)
		{
			
			DbCommand cmdParam= null;
			string result = string.Empty;
			try
			{
				string Command = string.Empty;
				Command = "dpcdsl.pk_courier.sp_savecourierDocdetails";
				cmdParam= currentDatabase.GetStoredProcCommand(Command);
				DALDatabase.SetResult(currentDatabase,cmdParam);
                currentDatabase.AddInParameter(cmdParam, "infirmnumber", DbType.Int32, vCourierDocDetailsParamSC.NFIRMNUMBER);
				currentDatabase.AddInParameter(cmdParam,"icflag",DbType.String,vUact);
                // The entry date is sent as day/month/year text, and the courier code comes from
                // CFROMCODE.
                currentDatabase.AddInParameter(cmdParam, "icentrydate", DbType.String, vCourierDocDetailsParamSC.DENTRYDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdParam, "iccouriercode", DbType.String, vCourierDocDetailsParamSC.CFROMCODE);
                // nlotno is converted to Int64 before sending; a value that cannot be converted
                // throws here and goes to the catch block.
                currentDatabase.AddInParameter(cmdParam, "inLotno", DbType.Int64, Convert.ToInt64(vCourierDocDetailsParamSC.nlotno));
                currentDatabase.AddInParameter(cmdParam, "icinflag", DbType.String, vCourierDocDetailsParamSC.CINOUTFLAG);
                currentDatabase.AddInParameter(cmdParam, "icfile", DbType.String, vCourierDocDetailsParamSC.CFILENAME);
				currentDatabase.ExecuteNonQuery(cmdParam);
				result=DALDatabase.GetResult(currentDatabase,cmdParam);
				}

			catch(Exception Ex)
			{
				DALException.SendException(Ex);
			}
			finally
			{
				if(cmdParam!=null)cmdParam.Dispose();
			}
		
			return result;
		}

	     
	public System.Data.DataTable GetDataCourierDetails(CourierDocDetailsParamSC vCourierDocDetailsParamSC,out string vMessage)
	{
		// Stays 0 when the lot lookup finds no row, so the detail query then asks for lot 0.
		long vLotNo = 0;
		DataSet ds=null;
		DbCommand cmdParam= null;
		StringBuilder strQry = new StringBuilder();
		// Stays "Ok" unless several lots match; callers must check this value to tell a lot list
		// from detail rows.
		vMessage="Ok";
		try
		{
			// Only the exact text "LotNo." uses the filter code as the lot number; any other
			// value, including null, searches for lots by filter code.
			if (vCourierDocDetailsParamSC.CSEARCHBY !="LotNo.")
			{
				strQry.AppendFormat("select  distinct nlotno from TBLCDSLCOURIERDOC where nfirmnumber={0} ",vCourierDocDetailsParamSC.NFIRMNUMBER);
				// "POD" matches on CPODCODE; every other search type matches on CSEARCHKEY. The
				// firm number is written directly into the SQL text.
				if(vCourierDocDetailsParamSC.CSEARCHBY =="POD")
					strQry.Append(" and TBLCDSLCOURIERDOC.CPODCODE=:cfiltercode ");
				else
					strQry.Append(" and TBLCDSLCOURIERDOC.CSEARCHKEY=:cfiltercode ");
				ds = new DataSet();
				cmdParam= currentDatabase.GetSqlStringCommand(strQry.ToString());
				// A null filter code is sent as DBNull. The filter value is bound as a parameter
				// rather than written into the SQL text.
				currentDatabase.AddInParameter(cmdParam,"cfiltercode",DbType.String,(object)vCourierDocDetailsParamSC.CFILTERCODE ?? DBNull.Value);
				ds= currentDatabase.ExecuteDataSet(cmdParam);
				// For example, if two lots share the search key, a two-row table with only nlotno
				// is returned and the detail query is not run.
				if(ds.Tables[0].Rows.Count>1)
				{
					vMessage ="Multiple Lot No. Found. For Seleted Search Key.Following Are Lots";
					return ds.Tables[0];
				}

				if(ds.Tables[0].Rows.Count>0)
				{
					// With exactly one matching row, its single column becomes the lot number.
					vLotNo= Convert.ToInt64(ds.Tables[0].Rows[0][0]);
				}
			}
			else
			{
				// A non-numeric filter code throws here and goes to the catch block.
				vLotNo= Convert.ToInt64(vCourierDocDetailsParamSC.CFILTERCODE);
			}
			// The same builder is reused for the detail query, so it is cleared first.
			strQry.Clear();
			strQry.AppendFormat("select TBLCDSLCOURIERDOC.NFIRMNUMBER,TBLCDSLCOURIERDOC.NLOTNO,TBLCDSLCOURIERDOC.NSUBTRANSACTION, ");
			strQry.AppendFormat(" TBLCDSLCOURIERDOC.DENTRYDATE,TBLCDSLCOURIERDOC.CCOURIERCODE,TBLCDSLCOURIER.ccouriername,TBLCDSLCOURIERDOC.CTYPE,TBLCDSLCOURIERDOC.CTYPEID, ");
			strQry.AppendFormat(" TBLCDSLCOURIERDOC.NDOCUMENTCODE,tblcdsldocument.cdocumentdesc,TBLCDSLCOURIERDOC.CSEARCHKEY,TBLCDSLCOURIERDOC.CREMARK, ");
			strQry.AppendFormat(" TBLCDSLCOURIERDOC.CPODCODE,TBLCDSLCOURIERDOC.DPODDATE,TBLCDSLCOURIERDOC.NPODSTATUS,TBLCDSLPODSTATUS.Cpodstatusdesc, ");
			strQry.AppendFormat(" TBLCDSLCOURIERDOC.CPODSTATUSREMARK,TBLCDSLCOURIERDOC.DPODSTATUSDATE,TBLCDSLCOURIERDOC.COPERATOR,TBLCDSLCOURIERDOC.DMODIFYDATE,CINOUTFLAG ");
			strQry.AppendFormat("  from TBLCDSLCOURIERDOC,TBLCDSLCLMAST,TBLCDSLBRMAST,TBLCDSLFAMILY,TBLCDSLPODSTATUS,tblcdsldocument,TBLCDSLCOURIER   ");

			strQry.AppendFormat("  where TBLCDSLCOURIERDOC.nfirmnumber=TBLCDSLCLMAST.nfirmnumber(+) ");
			// Ctypeid is padded with spaces to 16 characters to match client ids. It is padded to
			// 10 characters below to match branch and family codes.
			strQry.AppendFormat("  and rpad(TBLCDSLCOURIERDOC.Ctypeid,16,' ')=TBLCDSLCLMAST.cclientboid(+) ");

			strQry.AppendFormat("  and TBLCDSLCOURIERDOC.nfirmnumber=TBLCDSLBRMAST.nfirmnumber(+) ");
			strQry.AppendFormat("  and rpad(TBLCDSLCOURIERDOC.Ctypeid,10,' ')=TBLCDSLBRMAST.cbranchcode(+) ");
			
			strQry.AppendFormat("  and TBLCDSLCOURIERDOC.nfirmnumber=TBLCDSLFAMILY.nfirmnumber(+) ");
			strQry.AppendFormat("  and rpad(TBLCDSLCOURIERDOC.Ctypeid,10,' ')=TBLCDSLFAMILY.cfamilycode(+) ");
			
			// The (+) outer joins keep documents that have no matching client, branch, family, POD
			// status or courier. The document-code join is inner, so rows whose document code has
			// no match are dropped.
			strQry.AppendFormat("  and TBLCDSLCOURIERDOC.NPODSTATUS=TBLCDSLPODSTATUS.NPODSTATUS(+) ");
			
			strQry.AppendFormat("  and TBLCDSLCOURIERDOC.NDOCUMENTCODE=tblcdsldocument.NDOCUMENTCODE ");
			strQry.AppendFormat("  and TBLCDSLCOURIERDOC.CCOURIERCODE=TBLCDSLCOURIER.CCOURIERCODE(+) ");
			
			// The lot number is written into the query as a number.
			strQry.AppendFormat("  and TBLCDSLCOURIERDOC.NLOTNO={0}",vLotNo);
			// The lot-lookup command, if one was created, is released before the detail command
			// replaces it.
			if(cmdParam!=null)
			{
				cmdParam.Dispose();
				cmdParam=null;
			}
			 
			ds = new DataSet();
			cmdParam= currentDatabase.GetSqlStringCommand(strQry.ToString());

			ds= currentDatabase.ExecuteDataSet(cmdParam);
		}
		catch(Exception ex)
		{
			DALException.SendException(ex);
		}
		finally
		{
			if(cmdParam!=null)cmdParam.Dispose();
		}
		
		// Returns the first table of whichever query ran last.
		return ds.Tables[0];
	}	

	}
}
