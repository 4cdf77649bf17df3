/*
 * Copies a list of objects into a DataTable with one column per public instance property, named
 * after it. Columns are created without a type, so they default to string and each value is stored
 * as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

public class ListtoDataTable
{
    public DataTable ToDataTable<T>(List<T> items)  
   {  
       DataTable tb = new DataTable(typeof(T).Name);  
  
       PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);  
  
       foreach (var prop in props)   
       {  
           tb.Columns.Add(prop.Name);       }  
  
       foreach (var item in items)   
       {  
           var values = new object[props.Length];           for (int i = 0; i < props.Length; i++)   
           {  
               // A null property value leaves its slot in the row array empty rather than writing
               // anything into it.
               if (props[i].GetValue(item, null) != null)  
               {  
                   values[i] = props[i].GetValue(item, null) ?? DBNull.Value;  
               }  
           }  
  
           tb.Rows.Add(values);       }  
  
       return tb;   
   }  
}
