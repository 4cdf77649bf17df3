/*
 * Writes e-invoice acknowledgement details into Tblcdsleinvoice for the current user's firm as a
 * single Oracle transaction. UpdateEINvoiceDet builds an anonymous PL/SQL block that updates a
 * matching row or inserts one when none exists. It then array-binds one value per list item for
 * each parameter, so a single ExecuteNonQuery runs the block once for every item. The "PL" and
 * "Udyog" vendor types differ in how the client BO id is found. "PL" derives it from the client
 * code. "Udyog" looks it up from the bill summary within the user's financial year. Either all
 * items are committed or the whole batch is rolled back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Import;
using System.Data.Common;
using System.Data;
using Oracle.ManagedDataAccess.Client;
namespace DAL.File
{
    public class eInvoiceResponseDAL : DALBase
    {
        public eInvoiceResponseDAL(BelmeRa.Model.Authentication.UserSC user) : base(user)
        {

        }

        /// <summary>
        /// Returns a fixed success message, or an empty string when the batch failed and was rolled
        /// back.
        /// </summary>
        public string UpdateEINvoiceDet(List<modeInvoiceDetailsSC> vList, string vVendorType)
        {
            // Indexing element 0 happens before the try, so an empty list throws
            // ArgumentOutOfRangeException straight to the caller with no connection opened.
            string vcAckno = vList[0].CACKNOWLEDGEMENTNUMBER;
            string Result = string.Empty;
            string retVal = string.Empty;
            // The connection is opened and the transaction begun outside the try, so a failure
            // here propagates without the rollback in the catch.
            var objConnection = new OracleConnection(DALDatabase.getConnectionString(CurrUserObj)); objConnection.Open();
            var objtxn = objConnection.BeginTransaction();
            try
            {
                // CFINANCIALYEAR must have at least 9 characters: for "2023-2024", the start
                // becomes "01/04/2023" and the end "31/03/2024". A shorter value makes Substring
                // throw inside the try, which rolls back.
                var dtStartFinancialYear = "01/04/" + CurrUserObj.CFINANCIALYEAR.Substring(0, 4);
                var dtEndFinancialYear = "31/03/" + CurrUserObj.CFINANCIALYEAR.Substring(5, 4);
                var objCommand = objConnection.CreateCommand();
                objCommand.Transaction = (OracleTransaction)objtxn;
                objCommand.CommandText = string.Empty;
                if (vVendorType == "PL")
                {
                    // Update-then-insert on Sql%Notfound makes each item an upsert keyed on firm,
                    // client BO id and invoice number.
                    objCommand.CommandText += " Begin ";
                    // A null acknowledgement number is stored as a single space; otherwise it is
                    // trimmed.
                    objCommand.CommandText += " Update Tblcdsleinvoice set  cacknowledgementnumber= (case when  :i_cacknowledgementnumber is null then  ' ' else   trim(:i_cacknowledgementnumber)  end) ";
                    objCommand.CommandText += ", cacknowledgementdate= :i_cacknowledgementdate, cinvoicereferencenumber= :i_cinvoicereferencenumber,";
                    // The status is trimmed, padded and cut to exactly 50 characters, and a null
                    // status becomes one space.
                    objCommand.CommandText += " psignedinvoice= :i_psignedinvoice, psignedqrcode= :i_psignedqrcode,cstatus =(case when :i_cstatus is null then ' ' else substr(rpad(trim(:i_cstatus),50,' ' ),1,50) end ) ";
                    // The BO id is '12011300' followed by the client code left-padded to 10 and
                    // cut to its last 8 characters. For example, "12345" becomes "0000012345",
                    // then "00012345", giving "1201130000012345".
                    objCommand.CommandText += " where nfirmnumber=" + CurrUserObj.NFirmNumber.ToString() + "  and cclientboid ='12011300'||substr( lpad(:i_CCLIENTCODE,10,'0'),-8) and cinvoicenumber= :i_cinvoicenumber; ";
                    objCommand.CommandText += " If Sql%Notfound Then ";
                    objCommand.CommandText += " Insert Into Tblcdsleinvoice ";
                    objCommand.CommandText += " (Nfirmnumber, Cclientboid,   cinvoicenumber  ,   cacknowledgementnumber, ";
                    objCommand.CommandText += " cacknowledgementdate, cinvoicereferencenumber, psignedinvoice, psignedqrcode,  cstatus ) ";
                    objCommand.CommandText += " Values ( ";
                    objCommand.CommandText += CurrUserObj.NFirmNumber.ToString() + ", ";
                    objCommand.CommandText += "'12011300'|| substr( lpad(:i_CCLIENTCODE,10,'0'),-8), :i_cinvoicenumber, ";
                    objCommand.CommandText += " case when  :i_cacknowledgementnumber is null then ' ' else  trim(:i_cacknowledgementnumber)  end, :i_cacknowledgementdate, :i_cinvoicereferencenumber, :i_psignedinvoice, ";
                    objCommand.CommandText += " :i_psignedqrcode, case when :i_cstatus is null then ' ' else substr(rpad(trim(:i_cstatus),50,' ' ),1,50) end ); ";
                    objCommand.CommandText += " End If; ";
                    objCommand.CommandText += " End; ";
                    // Binding by name lets placeholders such as :i_cstatus appear several times in
                    // the block while being added only once.
                    objCommand.BindByName = true;
                    // ArrayBindCount makes Oracle run the block once for each list item, taking
                    // the item's element from every array parameter.
                    objCommand.ArrayBindCount = vList.Count();
                    objCommand.Parameters.Add(":i_CCLIENTCODE", OracleDbType.Varchar2, vList.Select(x => x.CCLIENTCODE).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cinvoicenumber", OracleDbType.Varchar2, vList.Select(x => x.CINVOICENUMBER).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cacknowledgementnumber", OracleDbType.Varchar2, vList.Select(x => x.CACKNOWLEDGEMENTNUMBER).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cacknowledgementdate", OracleDbType.Varchar2, vList.Select(x => x.CACKNOWLEDGEMENTDATE).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cinvoicereferencenumber", OracleDbType.Varchar2, vList.Select(x => x.CINVOICEREFERENCENUMBER).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_psignedinvoice", OracleDbType.Blob, null, ParameterDirection.Input);
                    // Encoding.ASCII.GetBytes throws on a null string and turns non-ASCII
                    // characters into '?'.
                    objCommand.Parameters.Add(":i_psignedqrcode", OracleDbType.Blob, vList.Select(x => Encoding.ASCII.GetBytes(x.PSIGNEDQRCODE)).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cstatus", OracleDbType.Varchar2, vList.Select(x => x.CSTATUS).ToArray(), ParameterDirection.Input);

                }
                else if (vVendorType == "Udyog")
                {
                    objCommand.CommandText = "  Declare ";
                    objCommand.CommandText += "    Lcclientboid Char(16); ";
                    objCommand.CommandText += " Begin ";
                    // SELECT INTO raises NO_DATA_FOUND when no bill summary row matches, which
                    // aborts the block and sends the whole batch to rollback. Rownum = 1 keeps it
                    // from raising TOO_MANY_ROWS.
                    objCommand.CommandText += "    Select distinct Cclientboid ";
                    objCommand.CommandText += "      Into Lcclientboid ";
                    objCommand.CommandText += "      From TblcdslBillsummary ";
                    objCommand.CommandText += "     Where Nfirmnumber = " + CurrUserObj.NFirmNumber.ToString();
                    // Dates are embedded as ddMMMyy literals and rely on the session date format
                    // to compare; ModelConverters reads the dd/MM/yyyy strings day first, whatever
                    // the current culture.
                    objCommand.CommandText += string.Format("    And dstarttransactiondate Between '{0:ddMMMyy}' And '{1:ddMMMyy}'", ModelConverters.DateTime(dtStartFinancialYear), ModelConverters.DateTime(dtEndFinancialYear));
                    // The invoice number is bound per item, so the lookup runs again for each list
                    // element.
                    objCommand.CommandText += string.Format(" And  ninvoicenumber  = :i_cinvoicenumber ");
                    objCommand.CommandText += "       And Rownum = 1; ";
                    objCommand.CommandText += " Update Tblcdsleinvoice set cacknowledgementnumber= :i_cacknowledgementnumber,";
                    objCommand.CommandText += " cacknowledgementdate= :i_cacknowledgementdate, cinvoicereferencenumber= :i_cinvoicereferencenumber,";
                    objCommand.CommandText += " psignedinvoice= :i_psignedinvoice, psignedqrcode= :i_psignedqrcode, cstatus= :i_cstatus";
                    // Unlike the PL branch, values are stored exactly as given, with no trimming,
                    // padding or null-to-space handling.
                    objCommand.CommandText += " where nfirmnumber=" + CurrUserObj.NFirmNumber.ToString() + "  and cclientboid = Lcclientboid and cinvoicenumber= :i_cinvoicenumber; ";
                    objCommand.CommandText += " If Sql%Notfound Then ";
                    objCommand.CommandText += " Insert Into Tblcdsleinvoice ";
                    objCommand.CommandText += " (Nfirmnumber, Cclientboid, cinvoicenumber, cacknowledgementnumber, ";
                    objCommand.CommandText += " cacknowledgementdate, cinvoicereferencenumber, psignedinvoice, psignedqrcode, cstatus) ";
                    objCommand.CommandText += " Values ( ";
                    objCommand.CommandText += CurrUserObj.NFirmNumber.ToString() + ", ";
                    objCommand.CommandText += " Lcclientboid, :i_cinvoicenumber, ";
                    objCommand.CommandText += " :i_cacknowledgementnumber, :i_cacknowledgementdate, :i_cinvoicereferencenumber, :i_psignedinvoice, ";
                    objCommand.CommandText += " :i_psignedqrcode, :i_cstatus); ";
                    objCommand.CommandText += " End If; ";
                    objCommand.CommandText += " End; ";
                    objCommand.BindByName = true;
                    objCommand.ArrayBindCount = vList.Count();
                    objCommand.Parameters.Add(":i_cinvoicenumber", OracleDbType.Varchar2, vList.Select(x => x.CINVOICENUMBER).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cacknowledgementnumber", OracleDbType.Varchar2, vList.Select(x => x.CACKNOWLEDGEMENTNUMBER).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cacknowledgementdate", OracleDbType.Varchar2, vList.Select(x => x.CACKNOWLEDGEMENTDATE).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cinvoicereferencenumber", OracleDbType.Varchar2, vList.Select(x => x.CINVOICEREFERENCENUMBER).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_psignedinvoice", OracleDbType.Blob, vList.Select(x => Encoding.ASCII.GetBytes(x.PSIGNEDINVOICE)).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_psignedqrcode", OracleDbType.Blob, vList.Select(x => Encoding.ASCII.GetBytes(x.PSIGNEDQRCODE)).ToArray(), ParameterDirection.Input);
                    objCommand.Parameters.Add(":i_cstatus", OracleDbType.Varchar2, vList.Select(x => x.CSTATUS).ToArray(), ParameterDirection.Input);
                }
                // Every array element runs in one round trip inside the transaction, and a failure
                // on any element raises an exception instead of returning.
                retVal = Convert.ToString(objCommand.ExecuteNonQuery());
                objCommand.Parameters.Clear();
                // The commit runs only after the whole array has executed, so partial batches are
                // never kept.
                objtxn.Commit();
                Result = "eInvoice Details Updated successfully.";
            }
            catch (Exception ex)
            {
                // Rolling back discards every item of the batch, not just the item that failed.
                objtxn.Rollback();
                Result = string.Empty;
                DALException.SendException(ex);
            }
            finally
            {
                // Closing in finally releases the connection whether the batch committed or rolled
                // back.
                objConnection.Close();
            }
            return Result;
        }

    }
}
