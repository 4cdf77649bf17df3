/*
 * Stores, reads and sets the default flag on saved grid layouts in the TBLCDSLUSERLAYOUT table,
 * where rows carry a user login name, a grid key, a numeric layout id, layout bytes and a default
 * flag. Each method builds a parameterized SQL command on the inherited currentDatabase, runs it,
 * passes any exception to DALException.SendException, and disposes the command in a finally block.
 * Layouts are added with the default flag 'N'. UpdateDefaultLayoutConfig runs
 * ClearAllDefaultLayoutConfig first, so the user's layouts for that key are reset before the
 * chosen id is set to 'Y', the value LoadDefaultLayout looks for.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;

namespace DAL
{
	public sealed class GridControlLayoutDAL: DALBase
	{
		/// <summary>
		/// The user object goes to DALBase, and its LoginName is what ties the queries below to one
		/// user.
		/// </summary>
		public GridControlLayoutDAL(UserSC vCurrUserObj): base(vCurrUserObj)
		{
		}
	
		#region Add,Update,Delete user layouts

		public string AddUserLayoutConfig(GridControlLayoutSC vGridControlLayout)
		{
			DbCommand command = null;
			string lstr_Error = string.Empty;
			string lStrSQL = string.Empty;

			try
			{
				// The new id is the table-wide maximum plus one, not a per-user count. NVL turns
				// an empty table's null maximum into 0, so the first layout gets id 1. With ids 3
				// and 7 present, the new id is 8.
				lStrSQL = "select NVL(MAX(t.NLAYOUTID),0) from TBLCDSLUSERLAYOUT t";
				command = this.currentDatabase.GetSqlStringCommand(lStrSQL);
				// The id is written back into the passed object, so the caller holds the assigned
				// id after the call.
				vGridControlLayout.NLAYOUTID = int.Parse(this.currentDatabase.ExecuteScalar(command).ToString())+1;
				// The variable is reused for the insert, and the finally block disposes only the
				// last command, so this one is disposed here.
				command.Dispose();

				lStrSQL = "Insert into TBLCDSLUSERLAYOUT(CUSER,NLAYOUTID,CKEY,CLAYOUTNAME,CLAYOUTDESCRIPTION,CVALUE,CDEFAULT) values(:1, :2, :3, :4, :5, :6,:7)";
				command = this.currentDatabase.GetSqlStringCommand(lStrSQL);
				this.currentDatabase.AddInParameter(command, ":1", System.Data.DbType.String, CurrUserObj.LoginName);
				this.currentDatabase.AddInParameter(command, ":2", System.Data.DbType.Int32, vGridControlLayout.NLAYOUTID);
				this.currentDatabase.AddInParameter(command, ":3", System.Data.DbType.String, vGridControlLayout.CKEY);
				this.currentDatabase.AddInParameter(command, ":4", System.Data.DbType.String, vGridControlLayout.CLAYOUTNAME);
				this.currentDatabase.AddInParameter(command, ":5", System.Data.DbType.String, vGridControlLayout.CLAYOUTDESCRIPTION);
				// The layout bytes go through DALDatabase.AddBLOB instead of AddInParameter.
				DALDatabase.AddBLOB(this.currentDatabase, command, ":6", vGridControlLayout.BVALUE);
				// New layouts start as non-default. UpdateDefaultLayoutConfig is what marks one as
				// default.
				this.currentDatabase.AddInParameter(command, ":7", System.Data.DbType.String, "N");
				int results = this.currentDatabase.ExecuteNonQuery(command);
			}
			catch (Exception ex)
			{
				// If SendException returns instead of throwing, the method falls through and
				// returns lstr_Error.
				DALException.SendException(ex);
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}
			return lstr_Error;
		}

		public string DeleteUserLayoutConfig(GridControlLayoutSC vGridControlLayout)
		{
			DbCommand command = null;
			string lstr_Error = string.Empty;
			string lStrSQL = string.Empty;

			try
			{
				// Matching on the login name as well as the id limits the delete to the current
				// user's row.
				lStrSQL = "delete from TBLCDSLUSERLAYOUT t where t.CUSER = :1 and t.NLAYOUTID = :2";
				command = this.currentDatabase.GetSqlStringCommand(lStrSQL);
				this.currentDatabase.AddInParameter(command, ":1", System.Data.DbType.String, CurrUserObj.LoginName);
				this.currentDatabase.AddInParameter(command, ":2", System.Data.DbType.String, vGridControlLayout.NLAYOUTID);
				this.currentDatabase.ExecuteNonQuery(command);
				
			}
			catch (Exception ex)
			{
				DALException.SendException(ex);
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}
			return lstr_Error;
		}

		public byte[] GetLayoutConfigStream(GridControlLayoutSC vGridControlLayout)
		{
			byte[] lstr_OutputStream = null;
			DbCommand command = null;
			string lStrSQL = string.Empty;

			try
			{
				lStrSQL = "select t.CVALUE from TBLCDSLUSERLAYOUT t where t.CUSER = :1 and t.NLAYOUTID = :2";
				command = this.currentDatabase.GetSqlStringCommand(lStrSQL);
				this.currentDatabase.AddInParameter(command, ":1", System.Data.DbType.String, CurrUserObj.LoginName);
				this.currentDatabase.AddInParameter(command, ":2", System.Data.DbType.String, vGridControlLayout.NLAYOUTID);
				// ExecuteScalar returns the first column of the first row. When no row matches it
				// gives null, and the cast passes that null on to the caller.
				lstr_OutputStream = (byte[])this.currentDatabase.ExecuteScalar(command);
			}
			catch (Exception ex)
			{
				DALException.SendException(ex);
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}
			return lstr_OutputStream;
		}

		public byte[] LoadDefaultLayout(string vKey)
		{
			byte[] lstr_OutputStream = null;
			DbCommand command = null;
			string lStrSQL = string.Empty;

			try
			{
				// Only a row flagged 'Y' for this user and key qualifies. If several match,
				// ExecuteScalar takes whichever row comes first.
				lStrSQL = "select t.CVALUE from TBLCDSLUSERLAYOUT t where t.CUSER = :1 and  t.CKEY = :2 and t.CDEFAULT = :3";
				command = this.currentDatabase.GetSqlStringCommand(lStrSQL);
				this.currentDatabase.AddInParameter(command, ":1", System.Data.DbType.String, CurrUserObj.LoginName);
				this.currentDatabase.AddInParameter(command, ":2", System.Data.DbType.String, vKey);
				this.currentDatabase.AddInParameter(command, ":3", System.Data.DbType.String, "Y");
				lstr_OutputStream = (byte[])this.currentDatabase.ExecuteScalar(command);
				
			}
			catch (Exception ex)
			{
				DALException.SendException(ex);
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}
			return lstr_OutputStream;
		}

		public void GetAllLayoutConfigDetails(string vKey, BorrowReader vBorrowReader)
		{
			DbCommand command = null;
			string lStrSQL = string.Empty;

			try
			{
				lStrSQL = "select t.CLAYOUTDESCRIPTION,t.CLAYOUTNAME,t.NLAYOUTID,t.CDEFAULT from TBLCDSLUSERLAYOUT t where t.CKEY = :1 and t.CUSER = :2";
				command = this.currentDatabase.GetSqlStringCommand(lStrSQL);
				this.currentDatabase.AddInParameter(command, ":1", System.Data.DbType.String, vKey);
				this.currentDatabase.AddInParameter(command, ":2", System.Data.DbType.String, CurrUserObj.LoginName);
				// Rows are handed to vBorrowReader through DALDatabase.ExecuteReader instead of
				// being returned. The command is disposed once that call returns.
				DALDatabase.ExecuteReader(this.currentDatabase,command, vBorrowReader);				
			}
			catch (Exception ex)
			{
				DALException.SendException(ex);
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}		
		}

		public void ClearAllDefaultLayoutConfig(string vKey)
		{
			DbCommand command = null;
			string lStrSQL = string.Empty;

			try
			{
				// Resets every layout of this user and grid key to non-default.
				lStrSQL = "update TBLCDSLUSERLAYOUT t set t.CDEFAULT='N' where t.CKEY = :1 and t.CUSER = :2";
				command = this.currentDatabase.GetSqlStringCommand(lStrSQL);
				this.currentDatabase.AddInParameter(command, ":1", System.Data.DbType.String, vKey);
				this.currentDatabase.AddInParameter(command, ":2", System.Data.DbType.String, CurrUserObj.LoginName);
				this.currentDatabase.ExecuteNonQuery(command);
			}
			catch (Exception ex)
			{
				DALException.SendException(ex);
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}
		}

		public DataSet UpdateDefaultLayoutConfig(GridControlLayoutSC vGridControlLayout)
		{
			DataSet lswap_Stream = null;
			DbCommand command = null;
			string lStrSQL = string.Empty;

			try
			{
				// Clearing first leaves the chosen id as the user's only 'Y' row for this key.
				// Example: layouts 4 and 9 share a key and 4 is the default. Calling with id 9
				// sets 4 to 'N', then sets 9 to 'Y'.
				ClearAllDefaultLayoutConfig(vGridControlLayout.CKEY);
				lStrSQL = "update TBLCDSLUSERLAYOUT t set t.CDEFAULT='Y' where t.CKEY = :1 and t.NLAYOUTID = :2";
				command = this.currentDatabase.GetSqlStringCommand(lStrSQL);
				this.currentDatabase.AddInParameter(command, ":1", System.Data.DbType.String, vGridControlLayout.CKEY);
				this.currentDatabase.AddInParameter(command, ":2", System.Data.DbType.String, vGridControlLayout.NLAYOUTID);
				this.currentDatabase.ExecuteNonQuery(command);
			}
			catch (Exception ex)
			{
				DALException.SendException(ex);
			}
			finally
			{
				if (command != null)
				{
					command.Dispose();
				}
			}
			return lswap_Stream;
		}
		#endregion
	}
}
