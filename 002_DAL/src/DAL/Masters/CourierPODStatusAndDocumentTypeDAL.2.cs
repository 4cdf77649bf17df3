/*
 * Maintains two small lookup tables, document types in tblcdsldocument and POD statuses in
 * TBLCDSLPODSTATUS, using plain SQL text run on the per-user currentDatabase from DALBase. Each
 * table has the same three parts. One method proposes the next numeric key. One applies an insert,
 * update or delete chosen by the CACTION letter on the model. One returns all rows as a DataTable.
 * The next-key methods compute max plus one but write nothing, so a new key reaches the table only
 * when the caller puts it in NDOCUMENTCODE or NPODSTATUS and saves with CACTION I. Save methods
 * return the affected row count as text, or an empty string when no statement ran.
 */
#region USING DIRECTIVES
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
#endregion

namespace DAL.Masters
{
    public sealed class CourierPODStatusAndDocumentTypeDAL : DALBase
    {
        #region   CONSTRUCTORS

        public CourierPODStatusAndDocumentTypeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Document Type
        /// <summary>
        /// Computes the next document code as the largest existing code plus one, ignoring the row
        /// whose code is 99. With codes 1, 2, 5 and 99 present it returns 6. On an empty table, nvl
        /// turns the missing maximum into 0, so it returns 1.
        /// </summary>
        public int getDocumentCode()
        {
            int vDocumentCode = 0;

            try
            {
                string query = "select nvl(max(t.ndocumentcode),0)+1 from tblcdsldocument t where t.ndocumentcode!= 99";

                // The command is disposed once the scalar has been read.
                using (DbCommand cmd = currentDatabase.GetSqlStringCommand(query))
                {
                    vDocumentCode = DALDatabase.ExecuteScalarInt(currentDatabase, cmd);
                }

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }

            // Stays 0 if the query fails and SendException returns; a successful query never gives
            // 0, because its smallest result is 1.
            return vDocumentCode;
        }

