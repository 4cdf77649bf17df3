/*
 * Loads and saves unpledge data for the current user through UnPledgeDAL. GetUnPledgeDetails
 * passes a callback that reads one or more result sets, depending on ICoption. It uses the static
 * Fill methods here and PledgeBLL's pledge type and subtype readers, then serializes the results
 * through BLLCompressor. SaveUnPledgeDetails first rewrites the file name with
 * UploadFileBLL.GenerateCSVFile and then hands the parameter object to the DAL. Each Fill method
 * returns null for a result set without rows.
 */
using BelmeRa.DAL;
using System.Collections.Generic; 
using System.Data; 
using BelmeRa.Model; 
using BelmeRa.Model.Transactions;
using System.Data.Common; 
using System.Linq;
using System;
using DAL.Transactions;
using static DAL.DALBase;


namespace BLL.Transactions
{
    public sealed class UnPledgeBLL
    {
        #region Common part
        
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// The user object is kept and passed to each UnPledgeDAL created by the two public
        /// methods.
        /// </summary>
        public UnPledgeBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        public BelmeRa.Model.ServiceResponse GetUnPledgeDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<UnPledgeSC> mUnPledgeSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;
            List<UnPledgeHelpSC> mUnPledgeHelpSC = null;
            UnPledgeDetailsSC mlistUnPledgeDetails = null;

            new UnPledgeDAL(CurrUserObj).GetUnPledgeDetails(vUnPledgeParam, (DbDataReader vReader) =>
            {
                // For SLUnPledgeLoad the reader must yield four result sets in this order:
                // unpledge rows, pledge types, pledge subtypes, then one details record.
                // NextResult moves between them, so reordering these calls would map rows to the
                // wrong type.
                if (vUnPledgeParam.ICoption == "SLUnPledgeLoad")
                {
                    mUnPledgeSC = FillUnPledgeSC(vReader); vReader.NextResult();
                    mPledgeTypeSC = BLL.Transactions.PledgeBLL.FillPledgeTypeSC(vReader); vReader.NextResult(); 
                    mPledgeSubTypeSC = BLL.Transactions.PledgeBLL.FillPledgeSubTypeSC(vReader); vReader.NextResult(); 
                    mlistUnPledgeDetails = FillUnPledgeDetailsSC(vReader);
                }
                else if (vUnPledgeParam.ICoption == "SLUnPledgeSqlHelp")
                {
                    // For SLUnPledgeSqlHelp only the help rows are read. Any other ICoption value
                    // leaves all five results null.
                    mUnPledgeHelpSC = FillUnpledgeHelp(vReader);
                }
            });

           

            // The five slots are added in the same order whatever the option, so entries that were
            // not read stay null in their positions.
            mListContainer.AddCollection(new object[] { mUnPledgeSC, mPledgeTypeSC, mPledgeSubTypeSC, mUnPledgeHelpSC, mlistUnPledgeDetails });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public string SaveUnPledgeDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam, string vUact)
        {
            string mServiceResponse = string.Empty;

            // The file name on the caller's parameter object is replaced before saving. The DAL
            // receives the value returned by GenerateCSVFile, and the caller's object keeps that
            // change.
            vUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vUnPledgeParam.CFilename);
             
            // vUact is passed through unchanged, and the string returned by the DAL is this
            // method's result.
            mServiceResponse = new UnPledgeDAL(CurrUserObj).SaveUnPledgeDetails(vUnPledgeParam, vUact);

