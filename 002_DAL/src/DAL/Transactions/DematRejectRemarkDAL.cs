/*
 * Fetches and saves reject remarks for demat, remat, destat and restat requests.
 * GetDematRejectRemarkDetails passes the caller's option text to a single query procedure and
 * streams the cur_out_dematreject cursor to a BorrowReader. SaveDematRejectRemarkDetails uses the
 * same kind of option text to choose which update procedure to call and how to tell it the report
 * kind, then returns the text read through DALDatabase.GetResult. Both work on the inherited
 * currentDatabase and dispose their command in every case.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Transactions;

namespace DAL.Transactions
{
    public sealed class DematRejectRemarkDAL : DALBase
    {
        #region Constructor
        public DematRejectRemarkDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        /// <summary>
        /// vlcOption is forwarded unchanged as icoption, so the same procedure and cursor serve
        /// whatever option is passed.
        /// </summary>
        public void GetDematRejectRemarkDetails(Int32 vFirmnumber, String vlcOption, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                 dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdematrject");
                 currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                 currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vlcOption);
                 DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_dematreject");
                 // Rows go to vBorrowReader; the method returns nothing.
                 DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// The option string selects the branch by exact, case-sensitive match against four names,
        /// and only the matching branch builds a command. Unlike the revoke saves, no role check
        /// runs before the update.
        /// </summary>
        public String SaveDematRejectRemarkDetails(Int32 vFirmnumber, String vFileName, String vlcOption)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                // Demat remarks use the standalone sp_dematremark and pass the report option as
                // the number 14 rather than as the option text.
                if (vlcOption == "DematRejectRemark")
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_dematremark");
                    // As in every branch, the result slot is registered before the inputs and read
                    // back after execution below.
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                    // Every branch sends the update flag U and an empty file directory; only the
                    // firm number and file name come from the caller.
                    currentDatabase.AddInParameter(dbCommand, "icupdationflag", DbType.String, "U");
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                    currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                    currentDatabase.AddInParameter(dbCommand, "inreportoption", DbType.Int32, 14);
                }

                // Remat, destat and restat all call the same sp_rematremark and tell themselves
                // apart only by passing the option text itself as icreportoption.
                if (vlcOption == "RematRejectRemark")
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_rematremark");
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(dbCommand, "icupdationflag", DbType.String, "U");
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                    currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                    currentDatabase.AddInParameter(dbCommand, "icreportoption", DbType.String, vlcOption);
                }

                // This is identical to the remat branch except for the option text it forwards,
                // DeStatRejectRemark.
                if (vlcOption == "DeStatRejectRemark")
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_rematremark");
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(dbCommand, "icupdationflag", DbType.String, "U");
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                    currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                    currentDatabase.AddInParameter(dbCommand, "icreportoption", DbType.String, vlcOption);
                }

                // This is identical to the remat branch except for the option text it forwards,
                // ReStatRejectRemark.
                if (vlcOption == "ReStatRejectRemark")
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_rematremark");
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(dbCommand, "icupdationflag", DbType.String, "U");
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                    currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                    currentDatabase.AddInParameter(dbCommand, "icreportoption", DbType.String, vlcOption);
                }

                // Runs whichever command the matching branch built. A demat call and a destat call
                // reach different procedures here even though the code after the branches is
                // shared.
                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }
    }
}
