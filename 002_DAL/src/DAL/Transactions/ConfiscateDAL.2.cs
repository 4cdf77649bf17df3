/*
 * Loads and saves pledge confiscation data through procedures in the pk_pledge package.
 * GetConfiscateDetails and GetConfiscateEditDetails only fill the caller's BorrowReader from
 * cursors and return nothing themselves. SaveConfiscateDetails submits a file name with an action
 * code and returns the procedure's message. Each method builds, runs and disposes its own command
 * on the base class's currentDatabase.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Transactions;


namespace DAL.Transactions
{
	public sealed class ConfiscateDAL:DALBase
	{
		
		public ConfiscateDAL(UserSC vCurrUserObj):base(vCurrUserObj)
		{}
		
		
		/// <summary>
		/// This function will list the Transaction details.
		/// </summary>
		public void GetConfiscateDetails(ConfiscateParam vConfiscateParam,BorrowReader vBorrowReader)
		
		{
					
			
			DbCommand cmdParam= null;
			try
			
			{
				// Firm number, option, pledge sequence number and client id select the data. The
				// firm number is sent as Int64 here.
				cmdParam= currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spconfiscatewpf");
				currentDatabase.AddInParameter(cmdParam,"infirmnumber",DbType.Int64,vConfiscateParam.NFirmNumber);
				currentDatabase.AddInParameter(cmdParam,"icoption",DbType.String,vConfiscateParam.ICoption);
				currentDatabase.AddInParameter(cmdParam,"inpledgesequenceno",DbType.Int64,vConfiscateParam.NSequenceNo);
				currentDatabase.AddInParameter(cmdParam,"icclientboid",DbType.String,vConfiscateParam.CClientBoid);
				// Four cursors come back: pledge details, pledge types, pledge subtypes and the
				// confiscate data. All rows reach the caller through vBorrowReader.
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cpledgedetails");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"CpledgeType");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"CpledgesubType");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"addconfiscate");
				
				DALDatabase.ExecuteReader(currentDatabase,cmdParam,vBorrowReader,true);
			}
			catch(Exception Ex)
			{
				
				DALException.SendException(Ex);
			}
			finally
			{
				if(cmdParam!=null)cmdParam.Dispose();
			}
		}
		/// <summary>
		/// Reads only NFirmNumber from vConfiscateParam; its other fields have no effect on this
		/// query.
		/// </summary>
		public void GetConfiscateEditDetails(ConfiscateParam vConfiscateParam,BorrowReader vBorrowReader)
		
		{
					
			
			DbCommand cmdParam= null;
			try
			
			{
				cmdParam= currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spconfiscateeditsl");
				currentDatabase.AddInParameter(cmdParam,"infirmnumber",DbType.Int64,vConfiscateParam.NFirmNumber);
				// Three cursors come back: confiscate details, pledge codes and pledge subcodes.
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cur_out_confiscate_details");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cur_out_pledgecode");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cur_out_pledgesubcode");
				
				
				DALDatabase.ExecuteReader(currentDatabase,cmdParam,vBorrowReader,true);
			}
			catch(Exception Ex)
			{
				
				DALException.SendException(Ex);
			}
			finally
			{
				if(cmdParam!=null)cmdParam.Dispose();
			}
		}
		
		
		/// <summary>
		/// Returns the procedure's message, or an empty string if no message is read.
		/// </summary>
		public string SaveConfiscateDetails(ConfiscateParam vConfiscateParam,string vUact)
		{
			
			DbCommand cmdParam= null;
			string mResult = string.Empty;
			
			try
			{
				cmdParam= currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spconfiscatedetailswpf");
				// Paired with the GetResult call after ExecuteNonQuery, which supplies mResult.
				DALDatabase.SetResult(currentDatabase,cmdParam);

				currentDatabase.AddInParameter(cmdParam,"icuact",DbType.String,vUact);

                currentDatabase.AddInParameter(cmdParam, "Icfilename", DbType.String, vConfiscateParam.CFilename);
                // The directory is passed as a single space, not an empty string; only the file
                // name comes from the caller.
                currentDatabase.AddInParameter(cmdParam, "icfiledir", DbType.String, " ");
				currentDatabase.ExecuteNonQuery(cmdParam);
				// Execute the command and get the result from the database.
				mResult=DALDatabase.GetResult(currentDatabase,cmdParam);

			}

			catch(Exception Ex)
			{
				// Database specific exception will be wrapped in DataLibException and thrown.
				DALException.SendException(Ex);
			}
			finally
			{
				// Disposes the command before mResult is returned.
				if(cmdParam!=null)cmdParam.Dispose();
			}

			// Return the result.
			return mResult;
		}
		
	
		}
	}
