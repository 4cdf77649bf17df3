/*
 * Loads and saves report notes for a firm through ReportNotesDAL. GetReportNotes has the DAL pass
 * its reader to FillReportNotesSC, which turns each row into a numbered statement of six note
 * lines, and returns the list without serializing it. SaveReportNotes sends a flat list of note
 * lines with the firm number and action code to the DAL and returns its reply.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Admin
{
    public sealed class ReportNotesBLL
    {
        /// <summary>
        /// Gets or Sets the CurrUserObj
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportNotesBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Gets all ReportNotes
        /// </summary>
        public List<BelmeRa.Model.Admin.ReportNotesSC> GetReportNotes(int vFirmNumber)
        {
            List<BelmeRa.Model.Admin.ReportNotesSC> mReportNotesSC = null;
            DAL.Admin.ReportNotesDAL mReportNotesDAL = new DAL.Admin.ReportNotesDAL(CurrUserObj);
            mReportNotesDAL.GetReportNotes(vFirmNumber, (vReader) =>
            {
                mReportNotesSC = FillReportNotesSC(vReader);
            });
            return mReportNotesSC;
        }
        /// <summary>
        /// Saving takes individual note lines, not the grouped ReportNotesSC statements that
        /// GetReportNotes returns.
        /// </summary>
        public string SaveReportNotes(List<BelmeRa.Model.Admin.ReportNoteLines> vReportNotesSC, int vINFIRMNUMBER, string vICUACT)
        {
            string response = string.Empty;
            DAL.Admin.ReportNotesDAL mReportNotesDAL = new DAL.Admin.ReportNotesDAL(CurrUserObj);
            response = mReportNotesDAL.SaveReportNotes(vReportNotesSC, vINFIRMNUMBER, vICUACT);
            return response;
        }

        public static List<BelmeRa.Model.Admin.ReportNotesSC> FillReportNotesSC(DbDataReader vDbDataReader)
        {
            // Counter shared with the Select lambda below. Each row's projection reads it and then
            // increments it, so statements are numbered 0, 1, 2 and so on in reader order.
            int mIndex = 0;
            List<BelmeRa.Model.Admin.ReportNotesSC> response = null;
            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            // Each row yields six ReportNoteLines, from CNOTES1 through CNOTES6 in that order.
            // Example: two rows give StatementNo 0 and 1, each with six lines, twelve lines in
            // all.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Admin.ReportNotesSC()
            {
                StatementNo = mIndex++,
                Statement = new List<BelmeRa.Model.Admin.ReportNoteLines>()
                {
                    new BelmeRa.Model.Admin.ReportNoteLines()
                    {
                        Notes = dr.GetString("CNOTES1"),
                    },
                    new BelmeRa.Model.Admin.ReportNoteLines()
                    {
                        Notes = dr.GetString("CNOTES2"),
                    },
                    new BelmeRa.Model.Admin.ReportNoteLines()
                    {
                        Notes = dr.GetString("CNOTES3"),
                    },
                    new BelmeRa.Model.Admin.ReportNoteLines()
                    {
                        Notes = dr.GetString("CNOTES4"),
                    },
                    new BelmeRa.Model.Admin.ReportNoteLines()
                    {
                        Notes = dr.GetString("CNOTES5"),
                    },
                    new BelmeRa.Model.Admin.ReportNoteLines()
                    {
                        Notes = dr.GetString("CNOTES6"),
                    }
                }
            }).ToList();

            return response;
        }
    }
}
