/*
 * Loads and saves the data behind deleting holders from a client BO account.
 * GetDataForBOHolderDeletion streams the account's holder details to a borrowed reader.
 * SaveDataForBOHolderDeletion sends a deletion flag, reason code and death date for each of the
 * fh, sh and th groups, and returns the procedure's result text. Both methods bind the firm number
 * as Int64 and dispose their command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using TelraVio;

namespace DAL.Masters
{
   public sealed class BOHolderDeletionDAL : DALBase
    {
       public BOHolderDeletionDAL(UserSC vCurrUserObj)
           : base(vCurrUserObj) { }

       public void GetDataForBOHolderDeletion(int vFirmNumber, string vClientBOID, DALBase.BorrowReader vBorrowReader)
       {
           DbCommand currentCommand = null;

           try
           {
               currentCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmasterdelete.sp_getclientdetails");
               this.currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int64, vFirmNumber);
               this.currentDatabase.AddInParameter(currentCommand, "icclientboid", DbType.String, vClientBOID);
               this.currentDatabase.AddCursor(currentCommand, "cur_out_holderdetails");
               this.currentDatabase.ExecuteReader(currentCommand, vBorrowReader);
           }
           catch (Exception vException)
           {
               DALException.SendException(vException);
           }
           finally
           {
               if (currentCommand != null)
                   currentCommand.Dispose();
           }
       }

       /// <summary>
       /// Reason codes arrive as strings and are converted with Convert.ToInt64. A null code
       /// becomes 0, while non-numeric text throws FormatException, which the catch passes to
       /// SendException.
       /// </summary>
       public string SaveDataForBOHolderDeletion(BOHolderDelParamSC vParam)
       {
           DbCommand currentCommand = null;
           string lresult = string.Empty;

           try
           {
               currentCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmasterdelete.sp_saveclientdetails");
               currentDatabase.SetResult(currentCommand);

               currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int64, vParam.NFIRMNUMBER);
               currentDatabase.AddInParameter(currentCommand, "icclientboid", DbType.String, vParam.CCLIENTBOID);

               currentDatabase.AddInParameter(currentCommand, "infhdeletionflag", DbType.Int64, vParam.NFHDELETIONFLAG);
               currentDatabase.AddInParameter(currentCommand, "infhreasoncode", DbType.Int64, Convert.ToInt64(vParam.CFHREASONCODE));
               // The fh death date is always formatted by DALDatabase.GetDate. Only the sh and th
               // dates get the unset-value test below.
               currentDatabase.AddInParameter(currentCommand, "idfhdateofdeath", DbType.String, DALDatabase.GetDate(vParam.DTFHDEATHDATE));

               currentDatabase.AddInParameter(currentCommand, "inshdeletionflag", DbType.Int64, vParam.NSHDELETIONFLAG);
               currentDatabase.AddInParameter(currentCommand, "inshreasoncode", DbType.Int64, Convert.ToInt64(vParam.CSHREASONCODE));
               // A DateTime equal to 01/01/0001, which is DateTime.MinValue and the default of a
               // never-assigned field, is sent as an empty string; any other date is formatted by
               // GetDate. For example, a record whose DTSHDEATHDATE was never assigned sends an
               // empty idshdateofdeath.
               currentDatabase.AddInParameter(currentCommand, "idshdateofdeath", DbType.String, ( vParam.DTSHDEATHDATE == Convert.ToDateTime("01/01/0001") ) ? "" : DALDatabase.GetDate(vParam.DTSHDEATHDATE));

               currentDatabase.AddInParameter(currentCommand, "inthdeletionflag", DbType.Int64, vParam.NTHDELETIONFLAG);
               currentDatabase.AddInParameter(currentCommand, "inthreasoncode", DbType.Int64, Convert.ToInt64(vParam.CTHREASONCODE));
               currentDatabase.AddInParameter(currentCommand, "idthdateofdeath", DbType.String, ( vParam.DTTHDEATHDATE == Convert.ToDateTime("01/01/0001") ) ? "" : DALDatabase.GetDate(vParam.DTTHDEATHDATE));

               // The sh and th names come from CCLIENTNAME2 and CCLIENTNAME3 respectively.
               currentDatabase.AddInParameter(currentCommand, "icshname", DbType.String, vParam.CCLIENTNAME2);
               currentDatabase.AddInParameter(currentCommand, "icthname", DbType.String, vParam.CCLIENTNAME3);

               // This runs through ExecuteReader with no reader callback, and only the result slot
               // is read afterwards. The method returns that text, or string.Empty if
               // SendException returns after a failure.
               currentDatabase.ExecuteReader(currentCommand);
               lresult = currentDatabase.GetResult(currentCommand);

           }
           catch (Exception vException)
           {
               DALException.SendException(vException);
           }
           finally
           {
               if (currentCommand != null)
                   currentCommand.Dispose();
           }
           return lresult;
       }
    }
}
