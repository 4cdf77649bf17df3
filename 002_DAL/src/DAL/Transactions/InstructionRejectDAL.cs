/*
 * Loads and saves rejections of client transfer instructions through the internal rejection, BO
 * details and query-transaction stored procedures. Each method builds a stored procedure command
 * on the inherited currentDatabase, binds inputs from an InstructionRejectSC or help object, and
 * registers output cursors for a BorrowReader. The detail methods also copy scalar out parameters
 * such as client BO ID, name, branch and ledger balance back onto that same object. Methods that
 * return a string return the procedure's result text, read with GetResult after execution. The
 * help lookup first turns the chosen instruction type into an option code, and failures go to
 * DALException.SendException.
 */
using System;
using Model.Authentication;
using System.Data;
using Model.Transactions;
using Model.CRUD;
using TelraVio;
using System.Data.Common;
using System.Globalization;

namespace DAL.Transactions
{
    /// <summary>
    /// InstructionRejectDAL Class
    /// </summary>
    public sealed class InstructionRejectDAL : DALBase
    {


        #region Constructors Block

        /// <summary>
        /// InstructionRejectDAL Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public InstructionRejectDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #endregion

        #region Get Method

        /// <summary>
        /// Changes the passed help object before querying. ICOPTION is derived from CINSTTYPE and
        /// then bound as the procedure's option, so the caller sees the new code afterwards.
        /// </summary>
        public void GetInstructionRejectHelpDetails(InstructionRejectHelpSC vInstructionRejectHelpSC, BorrowReader vBorrowReader)
        {
            try
            {
                // A null type means all instructions and gives ALLINSTREJECT. The other branches
                // match exact, case-sensitive text: "Off Market" gives OFFINSTREJECT, while "off
                // market" or any unlisted value leaves ICOPTION as it already was.
                if (vInstructionRejectHelpSC.CINSTTYPE == null)
                    vInstructionRejectHelpSC.ICOPTION = "ALLINSTREJECT";
                else if (vInstructionRejectHelpSC.CINSTTYPE == "On Market")
                    vInstructionRejectHelpSC.ICOPTION = "ONINSTREJECT";
                else if (vInstructionRejectHelpSC.CINSTTYPE == "Off Market")
                    vInstructionRejectHelpSC.ICOPTION = "OFFINSTREJECT";
                else if (vInstructionRejectHelpSC.CINSTTYPE == "InterDeposit")
                    vInstructionRejectHelpSC.ICOPTION = "INTERDEPOINSTREJECT";
                else if (vInstructionRejectHelpSC.CINSTTYPE == "EarlyPayIn")
                    vInstructionRejectHelpSC.ICOPTION = "ERPAYINSTREJECT";

                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getinternalrejecthelp"))
                {
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vInstructionRejectHelpSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vInstructionRejectHelpSC.ICOPTION);
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_clmastrevoke");
                    // One cursor, cur_out_clmastrevoke, feeds vBorrowReader, and nothing is read
                    // back from the command.
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
        }

        /// <summary>
        /// Looks up a slip for rejection and returns the result text. The client fields of
        /// vInstructionRejectSC are overwritten after the call, so callers get the details on the
        /// instance they supplied.
        /// </summary>
        public string GetInstructionRejectDetails(ref InstructionRejectSC vInstructionRejectSC, string vICUACT, BorrowReader vBorrowReader)
        {
            string OUTREMARKS = string.Empty;
            try
            {
                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodetails.sp_getrecs"))
                {
                    // SetResult is called before any other binding so that GetResult can read the
                    // result after execution.
                    DALDatabase.SetResult(currentDatabase, cmd);
                    // All twelve out parameters are declared as 5000-character strings whatever
                    // their meaning. Numeric and date values are converted after execution by
                    // GetValue<int>, GetValue<double> and GetDateTime.
                    this.currentDatabase.AddOutParameter(cmd, "occlientboid", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "occlientname", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "ocbranchcode", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "onlasttran", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "oddissuedon", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "oledgerbalance", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "olastbilldate", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "olasttrandate", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "oldclientcode", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "octrffrompool", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "ocmobilenumber", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "ocfeescode", DbType.String, 5000);

                    // The firm number goes in as DbType.Double here, while the other methods in
                    // this class bind it as Int32.
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Double, vInstructionRejectSC.NFIRMNUMBER);
                    // The action code sent here is always "O".
                    currentDatabase.AddInParameter(cmd, "icuact", DbType.String, "O");
                    currentDatabase.AddInParameter(cmd, "inslipno", DbType.Int64, vInstructionRejectSC.NSLIPNO);
                    currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vInstructionRejectSC.COPTION);
                    currentDatabase.AddInParameter(cmd, "infiletype", DbType.Double, vInstructionRejectSC.NFILETYPE);
                    // The execution date travels as text in dd/MM/yyyy form. The slashes are
                    // kept whatever the current culture, so day 5 of month 3 becomes 05/03
                    // followed by the four-digit year.
                    currentDatabase.AddInParameter(cmd, "idholdingdate", DbType.String, vInstructionRejectSC.DEXECDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    currentDatabase.AddInParameter(cmd, "icheckinstwise", DbType.String, vInstructionRejectSC.CCHECKINSTWISE);
                    currentDatabase.AddInParameter(cmd, "iconmktepayin", DbType.String, vInstructionRejectSC.CONMKTEPAYIN);
                    currentDatabase.AddInParameter(cmd, "icurrentyear", DbType.String, vInstructionRejectSC.CCURRENTYEAR);
                    currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vInstructionRejectSC.CSLIPNO);
                    // Holding rows come back through the single cholding cursor into
                    // vBorrowReader. The out parameters are read only after the reader has
                    // executed.
                    DALDatabase.AddCursor(currentDatabase, cmd, "cholding");
                    DALDatabase.ExecuteReader(currentDatabase, cmd,vBorrowReader);
                    OUTREMARKS = DALDatabase.GetResult(currentDatabase, cmd);
                    // The last transaction number lands in NTRANSACTION. SaveInstructionReject
                    // later sends that value as intransaction when the action code is not "I".
                    vInstructionRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, cmd, "occlientboid");
                    vInstructionRejectSC.CCLIENTNAME= DALDatabase.GetValue(currentDatabase, cmd, "occlientname");
                    vInstructionRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, cmd, "ocbranchcode");
                    vInstructionRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, cmd, "onlasttran");
                    vInstructionRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, cmd, "oddissuedon");
                    vInstructionRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, cmd, "oledgerbalance");
                    vInstructionRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, cmd, "olastbilldate");
                    vInstructionRejectSC.CLASTTRANDATE = DALDatabase.GetValue(currentDatabase, cmd, "olasttrandate");
                    vInstructionRejectSC.COLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, cmd, "oldclientcode");
                    vInstructionRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, cmd, "octrffrompool");
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return OUTREMARKS;
        }    
        /// <summary>
        /// Loads an instruction for editing into vBorrowReader only. Unlike the other detail
        /// methods, it copies no out values onto vInstructionRejectSC and returns nothing.
        /// </summary>
        public void GetInstructionRejectDetailsForUpdate( InstructionRejectSC vInstructionRejectSC, string vICUACT,BorrowReader vBorrowReader)
        {
            try
            {
                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getinstructiondetails"))
                {
                    DALDatabase.SetResult(currentDatabase, cmd);
                    currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int32, vInstructionRejectSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "Icuact", DbType.String, vICUACT);
                    currentDatabase.AddInParameter(cmd, "inslipnumber", DbType.Int64, vInstructionRejectSC.NSLIPNO);
                    currentDatabase.AddInParameter(cmd, "Infiletype", DbType.Int32, vInstructionRejectSC.NFILETYPE);
                    currentDatabase.AddInParameter(cmd, "ictransferoption", DbType.String, vInstructionRejectSC.CTRANSFEROPTION);
                    currentDatabase.AddInParameter(cmd, "iccurrentyear", DbType.String, vInstructionRejectSC.CCURRENTYEAR);
                    currentDatabase.AddInParameter(cmd, "icverifyoption", DbType.String, vInstructionRejectSC.CVERIFYOPTION);
                    currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vInstructionRejectSC.CSLIPNO);
                    // Eight cursors follow the inputs. The first six are named for instruction
                    // mode, exchange, market type, transfer reason, pay mode and relationship,
                    // followed by instruction details and BO holdings, and the reader gets one
                    // result set per cursor in this order.
                    DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_instmode");
                    DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_exchange");
                    DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_markettype");
                    DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_transferreason");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instpaymode");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_relationship");
                    DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_instdetails");
                    DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_boholdingdetails");
                    DALDatabase.ExecuteReader(currentDatabase, cmd,vBorrowReader);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
        }

        /// <summary>
        /// Loads an existing rejection for editing with the same out-parameter pattern as
        /// GetInstructionRejectDetails. The differences are that the slip number is bound as
        /// inserialno and the caller's action code is passed through.
        /// </summary>
        public string GetEditInstructionRejectDetails(string vICUACT,ref InstructionRejectSC vInstructionRejectSC, BorrowReader vBorrowReader)
        {
            // Starts as null rather than empty, so if GetResult is never reached the caller
            // receives null.
            string OUTREMARKS = null;
            try
            {
                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getinstreject"))
                {
                    DALDatabase.SetResult(currentDatabase, cmd);
                    this.currentDatabase.AddOutParameter(cmd, "occlientboid", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "occlientname", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "ocbranchcode", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "onlasttran", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "oddissuedon", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "oledgerbalance", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "olastbilldate", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "olasttrandate", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "oldclientcode", DbType.String, 5000);
                    this.currentDatabase.AddOutParameter(cmd, "octrffrompool", DbType.String, 5000);

                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vInstructionRejectSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icuact", DbType.String,vICUACT);
                    currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vInstructionRejectSC.NSLIPNO);
                    currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vInstructionRejectSC.NFILETYPE);
                    currentDatabase.AddInParameter(cmd, "icurrentyear", DbType.String, vInstructionRejectSC.CCURRENTYEAR);
                    currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vInstructionRejectSC.CSLIPNO);

                    // Four cursors carry the rejected instruction, its rejected ISINs, BO holdings
                    // and revoked instructions, in that order.
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instreject");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_isinreject");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_boholding");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instrevoked");
                    DALDatabase.ExecuteReader(currentDatabase, cmd,vBorrowReader);
                    OUTREMARKS = DALDatabase.GetResult(currentDatabase, cmd);
                    vInstructionRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, cmd, "occlientboid");
                    vInstructionRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, cmd, "occlientname");
                    vInstructionRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, cmd, "ocbranchcode");
                    // Here the last transaction number is stored in NLASTTRANSACTION, not
                    // NTRANSACTION as in GetInstructionRejectDetails. SaveInstructionReject reads
                    // NTRANSACTION.
                    vInstructionRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, cmd, "onlasttran");
                    vInstructionRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, cmd, "oddissuedon");
                    vInstructionRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, cmd, "oledgerbalance");
                    vInstructionRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, cmd, "olastbilldate");
                    vInstructionRejectSC.CLASTTRANDATE = DALDatabase.GetValue(currentDatabase, cmd, "olasttrandate");
                    vInstructionRejectSC.COLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, cmd, "oldclientcode");
                    vInstructionRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, cmd, "octrffrompool");
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return OUTREMARKS;
        }
        /// <summary>
        /// Writes a rejection for a slip and returns the result text. vICUACT selects the action,
        /// and vFileName is passed straight to the procedure.
        /// </summary>
        public string SaveInstructionReject(string vICUACT, InstructionRejectSC vInstructionRejectSC,string vFileName)
        { 
            string OUTREMARKS = null;
            try
            {
                using(var cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_instructionreject"))
                {
                    DALDatabase.SetResult(currentDatabase,cmd);
                    // The slip number goes in as inserialno, typed Int64, alongside its text form
                    // in icslipno.
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vInstructionRejectSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vICUACT);
                    currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64,vInstructionRejectSC.NSLIPNO);
                    currentDatabase.AddInParameter(cmd, "icexecutiondate", DbType.String, vInstructionRejectSC.DEXECDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    // ISIN and quantity are always a single space and zero. Only the slip, reason
                    // code and remarks identify what is rejected.
                    currentDatabase.AddInParameter(cmd, "icisincode", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "inquantity", DbType.Int32, 0);
                    currentDatabase.AddInParameter(cmd, "inrejectioncode", DbType.Int32, vInstructionRejectSC.NREASONCODE);
                    currentDatabase.AddInParameter(cmd, "icremarks", DbType.String, vInstructionRejectSC.CREMARKS);
                    currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vInstructionRejectSC.NFILETYPE);
                    // For action "I" the transaction number is forced to 0L; otherwise
                    // NTRANSACTION is sent. For example, an object with NTRANSACTION 4711 and
                    // action "U" sends 4711, while action "I" sends 0.
                    currentDatabase.AddInParameter(cmd, "intransaction", DbType.Int64, vICUACT == "I" ? 0L : vInstructionRejectSC.NTRANSACTION);
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vInstructionRejectSC.CCLIENTBOID);
                    // The rejected-using flag sent is always "I". The insubtransaction choice
                    // below tests the object's own CREJECTEDUSING instead, so NSUBTRANSACTION is
                    // sent only when that property is not "I".
                    currentDatabase.AddInParameter(cmd, "icrejectedusing", DbType.String, "I");
                    currentDatabase.AddInParameter(cmd, "insubtransaction", DbType.Int32, vInstructionRejectSC.CREJECTEDUSING == "I" ? 0 : vInstructionRejectSC.NSUBTRANSACTION);
                    currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vInstructionRejectSC.CSLIPNO);
                    currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vFileName);
                    currentDatabase.ExecuteNonQuery(cmd);
                    OUTREMARKS = DALDatabase.GetResult(currentDatabase, cmd);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return OUTREMARKS;
        }

   
        #endregion
    }
}
