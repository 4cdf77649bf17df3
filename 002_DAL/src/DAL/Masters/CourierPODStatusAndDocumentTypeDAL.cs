/*
 * Maintains two small lookup tables, document types and POD statuses, using plain SQL text instead
 * of stored procedures. For each table, one method proposes the next numeric key as the current
 * maximum plus one. Another inserts, updates or deletes a row according to the action letter on
 * the model and returns the affected row count as text, and a third returns every row as a
 * DataTable. The insert takes its key from the model, so the proposed number has to be set there
 * first. Errors go to DALException.SendException.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Masters;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class CourierPODStatusAndDocumentTypeDAL : DALBase
    {
        #region "constructor"
        public CourierPODStatusAndDocumentTypeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region Document Type
        /// <summary>
        /// Returns one more than the highest document code, ignoring any row whose code is 99.
        /// Codes 1, 2 and 5 give 6; codes 1 and 99 give 2; an empty table gives 1 through nvl. If
        /// an exception is handled, 0 is returned.
        /// </summary>
        public int getDocumentCode()
        {
            int DocumentCode = 0;
            try
            {
                string qry_increment= "select nvl(max(t.ndocumentcode),0)+1 from tbldocument t where t.ndocumentcode!= 99";
                DbCommand vDbCommand = currentDatabase.GetSqlStringCommand(qry_increment);
                DocumentCode = DALDatabase.ExecuteScalarInt(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return DocumentCode;
        }

        public string saveUpdateDeleteDocumentDesc(Model.Masters.CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeparamSC)
        {
            string StrResult = string.Empty;
            DbCommand vDbCommand=null;
            try
            {
                switch (vCourierPODStatusAndDocumentTypeparamSC.CACTION)
                {
                    case "I":
                        // The insert sends the model's code as it is; nothing here checks it
                        // against existing codes.
                        string strInsert ="insert into tbldocument(ndocumentcode,cdocumentdesc) VALUES(:ndocumentcode,:cdocumentdesc)";
                        vDbCommand = currentDatabase.GetSqlStringCommand(strInsert);
                        currentDatabase.AddInParameter(vDbCommand, "ndocumentcode", DbType.Int32, vCourierPODStatusAndDocumentTypeparamSC.NDOCUMENTCODE);
                        currentDatabase.AddInParameter(vDbCommand, "cdocumentdesc", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.CDOCUMENTDESC);
                        StrResult = Convert.ToString(currentDatabase.ExecuteNonQuery(vDbCommand));
                        break;
                    case "U":
                        string strupdate = " update tbldocument set cdocumentdesc=:cdocumentdesc where ndocumentcode=:ndocumentcode";
                        vDbCommand = currentDatabase.GetSqlStringCommand(strupdate);
                        // Parameters are added in the order their placeholders appear in the
                        // statement, description then code. Binding therefore matches whether the
                        // provider binds by name or by position.
                        currentDatabase.AddInParameter(vDbCommand, "cdocumentdesc", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.CDOCUMENTDESC);
                        currentDatabase.AddInParameter(vDbCommand, "ndocumentcode", DbType.Int32, vCourierPODStatusAndDocumentTypeparamSC.NDOCUMENTCODE);
                        StrResult = Convert.ToString(currentDatabase.ExecuteNonQuery(vDbCommand));
                        break;
                    case "D":
                        string strdelete = "delete from tbldocument where ndocumentcode=:ndocumentcode";
                        vDbCommand = currentDatabase.GetSqlStringCommand(strdelete);
                        currentDatabase.AddInParameter(vDbCommand, "ndocumentcode", DbType.Int32, vCourierPODStatusAndDocumentTypeparamSC.NDOCUMENTCODE);
                        StrResult = Convert.ToString(currentDatabase.ExecuteNonQuery(vDbCommand));
                        break;
                }
            }
            catch(Exception ex)
            {
                DALException.SendException(ex);
            }

            return StrResult;
        }

        /// <summary>
        /// Returns the first table of the DataSet, holding every code and description. Row order is
        /// not fixed, because the query has no ORDER BY.
        /// </summary>
        public System.Data.DataTable getDocumentTypeDetails()
        {
            System.Data.DataSet getDocumentTypeDetails = null;

            try
            {
                string str = "select ndocumentcode,cdocumentdesc from tbldocument";
                DbCommand vDbCommand = currentDatabase.GetSqlStringCommand(str);
                getDocumentTypeDetails = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            return getDocumentTypeDetails.Tables[0];
        }
        #endregion
        #region POD status Type
        /// <summary>
        /// Same max-plus-one rule as getDocumentCode, but with no excluded value: statuses 1 to 4
        /// give 5, and an empty table gives 1. Returns 0 if an exception is handled.
        /// </summary>
        public int getPODStatusID()
        {
            int PODStatusID = 0;
            try
            {
                string qry_increment= "select nvl(max(t.npodstatus),0)+1 from Tblpodstatuslookup t";
                DbCommand vDbCommand = currentDatabase.GetSqlStringCommand(qry_increment);
                PODStatusID = DALDatabase.ExecuteScalarInt(currentDatabase, vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return PODStatusID;
        }

        /// <summary>
        /// Follows the same I/U/D pattern on the POD status table, keyed by NPODSTATUS. An unknown
        /// action returns an empty string.
        /// </summary>
        public string saveUpdateDeleteStatusDesc(Model.Masters.CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeparamSC)
        {
            string StrResult = string.Empty;
            DbCommand vDbCommand = null;
            try
            {
                switch (vCourierPODStatusAndDocumentTypeparamSC.CACTION)
                {
                    case "I":
                        string strInsert = "insert into Tblpodstatuslookup(NPODSTATUS,CPODSTATUSDESC) VALUES(:npodstatus,:cpodstatusdesc)";
                        vDbCommand = currentDatabase.GetSqlStringCommand(strInsert);
                        currentDatabase.AddInParameter(vDbCommand, "npodstatus", DbType.Int32, vCourierPODStatusAndDocumentTypeparamSC.NPODSTATUS);
                        currentDatabase.AddInParameter(vDbCommand, "cpodstatusdesc", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.CPODSTATUSDESC);
                        StrResult = Convert.ToString(currentDatabase.ExecuteNonQuery(vDbCommand));
                        break;
                    case "U":
                        string strupdate = " update Tblpodstatuslookup set CPODSTATUSDESC=:cpodstatusdesc where NPODSTATUS=:npodstatus";
                        vDbCommand = currentDatabase.GetSqlStringCommand(strupdate);
                        // The description is added before the status to match placeholder order.
                        currentDatabase.AddInParameter(vDbCommand, "cpodstatusdesc", DbType.String, vCourierPODStatusAndDocumentTypeparamSC.CPODSTATUSDESC);
                        currentDatabase.AddInParameter(vDbCommand, "npodstatus", DbType.Int32, vCourierPODStatusAndDocumentTypeparamSC.NPODSTATUS);
                        StrResult = Convert.ToString(currentDatabase.ExecuteNonQuery(vDbCommand));
                        break;
                    case "D":
                        string strdelete = "delete from Tblpodstatuslookup where NPODSTATUS=:npodstatus";
                        vDbCommand = currentDatabase.GetSqlStringCommand(strdelete);
                        currentDatabase.AddInParameter(vDbCommand, "npodstatus", DbType.Int32, vCourierPODStatusAndDocumentTypeparamSC.NPODSTATUS);
                        StrResult = Convert.ToString(currentDatabase.ExecuteNonQuery(vDbCommand));
                        break;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            return StrResult;
        }

        /// <summary>
        /// Reads the POD status lookup table, not courier records, and returns every status code
        /// and description from the first result table.
        /// </summary>
        public System.Data.DataTable getCourierDetails()
        {
            System.Data.DataSet getDocumentTypeDetails = null;

            try
            {
                string str = "select NPODSTATUS,CPODSTATUSDESC from Tblpodstatuslookup";
                DbCommand vDbCommand = currentDatabase.GetSqlStringCommand(str);
                getDocumentTypeDetails = currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            return getDocumentTypeDetails.Tables[0];
        }
        #endregion
    }
}
