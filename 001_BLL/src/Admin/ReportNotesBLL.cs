/*
 * Reads and saves a firm's report notes through ReportNotesDAL, using the session user from the
 * constructor. GetReportNotes returns the list that FillReportNotesSC builds from the DAL's
 * reader. In that list, each row becomes one numbered statement made of six note lines.
 * SaveReportNotes takes the note lines as a flat list and forwards them, with the firm number and
 * the action code, to the DAL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Admin;
using DAL.Admin;
using DAL.DALBase;
using System.Data.Common;

namespace BLL.Admin
{
   public sealed class ReportNotesBLL
    {
       #region Properties

       Model.Authentication.UserSC CurrUserObj { get; set; }
       #endregion Properties

       #region Constructors

       public ReportNotesBLL(Model.Authentication.UserSC vCurrUserObj)
       {
           CurrUserObj = vCurrUserObj;
       }

       #endregion Constructors

       #region Get Notes

       public  List<ReportNotesSC> GetReportNotes(int vFirmNumber)
       {
           ReportNotesDAL  DALObj = null;
           List<ReportNotesSC> mReportNotesSC = null;
           DALObj = new ReportNotesDAL(CurrUserObj);
           DALObj.GetReportNotes(vFirmNumber, (vReader) =>
           {
               mReportNotesSC = FillReportNotesSC(vReader);
           });
           // Null when the result set has no rows.
           return mReportNotesSC;
       }

       #endregion GetNotes

       #region Save Notes

       public string SaveReportNotes(List<ReportNoteLines> vReportNotesSC, int vINFIRMNUMBER, string vICUACT)
       {
           string vResult = string.Empty;
           ReportNotesDAL LocalDALobj = null;
           LocalDALobj = new ReportNotesDAL(CurrUserObj);
         

          // The lines are forwarded as given; nothing here groups them back into statements.
          vResult = LocalDALobj.SaveReportNotes(vReportNotesSC, vINFIRMNUMBER, vICUACT);
          return vResult;
       }

       #endregion Save Notes

       #region Fill Reports

       public static List<ReportNotesSC> FillReportNotesSC(DbDataReader vDbDataReader)
       {

           List<ReportNotesSC> mReportNotesSC = null;
           // Counter captured by the query below; it starts again at zero on each call.
           int mIndex = 0;
           if (!vDbDataReader.HasRows) return null;

           mReportNotesSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                             select new ReportNotesSC
                             {
                                 // mIndex++ runs once per row as ToList walks the reader in order,
                                 // so the rows get StatementNo 0, 1, 2 and so on. Each statement
                                 // holds exactly six lines, taken from CNOTES1 to CNOTES6 in that
                                 // order, whatever their contents.
                                 StatementNo=mIndex++,
                                 Statement = new List<ReportNoteLines>
                                 {
                                     new ReportNoteLines{Notes=ReaderHelper.GetString(dr,"CNOTES1")},
                                     new ReportNoteLines{Notes=ReaderHelper.GetString(dr,"CNOTES2")},
                                     new ReportNoteLines{Notes=ReaderHelper.GetString(dr,"CNOTES3")},
                                     new ReportNoteLines{Notes=ReaderHelper.GetString(dr,"CNOTES4")},
                                     new ReportNoteLines{Notes=ReaderHelper.GetString(dr,"CNOTES5")},
                                     new ReportNoteLines{Notes=ReaderHelper.GetString(dr,"CNOTES6")}
                                 }
                            
                             }).ToList();

           return mReportNotesSC;
       }

       #endregion Fill Reports
    }
}