        public string saveUpdateDeleteDocumentDesc(CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeparamSC)
        {
            string saveUpdateDeleteStatus = string.Empty;
            DbCommand cmdGet = null;
            try
            {
                switch (vCourierPODStatusAndDocumentTypeparamSC.CACTION)
                {
                    case "I":
                        string insertQuery = "insert into tblcdsldocument(ndocumentcode,cdocumentdesc) VALUES(:ndocumentcode,:cdocumentdesc)";
                        cmdGet = currentDatabase.GetSqlStringCommand(insertQuery);
                        // The numeric key is bound as its string form. Placeholders use the colon
                        // prefix, and values are bound as parameters rather than spliced into the
                        // SQL text.
                        currentDatabase.AddInParameter(cmdGet, "ndocumentcode", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.NDOCUMENTCODE.ToString());
                        currentDatabase.AddInParameter(cmdGet, "cdocumentdesc", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.CDOCUMENTDESC);
                        // ExecuteNonQuery's affected-row count is returned as text, so a
                        // successful insert gives 1 and an update or delete that matches no code
                        // gives 0.
                        saveUpdateDeleteStatus = Convert.ToString(currentDatabase.ExecuteNonQuery(cmdGet));
                        break;
                    case "U":
                        string updateQuery = " update tblcdsldocument set cdocumentdesc=:cdocumentdesc where ndocumentcode=:ndocumentcode";
                        cmdGet = currentDatabase.GetSqlStringCommand(updateQuery);
                        // Parameters are added in the order their placeholders appear in the
                        // statement, description before code.
                        currentDatabase.AddInParameter(cmdGet, "cdocumentdesc", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.CDOCUMENTDESC);
                        currentDatabase.AddInParameter(cmdGet, "ndocumentcode", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.NDOCUMENTCODE.ToString());
                        saveUpdateDeleteStatus = Convert.ToString(currentDatabase.ExecuteNonQuery(cmdGet));
                        break;
                    case "D":
                        string deleteQuery = "delete from tblcdsldocument where ndocumentcode=:ndocumentcode";
                        cmdGet = currentDatabase.GetSqlStringCommand(deleteQuery);
                        currentDatabase.AddInParameter(cmdGet, "ndocumentcode", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.NDOCUMENTCODE.ToString());
                        saveUpdateDeleteStatus = Convert.ToString(currentDatabase.ExecuteNonQuery(cmdGet));
                        break;
                }               
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
            return saveUpdateDeleteStatus;
        }
        /// <summary>
        /// Returns the first table of the DataSet, holding every code and description with no
        /// filter and no ordering.
        /// </summary>
        public DataTable getDocumentTypeDetails()
        {
            DataSet ds =null;

            try
            {
                string query = "select ndocumentcode,cdocumentdesc from tblcdsldocument";

                using (DbCommand cmd = currentDatabase.GetSqlStringCommand(query))
                {
                    ds = currentDatabase.ExecuteDataSet(cmd);
                }

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }

            return ds.Tables[0];
        }

        #endregion


        #region Status
        /// <summary>
        /// The next POD status number is the highest existing one plus one, with no excluded value:
        /// statuses 1 and 3 give 4, and an empty table gives 1.
        /// </summary>
        public int getPODStatusID()
        {
            int vPODStatusID = 0;

            try
            {
                string query = "select nvl(max(t.npodstatus),0)+1 from TBLCDSLPODSTATUS t";

                using (DbCommand cmd = currentDatabase.GetSqlStringCommand(query))
                {
                    vPODStatusID = DALDatabase.ExecuteScalarInt(currentDatabase, cmd);
                }

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }

            return vPODStatusID;
        }

        /// <summary>
        /// Same dispatch as saveUpdateDeleteDocumentDesc, applied to TBLCDSLPODSTATUS with
        /// NPODSTATUS as the key and CPODSTATUSDESC as the text; an unrecognised CACTION returns
        /// string.Empty.
        /// </summary>
        public string saveUpdateDeleteStatusDesc(CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeparamSC)
        {
            string saveUpdateDeleteStatus = string.Empty;
            DbCommand cmdGet = null;
            try
            {
                switch (vCourierPODStatusAndDocumentTypeparamSC.CACTION)
                {
                    case "I":
                        string insertQuery = "insert into TBLCDSLPODSTATUS(NPODSTATUS,CPODSTATUSDESC) VALUES(:npodstatus,:cpodstatusdesc)";
                        cmdGet = currentDatabase.GetSqlStringCommand(insertQuery);
                        currentDatabase.AddInParameter(cmdGet, "npodstatus", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.NPODSTATUS.ToString());
                        currentDatabase.AddInParameter(cmdGet, "cpodstatusdesc", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.CPODSTATUSDESC);
                        saveUpdateDeleteStatus = Convert.ToString(currentDatabase.ExecuteNonQuery(cmdGet));
                        break;
                    case "U":    
                        string updateQuery = " update TBLCDSLPODSTATUS set CPODSTATUSDESC=:cpodstatusdesc where NPODSTATUS=:npodstatus";
                        cmdGet = currentDatabase.GetSqlStringCommand(updateQuery);
                        // Bound in placeholder order, the description first and then the status
                        // number as a string.
                        currentDatabase.AddInParameter(cmdGet, "cpodstatusdesc", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.CPODSTATUSDESC);
                        currentDatabase.AddInParameter(cmdGet, "npodstatus", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.NPODSTATUS.ToString());
                        saveUpdateDeleteStatus = Convert.ToString(currentDatabase.ExecuteNonQuery(cmdGet));
                        break;
                    case "D":
                        string deleteQuery = "delete from TBLCDSLPODSTATUS where NPODSTATUS=:npodstatus";
                        cmdGet = currentDatabase.GetSqlStringCommand(deleteQuery);
                        currentDatabase.AddInParameter(cmdGet, "npodstatus", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.NPODSTATUS.ToString());
                        saveUpdateDeleteStatus = Convert.ToString(currentDatabase.ExecuteNonQuery(cmdGet));
                        break;
                }
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
            return saveUpdateDeleteStatus;
        }
        /// <summary>
        /// Reads every status number and description from TBLCDSLPODSTATUS without a filter and
        /// returns the first table of the result.
        /// </summary>
        public DataTable getCourierDetails()
        {
            DataSet ds = null;

            try
            {
                string query = "select NPODSTATUS,CPODSTATUSDESC from TBLCDSLPODSTATUS";

                using (DbCommand cmd = currentDatabase.GetSqlStringCommand(query))
                {
                    ds = currentDatabase.ExecuteDataSet(cmd);
                }

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }

            return ds.Tables[0];
        }


        #endregion

    }
}
