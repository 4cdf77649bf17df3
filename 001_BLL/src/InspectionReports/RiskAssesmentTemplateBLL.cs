/*
 * Loads the risk assessment template rows for the given criteria by having the DAL hand a
 * DbDataReader to a callback. The callback maps that reader into RiskAssesmentTemplateSC objects
 * and stores them in a captured local list. After the DAL call returns, a null or empty list
 * triggers DALException.SendMessage with "No Data Found". Otherwise the list is wrapped in a
 * ListContainer and serialized by BLLCompressor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.InspectionReports;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL;
using BelmeRa.DAL.InspectionReports;
using DAL;
using DAL.InspectionReports;


namespace BLL.InspectionReports
{
    public class RiskAssesmentTemplateBLL
    {
        private UserSC CurrUserObj { get; set; }
        public RiskAssesmentTemplateBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        public ServiceResponse GetRiskAssesmentTemplateList(RiskAssesmentTemplateSC vRiskAssesmentTemplateSC)
        {
            ServiceResponse vObjServiceResponse = null;
            List<RiskAssesmentTemplateSC> mlistSC = null;
            ListContainer hListContainer = null;
            RiskAssesmentTemplateDAL hRiskAssesmentTemplateDAL = null;
            hRiskAssesmentTemplateDAL = new RiskAssesmentTemplateDAL(CurrUserObj);
            hListContainer = new ListContainer();
            // The list is filled only inside this callback. If the DAL never invokes it, mlistSC
            // stays null and the no-data branch below is taken.
            hRiskAssesmentTemplateDAL.GetRiskAssesmentTemplateList(vRiskAssesmentTemplateSC, delegate(DbDataReader vReader)
            {
                mlistSC = FillRiskAssesmentTemplate(vReader);
            });

            if (mlistSC == null || mlistSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found");

            hListContainer.AddCollection(mlistSC);
            vObjServiceResponse = BLLCompressor.Serialize<ListContainer>(ref hListContainer);
            return vObjServiceResponse;
        }

        static List<RiskAssesmentTemplateSC> FillRiskAssesmentTemplate(DbDataReader vReader)
        {
            List<RiskAssesmentTemplateSC> mRiskAssesmentTemplateSC = new List<RiskAssesmentTemplateSC>();
            // A reader without rows yields null, which the caller treats the same as an empty
            // list.
            if (!vReader.HasRows)
                return null;
            // Enumerating the DbDataReader walks it forward once, giving one DbDataRecord per row,
            // and ToList consumes it fully. The count and percentage columns are all read as
            // doubles.
            mRiskAssesmentTemplateSC = (from DbDataRecord dr in vReader
                                        select new RiskAssesmentTemplateSC
                                        {
                                            NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                            CCOMPANYNAME = ReaderHelper.GetString(dr, "CCOMPANYNAME"),
                                            NCLCOUNT = ReaderHelper.GetDouble(dr, "NCLCOUNT"),
                                            NCOUNT = ReaderHelper.GetDouble(dr, "NCOUNT"),
                                            NEASICOUNT = ReaderHelper.GetDouble(dr, "NEASICOUNT"),
                                            NEASIPERCENTAGE = ReaderHelper.GetDouble(dr, "NEASIPERCENTAGE")
                                        }).ToList();
            return mRiskAssesmentTemplateSC;
        }
    }
}
