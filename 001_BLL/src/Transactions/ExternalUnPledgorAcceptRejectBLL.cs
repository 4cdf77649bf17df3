/*
 * Loads external unpledge or confiscation accept/reject records for the current user and saves
 * decisions on them. GetExternalUnPledgorAcceptRejectDetails runs one data access call, walks its
 * reader through five result sets in a fixed order with the static Fill methods, and packs the
 * results into one ListContainer that is serialized for the response. ICoption decides which of
 * two row mappers reads the first result set. SaveExternalUnPledgorAcceptRejectDetails first turns
 * the uploaded file name into a CSV file through UploadFileBLL, then passes the parameter object
 * to the data layer and returns its string result unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Transactions;
using Model.Authentication;
using DAL;
using DAL.Transactions;
using System.Data.Common;

namespace BLL.Transactions
{
    public sealed class ExternalUnPledgorAcceptRejectBLL
    {
        #region "Private/Public Objects"

        /// <summary>
        /// The user given to the constructor; each public method hands it to a new
        /// ExternalUnPledgorAcceptRejectDAL, so every database call runs for this user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region "Constructor"

        public ExternalUnPledgorAcceptRejectBLL(UserSC vCurrUserObj)
        {
            // Stored as given, with no null check, and never changed afterwards.
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// All five locals stay null until the callback fills them, and a result set without rows
        /// also leaves its local null, so the container can receive null entries.
        /// </summary>
        public ServiceResponse GetExternalUnPledgorAcceptRejectDetails(ExternalUnPledgorAcceptRejectParam vExternalUnPledgorAcceptReject )
        {
            ServiceResponse output = null;
            ListContainer container = new ListContainer();
            List<ExternalUnPledgorAcceptRejectSC> mExternalUnPledgorAcceptRejectSC = null;
            List<ExternalUnPledgorAcceptRejectISINSC> mExternalUnPledgorAcceptRejectISINSC = null;
            ExternalUnPledgorAcceptRejectPledgeSC mExternalUnPledgorAcceptRejectPledgeSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;
           
            

            // The callback assigns the captured locals; they are read after this call returns, so
            // the code relies on the DAL invoking the callback before it returns.
            new ExternalUnPledgorAcceptRejectDAL(CurrUserObj).GetExternalUnPledgorAcceptRejectDetails(vExternalUnPledgorAcceptReject, (vReader) =>
            {
                // Only the exact, case-sensitive value "ConfiscateWPF" selects
                // FillExternalUnPledgorAcceptRejectSC1, which reads a confiscation date and an
                // invocation amount; any other value, including null, uses the unpledge mapper.
                if (vExternalUnPledgorAcceptReject.ICoption == "ConfiscateWPF")
                    mExternalUnPledgorAcceptRejectSC = FillExternalUnPledgorAcceptRejectSC1(vReader);
                else
                    mExternalUnPledgorAcceptRejectSC = FillExternalUnPledgorAcceptRejectSC(vReader);

                // Each NextResult moves to the next result set, so the order here must match the
                // order the data layer returns: records, pledge types, pledge subtypes,
                // securities, pledge details. Swapping two steps would send one set to the wrong
                // mapper.
                vReader.NextResult();
                mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);

                vReader.NextResult();
                mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);

                vReader.NextResult();
                mExternalUnPledgorAcceptRejectISINSC = FillExternalUnPledgorAcceptRejectISINSC(vReader);

                vReader.NextResult();
                // The last result set becomes a single object rather than a list.
                mExternalUnPledgorAcceptRejectPledgeSC = FillExternalUnPledgorAcceptRejectPledgeSC(vReader);
            });
            // The collections are added in the same order they were read, so the container keeps
            // that fixed order of five entries.
            container.AddCollection(mExternalUnPledgorAcceptRejectSC, mPledgeTypeSC, mPledgeSubTypeSC, mExternalUnPledgorAcceptRejectISINSC, mExternalUnPledgorAcceptRejectPledgeSC);
            output = BLLCompressor.Serialize(ref container);
            return output;
        }

        /// <summary>
        /// vUact is passed through to the data layer untouched, and the returned string comes
        /// straight from it.
        /// </summary>
        public string SaveExternalUnPledgorAcceptRejectDetails(ExternalUnPledgorAcceptRejectParam vExternalUnPledgorAcceptRejectParam, string vUact)
        {
            string output = string.Empty;
            // The generated CSV name overwrites CFilename on the caller's own parameter object, so
            // the caller sees the new name after this call.
            vExternalUnPledgorAcceptRejectParam.CFilename = UploadFileBLL.GenerateCSVFile(vExternalUnPledgorAcceptRejectParam.CFilename);
            output = new ExternalUnPledgorAcceptRejectDAL(CurrUserObj).SaveExternalUnPledgorAcceptRejectDetails(vExternalUnPledgorAcceptRejectParam, vUact);
            return output;
        }
        #endregion

        #region "DataReader -> CollectionEntity"

        /// <summary>
        /// Maps the current result set for the unpledge case; an empty set gives null rather than
        /// an empty list.
        /// </summary>
        public static List<ExternalUnPledgorAcceptRejectSC> FillExternalUnPledgorAcceptRejectSC(DbDataReader vDbDataReader)
        {
            List<ExternalUnPledgorAcceptRejectSC> output = null;
            if (!vDbDataReader.HasRows) return null;

            // ToList reads every row now, before the caller moves on with NextResult. NQUANTITY is
            // forced to 0 when CPLEDGESTATUS is "I": a row with status "I" and NQUANTITY 500
            // yields 0, while any other status keeps 500. NQUANTITYAR is left as read.
            output = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new ExternalUnPledgorAcceptRejectSC
                      {
                          NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                          NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                          NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                          NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                          CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                          CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                          CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                          CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                          DDATEOFUNPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFUNPLEDGE"),
                          CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                          CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                          CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                          CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                          CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                          CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                          NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                          CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                          CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                          CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                          CPLEDGORNAME = ReaderHelper.GetString(dr, "CPLEDGORNAME"),
                          CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                          NQUANTITYAR = ReaderHelper.GetDouble(dr, "NQUANTITYAR"),
                          CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                          CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                          NQUANTITY = ReaderHelper.GetString(dr, "CPLEDGESTATUS") == "I" ? 0 : ReaderHelper .GetDouble(dr, "NQUANTITY"),
                          NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                          NEXTUNPLVALUE = ReaderHelper.GetDouble(dr, "NEXTUNPLVALUE"),
                          CPLEDGESTATUS=ReaderHelper.GetString(dr, "CPLEDGESTATUS"),
                          CMAINSTATUS = ReaderHelper.GetString(dr, "CMAINSTATUS")
                      }).ToList();

            return output;
        }

        /// <summary>
        /// Maps the securities result set into one entry per row; an empty set gives null.
        /// </summary>
        public static List<ExternalUnPledgorAcceptRejectISINSC> FillExternalUnPledgorAcceptRejectISINSC(DbDataReader vDbDataReader)
        {
            List<ExternalUnPledgorAcceptRejectISINSC> output = null;
            if (!vDbDataReader.HasRows) return null;

                output = (from dr in vDbDataReader.Cast<DbDataRecord>()
                          select new ExternalUnPledgorAcceptRejectISINSC
                          {
                              // NCLOSINGRATE is read with GetDouble here, as the record mappers
                              // read the same column with GetDouble.
                              CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                              CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                              NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                              NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                              NEXTUNPLVALUE = ReaderHelper.GetDouble(dr, "NEXTUNPLVALUE"),
                              NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                              NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                              NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                              NQUANTITYAR = ReaderHelper.GetDouble(dr, "NQUANTITYAR"),
                              CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                              CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                              CFILLER1 = ReaderHelper.GetString(dr, "CFILLER1"),
                              CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                              CMAKER = ReaderHelper.GetString(dr, "CMAKER")
                          }).ToList();

            return output;
        }

        /// <summary>
        /// Builds one pledge-detail object from the current result set and returns null when the
        /// set has no rows.
        /// </summary>
        public static ExternalUnPledgorAcceptRejectPledgeSC FillExternalUnPledgorAcceptRejectPledgeSC(DbDataReader vDbDataReader)
        {
            ExternalUnPledgorAcceptRejectPledgeSC output = null;
            if (!vDbDataReader.HasRows) return null;

            // NPLEDGEQUANTITY is taken from the column NQUANTITY; the three date fields use
            // GetDateTime, not the nullable getter.
            output = ReaderHelper.Single(vDbDataReader, dr => new ExternalUnPledgorAcceptRejectPledgeSC
            {
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                NPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE")
            });

            return output;
        }

        /// <summary>
        /// Mapper for the "ConfiscateWPF" case; it differs from FillExternalUnPledgorAcceptRejectSC
        /// in the columns it reads, and an empty set gives null.
        /// </summary>
        public static List<ExternalUnPledgorAcceptRejectSC> FillExternalUnPledgorAcceptRejectSC1(DbDataReader vDbDataReader)
        {
            List<ExternalUnPledgorAcceptRejectSC> output = null;
            if (!vDbDataReader.HasRows) return null;

            output = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new ExternalUnPledgorAcceptRejectSC
                      {
                          // DDATEOFCONFISCATE goes into DDATEOFUNPLEDGE and NINVOCATIONAMT is
                          // added. CPLEDGESTATUS is not read, so NQUANTITY is never zeroed here.
                          // NPLEDGESEQUENCENO and NQUANTITYAR are read with GetInt32.
                          NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                          NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                          NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                          NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                          CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                          CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                          CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                          CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                          DDATEOFUNPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFCONFISCATE"),
                          CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                          CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                          CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                          CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                          CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                          CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                          NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                          CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                          CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                          CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                          CPLEDGORNAME = ReaderHelper.GetString(dr, "CPLEDGORNAME"),
                          CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                          NQUANTITYAR = ReaderHelper.GetInt32(dr, "NQUANTITYAR"),
                          CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                          CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                          NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                          NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                          NEXTUNPLVALUE = ReaderHelper.GetDouble(dr, "NEXTUNPLVALUE"),
                          CMAINSTATUS = ReaderHelper.GetString(dr, "CMAINSTATUS"),
                          NINVOCATIONAMT = ReaderHelper.GetDouble( dr, "NINVOCATIONAMT")
                      }).ToList();

            return output;
        }
        
        #endregion

        #region "Events"
        #endregion

        #region "Static Methods"
        #endregion
    }
}
