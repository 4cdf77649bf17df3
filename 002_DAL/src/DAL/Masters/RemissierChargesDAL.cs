/*
 * Handles remissier fee schemes: it loads one scheme with its details, saves a scheme, and exports
 * schemes to an Excel file, all through stored procedures on the inherited currentDatabase. The
 * load streams three cursors to the caller's BorrowReader. The save returns the procedure's result
 * text. The export returns that result text together with the name of the generated file. Every
 * method hands failures to DALException.SendException and disposes its command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using CustomException;
using System.Collections.Generic;
using System.IO;
namespace DAL.Masters
{
    /// <summary>
    /// Data Access file to communicate with Oracle Database to perform Remissier Charges
    /// </summary>
   public sealed class RemissierChargesDAL : DALBase
    {
       public RemissierChargesDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
       { }
       /// <summary>
       /// Loads the scheme for one fees code within a firm. The reader meets the main table first,
       /// then the detail rows, then the sharing-on list.
       /// </summary>
       public void GetRemissierCharges(int vFirmnumber, string vIcremissierfeescode, DALBase.BorrowReader vBorrowReader)
       {
           DbCommand currentDbCommand = null;
           try
           {
               //Create Command for calling stored proc
               currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_remissierschemes");
               //Add all IN Parameters
               currentDatabase.AddInParameter(currentDbCommand, "infirmnumber", DbType.Int64, vFirmnumber);
               // The fees code is passed on as given, including null or empty values.
               currentDatabase.AddInParameter(currentDbCommand, "Icremifeescode", DbType.String, vIcremissierfeescode);
               //Add all DBCursors //Add Out Cursor - Does not open reader //ADD Results- Does not open reader
               //Add Out Params -Does not open reader
               DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_remischememain");//Main table
               DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_remischemedet");//Detail table
               DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_remisharingon");//Drop down list
               //Execute DataReader / donot dipose the reader
               DALDatabase.ExecuteReader(currentDatabase, currentDbCommand, vBorrowReader, true);
           }
           catch (Exception ex)
           {
               //Send Exception
               DALException.SendException(ex);
           }
           finally
           {
               //Dispose current connection / it should know which one to close
               if (currentDbCommand != null)
                   currentDbCommand.Dispose();
           }
       }
        /// <summary>
        /// Save RemissierCharges
        /// </summary>
        /// <param name="vRemiClosingParam">object of parameter</param>
        /// <param name="vUact"></param>
        /// <returns></returns>
       public string SaveRemissierCharges(RemiClosingParam vRemiClosingParam, string vUact)
        {
            string strResult = string.Empty;
            DbCommand currentDbCommand = null;
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_remischeme"); //Set the name of the stored proc to execute
                // SetResult precedes the inputs, and GetResult after ExecuteNonQuery yields the
                // string this method returns.
                DALDatabase.SetResult(currentDatabase, currentDbCommand); //It works based on the convention query/Url
                //Add all IN Parameters
                currentDatabase.AddInParameter(currentDbCommand, "Infirmnumber", DbType.String, vRemiClosingParam.NfirmNumber);
                currentDatabase.AddInParameter(currentDbCommand, "Icuact", DbType.String, vUact);

                currentDatabase.AddInParameter(currentDbCommand, "Icremifeescode", DbType.String, vRemiClosingParam.CREMIFEESCODE);
                currentDatabase.AddInParameter(currentDbCommand, "Icremissierdescription", DbType.String, vRemiClosingParam.CREMIFEESDESCRIPTION);
                // The sharing percent and sharing-on-net values are bound as Double, while the
                // rupee-or-percent choice in CRP travels as a string.
                currentDatabase.AddInParameter(currentDbCommand, "Insharingpercent", DbType.Double, vRemiClosingParam.NSHARINGPERCENT);
                currentDatabase.AddInParameter(currentDbCommand, "Insharingonnet", DbType.Double, vRemiClosingParam.NSHARINGONNET);
                currentDatabase.AddInParameter(currentDbCommand, "Icindivudalbreakup", DbType.String, vRemiClosingParam.CINDIVIDUALBREAKUP);
                currentDatabase.AddInParameter(currentDbCommand, "Icrupeepercent", DbType.String, vRemiClosingParam.CRP);
                // The import file directory and name come from the param object and are sent as
                // given.
                currentDatabase.AddInParameter(currentDbCommand, "Icfiledirectory", DbType.String, vRemiClosingParam.Icfiledirectory);
                currentDatabase.AddInParameter(currentDbCommand, "icimportfilename", DbType.String, vRemiClosingParam.FileName);

                //Execute stored proc
                currentDatabase.ExecuteNonQuery(currentDbCommand);
                //Get Output from current Command.
                strResult = DALDatabase.GetResult(currentDatabase, currentDbCommand);
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
            // The result is the procedure's text, or the empty string when GetResult was not
            // reached.
            return strResult;
        }
        /// <summary>
        /// Export to Excel
        /// </summary>
        /// <param name="vCOPTION"></param>
        /// <param name="vNFIRMNUMBER"></param>
        /// <returns></returns>
       public  List<string> ExportToExcelForRemissierChgSetup(string vCOPTION, int vNFIRMNUMBER)
         {
             // The returned list holds two entries in fixed order: index 0 is the procedure's
             // result text and index 1 is the Excel file name from oexcelfile. The list stays
             // empty if the call fails before the first Add.
             List<string> File = new List<string>();
             DbCommand currentDbCommand = null;
             try
             {
                 currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_remischeme");
                 DALDatabase.SetResult(currentDatabase, currentDbCommand);
                 // The output parameter is sized for 100 characters, which bounds the length of
                 // the returned file name.
                 currentDatabase.AddOutParameter(currentDbCommand, "oexcelfile", DbType.String, 100);
                 currentDatabase.AddInParameter(currentDbCommand, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                 currentDatabase.AddInParameter(currentDbCommand, "icoption", DbType.String, vCOPTION);
                 // The directory is sent as a single space, not as empty text.
                 currentDatabase.AddInParameter(currentDbCommand, "icfiledirectory", DbType.String, " ");
                 currentDatabase.ExecuteNonQuery(currentDbCommand);
                 // GetResult is read before GetValue, and this fixes the index order that callers
                 // of the list depend on.
                 File.Add(DALDatabase.GetResult(currentDatabase, currentDbCommand));
                 File.Add(DALDatabase.GetValue(currentDatabase, currentDbCommand, "oexcelfile"));
             }
             catch (Exception ex)
             {
                 //Send Exception
                 DALException.SendException(ex);
             }
             finally
             {
                 if (currentDbCommand != null)
                     currentDbCommand.Dispose();
             }
             // The list is returned whether or not the procedure succeeded, so callers should
             // check its count before they read index 1.
             return File;
         }
    }
}
