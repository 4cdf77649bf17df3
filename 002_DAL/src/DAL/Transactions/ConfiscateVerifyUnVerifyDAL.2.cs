/*
 * Lists confiscations awaiting verification or unverification and records the checker's decision.
 * The read method picks spverifyconfiscate or spunverifyconfiscate from the request's WindowType
 * and streams one cursor for a firm and date to the caller's BorrowReader. The save method first
 * checks the login's role for the matching menu when WindowType is "V" or "U". It then calls
 * SP_instverify with the file type, checker and file name and returns that procedure's message.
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
	public sealed class ConfiscateVerifyUnVerifyDAL:DALBase
	{
		
		
		
		public ConfiscateVerifyUnVerifyDAL(UserSC vCurrUserObj):base(vCurrUserObj)
		{}
		
		
		/// <summary>
		/// This function will list the Transaction details.
		/// </summary>
		public void GetConfiscateVerifyUnverifyDetails(ConfiscateVerifyUnverifySC vConfiscateVerifyUnverifySC,BorrowReader vBorrowReader)
		
		{		
			
			DbCommand cmdParam= null;
			try
			
			{
				// Only TransactionsConfiscateVerify selects the verify procedure; every other
				// window type runs the unverify procedure.
				if (vConfiscateVerifyUnverifySC.WindowType == BelmeRa.Model.WindowType.TransactionsConfiscateVerify)
                    cmdParam = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spverifyconfiscate");
				else
                    cmdParam = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spunverifyconfiscate");

				currentDatabase.AddInParameter(cmdParam,"infirmnumber",DbType.Int32,vConfiscateVerifyUnverifySC.NFIRMNUMBER);
				// The date is sent as day/month/year text, and one cursor of pledge details is
				// returned through vBorrowReader.
				currentDatabase.AddInParameter(cmdParam,"idate",DbType.String,vConfiscateVerifyUnverifySC.TransactionDate.ToString("dd/MM/yyyy"));
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cpledgedetails");
				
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
		
		
		public string SaveConfiscateVerifyUnVerifyDetails(ConfiscateVerifyUnverifyParam vConfiscateVerifyUnverifyParam,string vUact)
		{
			
			
			DbCommand cmdParam= null;
			string mResult = string.Empty;
			
			try
			{				
				// "V" checks the verify role and "U" checks the unverify role. Any other
				// WindowType skips the role check and goes straight to the procedure call.
				if(vConfiscateVerifyUnverifyParam.WindowType=="V")
				{
					ValidateConnection Vt = new ValidateConnection();
					Vt.OraConnection = currentDatabase;
					// The role check runs on the same connection for the current login name. Any
					// reply other than exactly "OK" is passed to DALException.SendMessage.
					string strMenuStatus = Vt.checkRoles("CDSLCONFISCATEVERIFY",CurrUserObj.LoginName, 0);
					if(strMenuStatus != "OK")
					{
						DALException.SendMessage(strMenuStatus);

					}
				}
				else if(vConfiscateVerifyUnverifyParam.WindowType=="U")
				{
					ValidateConnection Vt = new ValidateConnection();
					Vt.OraConnection = currentDatabase;
					string strMenuStatus = Vt.checkRoles("CDSLCONFISCATEUNVERIFY",CurrUserObj.LoginName, 0);
					if(strMenuStatus != "OK")
					{
						DALException.SendMessage(strMenuStatus);

					}
				}
				// The same procedure serves both verify and unverify; the choice reaches it
				// through Icoption below.
				cmdParam= currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
				DALDatabase.SetResult(currentDatabase,cmdParam);

				currentDatabase.AddInParameter(cmdParam,"infirmnumber,",DbType.Int32,vConfiscateVerifyUnverifyParam.FirmNumber);


				currentDatabase.AddInParameter(cmdParam,"Icuact,",DbType.String,vUact);

				currentDatabase.AddInParameter(cmdParam,"Infiletype,",DbType.Int32,vConfiscateVerifyUnverifyParam.FileType);
				// Icoption carries the same WindowType used for the role check, so "V" or "U"
				// reaches the procedure.
				currentDatabase.AddInParameter(cmdParam,"Icoption",DbType.String,vConfiscateVerifyUnverifyParam.WindowType);
				
				currentDatabase.AddInParameter(cmdParam,"Icchecker",DbType.String,vConfiscateVerifyUnverifyParam.Checker);
				// The recheck and dormant checker values are always single spaces from this
				// method.
				currentDatabase.AddInParameter(cmdParam,"Icrechecker",DbType.String,  " ");
				currentDatabase.AddInParameter(cmdParam,"Icdormantchecker",DbType.String, " ");

				currentDatabase.AddInParameter(cmdParam,"Icfilename",DbType.String,vConfiscateVerifyUnverifyParam.FileName);
				// The file directory is likewise sent as a single space; only the file name comes
				// from the caller.
				currentDatabase.AddInParameter(cmdParam,"Icfiledirectory",DbType.String, " ");

				
			
			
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
