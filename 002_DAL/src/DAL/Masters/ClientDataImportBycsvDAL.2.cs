/*
 * Checks that the current user holds the CSV client import role, then runs a stored procedure that
 * imports a client data file for a firm. The procedure's output result string is read after
 * execution and returned as the only entry of a list.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Authentication;

#endregion NameSpaces

namespace DAL.Masters
{
    /// <summary>
    /// DAL for ClientDataImportByCSV.
    /// </summary>
    public sealed class ClientDataImportBycsvDAL : DALBase
    {
        #region Constructor

        /// <summary>
        /// The user object goes to the base class; its login name is used later for the role check.
        /// </summary>
        public ClientDataImportBycsvDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        #region GetDataFromIndividualBODInsert

        /// <summary>
        /// Imports the client data file into the Backoffice.
        /// </summary>
        /// <returns>List holding the result of the import</returns>
        public List<string> GetDataForClientImport(int vFirmNumber, string vIUACT, string vICOpt, string vICFileName, string vICFileDir, BorrowReader vBorrowReader)
        {
			DbCommand vDbCommand = null;
			List<string> vDataList = new List<string>();
			try
			{
                TelraVio.ValidateConnection vObjValidateConnection = new TelraVio.ValidateConnection();
                vObjValidateConnection.OraConnection = currentDatabase;
                string vValidationStr;
                // Any reply other than "OK" is passed to DALException.SendMessage before the
                // command is built.
                vValidationStr = vObjValidateConnection.checkRoles("CDSLIMPCLIENTDATACSV", CurrUserObj.LoginName, 0);
                if (vValidationStr != "OK")
                    DALException.SendMessage(vValidationStr);

                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_bodataimport.sp_bodataimport");
				DALDatabase.SetResult(currentDatabase, vDbCommand);
				currentDatabase.AddInParameter(vDbCommand, "NFIRMNUMBER", DbType.Int32, vFirmNumber);
				currentDatabase.AddInParameter(vDbCommand, "IUACT", DbType.String, vIUACT);
                currentDatabase.AddInParameter(vDbCommand, "ICOPTION", DbType.String, vICOpt);
                currentDatabase.AddInParameter(vDbCommand, "FILENAME", DbType.String, vICFileName);
                currentDatabase.AddInParameter(vDbCommand, "FILEDIR", DbType.String, vICFileDir);

                // The cursor is registered before execution so its rows can be read through
                // vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_imp_bodata");
				DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
				
                // The output value "ocresult" is read only after execution, and it is the single
                // item added to the list.
                vDataList.Add(DALDatabase.GetValue(currentDatabase, vDbCommand, "ocresult"));
			}
			catch (Exception vExecpetion)
			{
				// If SendException returns instead of throwing, the method still returns the list,
				// which may be empty.
				DALException.SendException(vExecpetion);
			}
			finally
			{
				// The command is disposed on both success and failure.
				if (vDbCommand != null)
					vDbCommand.Dispose();
			}
            return vDataList;
        }

        #endregion GetDataFromIndividualBODInsert

    }
}
