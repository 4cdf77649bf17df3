/*
 * Turns query results into ComboBoxSource drop-down lists, merges report notes and address lines
 * into text, sends per-client SMS alerts over HTTP gateways, e-mails transfer-instruction reports,
 * and checks whether the scheduler host is this machine. The FillComboBoxSource overloads differ
 * in input, column lookup, trimming, row order and default entry, and most forward to a few full
 * versions. SendingSMS and SendingReportEmail deserialize a recipient list, act per recipient and
 * append a ~-separated record to one text. They then write that text through
 * UploadFileBLL.GenerateCSVFile and return the serialized status. ApplyIndex keeps static counters
 * shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;
using System.ComponentModel;
using Model;
using Model.Masters;
using Model.Admin;
using Model.Utilities;
using DAL;
using System.Data.Common;
using Model.Authentication;
using System.Net;
using System.Net.Configuration;
using System.Runtime.CompilerServices;
using System.Configuration;

namespace BLL
{
    /// <summary>
    /// Static, so the FillComboBoxSource methods that take a "this" parameter act as extension
    /// methods on DbDataReader and DataTable. All state lives in static fields seen by every caller
    /// in the process.
    /// </summary>
    public static class BLLHelper
    {
        #region Instances

        /// <summary>
        /// Next number ApplyIndex hands out when the value changes; it starts at 1 and nothing in
        /// this class resets it, so numbering continues across unrelated callers.
        /// </summary>
        static int _CurrentIndex = 1;

        #endregion

        #region Public Methods & Fields

        /// <summary>
        /// Splits the enum's Description text on commas and keeps the first part. Split always
        /// returns at least one element, so a description without a comma comes back whole. For a
        /// member described as "Open,Closed" this returns "Open"; with no Description attribute the
        /// member name itself is returned.
        /// </summary>
        public static string GetFirstEnumDescription(Enum value)
        {
            string description = GetEnumDescription(value);
            string[] data = description.Split(',');
            return data.Length > 0 ? data[0] : string.Empty;

        }

        public static SmtpSection GetSMTPSection { get; private set; }

        /// <summary>
        /// Returns the text after the first comma and before any second one. For "Open,Closed" that
        /// is "Closed", and a description without a comma yields an empty string.
        /// </summary>
        public static string GetSecondEnumDescription(Enum value)
        {
            string description = GetEnumDescription(value);
            string[] data = description.Split(',');
            return data.Length > 1 ? data[1] : string.Empty;
        }

        /// <summary>
        /// Finds the enum member's field by its name through reflection and reads its
        /// DescriptionAttribute; both public description methods above build on this.
        /// </summary>
        private static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Only the first DescriptionAttribute counts. Without one, the member name is
            // returned, which the callers above then split like a description.
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        // for bll code description for all master
        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, string vDisplayMember, string vValueMember, bool vAddDefault = false)
        {
            var vComboBoxSource = new ComboBoxSource();

            // An empty reader yields null, not an empty list, and no blank default entry is added
            // in that case either, so callers must test for null.
            if (!vDbDataReader.HasRows)
                return null;

            // The query is lazy: rows are pulled from the forward-only reader only when AddRange
            // enumerates it, so the reader is consumed here and cannot be read again.
            var vComboBoxDataList =
                from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                select new ComboBoxData()
                {
                    // Columns are located by name through ReaderHelper.GetString.
                    CValueMember = ReaderHelper.GetString(dr, vValueMember),
                    DisplayMember = ReaderHelper.GetString(dr, vDisplayMember)
                };
            vComboBoxSource.AddRange(vComboBoxDataList);
            if (vAddDefault)
            {
                // The default entry goes in at index 0 with null value and null display text,
                // giving the drop-down an empty first choice ahead of the data rows.
                vComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }

            return vComboBoxSource;
        }

        //for Combobox with int values for all master
        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, int vDisplayMember, int vValueMember, bool vAddDefault = false)
        {
            var vComboBoxSource = new ComboBoxSource();

            if (!vDbDataReader.HasRows)
                return null;

            var vComboBoxDataList =
                from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                select new ComboBoxData()
                {
                    // Unlike the name-based overload, values are read by ordinal straight from
                    // DbDataRecord.GetString, so the given positions must hold string columns.
                    CValueMember = dr.GetString(vValueMember),
                    DisplayMember = dr.GetString(vDisplayMember)
                };
            vComboBoxSource.AddRange(vComboBoxDataList);
            if (vAddDefault)
            {
                vComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }

            return vComboBoxSource;
        }

        /// <summary>
        /// Uses ordinal positions for value and display but a column name for the extra details,
        /// and never adds a blank entry.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, int vDisplayMember, int vValueMember, string vOtherDetails)
        {
            var vComboBoxSource = new ComboBoxSource();

            if (!vDbDataReader.HasRows)
                return null;
            // A null details name selects the projection that leaves COtherDetails unset;
            // otherwise the named column is read for every row.
            if ((vOtherDetails) != null)
            {
                var vComboboxDataList =
                   from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                   select new ComboBoxData()
                   {
                       CValueMember = dr.GetString(vValueMember),
                       DisplayMember = dr.GetString(vDisplayMember),
                       COtherDetails = ReaderHelper.GetString(dr, vOtherDetails)
                   };
                vComboBoxSource.AddRange(vComboboxDataList);
            }
            else
            {
                var vComboboxDataList =
                   from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                   select new ComboBoxData()
                   {
                       CValueMember = dr.GetString(vValueMember),
                       DisplayMember = dr.GetString(vDisplayMember)
                   };
                vComboBoxSource.AddRange(vComboboxDataList);
            }
            return vComboBoxSource;
        }

        /// <summary>
        /// Same as the ordinal overload above, but every column, including the optional details
        /// column, is found by name through ReaderHelper.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, string vDisplayMember, string vValueMember, string vCOtherDetails)
        {
            var vComboBoxSource = new ComboBoxSource();

            if (!vDbDataReader.HasRows)
                return null;
            if ((vCOtherDetails) != null)
            {
                var vComboboxDataList =
                   from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                   select new ComboBoxData()
                   {
                       CValueMember = ReaderHelper.GetString(dr, vValueMember),
                       DisplayMember = ReaderHelper.GetString(dr, vDisplayMember),
                       COtherDetails = ReaderHelper.GetString(dr, vCOtherDetails)
                   };
                vComboBoxSource.AddRange(vComboboxDataList);
            }
            else
            {
                var vComboboxDataList =
                   from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                   select new ComboBoxData()
                   {
                       CValueMember = ReaderHelper.GetString(dr, vValueMember),
                       DisplayMember = ReaderHelper.GetString(dr, vDisplayMember)
                   };
                vComboBoxSource.AddRange(vComboboxDataList);
            }
            return vComboBoxSource;
        }



        /// <summary>
        /// Reads each value untrimmed and then applies TrimEnd, so trailing blanks go while leading
        /// ones stay: a stored "  AB  " becomes "  AB".
        /// </summary>
        public static ComboBoxSource FillComboBoxSourceWithOutTrim(this DbDataReader vDbDataReader, string vDisplayMember, string vValueMember, bool vAddDefault = false)
        {
            var vComboBoxSource = new ComboBoxSource();

            if (!vDbDataReader.HasRows)
                return null;

            var vComboBoxDataList =
                from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                select new ComboBoxData()
                {
                    CValueMember = ReaderHelper.GetStringWithoutTrim(dr, vValueMember).TrimEnd(),
                    DisplayMember = ReaderHelper.GetStringWithoutTrim(dr, vDisplayMember).TrimEnd()
                };
            vComboBoxSource.AddRange(vComboBoxDataList);
            if (vAddDefault)
            {
                vComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }
            return vComboBoxSource;
        }


        /// <summary>
        /// DataTable counterpart of the reader overloads. A null table and a table with no rows
        /// both return null, and rows are added in table order with no blank entry.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, string vDisplayMember, string vValueMember, string vCOtherDetails)
        {
            ComboBoxSource vComboBoxSource = null;
            if (vDataTable == null)
                return null;
            else if (vDataTable.Rows.Count <= 0)
                return null;

            vComboBoxSource = new ComboBoxSource();
            // A null details name skips the details column entirely, leaving COtherDetails unset
            // on every entry.
            if ((vCOtherDetails) != null)
            {
                foreach (DataRow vTempdr in vDataTable.Rows)
                {
                    vComboBoxSource.Add(new ComboBoxData()
                    {
                        DisplayMember = vTempdr.GetString(vDisplayMember),
                        CValueMember = vTempdr.GetString(vValueMember),
                        COtherDetails = vTempdr.GetString(vCOtherDetails)
                    }
                        );
                }
            }
            else
            {
                foreach (DataRow vTempdr in vDataTable.Rows)
                {
                    vComboBoxSource.Add(new ComboBoxData()
                    {
                        DisplayMember = vTempdr.GetString(vDisplayMember),
                        CValueMember = vTempdr.GetString(vValueMember)
                    }
                        );
                }
            }
            return vComboBoxSource;
        }

        /// <summary>
        /// Takes ordinal positions for value and display but a column name for the details column;
        /// a null name leaves COtherDetails unset.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, int vDisplayMember, int vValueMember, string vCOtherDetails)
        {
            ComboBoxSource vComboBoxSource = null;
            if (vDataTable == null)
                return null;
            else if (vDataTable.Rows.Count <= 0)
                return null;

            vComboBoxSource = new ComboBoxSource();
            if ((vCOtherDetails) != null)
            {
                foreach (DataRow vTempdr in vDataTable.Rows)
                {
                    vComboBoxSource.Add(new ComboBoxData()
                    {
                        DisplayMember = vTempdr.GetString(vDisplayMember),
                        CValueMember = vTempdr.GetString(vValueMember),
                        COtherDetails = vTempdr.GetString(vCOtherDetails)
                    }
                        );
                }
            }
            else
            {
                foreach (DataRow vTempdr in vDataTable.Rows)
                {
                    vComboBoxSource.Add(new ComboBoxData()
                    {
                        DisplayMember = vTempdr.GetString(vDisplayMember),
                        CValueMember = vTempdr.GetString(vValueMember)
                    }
                        );
                }
            }
            return vComboBoxSource;
        }

        /// <summary>
        /// Forwards with identity "DEFAULT" and no blank entry. This binds to the five-argument
        /// string overload below, which keeps table order.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, string vDisplayMember, string vValueMember)
        {
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false);
        }

        /// <summary>
        /// Maps every row to a LetterReportMessageSC using the NCODE, CCODEDESC and CCODEDATA
        /// columns. An empty table yields null rather than an empty list.
        /// </summary>
        public static List<LetterReportMessageSC> FillReportMsgList(DataTable vDataTable)
        {
            List<LetterReportMessageSC> vComboBoxSource = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            vComboBoxSource =
            (
                from DataRow dr in vDataTable.Rows
                select new LetterReportMessageSC()
                {
                    NCODE = dr.GetInt32("NCODE"),
                    CCODEDESC = dr.GetString("CCODEDESC"),
                    CCODEDATA = dr.GetString("CCODEDATA")
                }
            ).ToList();
            return vComboBoxSource;
        }

        //for value combo data getting from datatable

        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember)
        {
            // Forwards to the six-argument ordinal overload with no details column, so the result
            // comes back in that method's reverse row order.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false);
        }

        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember, int vOtherDetails)
        {
            // Same forwarding, but passing the details ordinal makes the target fill
            // COtherDetails.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false, vOtherDetails);
        }

        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, string vDisplayMember, string vValueMember, bool vAddDefault)
        {
            // Binds to the five-argument string overload, so a requested blank entry goes to the
            // top with null value and text.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", vAddDefault);
        }

        //for combobox with int values
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember, bool vAddDefault)
        {
            // Binds to the six-argument ordinal overload with the optional details ordinal left
            // null.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", vAddDefault);
        }

        /// <summary>
        /// Builds the list by inserting every row at index 0, so the list is the table reversed:
        /// rows A, B, C come out as C, B, A, with any blank entry placed above C. An empty table
        /// returns null before the identity or blank entry is applied.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember, string vComboBoxIdentity, bool vAddDefault, int? vOtherDetails = null)
        {
            ComboBoxSource vComboBoxSource = null;
            if (vDataTable.Rows.Count <= 0)
                return null;
            vComboBoxSource = new ComboBoxSource();
            if (vOtherDetails.HasValue)
            {
                foreach (DataRow vTempdr in vDataTable.Rows)
                {
                    // Insert at 0 rather than Add is what reverses the order; switching to Add
                    // would change which row the user sees first.
                    vComboBoxSource.Insert(0,
                        new ComboBoxData()
                        {
                            DisplayMember = vTempdr.GetString(vDisplayMember),
                            CValueMember = vTempdr.GetString(vValueMember),
                            COtherDetails = vTempdr.GetString((int)vOtherDetails)

                        }
                            );
                }
            }
            else
            {
                foreach (DataRow vTempdr in vDataTable.Rows)
                {
                    vComboBoxSource.Insert(0,
                        new ComboBoxData()
                        {
                            DisplayMember = vTempdr.GetString(vDisplayMember),
                            CValueMember = vTempdr.GetString(vValueMember)

                        }
                            );
                }
            }

            // "DEFAULT" is the sentinel for no identity, so Identity is left as ComboBoxSource
            // sets it.
            if (vComboBoxIdentity != "DEFAULT")
            {
                vComboBoxSource.Identity = vComboBoxIdentity;
            }

            if (vAddDefault)
            {
                vComboBoxSource = vComboBoxSource ?? new ComboBoxSource();
                // The blank entry is inserted last, so it ends up first, ahead of the reversed
                // rows.
                vComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }
            return vComboBoxSource;
        }

        /// <summary>
        /// Like the ordinal version, but columns are found by name and rows keep table order.
        /// Identity is set unless the sentinel "DEFAULT" is passed.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, string vDisplayMember, string vValueMember, string vComboBoxIdentity, bool vAddDefault)
        {
            ComboBoxSource vComboBoxSource = null;
            if (vDataTable == null)
                return null;
            else if (vDataTable.Rows.Count <= 0)
                return null;

            vComboBoxSource = new ComboBoxSource();
            foreach (DataRow vTempdr in vDataTable.Rows)
            {
                vComboBoxSource.Add(new ComboBoxData()
                {
                    DisplayMember = vTempdr.GetString(vDisplayMember),
                    CValueMember = vTempdr.GetString(vValueMember),

                }
                    );
            }

            if (vComboBoxIdentity != "DEFAULT")
            {
                vComboBoxSource.Identity = vComboBoxIdentity;
            }

            if (vAddDefault)
            {
                vComboBoxSource = vComboBoxSource ?? new ComboBoxSource();
                // Null value and null display text at index 0 make an empty first choice.
                vComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }
            return vComboBoxSource;
        }

        /// <summary>
        /// Passes vIsTrim as false, so values are read through GetStringWithoutTrim exactly as
        /// stored.
        /// </summary>
        public static ComboBoxSource FillComboBoxSourceWithTrim(DataTable vDataTable, string vDisplayMember, string vValueMember)
        {
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false, false);
        }

        /// <summary>
        /// Like the overload above, but vIsTrim picks the trimming or untrimmed reader for each
        /// value, and the optional default entry is different.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, string vDisplayMember, string vValueMember, string vComboBoxIdentity, bool vAddDefault, bool vIsTrim)
        {
            ComboBoxSource vComboBoxSource = null;
            if (vDataTable == null)
                return null;
            else if (vDataTable.Rows.Count <= 0)
                return null;

            vComboBoxSource = new ComboBoxSource();
            foreach (DataRow vTempdr in vDataTable.Rows)
            {
                vComboBoxSource.Add(new ComboBoxData()
                {
                    DisplayMember = GetString(vTempdr, vDisplayMember, vIsTrim),
                    CValueMember = GetString(vTempdr, vValueMember, vIsTrim),

                }
                    );
            }

            if (vComboBoxIdentity != "DEFAULT")
            {
                vComboBoxSource.Identity = vComboBoxIdentity;
            }

            if (vAddDefault)
            {
                vComboBoxSource = vComboBoxSource ?? new ComboBoxSource();
                // This default is appended after the data rows rather than inserted at the top,
                // and carries value "0" with text "SELECT" instead of nulls.
                vComboBoxSource.Add(new ComboBoxData { CValueMember = "0", DisplayMember = "SELECT" });
            }
            return vComboBoxSource;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and HtmlEncode then escapes characters
        /// such as &lt; and &amp;. Data values placed in the e-mail body therefore show as text
        /// instead of being read as markup.
        /// </summary>
        private static string HtmlText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// True reads through DataRow.GetString and false through GetStringWithoutTrim; the reader
        /// used is the only difference.
        /// </summary>
        static string GetString(DataRow dr, string vColumnName, bool vIsTrim)
        {
            if (vIsTrim)
                return dr.GetString(vColumnName);
            return dr.GetStringWithoutTrim(vColumnName);
        }

        #endregion

        #region Private Methods & Fields

        /// <summary>
        /// Gives a run of equal consecutive values the same number and the next different value a
        /// new one. From the start state: "A" returns 1, another "A" returns 1, "B" returns 2, and
        /// "A" again returns 3, because only the previous value is remembered. A null first value
        /// matches the null _NewValue and returns 0.
        /// </summary>
        internal static int ApplyIndex(string vOldValue)
        {
            if (vOldValue == _NewValue)
                return _OldIndex;
            else
            {
                _NewValue = vOldValue;
                // Both counters advance together, which keeps _OldIndex equal to the number just
                // returned, so an immediate repeat of the same value gets that number back.
                _OldIndex++;
                return _CurrentIndex++;
            }
        }
        #endregion

        /// <summary>
        /// Last value ApplyIndex saw; it is static, so the comparison spans all callers.
        /// </summary>
        private static string _NewValue;
        /// <summary>
        /// Number handed out for _NewValue; starts at 0.
        /// </summary>
        private static int _OldIndex;
        /// <summary>
        /// Builds a numbered note block from row 0 of the table and returns it through FillNotes.
        /// Only the first row is read, the NFIRMNUMBER and NCODE columns are skipped, and blank or
        /// whitespace cells are left out. DueDate is used only in the standard payment-deadline
        /// sentence.
        /// </summary>
        public static string GetReportsNotes(DataTable dt, string DueDate = "")
        {
            StringBuilder vStr = new StringBuilder();
            // An empty table returns null before any column is added, so the table is left
            // untouched.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            int i = 1;
            foreach (DataColumn item in dt.Columns)
            {
                if (item.ColumnName != "NFIRMNUMBER" && item.ColumnName != "NCODE")
                {
                    string NoteType = Convert.ToString(dt.Rows[0][item.ColumnName]);
                    if (!String.IsNullOrWhiteSpace(NoteType))
                    {
                        string formate = String.Empty;

                        // A cell holding just "*" asks for a standard sentence chosen by the
                        // counter i, which advances only when one of those sentences is written.
                        // Any other cell is written as its own text followed by ". ", so "Pay by
                        // cheque" becomes "Pay by cheque. ".
                        if (NoteType.Trim() == "*" && i == 1)
                            formate = String.Format("{0}. Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order ", i++);
                        else if (NoteType.Trim() == "*" && i == 2)
                            formate = String.Format("{0}. Please make the above payments before {1}, please ignore the bill if you have already paid ", i++, DueDate);
                        else
                            formate = String.Format("{0}. ", NoteType);

                        // AppendLine ends each note with a newline, so notes appear one per line
                        // in column order.
                        vStr.AppendLine(formate);
                    }
                }
            }

            // The caller's own table gains a noteDetails column, and the notes are stored in row
            // 0. Adding that column a second time to the same table raises an exception, so each
            // table can pass through here only once.
            DataColumn noteDetails = new DataColumn("noteDetails");
            dt.Columns.Add(noteDetails);
            dt.Rows[0]["noteDetails"] = vStr;
            // The text is read back through FillNotes rather than returned directly, so it comes
            // out as that column's string value.
            return FillNotes(dt);
        }

        /// <summary>
        /// Reads the noteDetails column of every row and returns the first row's value; an empty
        /// table yields null. It relies on the column that GetReportsNotes adds.
        /// </summary>
        public static string FillNotes(DataTable vDataTable)
        {
            List<ReportNotesSC> vListReportGHead = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            vListReportGHead = (from DataRow dr in vDataTable.Rows
                                select new ReportNotesSC()
                                {
                                    MergedNotes = dr.GetString("noteDetails")
                                }
                                 ).ToList();
            // The list holds one item per row, so after the empty check above the first row's text
            // is what comes back.
            if (vListReportGHead != null && vListReportGHead.Count != 0)
                return vListReportGHead.ElementAt(0).MergedNotes;
            else
                return string.Empty;

        }

        /// <summary>
        /// Joins the non-blank address parts in order and skips blank ones. Address1 gets no line
        /// break after it, while Address2, Address3 and CityPincode each get one, and the
        /// state/country ends the text. ("A1", "A2", null, "C1", "S1") gives "A1A2", newline, "C1",
        /// newline, "S1"; all blank gives an empty string.
        /// </summary>
        public static string FormatAddress(string Address1, string Address2, string Address3, string CityPincode, string vStateCountry)
        {
            string formattedaddress = string.Empty;

            if (!String.IsNullOrWhiteSpace(Address1))
                formattedaddress = Address1;
            if (!String.IsNullOrWhiteSpace(Address2))
                formattedaddress = String.Format("{0}{1}{2}", formattedaddress, Address2, Environment.NewLine);
            if (!String.IsNullOrWhiteSpace(Address3))
                formattedaddress = String.Format("{0}{1}{2}", formattedaddress, Address3, Environment.NewLine);
            if (!String.IsNullOrWhiteSpace(CityPincode))
                formattedaddress = String.Format("{0}{1}{2}", formattedaddress, CityPincode, Environment.NewLine);
            if (!String.IsNullOrWhiteSpace(vStateCountry))
                formattedaddress = String.Format("{0}{1}", formattedaddress, vStateCountry);


            return formattedaddress;
        }

        /// <summary>
        /// Sends one request to the given gateway URL and returns the whole response body as the
        /// status text. The URL must already hold every query parameter and the encoded message.
        /// Any failure from the request or response reaches the caller, since nothing here catches
        /// it.
        /// </summary>
        public static string SendSms(string vUrl)
        {
            String strSMSSendingStatus = string.Empty;
            System.Net.WebRequest oweb = System.Net.WebRequest.Create(vUrl);
            System.Net.WebResponse owebResponse = oweb.GetResponse();

            using (StreamReader objSR = new StreamReader(owebResponse.GetResponseStream()))
            {
                strSMSSendingStatus = objSR.ReadToEnd();
            }
            return strSMSSendingStatus;
        }

        /// <summary>
        /// Sends one SMS per recipient through the gateway chosen by NSMSPROVIDER and records one
        /// log entry per recipient, whether sent or not. The message template comes from
        /// mSelectedDetails and the kind of alert from mSelectedOption. The log text becomes a CSV
        /// through UploadFileBLL.GenerateCSVFile, and its returned status is serialized for the
        /// caller.
        /// </summary>
        public static ServiceResponse SendingSMS(ServiceRequest mlistSendSMS, SMSSendLogReportSC mSMSSendLogReportSC, SMSTypeSC mSMSType)
        {
            ListContainer vListContainer = new ListContainer();
            string SpecialMessage = mSMSType.mSelectedDetails;
            string SMSTypeCaption = mSMSType.mSelectedOption;
            string UploadMsg = String.Empty;
            string encodedMessageSent = String.Empty;
            int ntransendsms = 0;
            string VrefNODtl = string.Empty;
            string strSMSSendingStatus = null;

            // The request carries the recipient list in serialized form. Each SendSMSDetailsSC
            // supplies the mobile number, BO id and whatever fields the chosen alert type uses.
            List<SendSMSDetailsSC> mlstSendSMS = mlistSendSMS.DeSerialize<List<SendSMSDetailsSC>>();
            //replace space with 20 for MessageComposer from server


            encodedMessageSent = SpecialMessage = SpecialMessage.Replace(" ", "%20");
            // Spaces were encoded just above; ampersands become %26 because a raw & inside the
            // text would end the text parameter and start a new one in the query string.
            // encodedMessageSent keeps this encoded template for every recipient.
            encodedMessageSent = SpecialMessage = SpecialMessage.Replace("&", "%26");
            // Each recipient adds one log record: a skip record for a blank or "N" number,
            // otherwise the gateway result.
            foreach (SendSMSDetailsSC mitem in mlstSendSMS)
            {
                string MessageFormat = string.Empty;
                string SMSSendingAddress = string.Empty;
                string SMSSendingStatus = string.Empty;
                bool tempbool = false;

                // NSMSPROVIDER picks the gateway's query layout. The caption fields name the
                // parameters, and {0} marks where the message text goes. Codes 6 and 7 share a
                // layout, and any unlisted code uses the default layout with GSM and CDMA
                // parameters.
                switch (mSMSSendLogReportSC.NSMSPROVIDER)
                {
                    case 2:
                        MessageFormat = mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" +
                        mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + mitem.CMOBILENO.Trim() + "&feedid=" + mSMSSendLogReportSC.NFEEDID + "&sender=" + mSMSSendLogReportSC.CMESSAGESENDER + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}";
                        break;
                    case 3:
                        MessageFormat = mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" +
                        mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + mitem.CMOBILENO.Trim() + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}&from=" + mSMSSendLogReportSC.CMESSAGESENDER;
                        break;
                    case 4:
                        MessageFormat = mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" +
                        mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + mitem.CMOBILENO.Trim() + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}&from=" + mSMSSendLogReportSC.CMESSAGESENDER;
                        break;
                    case 6:
                    case 7:
                        MessageFormat = mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" +
                        mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + mitem.CMOBILENO.Trim() + "&sender=" + mSMSSendLogReportSC.CMESSAGESENDER + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}";
                        break;
                    // Code 10 joins the provider link straight to the user-id caption without a
                    // '?', so the stored link must already end with its own separator. The sender
                    // goes in a senderid parameter.
                    case 10:
                        //Masking ...last param |senderid for Masking 
                        MessageFormat = mSMSSendLogReportSC.CSMSPROVIDERLINK + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" +
                        mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" +
                       mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" +
                       mitem.CMOBILENO.Trim() + "&senderid=" + mSMSSendLogReportSC.CMESSAGESENDER + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}";
                        break;
                    // Code 12 puts a sid sender parameter and fixed fl and gwid values after the
                    // text. The space before &sid becomes %20 when the full address is encoded.
                    case 12:
                        MessageFormat = mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" +
                        mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + mitem.CMOBILENO.Trim() + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0} &sid=" + mSMSSendLogReportSC.CMESSAGESENDER + "&fl=0&gwid=2";
                        break;
                    default:
                        MessageFormat = mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" +
                        mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + mitem.CMOBILENO.Trim() + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}&GSM=" + mSMSSendLogReportSC.CMESSAGESENDER + "&CDMA=9000000001";
                        break;
                }
                // A blank number is logged with flag 0, reference 0 and status "Message Not Send",
                // and no request is made.
                if (string.IsNullOrWhiteSpace(mitem.CMOBILENO))
                {
                    UploadMsg = UploadMsg + String.Format("{0}{1}", String.Join(",", new string[] { String.Format("{0}~{1}~{2}~{3}~{4}~0~Mobile numbers not found, Can not Send SMS~0~ ~Message Not Send", mSMSType.NFIRMNUMBER, mitem.CBOID, mSMSType.mFileType,
                                 mitem.CMOBILENO, mSMSSendLogReportSC.NSMSPROVIDER) }), Environment.NewLine);
                }
                else if (mitem.CMOBILENO == "N")
                {
                    // "N" in the mobile field marks a client without this SMS option; it is logged
                    // and skipped in the same way.
                    UploadMsg = UploadMsg + String.Format("{0}{1}", String.Join(",", new string[] { String.Format("{0}~{1}~{2}~{3}~{4}~0~This SMS Option is not available for client, Can not send~0~ ~Message Not Send", mSMSType.NFIRMNUMBER, mitem.CBOID, mSMSType.mFileType,
                                 mitem.CMOBILENO, mSMSSendLogReportSC.NSMSPROVIDER) }), Environment.NewLine);
                }
                else
                {
                    // The alert caption decides which recipient fields are appended to the encoded
                    // template and which value becomes the log reference VrefNODtl.
                    switch (SMSTypeCaption)
                    {
                        case "Account Opening":
                            // The BO id is shown as two eight-character halves joined by a hyphen,
                            // so CBOID must hold at least 16 characters: "1234567890123456"
                            // becomes "12345678-90123456".
                            SpecialMessage = encodedMessageSent + "%20" + mitem.CBOID.Substring(0, 8).Trim() + "-" + mitem.CBOID.Substring(8, 8).Trim();
                            VrefNODtl = mitem.CBOID;
                            break;

                        case "Account Closing":
                            // Raw spaces are left in here; they are encoded when the full address
                            // is built below.
                            SpecialMessage = encodedMessageSent + " " + mitem.CBOID + "  has been closed on  " + mitem.DACCLOSEDATE.ToString("dd/MM/yyyy") + "   as per your request.";
                            VrefNODtl = mitem.CBOID;
                            break;

                        case "On Market Instruction":
                        case "Off Market Instruction":
                        case "Inter Depository Instruction":
                            // Instruction alerts carry the serial number and the execution date
                            // with time, and are logged by serial number.
                            SpecialMessage = encodedMessageSent + " " + mitem.CSERIALNO.Trim() + " on " + mitem.DEXECDATE.ToString("dd/MM/yyyy hh:mm tt") + ". for ID " + mitem.CBOID.Trim();
                            VrefNODtl = mitem.CSERIALNO;
                            break;

                        case "On Market Instruction Failure":
                        case "Off Market Instruction Failure":
                        case "Inter DP Instruction Failure":
                            SpecialMessage = encodedMessageSent + " " + mitem.CBOID;
                            VrefNODtl = mitem.CSERIALNO;
                            break;

                        case "Payment Received":
                            // The amount is written with two decimals, so 1500 becomes "1500.00".
                            // The cheque number is the log reference.
                            SpecialMessage = encodedMessageSent + " " + string.Format("{0:0.00}", mitem.NCREDITAMOUNT) + " towards payment of Cheque Number " + mitem.CRECEIPTCHEQUENO + " Thanks for payment for Id " + mitem.CBOID.Trim();
                            VrefNODtl = mitem.CRECEIPTCHEQUENO;
                            break;

                        case "INITIAL PUBLIC OFFERING":
                            SpecialMessage = encodedMessageSent + " " + mitem.NQUANTITY + " no.s " + mitem.CISINSHORTNAME.Trim() +
                                " has been credited in your demat a/c through public issue offer. Contact your dp for details for Id " + mitem.CBOID.Trim() +
                                (mSMSSendLogReportSC.NSMSPROVIDER != 12 ? " " : " - From " + mSMSSendLogReportSC.CDPNAME.Trim());
                            VrefNODtl = Convert.ToString(mitem.NQUANTITY);
                            break;

                        case "Bill Generated":
                            SpecialMessage = encodedMessageSent + " " + mitem.CBOID.Trim() + " has been generated for the date of " + mitem.DSTARTTRANSACTIONDATE.ToString("dd/MM/yyyy") + "  kindly contact your  DP  for details";
                            VrefNODtl = mitem.CBILLNUMBER;
                            break;

                        case "Ledger Balance (Debit)":
                            // The balance is shown with two decimals and also logged as the
                            // reference.
                            SpecialMessage = encodedMessageSent + " " + string.Format("{0:0.00}", mitem.NBAL) + " Please clear the same at the earliest, ignore, if already paid for Id " + mitem.CBOID;
                            VrefNODtl = Convert.ToString(mitem.NBAL);
                            break;

                        case "Special Message":
                            // The client's special message replaces the template. Its spaces are
                            // encoded first, and then the placeholders for BO id, ledger balance
                            // and date of birth are filled in. Spaces inside the filled values are
                            // caught by the full-address encoding below.
                            SpecialMessage = mSMSType.CSPECIALMESSAGE;
                            SpecialMessage = SpecialMessage.Replace(" ", "%20");
                            SpecialMessage = SpecialMessage.Replace("&", "%26");
                            SpecialMessage = SpecialMessage.Replace("<<CCLIENTBOID>>", mitem.CBOID);
                            SpecialMessage = SpecialMessage.Replace("<<LEDGERBAL>>", string.Format("{0:0.00}", mitem.NBAL));
                            SpecialMessage = SpecialMessage.Replace("<<DOB>>", mitem.DDATEOFBIRTH.ToString("dd/MM/yyyy"));
                            break;
                    }

                    // The message fills the {0} slot. Then every remaining space in the whole
                    // address becomes %20, including spaces inside the message or the provider
                    // fields.
                    SMSSendingAddress = MessageFormat.Replace("{0}", SpecialMessage);
                    //Replace Space with %20 Double 
                    SMSSendingAddress = SMSSendingAddress.Replace(" ", "%20");

                    // A failed request throws out of the loop, so none of the records gathered so
                    // far reach the CSV file.
                    System.Net.WebRequest SMSSending = System.Net.WebRequest.Create(SMSSendingAddress);
                    System.Net.WebResponse responseSMSSending = SMSSending.GetResponse();

                    using (StreamReader sr_SMSSendingStatus = new StreamReader(responseSMSSending.GetResponseStream()))
                    {
                        strSMSSendingStatus = sr_SMSSendingStatus.ReadToEnd();
                        // A blank reply sets no status, so this recipient's record is written with
                        // an empty status text.
                        if (!String.IsNullOrWhiteSpace(strSMSSendingStatus))
                        {
                            // Each provider reports success with a different marker in its reply,
                            // so the marker is chosen by provider code; codes 1 and 5 check
                            // nothing.
                            switch (mSMSSendLogReportSC.NSMSPROVIDER)
                            {
                                case 1:
                                    tempbool = true;
                                    break;
                                case 2:
                                    if (strSMSSendingStatus.Contains("Id="))
                                    {
                                        tempbool = true;
                                    }
                                    break;
                                case 3:
                                    if (strSMSSendingStatus.Contains("sent"))
                                    {
                                        tempbool = true;
                                    }
                                    break;
                                case 4:
                                    if (strSMSSendingStatus.Contains("Sent."))
                                    {
                                        tempbool = true;
                                    }
                                    break;
                                case 5:
                                    tempbool = true;
                                    break;
                                case 6:
                                    if (strSMSSendingStatus.Contains("Message GID="))
                                    {
                                        tempbool = true;
                                    }
                                    break;
                                case 7:
                                    if (strSMSSendingStatus.Contains("Message+Sent+Successfully"))
                                    {
                                        tempbool = true;
                                    }
                                    break;

                                case 12:
                                    if (strSMSSendingStatus.Contains("Message+Sent+Successfully") || strSMSSendingStatus.Contains("MessageSent") || strSMSSendingStatus.Contains("000"))
                                    {
                                        tempbool = true;
                                    }
                                    break;
                                default:
                                    if (strSMSSendingStatus.Contains("Status=50") || strSMSSendingStatus.Contains("Status=200"))
                                    {
                                        tempbool = true;
                                    }
                                    break;
                            }

                            // Success is logged with flag 0, failure with flag 1.
                            if (tempbool)
                            {
                                SMSSendingStatus = "SMS Send Successfully";
                                ntransendsms = 0;
                            }
                            else
                            {
                                SMSSendingStatus = "Cannot send SMS";
                                ntransendsms = 1;
                            }
                        }
                    }

                    // The log keeps readable text, so %20 is turned back into spaces; %26 stays as
                    // it is.
                    SpecialMessage = SpecialMessage.Replace("%20", " ");

                    // SMS types 3 to 8 log the reference chosen above; other types log 0 in that
                    // place.
                    if (mSMSType.mSMSType >= 3 && mSMSType.mSMSType <= 8)
                    {
                        // A record holds, separated by ~: firm number, BO id, file type, mobile
                        // number, provider code, failure flag, message, reference, a blank field
                        // and the status text. It ends with a newline.
                        UploadMsg = UploadMsg + String.Format("{0}{1}", String.Join(",", new string[] { String.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}~{7}~ ~{8}", mSMSType.NFIRMNUMBER, mitem.CBOID, mSMSType.mFileType,
                        mitem.CMOBILENO, mSMSSendLogReportSC.NSMSPROVIDER, ntransendsms, SpecialMessage, VrefNODtl, SMSSendingStatus) }), Environment.NewLine);
                    }
                    else
                    {
                        UploadMsg = UploadMsg + String.Format("{0}{1}", String.Join(",", new string[] { String.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}~0~ ~{7}", mSMSType.NFIRMNUMBER, mitem.CBOID, mSMSType.mFileType,
                                 mitem.CMOBILENO, mSMSSendLogReportSC.NSMSPROVIDER, ntransendsms, SpecialMessage, SMSSendingStatus) }), Environment.NewLine);
                    }
                }
            }

            // All records are written as one CSV at the end. The returned file status is what the
            // caller receives, serialized by BLLCompressor.
            string lcFileStatus = ""; lcFileStatus = UploadFileBLL.GenerateCSVFile(UploadMsg);
            ServiceResponse msgResponse = null; msgResponse = BLLCompressor.Serialize<string>(ref lcFileStatus);
            return msgResponse;
        }

        /// <summary>
        /// E-mails the transfer-instruction report to each recipient and logs each outcome in the
        /// same ~-separated records as SendingSMS. Here CMOBILENO holds the e-mail address, and
        /// mlistEmaildata carries the instruction rows to tabulate. The CREPORTBODY field of
        /// mSendsmsParamSC is the HTML template.
        /// </summary>
        public static ServiceResponse SendingReportEmail(ServiceRequest mlistSendSMS, ServiceRequest mlistEmaildata, SMSSendLogReportSC mSMSSendLogReportSC, SMSTypeSC mSMSType, SendsmsParamSC mSendsmsParamSC, Model.Helpers.SmtpSetting mSmtpSetting)
        {
            List<EmailDetailsSC> vlstEmail = null;
            ListContainer vListContainer = new ListContainer();
            string SpecialMessage = mSMSType.mSelectedDetails;
            string SMSTypeCaption = mSMSType.mSelectedOption;
            string cserialno = string.Empty;
            string UploadMsg = String.Empty;
            string MessageSent = String.Empty;
            int ndpid = mSMSSendLogReportSC.NDPID;
            string cdpname = mSMSSendLogReportSC.CDPNAME;
            string strbottombody = string.Empty;
            string UploadMsgcserialno = string.Empty;
            int ColserNoCell = 0;

            string strSMSSendingStatus = null;

            List<SendSMSDetailsSC> mlstSendSMS = mlistSendSMS.DeSerialize<List<SendSMSDetailsSC>>();
            // Instruction rows for all recipients arrive in one list and are matched to each
            // recipient by CBOID below.
            vlstEmail = mlistEmaildata.DeSerialize<List<EmailDetailsSC>>();
            foreach (SendSMSDetailsSC mitem in mlstSendSMS)
            {
                string MessageFormat = string.Empty;
                string SMSSendingAddress = string.Empty;
                string SMSSendingStatus = string.Empty;

                // A blank address is logged as not sent, with the same wording as the SMS path,
                // and no e-mail is attempted.
                if (string.IsNullOrWhiteSpace(mitem.CMOBILENO))
                {
                    UploadMsg = UploadMsg + String.Format("{0}{1}", String.Join(",", new string[] { String.Format("{0}~{1}~{2}~{3}~{4}~0~Mobile numbers not found, Can not Send SMS~0~ ~Message Not Send", mSMSType.NFIRMNUMBER, mitem.CBOID, mSMSType.mFileType,
                                 mitem.CMOBILENO, mSMSSendLogReportSC.NSMSPROVIDER) }), Environment.NewLine);
                }
                else if (mitem.CMOBILENO.Trim() == "No Email")
                {
                    // The text "No Email" in the address field means the client has no e-mail
                    // option; it is logged and skipped.
                    UploadMsg = UploadMsg + String.Format("{0}{1}", String.Join(",", new string[] { String.Format("{0}~{1}~{2}~{3}~{4}~0~This SMS Option is not available for client, Can not send~0~ ~Message Not Send", mSMSType.NFIRMNUMBER, mitem.CBOID, mSMSType.mFileType,
                                 mitem.CMOBILENO, mSMSSendLogReportSC.NSMSPROVIDER) }), Environment.NewLine);
                }
                else
                {

                    // For these two captions the body is built from CREPORTBODY inside a table
                    // element.
                    switch (SMSTypeCaption)
                    {
                        case "Off Market Instruction":
                        case "Inter Depository Instruction":
                            SpecialMessage = "<table>" + mSendsmsParamSC.CREPORTBODY;
                            // Template line breaks become <br/> before the placeholders are
                            // filled, so line breaks inside data values are left as they are.
                            SpecialMessage = System.Text.RegularExpressions.Regex.Replace(SpecialMessage, @"\r\n", "<br/>");
                            SpecialMessage = SpecialMessage.Replace("<<NDPID>>", ndpid.ToString());
                            // Text values pass through HtmlText before substitution, while the DP
                            // id number and the date are inserted as formatted.
                            SpecialMessage = SpecialMessage.Replace("<<CDPNAME>>", HtmlText(cdpname.ToString()));
                            SpecialMessage = SpecialMessage.Replace("<<CLIENTBOID>>", HtmlText(mitem.CBOID));
                            SpecialMessage = SpecialMessage.Replace("<<CLIENTNAME>>", HtmlText(mitem.CCLIENTNAME));
                            SpecialMessage = SpecialMessage.Replace("<<DEXECUTIONDATE>>", mitem.DEXECDATE.ToString("dd/MM/yyyy"));
                            SpecialMessage = SpecialMessage.Replace("<<CSERIALNO>>", HtmlText(mitem.CSERIALNO));
                            SpecialMessage = SpecialMessage + "</table>";
                            cserialno = mitem.CSERIALNO;
                            break;
                    }
                    // The message goes to the address in CMOBILENO with the caption as subject and
                    // no attachment, and the BO id is placed in the CC field.
                    EmailSC vEmailSC; vEmailSC = new EmailSC();
                    vEmailSC.EmailAttachment = null;
                    vEmailSC.EmailAddressTo = mitem.CMOBILENO;
                    vEmailSC.EmailSubject = SMSTypeCaption;
                    vEmailSC.IsSendingErrorLogMail = false;
                    vEmailSC.EmailAddressCC = mitem.CBOID;
                    // The <<INSTDETAILS>> marker is where the instruction table goes. Text before
                    // it stays, a table of this recipient's instructions follows, and the text
                    // after it comes last. The 15 skipped characters are the marker's own length.
                    if (SpecialMessage.Contains("<<INSTDETAILS>>"))
                    {
                        int pos;
                        pos = SpecialMessage.IndexOf("<<INSTDETAILS>>");
                        UploadMsgcserialno = SMSTypeCaption + " For BO Id : " + mitem.CBOID + ", Serial no " + mitem.CSERIALNO + " and  Execution date : " + mitem.DEXECDATE.ToString("dd/MM/yyyy") + " have been transferred Sucessfully ";
                        strbottombody = SpecialMessage.Substring(pos + 15);
                        SpecialMessage = SpecialMessage.Substring(0, pos);
                        ColserNoCell = 0;
                        // Rows are matched by CBOID, so a BO id with several instructions gets
                        // several rows.
                        List<EmailDetailsSC> vcount = (from x in vlstEmail where x.CBOID == mitem.CBOID select x).ToList();
                        SpecialMessage = SpecialMessage + Environment.NewLine;
                        int i1 = 0;
                        if (vcount != null && vcount.Count > 0)
                        {
                            // The style block and header row are written only when at least one
                            // row matched.
                            SpecialMessage = SpecialMessage + "<style> table { border-collapse: collapse; } th, td { border: 1px solid #ccc; padding: 10px;text-align: left;}  </style>" +
                                      "<p>Instruction Details  </p>" +
                                      "<table ><tr><td style='background-color: #0094ff;'>Serial No</td><td style='background-color: #0094ff;'>DIS SR Number</td>" +
                                      "<td style='background-color: #0094ff;'>ISIN Code</td><td style='background-color: #0094ff;'>ISIN Name</td><td style='background-color: #0094ff;'>Quantity</td><td style='background-color: #0094ff;'>Target Dp ID</td>" +
                                      "<td style='background-color: #0094ff;'>Target Client ID</td><td style='background-color: #0094ff;'>Execution Date</td>" +
                                      "<td style='background-color: #0094ff;'>Trans. Code</td><td style='background-color: #0094ff;'>Trans. Code Description</td></tr>";
                            foreach (EmailDetailsSC Instritem in vcount)
                            {
                                // Row numbers start at 1 for each recipient because the counter is
                                // reset before the loop.
                                ColserNoCell++;
                                if (i1 % 2 == 0)
                                {
                                    // The DIS SR Number column repeats the recipient's own
                                    // CSERIALNO on every row. The remaining cells come from each
                                    // instruction and are HTML-encoded.
                                    SpecialMessage = SpecialMessage + "<tr><td>" + ColserNoCell + "</td><td >" + HtmlText(mitem.CSERIALNO) + "</td><td >" + HtmlText(Instritem.CISINCODE) + "</td>" +
                                    "<td>" + HtmlText(Instritem.CISINSHORTNAME) + "</td><td>" + HtmlText(Instritem.NQUANTITY) + "</td><td>" + HtmlText(Instritem.ccounterdpid) + "</td>" +
                                    "<td>" + HtmlText(Instritem.ccounterboid) + "</td><td>" + Instritem.DEXECDATE.ToString("dd/MM/yyyy") + "</td><td>" + HtmlText(Instritem.ntransfercode) + "</td><td>" + HtmlText(Instritem.cdescription) + "</td></tr>";
                                }
                                else
                                {
                                    SpecialMessage = SpecialMessage + "<tr><td>" + ColserNoCell + "</td><td >" + HtmlText(mitem.CSERIALNO) + "</td><td >" + HtmlText(Instritem.CISINCODE) + "</td>" +
                                    "<td>" + HtmlText(Instritem.CISINSHORTNAME) + "</td><td>" + HtmlText(Instritem.NQUANTITY) + "</td><td>" + HtmlText(Instritem.ccounterdpid) + "</td>" +
                                    "<td>" + HtmlText(Instritem.ccounterboid) + "</td><td>" + Instritem.DEXECDATE.ToString("dd/MM/yyyy") + "</td><td>" + HtmlText(Instritem.ntransfercode) + "</td><td>" + HtmlText(Instritem.cdescription) + "</td></tr>";
                                }
                                i1++;
                            }
                        }
                        // The closing tag is written even when no row matched, and the trailing
                        // template text follows it.
                        SpecialMessage = SpecialMessage + "</table>";
                        SpecialMessage = SpecialMessage + strbottombody;
                    }
                    vEmailSC.EmailBody = SpecialMessage;

                    SendMailBLL vSendMailBLL = new SendMailBLL();
                    // The mail is sent with the flags true and false. A trimmed, upper-cased
                    // status of "SEND" counts as delivered, and any other status text is logged as
                    // the outcome.
                    string vAttachMailStatus = vSendMailBLL.SendEmail(vEmailSC, mSmtpSetting, true, false);
                    if (vAttachMailStatus.ToUpper().Trim() == "SEND")
                    {
                        // These records use 0 for provider and flag, the transfer summary as the
                        // message and the serial number as the reference.
                        UploadMsg = UploadMsg + String.Format("{0}{1}", String.Join(",", new string[] { String.Format("{0}~{1}~{2}~{3}~0~0~{4}~{5}~ ~Send", mSMSType.NFIRMNUMBER, mitem.CBOID, mSMSType.mFileType,
                                mitem.CMOBILENO, UploadMsgcserialno, cserialno) }), Environment.NewLine);
                    }
                    else
                    {
                        UploadMsg = UploadMsg + String.Format("{0}{1}", String.Join(",", new string[] { String.Format("{0}~{1}~{2}~{3}~0~0~{4}~{5}~ ~{6}", mSMSType.NFIRMNUMBER, mitem.CBOID, mSMSType.mFileType,
                                 mitem.CMOBILENO, UploadMsgcserialno, cserialno, vAttachMailStatus) }), Environment.NewLine);
                    }
                }
            }
            // As in SendingSMS, all records become one CSV file, and its status is returned
            // serialized.
            string lcFileStatus = ""; lcFileStatus = UploadFileBLL.GenerateCSVFile(UploadMsg);
            ServiceResponse msgResponse = null; msgResponse = BLLCompressor.Serialize<string>(ref lcFileStatus);
            return msgResponse;
        }

        /// <summary>
        /// Reads the scheduler's IP address and port from a configuration table and returns "Local"
        /// when that IP is one of this machine's addresses, otherwise "Remote". The out values are
        /// set before any work, so callers always receive them. A missing service name, or a DNS or
        /// IP-parse failure, returns a "01~" message instead of a host type.
        /// </summary>
        public static string getHostType(UserSC vUserSC, out string lcMessage, out string lcSocketIpAdd, out short lnSocketPort)
        {
            string lcHostType = "Remote"; lcMessage = String.Empty; lcSocketIpAdd = ""; lnSocketPort = 0;
            try
            {
                DataTable dtTemp = new System.Data.DataTable();
                DataTable odt = new System.Data.DataTable();
                String Connstr = String.Empty;

                // The cDigitalservicename app setting names the database service; without it
                // nothing is queried.
                string lcDigitalServiceName = ""; lcDigitalServiceName = ConfigurationManager.AppSettings["cDigitalservicename"];// TEST_DG - PROD_DG
                if (String.IsNullOrWhiteSpace(lcDigitalServiceName))
                    return "01~" + "Digital Datastring was not defined";

                string lcPassword = ConfigurationManager.AppSettings["DigitalPassword"];

                if (!String.IsNullOrWhiteSpace(lcDigitalServiceName))
                    Connstr = "Data Source=" + lcDigitalServiceName + ";User Id=" + ConfigurationManager.AppSettings["DigitalLoginName"] + ";Password=" + lcPassword + ";Enlist=false;Pooling=TRUE;";

                Connstr += "Connection Lifetime = 120; Connection Timeout = 60;";

                // The query returns one column holding the IP address and port joined by "~",
                // which is split below.
                string lcAutoSendConfig = "select cautosendipaddress||'~'||cautosendport as ccol from ldbo.tbldgconfigmaster where csoftcode='CD-01'";

                // The query and the service name go to DALBussinessHelper.SchedularHost, and its
                // result is turned into text.
                String lcAutosendconfig = Convert.ToString(DALBussinessHelper.SchedularHost(vUserSC, lcAutoSendConfig, lcDigitalServiceName));
                String[] vAutosend = Convert.ToString(lcAutosendconfig).Split('~');
                // Split returns at least one element, so the port read at index 1 is what can
                // fail. A value without "~" ends in the outer catch, and the result stays
                // "Remote". A port such as "5000" becomes 5000, while one beyond the Int16 range
                // also ends in the outer catch.
                if (vAutosend != null && vAutosend.Count() > 0)
                {
                    lcSocketIpAdd = vAutosend[0];
                    lnSocketPort = Convert.ToInt16(vAutosend[1]);
                }

                try
                {
                    // The configured IP is compared with every address registered for this
                    // machine's own name. A blank or malformed IP makes IPAddress.Parse throw,
                    // which returns "01~" with the exception message.
                    IPAddress[] localIPs = System.Net.Dns.GetHostAddresses(System.Environment.MachineName);
                    if (localIPs.Contains(IPAddress.Parse(lcSocketIpAdd))) lcHostType = "Local";
                    // lcMessage gets this fixed text only when the check completes.
                    lcMessage = "~~~~~<EOF>";
                }
                catch (Exception Exp)
                {
                    return "01" + "~" + Exp.Message;
                }
            }
            catch (Exception)
            {
            }
            // Reached after success or after any failure caught by the outer handler; in that case
            // the host type is whatever was set before, normally "Remote".
            return lcHostType;
        }
    }
}
