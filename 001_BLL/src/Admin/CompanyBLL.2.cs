/*
 * Loads the company master data and saves edits to it. GetCompanyMasters reads three result sets
 * from one CompanyDAL call and returns them compressed in a ServiceResponse: company details, the
 * CDPTYPE choices and financial years. SaveCompanyDetails settles the logo file before passing the
 * company and financial-year data to the DAL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using DAL.Admin;
using DAL;
using System.Transactions;
using static DAL.DALBase;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Net.Mail;

namespace BLL.Admin
{
    public sealed class CompanyBLL
    {

        private UserSC CurrUserObj { get; set; }
        public CompanyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        public ServiceResponse GetCompanyMasters()
        {
            ServiceResponse lcSR = null;
            List<CompanyInfoSC> lsCompanyInfo = null;
            ComboBoxSource lsCompanyType = null;
            List<CompanyFinancialYearSC> lsCompanyFinancailYr = null;
            CompanyDAL lcADAL;
            ListContainer lcLC = new ListContainer();
            lcADAL = new CompanyDAL(CurrUserObj);
            // Result sets must arrive in this order: company rows, then the rows read into a
            // combo-box source from CDPTYPEDESCRIPTION and CDPTYPE, then financial years.
            // NextResult is called between them.
            lcADAL.GetCompanyMaster(new BorrowReader(mReader =>
            {
                lsCompanyInfo = FillCompanyInfoSC(mReader);
                mReader.NextResult();

                lsCompanyType = BLLHelper.FillComboBoxSource(mReader, "CDPTYPEDESCRIPTION", "CDPTYPE", false);
                mReader.NextResult();

                lsCompanyFinancailYr = FillCompanyFinancialYearSC(mReader);


            }));
            // The container receives the three collections in the order they were read. Either
            // list is null if its result set had no rows.
            lcLC.AddCollection(lsCompanyInfo, lsCompanyType, lsCompanyFinancailYr);
            lcSR = BLLCompressor.Serialize(ref lcLC);
            return lcSR;
        }
        
        public string SaveCompanyDetails(CompanyInfoSC vCompanyInfoSC
                                     , CompanyFinancialYearSC vFinancialYear
                                     , string vUact)
        {
            string lcErrorMessage = string.Empty;
            CompanyDAL lcADAL;
            lcADAL = new CompanyDAL(CurrUserObj);

            // Without logo bytes, the file name is set to empty, so the DAL receives an empty
            // name. With bytes, the image is uploaded under LOGOFILENAME before the DAL saves the
            // record.
            if (vCompanyInfoSC.PCOMPANYLOGO == null)
                vCompanyInfoSC.LOGOFILENAME = string.Empty;
            else
                UploadFileBLL.UploadImage(vCompanyInfoSC.LOGOFILENAME, vCompanyInfoSC.PCOMPANYLOGO, false);
           
            lcErrorMessage = lcADAL.SaveCompanyDetails(vCompanyInfoSC, vFinancialYear,vUact);

            return lcErrorMessage;
        }

        

        /// <summary>
        /// Start and end dates are read as non-nullable DateTime values from the DstartDate and
        /// Denddate columns.
        /// </summary>
        private static List<CompanyFinancialYearSC> FillCompanyFinancialYearSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<CompanyFinancialYearSC> lsSC = null;
            if (!vDbDataReader.HasRows) return null;
            lsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CompanyFinancialYearSC
            {
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                CFINANCIALYEAR = dr.GetString("CFINANCIALYEAR"),
                DSTARTDATE = dr.GetDateTime("DstartDate"),
                DENDDATE = dr.GetDateTime("Denddate")
            }).ToList();
            return lsSC;
        }

      

        private static List<CompanyInfoSC> FillCompanyInfoSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<CompanyInfoSC> lsSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Only the registration date is read as nullable. The logo is read from pcompanylogo
            // into the same PCOMPANYLOGO property that SaveCompanyDetails tests for null.
            lsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CompanyInfoSC
            {


                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                NDPID = dr.GetInt64("NDPID"),
                CCOMPANYNAME = dr.GetString("ccompanyname"),
                CADDRESS1 = dr.GetString("CADDRESS1") ,
                CADDRESS2 = dr.GetString("CADDRESS2"),
                CADDRESS3 = dr.GetString("CADDRESS3"),
                CSTATE = dr.GetString("cSTATE") ,
                CCITY = dr.GetString("cCity"),
                CPIN = dr.GetString("Cpin") ,
                CTELEPHONE = dr.GetString("Ctelephone"),
                CFAX = dr.GetString("Cfax"),
                CEMAIL = dr.GetString("cemail"),
                CSEBINUMBER = dr.GetString("csebinumber"),
                CSTREGNUMBER = dr.GetString("cstregnumber"),
                CITPANNUMBER = dr.GetString("citpannumber"),
                DSTREGDDATE = dr.GetNullableDateTime("dstregddate"),
                CWEBSITE = dr.GetString("cwebsite"),
                CCIN = dr.GetString("CCIN"),
                CDPTYPE = dr.GetString("CDPTYPE"),
                PCOMPANYLOGO = dr.GetByte("pcompanylogo"),
            }).ToList();
            return lsSC;
        }


        
    }
}