            return mServiceResponse; 
        }


        #region fill unpledge details

        public static List<UnPledgeSC> FillUnPledgeSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;

            string[] mcolumns = vDbDataReader.GetColumnNames();
            // Several properties share one column. NQUANTITYTOUNPLEDGE, NUNPLEDGEQTY, NOLDQUANTITY
            // and NUNPLEDGEQUANTITY all take NUNPLEDGEQUANTITY, so a row with 50 sets each to 50;
            // the four value properties, NUNPLEDGERATE included, all take NUNPLEDGEVALUE.
            // DUnPledgeDate comes from DTRANSACTIONDATE and is replaced by DefaultValue.Date when
            // it equals default(DateTime). DDATEOFRECEIPT is checked through TryGetDateTime with
            // the column list and gets the same substitution. ToList materializes the rows before
            // the caller moves on with NextResult.
            var mListUnpledge = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeSC
            {
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                NSERIALNO = dr.GetInt64("NSERIALNO"),
                CPLEDGECODE = dr.GetString("CPLEDGECODE"),
                CPLEDGESUBCODE = dr.GetString("CPLEDGESUBCODE"),
                DUnPledgeDate = dr.GetDateTime("DTRANSACTIONDATE") == default(DateTime) ? BelmeRa.Model.DefaultValue.Date : dr.GetDateTime("DTRANSACTIONDATE"),
                DDATEOFRECEIPT = dr.TryGetDateTime("DDATEOFRECEIPT", mcolumns) == default(DateTime) ? BelmeRa.Model.DefaultValue.Date : dr.GetDateTime("DDATEOFRECEIPT"),
                CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                CREMARKS = dr.GetString("CREMARKS"),
                NQUANTITYTOUNPLEDGE = dr.GetDouble("NUNPLEDGEQUANTITY"),
                NUNPLEDGEQTY = dr.GetDouble("NUNPLEDGEQUANTITY"),
                NOLDQUANTITY = dr.GetDouble("NUNPLEDGEQUANTITY"),
                NVALUETOUNPLEDGE = dr.GetDouble("NUNPLEDGEVALUE"),
                NUNPLEDGEVALUEOLD = dr.GetDouble("NUNPLEDGEVALUE"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CCLIENTNAME = dr.GetString("CPLEDGORBOIDNAME"),
                DDATEOFPLEDGE = dr.GetNullableDateTime("DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = dr.GetNullableDateTime("DPLEDGEEXPDATE"),
                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                CSECURITYTYPE = dr.GetString("CSECURITYTYPE"),
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                NPLEDGEVALUE = dr.GetDouble("NPLEDGEVALUE"),
                CAGREEMENTNO = dr.GetString("CAGREEMENTNO"),
                NUNPLEDGESUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                NPLEDGEQTY = dr.GetNullableDouble("NPLEDGEQTY"),
                CPLEDGESTATUS = dr.GetString("CPLEDGESTATUS"),
                NPLEDGESUBTRAN = dr.GetInt64("NPLEDGESUBTRAN"),

                NCONFISCATEQTY = dr.GetDouble("NCONFISCATEQUANTITY"),
                NTOTUNPLEDGEQUANTITY = dr.GetDouble("NTOTUNPLEDGEQUANTITY"),
                NTOTCONFISCATEQUANTITY = dr.GetDouble("NTOTCONFISCATEQUANTITY"),
                NUNPLEDGEQUANTITY = dr.GetDouble("NUNPLEDGEQUANTITY"),
                NUNPLEDGEVALUE = dr.GetDouble("NUNPLEDGEVALUE"),
                NUNPLEDGERATE = dr.GetDouble("NUNPLEDGEVALUE"),
                CMAKER = dr.GetString("CMAKER"),
                CFEESCODE = dr.GetString("CFEESCODE"),

            }).ToList();
            return mListUnpledge;
        }
        /// <summary>
        /// Maps the help result set. CCLIENTNAME here comes from a CCLIENTNAME column, whereas
        /// FillUnPledgeSC reads CPLEDGORBOIDNAME for it.
        /// </summary>
        public static List<UnPledgeHelpSC> FillUnpledgeHelp(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            string[] mcolumns = vDbDataReader.GetColumnNames();
            // ToList reads all rows at once, so the returned list no longer depends on the
            // reader's position.
            var mListUnpledgeHelp = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeHelpSC
            {
                NSERIALNO = dr.GetInt64("NSERIALNO"),
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                CSECURITYTYPE = dr.GetString("CSECURITYTYPE"),
                CISINCODE = dr.GetString("CISINCODE"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                NQUANTITY = dr.GetDouble("NQUANTITY"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                DDATEOFPLEDGE = dr.GetNullableDateTime("DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = dr.GetNullableDateTime("DPLEDGEEXPDATE"),
                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                CAGREEMENTNO = dr.GetString("CAGREEMENTNO"),

                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER")
            }).ToList();
            return mListUnpledgeHelp;
        }

        /// <summary>
        /// Builds one UnPledgeDetailsSC, not a list, from the last result set of the SLUnPledgeLoad
        /// branch.
        /// </summary>
        public static UnPledgeDetailsSC FillUnPledgeDetailsSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            // NSUBTRANSACTION and NPLEDGESUBTRAN both come from the nsubtransaction column, read
            // as Int32 and Int64, and NSEQUENCENO comes from npledgesequenceno. Unlike
            // FillUnPledgeSC, the pledge dates here use GetDateTime with no default substitution.
            var mUnpledgeDetailsSC = vDbDataReader.Single(dr => new UnPledgeDetailsSC
            {
                CPLEDGORBOID = dr.GetString("cpledgorboid"),
                CCLIENTNAME = dr.GetString("cpledgorboidname"),
                CPLEDGEEBOID = dr.GetString("cpledgeeboid"),
                DDATEOFPLEDGE = dr.GetDateTime("ddateofpledge"),
                DPLEDGEEXPDATE = dr.GetDateTime("dpledgeexpdate"),
                CISINCODE = dr.GetString("cisincode"),
                CISINSHORTNAME = dr.GetString("cisinshortname"),
                NSERIALNO = dr.GetInt64("nserialno"),
                NPLEDGEQTY = dr.GetDouble("npledgeqty"),
                NPLEDGEVALUE = dr.GetDouble("npledgevalue"),
                NSEQUENCENO = dr.GetInt64("npledgesequenceno"),
                CSECURITYTYPE = dr.GetString("csecuritytype"),
                CAGREEMENTNO = dr.GetString("cagreementno"),
                NAVAILABLEQTY = dr.GetDouble("navailableqty"),
                NSUBTRANSACTION = dr.GetInt32("nsubtransaction"),
                NPLEDGESUBTRAN = dr.GetInt64("nsubtransaction"),
                cpledgedesc = dr.GetString("cpledgedesc")
            });
            return mUnpledgeDetailsSC;
        }

        #endregion

    }
}
