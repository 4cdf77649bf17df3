/*
 * Builds and runs Oracle stored-procedure calls on DALBase's currentDatabase that read and save
 * CDSL-to-LD transfer data. Three read methods bind their filters, register named ref cursors and
 * leave the open reader with the caller's BorrowReader. Three save methods first check a role for
 * CurrUserObj.LoginName, then bind the fields of a FinancialTransferToLDSC. They return the
 * procedure's ocresult value in a list. Each method that reads ocresult calls
 * DALDatabase.SetResult right after creating its command, and each method disposes its command in
 * finally whether or not the call succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;

using BelmeRa.Model.Authentication;
using TelraVio;
using BelmeRa.Model.Utilities; 

namespace DAL.Utilities
{
    /// <summary>
    /// The UserSC given to the constructor goes straight to DALBase, and the save methods read
    /// CurrUserObj.LoginName from there for their role checks.
    /// </summary>
    public sealed class FinancialTransferToLDDAL : DALBase
    {
        public FinancialTransferToLDDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }


        /// <summary>
        /// Runs sp_getcdslldtransjvdatanew for one firm, series tag and financial year. Rows reach
        /// the caller only through vBorrowReader, so the returned list carries just the ocresult
        /// value and no row data.
        /// </summary>
        public List<string> GetTransferTOCDSLDetails(int infirmnumber, string icseriestag, string icfinancialyear, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            List<string> ResultList = new List<string>();
            try
            {
                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getcdslldtransjvdatanew");
                // SetResult is registered before any input or cursor, which pairs with the
                // GetValue read of ocresult after execution; GetTransferToLDdetails and
                // GetJVDetails register no result and read none.
                DALDatabase.SetResult(currentDatabase, vCmdObj);
                // The firm number is declared Int16 although the argument is an int, so it has to
                // fit the Int16 range of -32768 to 32767.
                currentDatabase.AddInParameter(vCmdObj, "infirmnumber", System.Data.DbType.Int16, infirmnumber);
                currentDatabase.AddInParameter(vCmdObj, "icseriestag", System.Data.DbType.String, icseriestag);
                currentDatabase.AddInParameter(vCmdObj, "icfinancialyear", System.Data.DbType.String, icfinancialyear);
                // The six cursors are added after all inputs, and the result sets the caller reads
                // follow this registration order, so reordering these lines changes which set
                // comes first.
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_jvseries");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_jvnarration");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_jvlockdate");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_jvOffsetAc");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_multibrdata");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_sys14");
                // The reader stays with vBorrowReader; this method reads no rows itself.
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader, true);
                // ocresult is read only after ExecuteReader returns, so a failure anywhere above
                // leaves the list empty when control reaches the catch.
                ResultList.Add(DALDatabase.GetValue(currentDatabase, vCmdObj, "ocresult"));
            }
            catch (Exception ex)
            {
                // The exception goes to DALException.SendException; should that call return, the
                // method falls through and returns the list as it stands, empty if the failure
                // came before the ocresult read.
                DALException.SendException(ex);
            }
            finally
            {
                // vCmdObj is still null if GetStoredProcCommand itself failed, hence the check
                // before Dispose.
                if (vCmdObj != null)
                    vCmdObj.Dispose();
            }
            return ResultList;
        }

        /// <summary>
        /// Runs sp_ldjvdetails and exposes its three cursors through vBorrowReader. Unlike
        /// GetTransferTOCDSLDetails, the firm number arrives as a string and the year as an int,
        /// and no result value is registered or returned.
        /// </summary>
        public void GetTransferToLDdetails(string icfirmnumber, string icseriestag, int infinancialyear, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            try
            {
                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_ldjvdetails");
                currentDatabase.AddInParameter(vCmdObj, "icfirmnumber", System.Data.DbType.String, icfirmnumber);
                currentDatabase.AddInParameter(vCmdObj, "icseriestag", System.Data.DbType.String, icseriestag);
                currentDatabase.AddInParameter(vCmdObj, "infinancialyear", System.Data.DbType.String, infinancialyear);
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_jvseries");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_exch");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_Ldoffsetaccount");
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdObj != null)
                    vCmdObj.Dispose();
            }
        }

        /// <summary>
        /// Runs sp_CdslldjvNodetails with both sides' firm numbers, series codes and financial
        /// years, binding each as Int32 or String to match its C# argument type, and hands two ref
        /// cursors to vBorrowReader; nothing is returned.
        /// </summary>
        public void GetJVDetails(int vNFirmNumber, string vCLDFirmNumber, string vCCDSLJVSeries,string vCLDJVSeries, string vCCDSLFinYear,int vNLDFinYear, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            try
            {
                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_CdslldjvNodetails");
                currentDatabase.AddInParameter(vCmdObj, "infirmnumber", System.Data.DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(vCmdObj, "icfirmnumber", System.Data.DbType.String, vCLDFirmNumber);
                currentDatabase.AddInParameter(vCmdObj, "icCdslSeriescode", System.Data.DbType.String, vCCDSLJVSeries);
                currentDatabase.AddInParameter(vCmdObj, "icLdseriescode", System.Data.DbType.String, vCLDJVSeries);
                currentDatabase.AddInParameter(vCmdObj, "icCdslfinancialyear", System.Data.DbType.String, vCCDSLFinYear);
                currentDatabase.AddInParameter(vCmdObj, "inLdfinancialyear", System.Data.DbType.Int32, vNLDFinYear);
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "out sys_refcursor");
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdObj != null)
                {
                    vCmdObj.Dispose();
                }
            }
        }
        /// <summary>
        /// Saves through SP_LDJV once the role check has run. Both dates go in as dd/MM/yyyy text
        /// and INTRANBAL as a Double. The procedure's ocresult becomes the list's entry, and its
        /// cursor is left with vBorrowReader.
        /// </summary>
        public List<string> SaveDebitFinancialTransferToLD(FinancialTransferToLDSC vFinancialTransferToLDSC, BorrowReader vBorrowReader) 
        {
            DbCommand vCmdObj = null;
            List<string> ResultList = new List<string>();
            try
            {
                ValidateConnection vValCon = new ValidateConnection();
                vValCon.OraConnection = currentDatabase;
                // The role check runs on the same currentDatabase as the save. Any reply other
                // than exactly "OK" is handed to DALException.SendMessage as its text, and the
                // comparison is ordinal, so "ok" does not match.
                string vResult = vValCon.checkRoles("CDSLFINTRFTOLDDROTHERS", CurrUserObj.LoginName, 0);
                if (vResult != "OK")
                    DALException.SendMessage(vResult);

                // The command is created only after the role check, so vCmdObj is still null if
                // the check throws.
                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_LdFinancialTran.SP_LDJV");
                DALDatabase.SetResult(currentDatabase, vCmdObj);
                currentDatabase.AddInParameter(vCmdObj, "infirmnumber", System.Data.DbType.Int16, vFinancialTransferToLDSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "iuact", System.Data.DbType.String, vFinancialTransferToLDSC.IUACT);
                // The CDSL side takes its series from CBCODE and its number from LASTNUMBER, while
                // the LD side further down uses LDLASTNUMBER, ILDEXCHNG and OWNCODE.
                currentDatabase.AddInParameter(vCmdObj, "ijvcdslseries", System.Data.DbType.String, vFinancialTransferToLDSC.CBCODE);
                currentDatabase.AddInParameter(vCmdObj, "ijvnumber", System.Data.DbType.String, vFinancialTransferToLDSC.LASTNUMBER);
                // In the custom format dd/MM/yyyy the day and month have two digits and the year
                // four, and '/' is replaced by the current culture's date separator, so a culture
                // using '-' would send dd-MM-yyyy.
                currentDatabase.AddInParameter(vCmdObj, "ijvdate", System.Data.DbType.String, vFinancialTransferToLDSC.IJVDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmdObj, "ioffsetac", System.Data.DbType.String, vFinancialTransferToLDSC.CDSLCACCCODE);
                // The conditional is also an assignment: a null CNARRATION becomes a single space
                // both in the parameter and on the caller's object, so after the call the SC holds
                // " " instead of null. Non-null text passes unchanged.
                currentDatabase.AddInParameter(vCmdObj, "inarration", System.Data.DbType.String, vFinancialTransferToLDSC.CNARRATION = vFinancialTransferToLDSC.CNARRATION == null ? " " : vFinancialTransferToLDSC.CNARRATION);
                currentDatabase.AddInParameter(vCmdObj, "ildjvno", System.Data.DbType.String, vFinancialTransferToLDSC.LDLASTNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "ildexchng", System.Data.DbType.String, vFinancialTransferToLDSC.ILDEXCHNG);
                currentDatabase.AddInParameter(vCmdObj, "ildoffsetac", System.Data.DbType.String, vFinancialTransferToLDSC.OWNCODE);
                // The four LD narration lines follow the same null-to-space rule, with the same
                // write-back onto the SC.
                currentDatabase.AddInParameter(vCmdObj, "ildnar1", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR1 = vFinancialTransferToLDSC.ILDNAR1 == null ? " " : vFinancialTransferToLDSC.ILDNAR1);
                currentDatabase.AddInParameter(vCmdObj, "ildnar2", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR2 = vFinancialTransferToLDSC.ILDNAR2 == null ? " " : vFinancialTransferToLDSC.ILDNAR2);
                currentDatabase.AddInParameter(vCmdObj, "ildnar3", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR3 = vFinancialTransferToLDSC.ILDNAR3 == null ? " " : vFinancialTransferToLDSC.ILDNAR3);
                currentDatabase.AddInParameter(vCmdObj, "ildnar4", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR4 = vFinancialTransferToLDSC.ILDNAR4 == null ? " " : vFinancialTransferToLDSC.ILDNAR4);
                currentDatabase.AddInParameter(vCmdObj, "icfinyear", System.Data.DbType.String, vFinancialTransferToLDSC.ICFINYEAR);
                currentDatabase.AddInParameter(vCmdObj, "ildfirmno", System.Data.DbType.String, vFinancialTransferToLDSC.LDFIRMNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "icchkcredit", System.Data.DbType.String, vFinancialTransferToLDSC.ICCHKCREDIT);
                // IDLDBALDATE uses the same culture-dependent dd/MM/yyyy formatting as IJVDATE.
                currentDatabase.AddInParameter(vCmdObj, "idldbaldate", System.Data.DbType.String, vFinancialTransferToLDSC.IDLDBALDATE.ToString("dd/MM/yyyy"));
                // INTRANBAL is bound straight as a Double, unlike the text-formatted amounts in
                // SaveCreditFinancialTransferToLD.
                currentDatabase.AddInParameter(vCmdObj, "intranbal", System.Data.DbType.Double, vFinancialTransferToLDSC.INTRANBAL);
                currentDatabase.AddInParameter(vCmdObj, "icnilldbal", System.Data.DbType.String, vFinancialTransferToLDSC.ICNILLDBAL);

                currentDatabase.AddInParameter(vCmdObj, "iciscdslnarration", System.Data.DbType.String, vFinancialTransferToLDSC.CISCDSLNARRATION);
                currentDatabase.AddInParameter(vCmdObj, "icisldnarration", System.Data.DbType.String, vFinancialTransferToLDSC.CISLDNARRATION);
                // One cursor, cur_out_ldjv, is registered last, after every input.
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_ldjv");
                // Called without the trailing true argument that GetTransferTOCDSLDetails and the
                // other two save methods pass.
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader);
                ResultList.Add(DALDatabase.GetValue(currentDatabase, vCmdObj, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdObj != null)
                    vCmdObj.Dispose();
            }
            return ResultList;
        }

        
        /// <summary>
        /// Takes the same role check and the same parameter list as SaveDebitFinancialTransferToLD,
        /// but CPOSTGSTINLDSEPERATEAC picks the procedure. Exactly "Y" selects
        /// sp_ldbilljvindividual, and any other value, including null or "y", selects
        /// SP_LDJVindividual.
        /// </summary>
        public List<string> SaveDebitFinancialTransferToLDJVIndividual(FinancialTransferToLDSC vFinancialTransferToLDSC, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            List<string> ResultList = new List<string>();
            try
            {
                ValidateConnection vValCon = new ValidateConnection();
                vValCon.OraConnection = currentDatabase;
                string vResult = vValCon.checkRoles("CDSLFINTRFTOLDDROTHERS", CurrUserObj.LoginName, 0);
                if (vResult != "OK")
                    DALException.SendMessage(vResult);

                // String == compares ordinally, so "Y" with surrounding spaces also falls to the
                // else branch.
                if (vFinancialTransferToLDSC.CPOSTGSTINLDSEPERATEAC == "Y")
                {
                    vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_LdFinancialTran.sp_ldbilljvindividual");
                }
                else
                    vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_LdFinancialTran.SP_LDJVindividual");

                
                // SetResult runs once on whichever command was chosen, so both branches report
                // through ocresult.
                DALDatabase.SetResult(currentDatabase, vCmdObj);
                currentDatabase.AddInParameter(vCmdObj, "infirmnumber", System.Data.DbType.Int16, vFinancialTransferToLDSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "iuact", System.Data.DbType.String, vFinancialTransferToLDSC.IUACT);
                currentDatabase.AddInParameter(vCmdObj, "ijvcdslseries", System.Data.DbType.String, vFinancialTransferToLDSC.CBCODE);
                currentDatabase.AddInParameter(vCmdObj, "ijvnumber", System.Data.DbType.String, vFinancialTransferToLDSC.LASTNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "ijvdate", System.Data.DbType.String, vFinancialTransferToLDSC.IJVDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmdObj, "ioffsetac", System.Data.DbType.String, vFinancialTransferToLDSC.CDSLCACCCODE);
                currentDatabase.AddInParameter(vCmdObj, "inarration", System.Data.DbType.String, vFinancialTransferToLDSC.CNARRATION = vFinancialTransferToLDSC.CNARRATION == null ? " " : vFinancialTransferToLDSC.CNARRATION);
                currentDatabase.AddInParameter(vCmdObj, "ildjvno", System.Data.DbType.String, vFinancialTransferToLDSC.LDLASTNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "ildexchng", System.Data.DbType.String, vFinancialTransferToLDSC.ILDEXCHNG);
                currentDatabase.AddInParameter(vCmdObj, "ildoffsetac", System.Data.DbType.String, vFinancialTransferToLDSC.OWNCODE);
                currentDatabase.AddInParameter(vCmdObj, "ildnar1", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR1 = vFinancialTransferToLDSC.ILDNAR1 == null ? " " : vFinancialTransferToLDSC.ILDNAR1);
                currentDatabase.AddInParameter(vCmdObj, "ildnar2", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR2 = vFinancialTransferToLDSC.ILDNAR2 == null ? " " : vFinancialTransferToLDSC.ILDNAR2);
                currentDatabase.AddInParameter(vCmdObj, "ildnar3", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR3 = vFinancialTransferToLDSC.ILDNAR3 == null ? " " : vFinancialTransferToLDSC.ILDNAR3);
                currentDatabase.AddInParameter(vCmdObj, "ildnar4", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR4 = vFinancialTransferToLDSC.ILDNAR4 == null ? " " : vFinancialTransferToLDSC.ILDNAR4);
                currentDatabase.AddInParameter(vCmdObj, "icfinyear", System.Data.DbType.String, vFinancialTransferToLDSC.ICFINYEAR);
                currentDatabase.AddInParameter(vCmdObj, "ildfirmno", System.Data.DbType.String, vFinancialTransferToLDSC.LDFIRMNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "icchkcredit", System.Data.DbType.String, vFinancialTransferToLDSC.ICCHKCREDIT);
                currentDatabase.AddInParameter(vCmdObj, "idldbaldate", System.Data.DbType.String, vFinancialTransferToLDSC.IDLDBALDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmdObj, "intranbal", System.Data.DbType.Double, vFinancialTransferToLDSC.INTRANBAL);
                currentDatabase.AddInParameter(vCmdObj, "icnilldbal", System.Data.DbType.String, vFinancialTransferToLDSC.ICNILLDBAL);
                currentDatabase.AddInParameter(vCmdObj, "iciscdslnarration", System.Data.DbType.String, vFinancialTransferToLDSC.CISCDSLNARRATION);
                currentDatabase.AddInParameter(vCmdObj, "icisldnarration", System.Data.DbType.String, vFinancialTransferToLDSC.CISLDNARRATION);
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_ldjv");
                // Passes true to ExecuteReader, which SaveDebitFinancialTransferToLD does not.
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader, true);
                ResultList.Add(DALDatabase.GetValue(currentDatabase, vCmdObj, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdObj != null)
                    vCmdObj.Dispose();
            }
            return ResultList;
        }

        /// <summary>
        /// The credit save checks its own role and calls sp_ldcrjv. Instead of intranbal it sends a
        /// maximum and a minimum amount plus the iccheckminmax flag. Narration defaults, date
        /// formatting, the cursor and ocresult handling match the debit saves.
        /// </summary>
        public List<string> SaveCreditFinancialTransferToLD(FinancialTransferToLDSC vFinancialTransferToLDSC, BorrowReader vBorrowReader)
        {
            DbCommand vCmdObj = null;
            List<string> ResultList = new List<string>();
            try
            {
                ValidateConnection vValCon = new ValidateConnection();
                vValCon.OraConnection = currentDatabase;
                // Checks CDSLFINTRFTOLDCROTHERS rather than the role string the two debit saves
                // use.
                string vResult = vValCon.checkRoles("CDSLFINTRFTOLDCROTHERS", CurrUserObj.LoginName, 0);
                if (vResult != "OK")
                    DALException.SendMessage(vResult);

                vCmdObj = currentDatabase.GetStoredProcCommand("dpcdsl.pk_LdFinancialTran.sp_ldcrjv");
                DALDatabase.SetResult(currentDatabase, vCmdObj);
                currentDatabase.AddInParameter(vCmdObj, "infirmnumber", System.Data.DbType.Int16, vFinancialTransferToLDSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "iuact", System.Data.DbType.String, vFinancialTransferToLDSC.IUACT);
                currentDatabase.AddInParameter(vCmdObj, "ijvcdslseries", System.Data.DbType.String, vFinancialTransferToLDSC.CBCODE);
                currentDatabase.AddInParameter(vCmdObj, "ijvnumber", System.Data.DbType.String, vFinancialTransferToLDSC.LASTNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "ijvdate", System.Data.DbType.String, vFinancialTransferToLDSC.IJVDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmdObj, "ioffsetac", System.Data.DbType.String, vFinancialTransferToLDSC.CDSLCACCCODE);
                currentDatabase.AddInParameter(vCmdObj, "inarration", System.Data.DbType.String, vFinancialTransferToLDSC.CNARRATION = vFinancialTransferToLDSC.CNARRATION == null ? " " : vFinancialTransferToLDSC.CNARRATION);
                currentDatabase.AddInParameter(vCmdObj, "ildjvno", System.Data.DbType.String, vFinancialTransferToLDSC.LDLASTNUMBER);
                currentDatabase.AddInParameter(vCmdObj, "ildexchng", System.Data.DbType.String, vFinancialTransferToLDSC.ILDEXCHNG);
                currentDatabase.AddInParameter(vCmdObj, "ildoffsetac", System.Data.DbType.String, vFinancialTransferToLDSC.OWNCODE);
                currentDatabase.AddInParameter(vCmdObj, "ildnar1", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR1 = vFinancialTransferToLDSC.ILDNAR1 == null ? " " : vFinancialTransferToLDSC.ILDNAR1);
                currentDatabase.AddInParameter(vCmdObj, "ildnar2", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR2 = vFinancialTransferToLDSC.ILDNAR2 == null ? " " : vFinancialTransferToLDSC.ILDNAR2);
                currentDatabase.AddInParameter(vCmdObj, "ildnar3", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR3 = vFinancialTransferToLDSC.ILDNAR3 == null ? " " : vFinancialTransferToLDSC.ILDNAR3);
                currentDatabase.AddInParameter(vCmdObj, "ildnar4", System.Data.DbType.String, vFinancialTransferToLDSC.ILDNAR4 = vFinancialTransferToLDSC.ILDNAR4 == null ? " " : vFinancialTransferToLDSC.ILDNAR4);
                currentDatabase.AddInParameter(vCmdObj, "icfinyear", System.Data.DbType.String, vFinancialTransferToLDSC.ICFINYEAR);
                currentDatabase.AddInParameter(vCmdObj, "ildfirmno", System.Data.DbType.String, vFinancialTransferToLDSC.LDFIRMNUMBER);
                // inmaxamt gets NMAXAMT and inminamt gets NMINAMT. Each amount is formatted to two
                // decimals as text and then bound as a Double; for example 1234.5 becomes
                // "1234.50".
                currentDatabase.AddInParameter(vCmdObj, "inmaxamt", System.Data.DbType.Double, string.Format("{0:0.00}", vFinancialTransferToLDSC.NMAXAMT));
                // string.Format follows the current culture, so under a culture with a comma
                // decimal separator the text would read "1234,50".
                currentDatabase.AddInParameter(vCmdObj, "inminamt", System.Data.DbType.Double, string.Format("{0:0.00}", vFinancialTransferToLDSC.NMINAMT));
                currentDatabase.AddInParameter(vCmdObj, "icchkcredit", System.Data.DbType.String, vFinancialTransferToLDSC.ICCHKCREDIT);
                currentDatabase.AddInParameter(vCmdObj, "idldbaldate", System.Data.DbType.String, vFinancialTransferToLDSC.IDLDBALDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(vCmdObj, "icnilldbal", System.Data.DbType.String, vFinancialTransferToLDSC.ICNILLDBAL);
                // iccheckminmax is sent with the amounts above, so the procedure is given
                // both.
                currentDatabase.AddInParameter(vCmdObj, "iccheckminmax", System.Data.DbType.String, vFinancialTransferToLDSC.CCHECKMINMAX);
                currentDatabase.AddInParameter(vCmdObj, "iciscdslnarration", System.Data.DbType.String, vFinancialTransferToLDSC.CISCDSLNARRATION);
                currentDatabase.AddInParameter(vCmdObj, "icisldnarration", System.Data.DbType.String, vFinancialTransferToLDSC.CISLDNARRATION);
                DALDatabase.AddCursor(currentDatabase, vCmdObj, "cur_out_ldjv");
                DALDatabase.ExecuteReader(currentDatabase, vCmdObj, vBorrowReader, true);
                ResultList.Add(DALDatabase.GetValue(currentDatabase, vCmdObj, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCmdObj != null)
                    vCmdObj.Dispose();
            }
            return ResultList;
        }
    }
}
