/*
 * Manages per-user saved grid layouts. Each row in one layout table holds a grid key, a layout id,
 * a name, a description, binary layout bytes and a Y/N default flag. Every query except the id
 * allocation limits rows to the logged-in user's login name from the base class. A layout is inserted as
 * non-default, and UpdateDefaultLayoutConfig clears the user's defaults for a key before flagging
 * one, so LoadDefaultLayout finds at most one match. Errors go to DALException.SendException, and
 * each command is disposed in a finally block.
 */
using System;
using System.Linq;
using Model;
using System.Data.Common;
using DAL;
using System.Data;

namespace DAL
{
    public sealed class GridControlLayoutDAL : DALBase
    {
        public GridControlLayoutDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public string AddUserLayoutConfig(Model.GridControlLayoutSC vGridControlLayout)
        {
            DbCommand dbCmd = null;
            string result = string.Empty;
            string SqlState = string.Empty;

            try
            {

                // Allocates the next layout id as one more than the highest id in the whole table,
                // not per user. Existing ids 3 and 7 give 8, and an empty table gives
                // NVL(null,0)+1 = 1.
                SqlState = "select NVL(MAX(t.NLAYOUTID),0) from TblUserLayout t";

                dbCmd = currentDatabase.GetSqlStringCommand(SqlState);

                // The new id is written back into vGridControlLayout, so the caller holds the id
                // that was stored.
                vGridControlLayout.NLAYOUTID = int.Parse(currentDatabase.ExecuteScalar(dbCmd).ToString()) + 1;
                dbCmd.Dispose();
                dbCmd = null;

                // These are positional Oracle placeholders, so the parameters below must be added
                // in the same order as :1 to :7.
                SqlState = "Insert into TblUserLayout(CUSER,NLAYOUTID,CKEY,CLAYOUTNAME,CLAYOUTDESCRIPTION,CVALUE,CDEFAULT) values(:1, :2, :3, :4, :5, :6,:7)";

                dbCmd = currentDatabase.GetSqlStringCommand(SqlState);

                currentDatabase.AddInParameter(dbCmd, ":1", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCmd, ":2", DbType.Int32, vGridControlLayout.NLAYOUTID);
                currentDatabase.AddInParameter(dbCmd, ":3", DbType.String,vGridControlLayout.CKEY);
                currentDatabase.AddInParameter(dbCmd, ":4", DbType.String, vGridControlLayout.CLAYOUTNAME);
                currentDatabase.AddInParameter(dbCmd, ":5", DbType.String,vGridControlLayout.CLAYOUTDESCRIPTION);
                // The layout bytes go through the DALDatabase.AddBLOB helper instead of
                // AddInParameter, because they are stored in a large-object column.
                DALDatabase.AddBLOB(currentDatabase, dbCmd, ":6", vGridControlLayout.BVALUE);
                // New layouts always start as non-default; only UpdateDefaultLayoutConfig sets the
                // flag to Y.
                currentDatabase.AddInParameter(dbCmd, ":7", DbType.String, "N");
                int r = currentDatabase.ExecuteNonQuery(dbCmd);
               
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();           
            }
            return result;
        }

