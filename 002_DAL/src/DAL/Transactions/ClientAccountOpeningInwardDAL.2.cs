/*
 * Reads and writes inward client account-opening records through two stored procedures in the
 * pk_executequerytransactions package. GetInwardClientDetails sends the firm number, internal
 * reference number and financial year. It streams five cursors to the caller's BorrowReader and
 * copies six scalar output values onto the returned object. SaveInwardClientDetails flattens the
 * object and its InwardBankDetailsSCData into one parameter list, with the vIUAct code switching
 * the voucher and client-id values, then runs it as a non-query and returns the procedure's
 * message. Both methods build a new command per call on the base class's currentDatabase, hand
 * failures to DALException.SendException and dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;

namespace DAL.Transactions
{
	public sealed class ClientAccountOpeningInwardDAL: DALBase
	{
		/// <summary>
		/// Passes the current user to DALBase, which supplies the currentDatabase used by both
		/// methods.
		/// </summary>
		public ClientAccountOpeningInwardDAL(UserSC vCurrUserObj):base(vCurrUserObj)
		{}
		
		/// <summary>
		/// This function will get the Client Data.
		/// </summary>
		/// <param name="vInwardTransactionProcessingSC">InwardTransactionProcessingSC object having the data which is used to get the Client.</param>
		/// <param name="vOutInwardTransactionProcessingSC">InwardTransactionProcessingSC object as a out parameter.</param>
		/// <param name="mResult">contains the outcome of the operation (Ok/Error Message)</param>
		public void GetInwardClientDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC,out InwardTransactionProcessingSC vOutInwardTransactionProcessingSC,out String mResult, BorrowReader vBorrowReader)
		{
			// The out object starts as the input object, so every field not overwritten below
			// keeps the value the caller supplied.
			vOutInwardTransactionProcessingSC=vInwardTransactionProcessingSC;
			mResult=string.Empty;
			// Declared outside the try so the finally block can dispose it even when building the
			// command fails.
			DbCommand cmdParam= null;
			try
			{

				cmdParam= currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getclientinwarddetails");

				// Set up before the other parameters and paired with the GetResult call after
				// execution, which yields the message returned in mResult.
				DALDatabase.SetResult(currentDatabase,cmdParam);

				// Six string outputs, each sized 5000, carry the client's id, name, dividend bank
				// code and account, cheque number and cash/bank account code back to the caller.
				currentDatabase.AddOutParameter(cmdParam,"occlientboid",DbType.String,5000);
				currentDatabase.AddOutParameter(cmdParam,"occlientname",DbType.String,5000);
				currentDatabase.AddOutParameter(cmdParam,"oCDIVIDENDBANKCODE",DbType.String,5000);
				currentDatabase.AddOutParameter(cmdParam,"oCDIVIDENDBANKACNO",DbType.String,5000);
				currentDatabase.AddOutParameter(cmdParam,"ochequeno",DbType.String,5000);
				currentDatabase.AddOutParameter(cmdParam,"ocbacccode",DbType.String,5000);
				currentDatabase.AddInParameter(cmdParam,"infirmnumber",DbType.Int32,vInwardTransactionProcessingSC.NFIRMNUMBER);
				currentDatabase.AddInParameter(cmdParam,"icdpinternalreferenceno",DbType.String,vInwardTransactionProcessingSC.CDPINTERNALREFERENCENO);
				currentDatabase.AddInParameter(cmdParam,"icfinancialyear",DbType.String,vInwardTransactionProcessingSC.CFinancialyear);
				// The five cursor outputs are declared after the scalar parameters. Their rows are
				// not copied onto the object; they reach the caller only through vBorrowReader.
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cur_out_feesdetails");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cur_out_title");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cur_out_telindicater");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cur_out_detailsdata");
				DALDatabase.AddCursor(currentDatabase,cmdParam,"cur_out_paymentdata");
				
				// Output parameter values are read only after this call returns. Reading them
				// before execution would give no procedure values.
				DALDatabase.ExecuteReader(currentDatabase,cmdParam,vBorrowReader,true);
				// Execute the command and get the result from the database.
				mResult=DALDatabase.GetResult(currentDatabase,cmdParam);
				// Convert.ToString turns both null and DBNull into an empty string, so a missing
				// output becomes "" rather than null.
				vOutInwardTransactionProcessingSC.CCLIENTBOID=Convert.ToString(currentDatabase.GetParameterValue(cmdParam,"occlientboid"));
				vOutInwardTransactionProcessingSC.CCLIENTNAME=Convert.ToString(currentDatabase.GetParameterValue(cmdParam,"occlientname"));
				vOutInwardTransactionProcessingSC.CASHPAYBANKCODE=Convert.ToString(currentDatabase.GetParameterValue(cmdParam,"oCDIVIDENDBANKCODE"));
				vOutInwardTransactionProcessingSC.CASHPAYBANKACCOUNT=Convert.ToString(currentDatabase.GetParameterValue(cmdParam,"oCDIVIDENDBANKACNO"));
				vOutInwardTransactionProcessingSC.CASHPAYCHEQUE=Convert.ToString(currentDatabase.GetParameterValue(cmdParam,"ochequeno"));
				// Only this value is trimmed. Because Convert.ToString never returns null, the
				// Trim call cannot fail on a missing value.
				vOutInwardTransactionProcessingSC.CASHBANKDESC=Convert.ToString(currentDatabase.GetParameterValue(cmdParam,"ocbacccode")).Trim();
			}
			catch(Exception Ex)
			{
				// Database specific exception will be wrapped in DataLibException and thrown.
  				DALException.SendException(Ex);
			}
			finally
			{
				// Runs on success and after SendException alike, so the command is released
				// whichever path is taken.
				if(cmdParam!=null)cmdParam.Dispose();
			}
		}
	
		/// <summary>
		/// Saves an inward client and its bank and fee details in one procedure call and returns
		/// the procedure's message, or an empty string if no message is read. vIUAct is compared
		/// with "I" to choose the insert-style values below.
		/// </summary>
		public string SaveInwardClientDetails(InwardTransactionProcessingSC vInwardTransactionProcessingSC,string vIUAct)
		{		
			string result=string.Empty;
			DbCommand cmdParam= null;
			
			try
			{				
				// This command is built and disposed per call, like the one in
				// GetInwardClientDetails; nothing is shared between the two methods except
				// currentDatabase.
				cmdParam= currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_inwardclient");
				DALDatabase.SetResult(currentDatabase,cmdParam);

				currentDatabase.AddInParameter(cmdParam,"infirmnumber",DbType.Int32,vInwardTransactionProcessingSC.NFIRMNUMBER);
				currentDatabase.AddInParameter(cmdParam,"iuact",DbType.String,vIUAct);
				// For vIUAct "I" the old journal and cash/bank voucher numbers are sent as "0".
				// For any other code the previous vouchers from InwardBankDetailsSCData are sent.
				// InwardBankDetailsSCData is still read further down for every code, so it must be
				// set even for "I".
				currentDatabase.AddInParameter(cmdParam,"icoldjvvouchernumber",DbType.String,vIUAct == "I" ? "0":vInwardTransactionProcessingSC.InwardBankDetailsSCData.COLDJOURNALVOUCHER);
				currentDatabase.AddInParameter(cmdParam,"icoldcbvouchernumber",DbType.String,vIUAct == "I" ? "0":vInwardTransactionProcessingSC.InwardBankDetailsSCData.COLDCASHBANKVOUCHER);
				currentDatabase.AddInParameter(cmdParam,"icmaker",DbType.String,vInwardTransactionProcessingSC.CMAKER);
				currentDatabase.AddInParameter(cmdParam,"icfinancialyear",DbType.String,vInwardTransactionProcessingSC.CFinancialyear);									
				// The receipt date goes as text in day/month/year order with a four-digit year. In
				// a .NET custom format, "/" is replaced by the current culture's date separator.
				currentDatabase.AddInParameter(cmdParam,"idreceiptdate",DbType.String,vInwardTransactionProcessingSC.DRECEIPTDATE.ToString("dd/MM/yyyy"));		
				currentDatabase.AddInParameter(cmdParam,"icdpinternalreferenceno",DbType.String,vInwardTransactionProcessingSC.CDPINTERNALREFERENCENO);
				currentDatabase.AddInParameter(cmdParam,"ictitle",DbType.String,vInwardTransactionProcessingSC.CTITLE);
				currentDatabase.AddInParameter(cmdParam,"icclientfirstname",DbType.String,vInwardTransactionProcessingSC.CCLIENTFIRSTNAME);
				currentDatabase.AddInParameter(cmdParam,"icclientmiddlename",DbType.String,vInwardTransactionProcessingSC.CCLIENTMIDDLENAME);
				currentDatabase.AddInParameter(cmdParam,"icclientlastname",DbType.String,vInwardTransactionProcessingSC.CCLIENTLASTNAME);
				currentDatabase.AddInParameter(cmdParam,"icaddressline1",DbType.String,vInwardTransactionProcessingSC.CADDRESSLINE1);
				currentDatabase.AddInParameter(cmdParam,"icaddressline2",DbType.String,vInwardTransactionProcessingSC.CADDRESSLINE2);
				currentDatabase.AddInParameter(cmdParam,"icaddressline3",DbType.String,vInwardTransactionProcessingSC.CADDRESSLINE3);
				currentDatabase.AddInParameter(cmdParam,"iccity",DbType.String,vInwardTransactionProcessingSC.CCITY);
				currentDatabase.AddInParameter(cmdParam,"icstate",DbType.String,vInwardTransactionProcessingSC.CSTATE);
				currentDatabase.AddInParameter(cmdParam,"iccountry",DbType.String,vInwardTransactionProcessingSC.CCOUNTRY);
				currentDatabase.AddInParameter(cmdParam,"icpincode",DbType.String,vInwardTransactionProcessingSC.CPINCODE);
				currentDatabase.AddInParameter(cmdParam,"ictelindicator",DbType.String,vInwardTransactionProcessingSC.CTELINDICATOR);
				currentDatabase.AddInParameter(cmdParam,"ictelephoneno",DbType.String,vInwardTransactionProcessingSC.CTELEPHONENO);
				currentDatabase.AddInParameter(cmdParam,"icfaxno",DbType.String,vInwardTransactionProcessingSC.CFAXNO);
				currentDatabase.AddInParameter(cmdParam,"icemailaddress",DbType.String,vInwardTransactionProcessingSC.CEMAILADDRESS);
				// Amount and the four service tax values are sent as Int64.
				currentDatabase.AddInParameter(cmdParam,"inopamt",DbType.Int64,vInwardTransactionProcessingSC.InwardBankDetailsSCData.NOPAMT);
				currentDatabase.AddInParameter(cmdParam,"inservicetaxi",DbType.Int64,vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXI);
				currentDatabase.AddInParameter(cmdParam,"inservicetaxii",DbType.Int64,vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXII);
				currentDatabase.AddInParameter(cmdParam,"inservicetaxiii",DbType.Int64,vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXIII);
				currentDatabase.AddInParameter(cmdParam,"inservicetaxiv",DbType.Int64,vInwardTransactionProcessingSC.InwardBankDetailsSCData.NSERVICETAXIV);
				currentDatabase.AddInParameter(cmdParam,"icjvserise",DbType.String,vInwardTransactionProcessingSC.InwardBankDetailsSCData.CJVSERIES);
				// The journal voucher number is converted to text before sending, while the
				// cash/bank voucher is already a string.
				currentDatabase.AddInParameter(cmdParam,"icjvvoucher",DbType.String,Convert.ToString(vInwardTransactionProcessingSC.InwardBankDetailsSCData.NJVVOUCHERNO));
				currentDatabase.AddInParameter(cmdParam,"iccbserise",DbType.String,vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBSERIES);
				currentDatabase.AddInParameter(cmdParam,"iccbvoucher",DbType.String,vInwardTransactionProcessingSC.InwardBankDetailsSCData.CCASHBANKVOUCHER);
				currentDatabase.AddInParameter(cmdParam,"iccbcode",DbType.String,vInwardTransactionProcessingSC.InwardBankDetailsSCData.CCASHBANKNAME);
				currentDatabase.AddInParameter(cmdParam,"icbankcode",DbType.String,vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBANKCODE);
				currentDatabase.AddInParameter(cmdParam,"icbankaccount",DbType.String,vInwardTransactionProcessingSC.InwardBankDetailsSCData.CBANKACCOUNTNUMBER);
				currentDatabase.AddInParameter(cmdParam,"icchequeno",DbType.String,vInwardTransactionProcessingSC.InwardBankDetailsSCData.CRECEIPTCHEQUENO);
				currentDatabase.AddInParameter(cmdParam,"icnarration",DbType.String,vInwardTransactionProcessingSC.InwardBankDetailsSCData.CNARRATION);
				currentDatabase.AddInParameter(cmdParam,"icchecker",DbType.String,vInwardTransactionProcessingSC.CMAKER);
				currentDatabase.AddInParameter(cmdParam,"icfeesmaincode",DbType.String,vInwardTransactionProcessingSC.CFEESECODE);
				currentDatabase.AddInParameter(cmdParam,"infeescode",DbType.Int64,vInwardTransactionProcessingSC.InwardBankDetailsSCData.NFEESCODE);
				// Serial number is always sent as 0 from this method.
				currentDatabase.AddInParameter(cmdParam,"inserialno",DbType.Int64,0);
				// For "I" the internal reference number is sent as the client id. For any other
				// code the stored CCLIENTBOID is sent.
				currentDatabase.AddInParameter(cmdParam,"icclientboid",DbType.String,vIUAct == "I" ? vInwardTransactionProcessingSC.CDPINTERNALREFERENCENO : vInwardTransactionProcessingSC.CCLIENTBOID);
				
				// Runs after every parameter has been added and before execution, so any parameter
				// added after this line would not be seen by it.
				Analyser.AnalyseParameter(cmdParam,false);
				
				// The procedure returns no rows; its outcome comes back only through the result
				// read on the next line.
				currentDatabase.ExecuteNonQuery(cmdParam);
				// Execute the command and get the result from the database.
				result=DALDatabase.GetResult(currentDatabase,cmdParam);

				}

			catch(Exception Ex)
			{
				// Database specific exception will be wrapped in DataLibException and thrown.
				DALException.SendException(Ex);
			}
			finally
			{
				// Disposes the command before the method returns result.
				if(cmdParam!=null)cmdParam.Dispose();
			}
		
			// Return the result.
			return result;
		}
	}
}
