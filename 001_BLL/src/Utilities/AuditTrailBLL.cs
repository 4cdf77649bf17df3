/*
 * Exposes an audit trail of account and voucher changes as serialized lists for a screen.
 * GetAuditTrail asks AuditTrailDAL for one multi-result reader and, depending on the form status,
 * reads only the result set that status needs: option list, audit rows, or new and old column
 * values. The static Fill helpers each turn the reader's current result set into a list, returning
 * null when it has no rows. The four lists always go into the container in the same order, with
 * nulls in the slots that were not read.
 */
using BelmeRa.Model;
using DAL;
using static DAL.DALBase;
using DAL.Utilities;
using BelmeRa.Model.Utilities;
using BelmeRa.Model.Authentication;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
namespace BLL.Utilities
{
    /// <summary>
    ///Examines the audit trail.
    /// </summary>
    public sealed class AuditTrailBLL
    {
        #region Variable Declaration

        /// <summary>
        /// User handed to every AuditTrailDAL this class creates; it is assigned only in the
        /// constructor.
        /// </summary>
        UserSC CurrUserObj
        { get; set; }

        #endregion
        #region Constructor
        public AuditTrailBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        #region Functions
        /// <summary>
        /// Get Audit Trail Funcitonality
        /// </summary>
        /// <param name="vAuditTrailStruc">The v audit trail structure.</param>
        /// <param name="vOnload">The form status.</param>
        /// <returns>To get the audit trail details </returns>
        public ServiceResponse GetAuditTrail(AuditTrailStruc vAuditTrailStruc, AuditTrailFormStatus vOnload)
        {
            // All four lists start null so that any list the chosen form status does not read
            // still takes its place in the container.
            ServiceResponse Response = null;
            ListContainer mListContainer = null;
            AuditTrailDAL mAuditTrailDAL = null;
            List<ComboBoxData> mOptions = null;
            List<AuditTrailSC> mAuditTrailSC = null;
            List<AuditDataValues> mAuditNewValues = null;
            List<AuditDataValues> mAuditOldValues = null;
            mListContainer = new ListContainer();
            mAuditTrailDAL = new AuditTrailDAL(CurrUserObj);
            // The reader arrives on its first result set, and each branch skips ahead with
            // NextResult to the set it needs. The order is: options, audit rows, new values, old
            // values.
            mAuditTrailDAL.GetAuditTrail(vAuditTrailStruc, delegate(DbDataReader vReader)
            {
                if (vOnload == AuditTrailFormStatus.OnLoad)
                {
                    mOptions = FillOptions(vReader);
                }
                else if (vOnload == AuditTrailFormStatus.OnRefresh)
                {
                    // For grid filling, one NextResult moves past the option list to the second
                    // result set. For example, OnRefresh yields a container of [null, audit
                    // rows, null, null].
                    vReader.NextResult();
                    mAuditTrailSC = FillAuditDetails(vReader, vAuditTrailStruc.COPTION);
                }
                else
                {
                    // Any status other than OnLoad and OnRefresh skips two result sets. It
                    // then reads the third as new values and the fourth as old values, which is
                    // why the fourth NextResult sits between the two fills.
                    vReader.NextResult();
                    vReader.NextResult();
                    mAuditNewValues = FillAuditDataValues(vReader);
                    vReader.NextResult();
                    mAuditOldValues = FillAuditDataValues(vReader);
                }

            });
            // The array order fixes each list's position in the container: options, audit rows,
            // new values, then old values.
            mListContainer.AddCollection(new object[] {
             mOptions,
            mAuditTrailSC,
            mAuditNewValues,
            mAuditOldValues
        });
            Response = BLLCompressor.Serialize(ref mListContainer);
            return Response;
        }

        /// <summary>
        /// Fills the audit data values.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        static List<AuditDataValues> FillAuditDataValues(DbDataReader vDbDataReader)
        {
            List<AuditDataValues> mAuditDataValues = null;
            // An empty result set gives null, not an empty list, so callers must handle null for
            // every fill helper in this class.
            if (!vDbDataReader.HasRows) return null;
            mAuditDataValues = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                select new AuditDataValues
                                {
                                    CCAPTION = ReaderHelper.GetString(dr, "CCAPTION"),
                                    CCOLUMNVALUE = ReaderHelper.GetString(dr, "CCOLUMNVALUE")
                                }).ToList();
            return mAuditDataValues;
        }


        /// <summary>
        /// Fills the audit trail sc.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        static List<AuditTrailSC> FillAuditDetails(DbDataReader vDbDataReader, string vOption)
        {
            List<AuditTrailSC> mAuditTrailSC = null;
            if (!vDbDataReader.HasRows) return null;
            // Column names are read once before the query so every TryGetString call in the
            // projection checks against the same list of columns this result set actually
            // returned.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mAuditTrailSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                             select new AuditTrailSC
                             {
                                 CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                                 CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                                 CDPINTERNALREFERENCENO = ReaderHelper.TryGetString(dr, "CDPINTERNALREFERENCENO", mColumns),
                                 CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", mColumns),
                                 DDATECHANGED = ReaderHelper.GetDateTime(dr, "DDATECHANGED"),
                                 CUSERNAME = ReaderHelper.TryGetString(dr, "CUSERNAME", mColumns),
                                 CMAKER = ReaderHelper.TryGetString(dr, "CMAKER", mColumns),
                                 CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),
                                 CROWID = ReaderHelper.TryGetString(dr, "CROWID", mColumns),
                                 CVOUCHERNUMBER = ReaderHelper.TryGetString(dr, "CVOUCHERNUMBER", mColumns),
                                 CFINANCIALYEAR = ReaderHelper.TryGetString(dr, "CFINANCIALYEAR", mColumns),
                                 CSERIALNO = ReaderHelper.TryGetString(dr, "CSERIALNO", mColumns)
                             }).ToList();
            return mAuditTrailSC;
        }
        #endregion

        #region Local Functions

        /// <summary>
        /// Fills the options.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        static List<ComboBoxData> FillOptions(DbDataReader vDbDataReader)
        {
            List<ComboBoxData> mOptions = null;
            if (!vDbDataReader.HasRows) return null;
            mOptions = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                        select new ComboBoxData
                        {
                            // The same COption column supplies both the stored value and the
                            // displayed text of each combo entry.
                            CValueMember = ReaderHelper.GetString(dr, "COption"),
                            DisplayMember = ReaderHelper.GetString(dr, "COption")
                        }).ToList();
            return mOptions;
        }
        #endregion
    }
}
