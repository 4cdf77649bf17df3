/*
 * Fetches risk assessment template rows for a firm between two dates by calling sp_risktemplate.
 * Its single cursor goes to DALDatabase.ExecuteReader together with the caller's BorrowReader.
 */
using BelmeRa.Model.InspectionReports;
using System;

namespace DAL.InspectionReports
{
    public class RiskAssesmentTemplateDAL: DALBase
    {
        public RiskAssesmentTemplateDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetRiskAssesmentTemplateList(RiskAssesmentTemplateSC vRiskAssesmentTemplateSC, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand lcDbCmd = null;

            try
            {
                lcDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_risktemplate");
                currentDatabase.AddInParameter(lcDbCmd, "infirmnumber", System.Data.DbType.Int32, vRiskAssesmentTemplateSC.NFIRMNUMBER);
                // Both bounds are sent as dd/MM/yyyy text, so the procedure receives strings
                // rather than date values.
                currentDatabase.AddInParameter(lcDbCmd, "icfromdate", System.Data.DbType.String, vRiskAssesmentTemplateSC.DFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lcDbCmd, "ictodate", System.Data.DbType.String, vRiskAssesmentTemplateSC.DTODATE.ToString("dd/MM/yyyy"));
                DALDatabase.AddCursor(currentDatabase, lcDbCmd, "cur_out_risktemplet");

                DALDatabase.ExecuteReader(currentDatabase, lcDbCmd, vBorrowReader, true);
            }

            catch (Exception e)
            {
                // The exception goes to SendException. The command is still disposed in finally
                // either way.
                DALException.SendException(e);
            }

            finally
            {
                if (lcDbCmd != null)
                    lcDbCmd.Dispose();
            }
        }
    }
}
