/*
 * Turns the rows of a forward-only data reader into display lists of nil holdings, fresh holdings
 * and credit transactions, building one object per row from values that ReaderHelper reads by
 * column name. It also appends one dated line per call to a message log, with one log file per
 * file code per day. Each mapper reads its reader to the end, so one reader can feed only one of
 * them.
 */
#region Namespace...

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Model.Import;
using Model;
using Model.Master;
using System.IO;
using Model.General;
using System.Data.SqlClient;

#endregion

namespace BLL.File
{
    #region Class...

    /// <summary>
    /// Contains operations related to Imports.
    /// </summary>
    public sealed partial class ImportBLL
    {
       private static List<Model.Import.DisplayNillHoldingsSC> FillDisplayNillHolding(DbDataReader vDbDataReader)
        {
            // An empty result returns null, not an empty list, so callers must check for null
            // before using the list.
            if (!vDbDataReader.HasRows)
                return null;
            List<Model.Import.DisplayNillHoldingsSC> vDisplayNillHoldingsSC = null;
            // Cast walks the reader itself row by row, and ToList forces that whole pass here.
            // Afterwards the reader is past its last row and cannot be read again.
            vDisplayNillHoldingsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Import.DisplayNillHoldingsSC()
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY")
            }).ToList();

            return vDisplayNillHoldingsSC;
        }
       private static List<Model.Import.DisplayFreshHoldingsSC> FillDisplayFreshHolding(DbDataReader vDbDataReader)
       {
           // As with nil holdings, a reader with no rows gives null.
           if (!vDbDataReader.HasRows)
               return null;
           List<Model.Import.DisplayFreshHoldingsSC> vDisplayFreshHoldingsSC = null;
           // This makes the same single forward pass as the nil-holding mapper, and also carries
           // the firm number and the holding type description.
           vDisplayFreshHoldingsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Import.DisplayFreshHoldingsSC()
           {
               NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
               CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
               CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
               NHOLDINGQTY = ReaderHelper.GetDouble(dr, "NHOLDINGQTY"),
               CHOLDINGTYPEDESCRIPTION = ReaderHelper.GetString(dr, "CHOLDINGTYPEDESCRIPTION")
           }).ToList();

           return vDisplayFreshHoldingsSC;
       }

       private static List<Model.Import.DisplayCreadittransactionSC> FillDisplayCreadittransaction(DbDataReader vDbDataReader)
       {
           // An empty result gives null, the same as the other mappers.
           if (!vDbDataReader.HasRows)
               return null;
           List<Model.Import.DisplayCreadittransactionSC> vDisplayCreadittransactionsSC = null;
           // The CLDCLIENTCODE column fills the CLDCLIENTCODD property.
           vDisplayCreadittransactionsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Import.DisplayCreadittransactionSC()
           {
               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
               CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
               CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
               NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
               CCOUNTERBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
               CLDCLIENTCODD = ReaderHelper.GetString(dr, "CLDCLIENTCODE")
           }).ToList();

           return vDisplayCreadittransactionsSC;
       }

        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            StreamWriter lStreamWriter;
            string lcLogMessage;
            string lcLogFileName;
            // The exchange text goes straight before "Date :" with no separator. Date and time are
            // turned into the current culture's string form and parsed back before they are
            // formatted.
            lcLogMessage = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("HH:mm:ss") + " Message : " + lcMessage;
            // For file code X, the name is MessageLogX followed by the day, month and four-digit
            // year. The file sits under log\Err in the application base folder, and that folder
            // must already exist.
            lcLogFileName = AppDomain.CurrentDomain.BaseDirectory + @"\log\Err\MessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // Append creates the file when it is absent and writes at its end. ReadWrite sharing
            // lets other readers and writers keep the file open at the same time.
            FileStream lFileStream = new FileStream(lcLogFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            lStreamWriter = new StreamWriter(lFileStream);
            // Disposing the writer also closes the file stream under it.
            using (lStreamWriter)
            {
                lStreamWriter.WriteLine(lcLogMessage);
                lStreamWriter.Close();
            }
        }
    }

    #endregion
}
