/*
 * Data access behind the menus of a signed-in user: the licence check, the authorised menus with
 * the company parameters, the head-office check of a branch login and storing a licence file.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;

namespace DAL.Authentication
{
    public sealed class MenuDAL : DALBase
    {
        public MenuDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// The licence check of TelraVio.CheckAccess for the firm, made with the signed-in user's
        /// login; vErrorMessage receives its message (empty when it passes). For a branch login the
        /// database then tells whether the branch user may only view (vIsBranchViewOnly).
        /// </summary>
        public bool CheckLoginUser(string vIsBranchLogin, int vFirmNumber, string vFinancialYear, ref bool vIsBranchViewOnly, ref string vErrorMessage)
        {
            bool isLicensed = false;
            DbCommand cmd = null;
            vErrorMessage = string.Empty;
            try
            {
                TelraVio.CheckAccess licenceChk = new TelraVio.CheckAccess();
                licenceChk.OraConnection = currentDatabase;
                licenceChk.vCurUserObj = CurrUserObj;
                isLicensed = licenceChk.CheckLoginUser(CurrUserObj.LoginName, EncryptionUtility.Decrypt(CurrUserObj.Password), CurrUserObj.DataString, "ASPClient", vFirmNumber, ref vErrorMessage);

                if (isLicensed && vIsBranchLogin == "Y")
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getbranchviewonly");
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                    currentDatabase.AddInParameter(cmd, "icuser", DbType.String, CurrUserObj.LoginName);
                    currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vFinancialYear);
                    currentDatabase.AddOutParameter(cmd, "ocviewonly", DbType.String, 1);
                    currentDatabase.ExecuteNonQuery(cmd);
                    vIsBranchViewOnly = DALDatabase.GetValue<string>(currentDatabase, cmd, "ocviewonly") == "Y";
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return isLicensed;
        }

        /// <summary>
        /// Two cursors in this order: the menus of vOperator in the company, with the rights on
        /// each, then the company parameters.
        /// </summary>
        public void GetAuthorizedMenu(CompanySC vCompanySC, string vOperator, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand(Spr.GetAuthorizedMenu);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vCompanySC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vCompanySC.CFINANCIALYEAR);
                currentDatabase.AddInParameter(cmd, "icoperator", DbType.String, vOperator);
                currentDatabase.AddInParameter(cmd, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// True when the branch login vLoginName works at head-office level in the firm.
        /// </summary>
        public bool CheckForHoLevelUser(string vLoginName, int vFirmNumber)
        {
            DbCommand cmd = null;
            bool isHoLevel = false;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_checkholeveluser");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icuser", DbType.String, vLoginName);
                currentDatabase.AddOutParameter(cmd, "ocholevel", DbType.String, 1);
                currentDatabase.ExecuteNonQuery(cmd);
                isHoLevel = DALDatabase.GetValue<string>(currentDatabase, cmd, "ocholevel") == "Y";
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return isHoLevel;
        }

        /// <summary>
        /// Stores the licence file of the firm's depository where CheckAccess reads it
        /// (Lic\{ndpid}.lic under the application folder). vLicenseFile holds the file's bytes as
        /// Base64 text; the file is stored as given and is checked only when a user signs in.
        /// </summary>
        public void UpdateLicense(string vLicenseFile, int vFirmNumber)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetSqlStringCommand("select ndpid from TBLCDSLCOMPANY where nfirmnumber = :nfirmnumber");
                currentDatabase.AddInParameter(cmd, "nfirmnumber", DbType.Int32, vFirmNumber);
                string dpId = DALDatabase.ExecuteScalarString(currentDatabase, cmd);
                if (dpId == string.Empty)
                    DALException.SendMessage("Company details not found.");

                string licFolder = AppDomain.CurrentDomain.BaseDirectory + "Lic\\";
                Directory.CreateDirectory(licFolder);
                System.IO.File.WriteAllBytes(Path.Combine(licFolder, string.Format("{0}.lic", dpId)), Convert.FromBase64String(vLicenseFile));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }
    }
}
