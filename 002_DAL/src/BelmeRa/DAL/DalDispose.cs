/*
 * Releases in-memory tables and data sets by stripping their keys, relations, constraints, columns
 * and rows before disposing them. The caller's variable is then set to null through the ref
 * parameter. The Dispose pattern at the end reflects over the runtime type, disposes every
 * non-null field declared exactly as DataTable and clears it. A flag makes sure that field work
 * runs at most once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BelmeRa.DAL
{
    public class DalDispose :IDisposable
    {
        /// <summary>
        /// Set once Dispose(bool) has run, so any later call, including the finalizer's, does
        /// nothing.
        /// </summary>
        private bool IsDisposed = false;

        /// <summary>
        /// A null table is ignored. Because the variable is passed by ref, it is null on return, so
        /// a second call with the same variable is a no-op.
        /// </summary>
        public void DisposeDataTable(ref System.Data.DataTable oDataTable)
        {

            if (oDataTable != null)
            {
                // Setting PrimaryKey to null drops the key and its unique constraint before the
                // columns are removed.
                if (oDataTable.PrimaryKey.Length != 0)
                    oDataTable.PrimaryKey = null;
                //Clear the parent relations prior to clearing the parent table rows.
                if (oDataTable.ParentRelations.Count > 0)
                    oDataTable.ParentRelations.Clear();

                //Clear the child relations prior to clearing the child table rows.
                if (oDataTable.ChildRelations.Count > 0)
                    oDataTable.ChildRelations.Clear();

                // Columns are cleared only after the key and relations are gone, because those
                // refer to columns.
                oDataTable.Columns.Clear();
                //Clear the rows.
                oDataTable.Rows.Clear();
                //Dispose the table.
                oDataTable.Dispose();
                oDataTable = null;

            }
        }

        /// <summary>
        /// A null set is ignored, and the caller's variable is null on return.
        /// </summary>
        public void DisposeDataSet(ref System.Data.DataSet oDataSet)
        {

            if (oDataSet != null)
            {

                if (oDataSet.Relations.Count > 0)
                {
                    // Tables and constraints are walked from the last index down, so a removal
                    // does not shift the items still to be visited. CanRemove skips constraints
                    // that others depend on, such as a unique constraint backing a foreign key.
                    for (int iCounter = oDataSet.Tables.Count - 1; iCounter >= 0; iCounter--)
                    {
                        System.Data.DataTable dtRelationTable = oDataSet.Tables[iCounter];
                        for (int iCounter1 = dtRelationTable.Constraints.Count - 1; iCounter1 >= 0; iCounter1--)
                            if (dtRelationTable.Constraints.CanRemove(dtRelationTable.Constraints[iCounter1]))
                                dtRelationTable.Constraints.Remove(dtRelationTable.Constraints[iCounter1]);
                    }

                    for (int iCounter = 0; iCounter < oDataSet.Relations.Count; iCounter++)
                    {
                        oDataSet.Relations.Remove(oDataSet.Relations[iCounter]);
                    }
                    oDataSet.Relations.Clear();
                }
                //Remove the tables from the DataSet.
                oDataSet.Tables.Clear();
                //Clear any data that is left.
                oDataSet.Clear();
                //Dispose the dataset.
                oDataSet.Dispose();
                oDataSet = null;
                
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            //
            // Dispose() calls Dispose(true)
            //
            Dispose(true);
            //
            // Suppress finalization.
            //
            GC.Collect();
            GC.Collect();
            GC.SuppressFinalize(this);

        }

        #endregion

        #region Dispose Pattern


        /// <summary>
        /// disposing is true when called from Dispose() and false when called from the finalizer.
        /// Only the true path touches fields. For example, a derived class's private DataTable
        /// field is disposed and nulled, but a field typed as a subclass of DataTable fails the
        /// exact type test.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                ////
                //// Note disposing is false when called From the finalizer.
                ////
                if (disposing)
                {
                    foreach (FieldInfo fiField in this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (fiField.FieldType == typeof(System.Data.DataTable) && fiField.GetValue(this) != null)
                        {
                            fiField.FieldType.GetMethod("Dispose").Invoke(fiField.GetValue(this), null);
                            fiField.SetValue(this, null);
                        }
                    }
                }
                // The flag is set on both paths.
                IsDisposed = true;
            }
        }

        /// <summary>
        /// Destructor calls Dispose(false)
        /// </summary>
        ~DalDispose()
        {
            // The finalizer passes false, so it only marks the object as disposed.
            Dispose(false);
        }
        #endregion
    }
}