        public string DeleteUserLayoutConfig(Model.GridControlLayoutSC vGridControlLayout)
        {
            DbCommand dbCmd = null; 
            string  result = string.Empty;
            string SqlState = string.Empty;
            try
            {
                // The delete is limited to the current user's rows, so an id that belongs to
                // another user deletes nothing.
                SqlState = "delete from TblUserLayout t where t.CUSER = :1 and t.NLAYOUTID = :2";

                dbCmd = currentDatabase.GetSqlStringCommand(SqlState);

                currentDatabase.AddInParameter(dbCmd, ":1", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCmd, ":2", DbType.String, vGridControlLayout.NLAYOUTID);
                currentDatabase.ExecuteNonQuery(dbCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return result;
        }

        public byte[] GetLayoutConfigStream(Model.GridControlLayoutSC vGridControlLayout)
        {            
            byte[] Result = null;
            DbCommand dbCmd = null;
            string SqlState = string.Empty;
            try
            {
                // Returns the stored layout bytes for one of the current user's layout ids. When
                // no row matches, ExecuteScalar yields null and the cast passes that null through
                // to the caller.
                SqlState = "select t.CVALUE from TblUserLayout t where t.CUSER = :1 and t.NLAYOUTID = :2";

                dbCmd = currentDatabase.GetSqlStringCommand(SqlState);

                currentDatabase.AddInParameter(dbCmd, ":1", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCmd, ":2", DbType.Int32, vGridControlLayout.NLAYOUTID);

                Result = (byte[])currentDatabase.ExecuteScalar(dbCmd);


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return Result;
        }

        public byte[] LoadDefaultLayout(string vKey)
        {

            byte[] Result = null; ;
            DbCommand dbCmd = null;
            string SqlState = string.Empty;

            try
            {
                // Looks up the current user's default layout for grid key vKey and returns null
                // when none is flagged. If several rows matched, ExecuteScalar would take the
                // first column of the first row.
                SqlState = "select t.CVALUE from TblUserLayout t where t.CUSER = :1 and  t.CKEY = :2 and t.CDEFAULT = :3";

                dbCmd = currentDatabase.GetSqlStringCommand(SqlState);

                currentDatabase.AddInParameter(dbCmd, ":1", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCmd, ":2", DbType.String, vKey);
                currentDatabase.AddInParameter(dbCmd, ":3", DbType.String, "Y");

                Result = (byte[])currentDatabase.ExecuteScalar(dbCmd);
               

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return Result;

        }

        public void GetAllLayoutConfigDetails(string vKey, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            string SqlState = string.Empty;
            try
            {
                // Nothing is returned. The description, name, id and default flag of the user's
                // layouts under vKey are handed to vBorrowReader through
                // DALDatabase.ExecuteReader.
                SqlState = "select t.CLAYOUTDESCRIPTION,t.CLAYOUTNAME,t.NLAYOUTID,t.CDEFAULT from TblUserLayout t where t.CKEY = :1 and t.CUSER = :2";

                dbCmd = currentDatabase.GetSqlStringCommand(SqlState);

                currentDatabase.AddInParameter(dbCmd, ":1", DbType.String, vKey);
                currentDatabase.AddInParameter(dbCmd, ":2", DbType.String, CurrUserObj.LoginName);

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
          
        }

        public void ClearAllDefaultLayoutConfig(string vKey)
        {
            
            DbCommand dbCmd = null;
            string SqlState = string.Empty;

            try
            {
                // Resets the default flag to N on every layout the current user has under vKey.
                SqlState = "update TblUserLayout t set t.CDEFAULT='N' where t.CKEY = :1 and t.CUSER = :2";

                dbCmd = currentDatabase.GetSqlStringCommand(SqlState);

                currentDatabase.AddInParameter(dbCmd, ":1", DbType.String, vKey);
                currentDatabase.AddInParameter(dbCmd, ":2", DbType.String, CurrUserObj.LoginName);

                currentDatabase.ExecuteNonQuery(dbCmd);
               

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }          
      
        }

        public DataSet UpdateDefaultLayoutConfig(GridControlLayoutSC vGridControlLayout)
        {
            DataSet Result = null;
            DbCommand dbCmd = null;
            string SqlState = string.Empty;
            
            try
            {

                // The clear must run first, because running it after the update would also reset
                // the layout just flagged. For example, with layouts 4 (Y) and 9 (N) under one
                // key, choosing 9 leaves 4 = N and 9 = Y.
                ClearAllDefaultLayoutConfig(vGridControlLayout.CKEY);
                
                // Rows are matched by key, layout id and the current user, so only the user's own
                // layout is flagged.
                SqlState = "update TblUserLayout t set t.CDEFAULT='Y' where t.CKEY = :1 and t.NLAYOUTID = :2 and t.CUSER = :3";

                dbCmd = currentDatabase.GetSqlStringCommand(SqlState);

                currentDatabase.AddInParameter(dbCmd, ":1", DbType.String, vGridControlLayout.CKEY);
                currentDatabase.AddInParameter(dbCmd, ":2", DbType.Int32, vGridControlLayout.NLAYOUTID);
                currentDatabase.AddInParameter(dbCmd, ":3", DbType.String, CurrUserObj.LoginName);

                currentDatabase.ExecuteNonQuery(dbCmd);
                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return Result;
        }
    }
}
