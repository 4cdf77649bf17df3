/*
 * Turns database readers and tables into ComboBoxSource lists, builds report note text and mailing
 * addresses, and sends SMS and e-mail messages to a list of clients, writing a tilde-separated log
 * line for each one. The many combo-box overloads mostly forward to a few full versions. Those
 * return null for a missing or empty source and can add a default entry. The SMS and e-mail
 * senders deserialize their recipient lists from ServiceRequest objects, build and send one
 * message per recipient, and pass the joined log to UploadFileBLL.GenerateCSVFile before
 * serializing it into the returned ServiceResponse. ApplyIndex numbers values using static fields
 * shared by every caller in the process, and getHostType checks whether a configured socket
 * address belongs to this machine.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using System.ComponentModel;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model;
using DAL;
using BelmeRa.Model.Masters;
using System.Text;
using System.Data;
using BelmeRa.Model.Admin;
using System.IO;
using System.Net;
using BelmeRa.Model.Utilities;
using BelmeRa.Model.Helpers;
using BelmeRa.Model.Authentication;
using System.Net.Configuration;

namespace BLL
{
    public static class BLLHelper
    {

        /// <summary>
        /// _CurrentIndex is the next number ApplyIndex hands out for a changed value. It starts at
        /// 1 and only grows, because nothing in this class resets it.
        /// </summary>
        private static int _CurrentIndex = 1;
        /// <summary>
        /// Returns the text before the first comma of the member's description; for example, a
        /// description "Pending,P" yields "Pending". Split always gives at least one element, so a
        /// description with no comma comes back whole.
        /// </summary>
        public static string GetFirstEnumDescription(Enum value)
        {
            var attribute = GetEnumDescription(value);
            string[] strArr = attribute.Split(',');
            return strArr.Length > 0 ? strArr[0] : string.Empty;
        }

        public static SmtpSection GetSMTPSection { get; private set; }

        /// <summary>
        /// Returns the text between the first and second commas; "Pending,P" gives "P". With no
        /// comma there is no second element and the result is an empty string.
        /// </summary>
        public static string GetSecondEnumDescription(Enum value)
        {
            var attribute = GetEnumDescription(value);
            string[] strArr = attribute.Split(',');
            return strArr.Length > 1 ? strArr[1] : string.Empty;
        }

        /// <summary>
        /// Finds the enum member's field by reflection, using the member name from
        /// value.ToString(), and returns the first DescriptionAttribute's text. Without the
        /// attribute it returns the member name. The value must name a single declared member for
        /// the field lookup to find it.
        /// </summary>
        private static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0) return attributes[0].Description;
            else return value.ToString();
        }

        //For DbDataReader 
        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, string vDisplayMember, string vValueMember, bool vAddDefault = false)
        {
            // Reader extension that reads named columns through ReaderHelper.GetString. A reader
            // with no rows returns null, not an empty list, so callers must test for null before
            // binding.
            ComboBoxSource lComboBoxSource = new ComboBoxSource();
            if (!vDbDataReader.HasRows)
                return null;

            // The query is lazy. AddRange below enumerates it, which moves the forward-only reader
            // through every row, so the reader is spent when this method returns.
            var lList = from DbDataRecord dr in vDbDataReader
                        select new ComboBoxData
                        {
                            CValueMember = ReaderHelper.GetString(dr, vValueMember),
                            DisplayMember = ReaderHelper.GetString(dr, vDisplayMember)
                        };
            lComboBoxSource.AddRange(lList);

            if (vAddDefault)
            {
                // With vAddDefault, a blank entry (null value and null text) is inserted at index
                // 0, ahead of the data rows, so it is the first item shown.
                lComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }

            return lComboBoxSource;

        }
        //For DbDataReader 
        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, int vDisplayMember, int vValueMember, bool vAddDefault = false)
        {
            // Same flow as the name-based overload, but the columns are zero-based positions read
            // with the record's own GetString, which returns the stored value only when it is
            // already a string.
            ComboBoxSource lComboBoxSource = new ComboBoxSource();

            if (!vDbDataReader.HasRows)
                return null;

            var lList = from DbDataRecord dr in vDbDataReader
                        select new ComboBoxData
                        {
                            CValueMember = dr.GetString(vValueMember),
                            DisplayMember = dr.GetString(vDisplayMember)
                        };
            lComboBoxSource.AddRange(lList);

            if (vAddDefault)
            {
                lComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }

            return lComboBoxSource;

        }

        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, int vDisplayMember, int vValueMember,string vOtherDetails)
        {
            // Position-based overload that can also fill COtherDetails. That column is named, not
            // numbered, and is read through ReaderHelper. This overload has no default-entry
            // option, and a null vOtherDetails leaves COtherDetails unset on every entry.
            ComboBoxSource lComboBoxSource = new ComboBoxSource();

            if (!vDbDataReader.HasRows)
                return null;
            if (vOtherDetails!=null)
            {
                var lList = from DbDataRecord dr in vDbDataReader
                            select new ComboBoxData
                            {
                                CValueMember = dr.GetString(vValueMember),
                                DisplayMember = dr.GetString(vDisplayMember),
                                COtherDetails = ReaderHelper.GetString(dr, vOtherDetails)
                            };
                lComboBoxSource.AddRange(lList);
            }
            else
            {
                var lList = from DbDataRecord dr in vDbDataReader
                            select new ComboBoxData
                            {
                                CValueMember = dr.GetString(vValueMember),
                                DisplayMember = dr.GetString(vDisplayMember)
                            };
                lComboBoxSource.AddRange(lList);
            }

            return lComboBoxSource;

        }

        public static ComboBoxSource FillComboBoxSource(this DbDataReader vDbDataReader, string vDisplayMember, string vValueMember, string vCOtherDetails)
        {
            // Name-based counterpart of the overload above. Every column, including the optional
            // details column, goes through ReaderHelper.GetString, and an empty reader again
            // yields null.
            ComboBoxSource lComboBoxSource = new ComboBoxSource();

            if (!vDbDataReader.HasRows)
                return null;
            if (vCOtherDetails != null)
            {
                var lList = from DbDataRecord dr in vDbDataReader
                            select new ComboBoxData
                            {
                                CValueMember = ReaderHelper.GetString(dr, vValueMember),
                                DisplayMember = ReaderHelper.GetString(dr, vDisplayMember),
                                COtherDetails = ReaderHelper.GetString(dr, vCOtherDetails)
                            };
                lComboBoxSource.AddRange(lList);
            }
            else
            {
                var lList = from DbDataRecord dr in vDbDataReader
                            select new ComboBoxData
                            {
                                CValueMember = ReaderHelper.GetString(dr, vValueMember),
                                DisplayMember = ReaderHelper.GetString(dr, vDisplayMember)
                            };
                lComboBoxSource.AddRange(lList);
            }

            return lComboBoxSource;

        }

        //added 24-11-2022 for editing standing instruction combo box values
        public static ComboBoxSource FillComboBoxSourceWithOutTrim(this DbDataReader vDbDataReader, string vDisplayMember, string vValueMember, bool vAddDefault = false)
        {
            // Reads values raw with ReaderHelper.GetStringWithoutTrim and then applies TrimEnd.
            // Trailing spaces are removed and leading ones kept, so "  AB  " becomes "  AB". Apart
            // from that it matches the name-based reader overload, including the null result and
            // the optional blank first entry.
            ComboBoxSource lComboBoxSource = new ComboBoxSource();
            if (!vDbDataReader.HasRows)
                return null;

            var lList = from DbDataRecord dr in vDbDataReader
                        select new ComboBoxData
                        {
                            CValueMember = ReaderHelper.GetStringWithoutTrim(dr, vValueMember).TrimEnd(),
                            DisplayMember = ReaderHelper.GetStringWithoutTrim(dr, vDisplayMember).TrimEnd()
                        };
            lComboBoxSource.AddRange(lList);

            if (vAddDefault)
            {
                lComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }

            return lComboBoxSource;

        }
        //For DataTable
        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, string vDisplayMember, string vValueMember,string vCOtherDetails)
        {
            // DataTable extension with an optional named details column. A null table and a table
            // with zero rows both return null. No identity or default entry is applied here.
            ComboBoxSource lComboBoxSource = null;

            if (vDataTable == null)
                return null;
            if (vDataTable.Rows.Count <= 0)
                return null;

            lComboBoxSource = new ComboBoxSource();

            if (vCOtherDetails!=null)
            {
                foreach (DataRow dr in vDataTable.Rows)
                {
                    // Entries follow the table's row order, and each value is read by column name
                    // with the DataRow GetString extension.
                    lComboBoxSource.Add(new ComboBoxData { DisplayMember = dr.GetString(vDisplayMember), CValueMember = dr.GetString(vValueMember),COtherDetails= dr.GetString(vCOtherDetails) });
                }
            }
            else
            {
                foreach (DataRow dr in vDataTable.Rows)
                {
                    lComboBoxSource.Add(new ComboBoxData { DisplayMember = dr.GetString(vDisplayMember), CValueMember = dr.GetString(vValueMember) });
                }
            }

            return lComboBoxSource;

        }

        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, int vDisplayMember, int vValueMember, string vCOtherDetails)
        {
            // Same as the overload above, except that display and value are column positions while
            // the details column is still given by name.
            ComboBoxSource lComboBoxSource = null;

            if (vDataTable == null)
                return null;
            if (vDataTable.Rows.Count <= 0)
                return null;

            lComboBoxSource = new ComboBoxSource();

            if (vCOtherDetails != null)
            {
                foreach (DataRow dr in vDataTable.Rows)
                {
                    lComboBoxSource.Add(new ComboBoxData { DisplayMember = dr.GetString(vDisplayMember), CValueMember = dr.GetString(vValueMember), COtherDetails = dr.GetString(vCOtherDetails) });
                }
            }
            else
            {
                foreach (DataRow dr in vDataTable.Rows)
                {
                    lComboBoxSource.Add(new ComboBoxData { DisplayMember = dr.GetString(vDisplayMember), CValueMember = dr.GetString(vValueMember) });
                }
            }

            return lComboBoxSource;
        }

        public static ComboBoxSource FillComboBoxSource(this DataTable vDataTable, string vDisplayMember, string vValueMember)
        {
            // Resolves to the five-argument string overload below with the "DEFAULT" marker, so
            // Identity is not set and no default entry is added.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false);
        }
        /// <summary>
        /// Maps every row, in order, to a LetterReportMessageSC from the fixed columns NCODE,
        /// CCODEDESC and CCODEDATA through BLLConverter. Zero rows return null, not an empty list.
        /// The table must not be null, because its row count is read first.
        /// </summary>
        public static List<LetterReportMessageSC> FillReportMsgList(DataTable vDataTable)
        {

            List<LetterReportMessageSC> mReceivingDPWiseSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            mReceivingDPWiseSC = (from DataRow dr in vDataTable.Rows
                                  select new LetterReportMessageSC
                          {
                                 NCODE = BLLConverter.GetInt32(dr, "NCODE"), 
                                 CCODEDESC = BLLConverter.GetString(dr, "CCODEDESC"),  
                                 CCODEDATA = BLLConverter.GetString(dr,"CCODEDATA"),
                          }).ToList();

            return mReceivingDPWiseSC;

        }

        //For DataTable
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember)
        {
            // Forwards to the full position-based overload with vOtherDetails left null, so only
            // display and value are filled.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false);
        }

        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember, int vOtherDetails)
        {
            // Passes the details column position, which the full overload reads into COtherDetails
            // for every row.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false, vOtherDetails);
        }

        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, string vDisplayMember, string vValueMember, bool vAddDefault)
        {
            // Goes to the five-argument string overload, where vAddDefault puts a blank entry at
            // index 0.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", vAddDefault);
        }

        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember, bool vAddDefault)
        {
            // Goes to the full position-based overload with no details column and the caller's
            // default-entry choice.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", vAddDefault);
        }

        /// <summary>
        /// Full position-based version reached from the shorter int overloads. It returns null for
        /// zero rows, so vAddDefault never produces a list that holds only the blank entry. The
        /// table must not be null, because its row count is read without a check.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, int vDisplayMember, int vValueMember, string vComboBoxIdentity, bool vAddDefault, int? vOtherDetails = null)
        {
            ComboBoxSource lComboBoxSource = null;
            if (vDataTable.Rows.Count <= 0)
                return null;
            lComboBoxSource = new ComboBoxSource();

            if (vOtherDetails != null)
            {
                foreach (DataRow dr in vDataTable.Rows)
                {
                    // Rows are added in row order, like the string-column overloads.
                    lComboBoxSource.Add(new ComboBoxData { DisplayMember = dr.GetString(vDisplayMember), CValueMember = dr.GetString(vValueMember), COtherDetails = dr.GetString(vOtherDetails.Value) });
                }
            }
            else
            {
                foreach (DataRow dr in vDataTable.Rows)
                {
                    lComboBoxSource.Add(new ComboBoxData { DisplayMember = dr.GetString(vDisplayMember), CValueMember = dr.GetString(vValueMember) });
                }
            }

            // "DEFAULT" is a marker for no identity. Only a different string is copied, so
            // "Branch" sets Identity to "Branch", while "DEFAULT" leaves Identity as
            // ComboBoxSource starts it.
            if (vComboBoxIdentity != "DEFAULT")
            {
                lComboBoxSource.Identity = vComboBoxIdentity;
            }

            if (vAddDefault)
            {
                lComboBoxSource = lComboBoxSource ?? new ComboBoxSource();
                lComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }

            return lComboBoxSource;

        }

        /// <summary>
        /// Full name-based version reached from the shorter string overloads and
        /// FillFeeComboBoxSource. A null or empty table gives null. Otherwise there is one entry
        /// per row in row order, then the identity and the optional blank first entry are applied.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, string vDisplayMember, string vValueMember, string vComboBoxIdentity, bool vAddDefault)
        {
            ComboBoxSource lComboBoxSource = null;

            if (vDataTable == null)
                return null;
            if (vDataTable.Rows.Count <= 0)
                return null;

            lComboBoxSource = new ComboBoxSource();

            foreach (DataRow dr in vDataTable.Rows)
            {
                lComboBoxSource.Add(new ComboBoxData { DisplayMember = dr.GetString(vDisplayMember), CValueMember = dr.GetString(vValueMember) });
            }

            if (vComboBoxIdentity != "DEFAULT")
            {
                lComboBoxSource.Identity = vComboBoxIdentity;
            }

            if (vAddDefault)
            {
                lComboBoxSource = lComboBoxSource ?? new ComboBoxSource();
                lComboBoxSource.Insert(0, new ComboBoxData { CValueMember = null, DisplayMember = null });
            }

            return lComboBoxSource;

        }

        //added 30-11-2022 for editing standing instruction combo box values
        public static ComboBoxSource FillComboBoxSourceWithTrim(DataTable vDataTable, string vDisplayMember, string vValueMember)
        {
            // Passes false for vIsTrim, so values are read through
            // BLLConverter.GetStringWithoutTrim rather than the trimming converter.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false, false);
        }
        //added 30-11-2022 for fee combo box values
        public static ComboBoxSource FillFeeComboBoxSource(this DataTable vDataTable, string vDisplayMember, string vValueMember)
        {
            // Gives the same result as the two-string DataTable extension: it resolves to the
            // five-argument string overload with no identity and no default entry.
            return FillComboBoxSource(vDataTable, vDisplayMember, vValueMember, "DEFAULT", false);
        }
        /// <summary>
        /// Like the five-argument version, but each value goes through the private GetString
        /// helper, so vIsTrim decides which BLLConverter method reads the cell.
        /// </summary>
        public static ComboBoxSource FillComboBoxSource(DataTable vDataTable, string vDisplayMember, string vValueMember, string vComboBoxIdentity, bool vAddDefault, bool vIsTrim)
        {
            ComboBoxSource lComboBoxSource = null;

            if (vDataTable == null)
                return null;
            if (vDataTable.Rows.Count <= 0)
                return null;

            lComboBoxSource = new ComboBoxSource();

            foreach (DataRow dr in vDataTable.Rows)
            {
                lComboBoxSource.Add(new ComboBoxData { DisplayMember = GetString(dr, vDisplayMember, vIsTrim), CValueMember = GetString(dr, vValueMember, vIsTrim) });
            }

            if (vComboBoxIdentity != "DEFAULT")
            {
                lComboBoxSource.Identity = vComboBoxIdentity;
            }

            if (vAddDefault)
            {
                lComboBoxSource = lComboBoxSource ?? new ComboBoxSource();
                // Unlike the other overloads, this default entry is appended after the data rows
                // with value "0" and text "SELECT". It is not a blank inserted at index 0, so rows
                // A and B give A, B, SELECT.
                lComboBoxSource.Add(new ComboBoxData { CValueMember = "0", DisplayMember = "SELECT" });
            }

            return lComboBoxSource;

        }

        /// <summary>
        /// With vIsTrim true it uses BLLConverter.GetString; otherwise it uses
        /// BLLConverter.GetStringWithoutTrim.
        /// </summary>
        private static string GetString(DataRow dr, string vColumnName, bool vIsTrim)
        {
            if (vIsTrim)
                return BLLConverter.GetString(dr, vColumnName);
            else
                return BLLConverter.GetStringWithoutTrim(dr, vColumnName);
        }


        /// <summary>
        /// _OldIndex holds the number last handed out and _NewValue the value it was given for.
        /// ApplyIndex compares each call against _NewValue to decide whether to reuse that number.
        /// </summary>
        private static int _OldIndex = 0;

        static string _NewValue = null;
        /// <summary>
        /// Gives consecutive equal values the same number and each change of value the next number.
        /// From a fresh start, "A" returns 1, "A" again returns 1, "B" returns 2 and "A" returns 3.
        /// A first call with null returns 0, because it equals the initial _NewValue. The fields
        /// are static, so all callers share one sequence.
        /// </summary>
        internal static int ApplyIndex(string vOldValue)
        {
            if (vOldValue == _NewValue)
                return _OldIndex;
            else
            {
                _NewValue = vOldValue;
                // _OldIndex and _CurrentIndex advance together. After this step _OldIndex equals
                // the number being returned, so the next repeat of the same value gets it back.
                _OldIndex++;
                return _CurrentIndex++;
            }
        }

        /// <summary>
        /// Builds numbered note lines from the first row only. It skips the NFIRMNUMBER and NCODE
        /// columns and blank cells, stores the text in a new noteDetails column, and reads it back
        /// through FillNotes. An empty table returns null. The table must not already have a
        /// noteDetails column, because the column is added to the caller's table.
        /// </summary>
        public static string GetReportsNotes(DataTable dt, string DueDate = "")
        {
            StringBuilder strb = new StringBuilder();
          
            if (dt.Rows.Count == 0)
                return null;
            // i advances only when a note is written, so the numbers stay consecutive even when
            // columns are skipped or blank.
            int i = 1;
            foreach (DataColumn item in dt.Columns)
            {
                if (!(item.ColumnName == "NFIRMNUMBER" || item.ColumnName == "NCODE"))
                {
                    string val = Convert.ToString(dt.Rows[0][item.ColumnName]);
                    if (!string.IsNullOrWhiteSpace(val))
                    {
                        string notes = string.Empty;
                        // A cell holding only "*" is replaced by fixed text, but only when it
                        // would be note 2 or 3. Values "Pay now", "*", "*" give "1. Pay now", then
                        // the bill-number reminder as 2, then the payment reminder ending with
                        // DueDate as 3. A "*" in any other position is printed as is, such as "4.
                        // *".
                        if (val.Trim() == "*" && i == 2)
                        {
                            notes = string.Format("{0}. Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order ", i++);
                        }
                        else if (val.Trim() == "*" && i == 3)
                        {
                            notes = string.Format("{0}. Please make the above payments before {1}, please ignore the bill if you have already paid ", i++, DueDate);
                        }
                        else
                        {
                            notes = string.Format("{0}. {1}", i++, val);
                        }
                        strb.AppendLine(notes);
                    }
                }
            }
            // The column is added after the loop, so it does not become a note itself. Its
            // first-row cell receives the built text, with one note per line.
            DataColumn dcol = new DataColumn("noteDetails");
            dt.Columns.Add(dcol);
            dt.Rows[0]["noteDetails"] = strb;
            return FillNotes(dt);
        }


        /// <summary>
        /// Reads noteDetails from every row through BLLConverter.GetString and returns the first
        /// row's value, which is the only row GetReportsNotes fills. Zero rows give null.
        /// </summary>
        public static string FillNotes(DataTable vDataTable)
        {

            List<ReportNotesSC> mReceivingDPWiseSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            mReceivingDPWiseSC = (from DataRow dr in vDataTable.Rows
                                  select new ReportNotesSC 
                          {
                              MergedNotes = BLLConverter.GetString(dr, "noteDetails") 
                          }).ToList();
            if (mReceivingDPWiseSC != null && mReceivingDPWiseSC.Count > 0)
                return mReceivingDPWiseSC.ElementAt(0).MergedNotes;
                else
                return string.Empty;
            

        }

        /// <summary>
        /// Joins the non-blank parts in order, putting Environment.NewLine after each of the first
        /// four, so blank or null parts leave no empty line. ("L1", null, "", "CP", "SC") gives L1,
        /// newline, CP, newline, SC. If vStateCountry is blank the result ends with a newline, and
        /// if every part is blank it is an empty string.
        /// </summary>
        public static string FormatAddress(string Address1,string Address2,string Address3,string CityPincode,string vStateCountry)
        {
            string lMailingAddress = string.Empty;
            if(!string.IsNullOrWhiteSpace(Address1))
                lMailingAddress = string.Format("{0}{1}", Address1, Environment.NewLine);
            if (!string.IsNullOrWhiteSpace(Address2))
                lMailingAddress = string.Format("{0}{1}{2}", lMailingAddress, Address2, Environment.NewLine);
            if (!string.IsNullOrWhiteSpace(Address3))
                lMailingAddress = string.Format("{0}{1}{2}", lMailingAddress, Address3, Environment.NewLine);
            if (!string.IsNullOrWhiteSpace(CityPincode))
                lMailingAddress = string.Format("{0}{1}{2}", lMailingAddress, CityPincode, Environment.NewLine);
            if (!string.IsNullOrWhiteSpace(vStateCountry))
                lMailingAddress = string.Format("{0}{1}", lMailingAddress, vStateCountry);

            return lMailingAddress;

        }

        /// <summary>
        /// Sends a request to the complete URL and returns the response body as text. No exception
        /// is caught here, so a WebException from GetResponse reaches the caller.
        /// </summary>
        public static string SendSms(string vUrl)
        {
            string result = string.Empty;
            WebRequest req = WebRequest.Create(vUrl);

            // A null Proxy makes the request go directly to the host instead of through any
            // default proxy.
            req.Proxy = null;
            WebResponse resp = req.GetResponse();

            using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
            {
                result = sr.ReadToEnd();
            }
            return result;
        }

        /// <summary>
        /// For each recipient, builds a provider URL with a "{0}" slot, chooses the message text by
        /// the selected option, fills the slot, calls the provider and checks the reply for that
        /// provider's success marker. Each recipient adds one log line with ten tilde-separated
        /// fields: firm, BO id, file type, mobile, provider, flag, text, bill number, a blank, and
        /// status text.
        /// </summary>
        public static ServiceResponse SendingSMS(ServiceRequest mlistSendSMS, SMSSendLogReportSC mSMSSendLogReportSC , SMSTypeSC mSMSType)
        {
            string lcSmsDetails = mSMSType.mSelectedDetails;
            string lcSmsOption = mSMSType.mSelectedOption;
            string lcBillNumber = string.Empty;
            string lcLogMessage = string.Empty;
            string sPar = string.Empty;
            // lnSuccessReject and lcBillNumber are declared outside the loop. A recipient whose
            // path does not set them logs the value left by the previous recipient, or the initial
            // value for the first.
            int lnSuccessReject = 0;
            ServiceResponse OResponse = null;
            List<SendSMSDetailsSC> lstSendSMSDetailsSC = BLLCompressor.DeSerialize<List<SendSMSDetailsSC>>(mlistSendSMS);


            // The template is made URL-ready once: spaces, ampersands and line breaks become %20,
            // %26 and %0a. "\r\n" is replaced before "\n" so that a Windows line break becomes a
            // single %0a. sPar keeps this encoded template, because lcSmsDetails is rebuilt for
            // each recipient.
            sPar = lcSmsDetails = lcSmsDetails.Replace(" ", "%20");
            sPar = lcSmsDetails = lcSmsDetails.Replace("&", "%26");
            sPar = lcSmsDetails = lcSmsDetails.Replace("\r\n", "%0a");
            sPar = lcSmsDetails = lcSmsDetails.Replace("\n", "%0a");
            string lcMessageFileNew;

            foreach (SendSMSDetailsSC dr in lstSendSMSDetailsSC)
            {
                string lcProvider = string.Empty;
                string lcSmsUrl = string.Empty;
                string lcProviderResponse = string.Empty;
                bool blnSentStatus = false;
                string lcMessage = string.Empty;

                // Each provider code lays out the query string from the captions and credentials
                // on mSMSSendLogReportSC, and every layout leaves "{0}" where the message goes.
                // Codes 2, 6 and 7 add a sender parameter, 3 and 4 add from, 10 adds senderid, 12
                // and 14 add sid, and codes with no case use the default layout.
                switch (mSMSSendLogReportSC.NSMSPROVIDER)
                {
                    case 2:
                        {
                            // Provider 2 is the only layout that also sends the feed id.
                            lcProvider = mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID +
                                "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERPWD +
                                "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + dr.CMOBILENO.Trim() +
                                "&feedid=" + mSMSSendLogReportSC.NFEEDID +
                                "&sender=" + mSMSSendLogReportSC.CMESSAGESENDER +
                                "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}";
                            lcSmsUrl = Convert.ToString(lcProvider);
                            break;
                        }
                    case 3:
                        {
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID
                            + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "="
                            + dr.CMOBILENO.Trim() + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}&from=" + mSMSSendLogReportSC.CMESSAGESENDER);
                            break;
                        }
                    case 4:
                        {
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID
                                + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "="
                                + dr.CMOBILENO.Trim() + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}&from=" + mSMSSendLogReportSC.CMESSAGESENDER);
                            break;
                        }
                    case 5:
                        {
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID
                              + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "="
                              + dr.CMOBILENO.Trim() + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "=" + "{0}".Replace("&", "%26") + "&GSM=" + mSMSSendLogReportSC.CMESSAGESENDER + "&CDMA=9000000000");
                            break;
                        }
                    case 6:
                        {
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID
                                + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "="
                                + dr.CMOBILENO.Trim() + "&sender=" + mSMSSendLogReportSC.CMESSAGESENDER + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}");
                            break;
                        }                  
                    case 7:
                        {
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID
                                + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "="
                                + dr.CMOBILENO.Trim() + "&sender=" + mSMSSendLogReportSC.CMESSAGESENDER + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}");
                            break;
                        }
                    case 10:
                        {
                            // This layout has no "?" after the link, so CSMSPROVIDERLINK must
                            // already end where the user id parameter can follow directly.
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID
                                + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "="
                                + dr.CMOBILENO.Trim() + "&senderid=" + mSMSSendLogReportSC.CMESSAGESENDER + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0}");
                            break;
                        }
                    case 12:
                        {
                            // The space after {0} becomes %20 when the whole URL's spaces are
                            // encoded after the switch, so the message text is followed by an
                            // encoded space.
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&"
                                + mSMSSendLogReportSC.CSMSUSERPWDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "="
                                + dr.CMOBILENO.Trim() + "&" + mSMSSendLogReportSC.CTEXTCAPTION + "={0} &sid=" + mSMSSendLogReportSC.CMESSAGESENDER + "&fl=0&gwid=2");
                            break;
                        }
                    case 14:
                        {
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION
                                + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + dr.CMOBILENO.Trim() + "&"
                                + mSMSSendLogReportSC.CTEXTCAPTION + "={0} &sid=" + mSMSSendLogReportSC.CMESSAGESENDER + "&fl=0&gwid=2");
                            break;
                        }
                    default:
                        {
                            lcSmsUrl = Convert.ToString(mSMSSendLogReportSC.CSMSPROVIDERLINK + "?" + mSMSSendLogReportSC.CSMSUSERIDCAPTION + "=" + mSMSSendLogReportSC.CSMSUSERID + "&" + mSMSSendLogReportSC.CSMSUSERPWDCAPTION
                                + "=" + mSMSSendLogReportSC.CSMSUSERPWD + "&" + mSMSSendLogReportSC.CPHONENOCAPTION + "=" + dr.CMOBILENO.Trim() + "&"
                                + mSMSSendLogReportSC.CTEXTCAPTION + "={0}&GSM=" + mSMSSendLogReportSC.CMESSAGESENDER + "&CDMA=9000000000");
                            break;
                        }
                }
                // A blank mobile number is logged as not sent, with flag 0 and bill number 0, and
                // no request is made for that recipient.
                if (string.IsNullOrWhiteSpace(dr.CMOBILENO))
                {
                    lcLogMessage = lcLogMessage + String.Format("{0}{1}", (string.Join(",", new string[]{(mSMSType.NFIRMNUMBER + "~" + dr.CBOID + "~" + mSMSType.mFileType+
                        "~" + dr.CMOBILENO + "~" + mSMSSendLogReportSC.NSMSPROVIDER + "~0~Mobile numbers not found, Can not Send SMS~0~ ~Message Not Send")})), Environment.NewLine); 
                }
                else if(dr.CMOBILENO=="N")
                {
                    // The mobile value "N" marks a client for whom this option is not available.
                    // It is logged like a blank number, with a different reason text.
                    lcLogMessage = lcLogMessage + String.Format("{0}{1}", (string.Join(",", new string[]{(mSMSType.NFIRMNUMBER + "~" + dr.CBOID + "~" + mSMSType.mFileType +
                        "~" + dr.CMOBILENO + "~" + mSMSSendLogReportSC.NSMSPROVIDER + "~0~This SMS Option is not available for client, Can not send~0~ ~Message Not Send")})), Environment.NewLine); 
                }
                else
                {

                    // Builds the text for this recipient, usually the encoded template sPar
                    // followed by fields from the record. An option that matches no case leaves
                    // lcSmsDetails as it stood before this switch.
                    switch (lcSmsOption)
                    {
                        case "Account Opening":
                            {
                                // The BO id is split into two 8-character halves joined by a
                                // hyphen, so "1234567800001234" gives "12345678-00001234". CBOID
                                // needs at least 16 characters or Substring throws.
                                lcSmsDetails = sPar + "%20" + dr.CBOID.Substring(0, 8).Trim() + "-" + dr.CBOID.Substring(8, 8).Trim();
                                lcBillNumber = dr.CBOID;
                                break;
                            }

                        case "Account Closing":
                            {
                                // The spaces in this text stay raw and become %20 when the whole
                                // URL is encoded. The "/" in the date format is the current
                                // culture's date separator.
                                lcSmsDetails = sPar + " " + dr.CBOID + "  has been closed on  " + dr.DACCLOSEDATE.ToString("dd/MM/yyyy") + "   as per your request.";
                                lcBillNumber = dr.CBOID;
                                break;
                            }

                        case "Special Message":
                            {
                                // Starts from CSPECIALMESSAGE rather than sPar and fills the
                                // <<CCLIENTBOID>>, <<LEDGERBAL>> and <<DOB>> placeholders.
                                // lcBillNumber is not set by this option.
                                lcSmsDetails = mSMSType.CSPECIALMESSAGE;
                                lcSmsDetails = lcSmsDetails.Replace("<<CCLIENTBOID>>", dr.CBOID);
                                // NBAL is a string, and strings ignore format specifiers, so the
                                // 0.00 pattern has no effect and the balance text is inserted as
                                // stored.
                                lcSmsDetails = lcSmsDetails.Replace("<<LEDGERBAL>>", string.Format("{0:0.00}", dr.NBAL));

                                lcSmsDetails = lcSmsDetails.Replace("<<DOB>>", dr.DDATEOFBIRTH.ToString("dd/MM/yyyy"));
                                // EscapeDataString leaves letters, digits and - . _ ~ unchanged
                                // and percent-encodes the rest: a space becomes %20 and & becomes
                                // %26, before the URL step runs.
                                lcSmsDetails = Uri.EscapeDataString(lcSmsDetails);
                                break;
                            }
                        case "Ledger Balance (Debit)":
                            {
                                // For the two listed DP ids the text is fixed wording instead of
                                // the template. It uses NBAL with its last four characters
                                // removed, so "98765432" becomes "9876", and NBAL must have at
                                // least four characters.
                                if (mSMSSendLogReportSC.NDPID.ToString() == "77800")
                                {
                                    lcMessageFileNew = dr.NBAL.Substring(0, dr.NBAL.Length - 4);
                                    lcSmsDetails = "Your Dr. Balance in Dmat A/c " + dr.CBOID + " is Rs." + string.Format("{0:0.00}", lcMessageFileNew) + " On " + mSMSSendLogReportSC.DTODATE +
                                          ". Pls Ignore if Payment made in Last 2 Days.For More Details Contact 01100000000 -";
                                }
                                else if (mSMSSendLogReportSC.NDPID.ToString() == "20000")
                                {
                                    lcMessageFileNew = dr.NBAL.Substring(0, dr.NBAL.Length - 4);
                                    lcSmsDetails = "Your DP a/c " + dr.CBOID + " has dues of Rs." + string.Format("{0:0.00}", lcMessageFileNew) + " till Date." +
                                                    "  Pay to HDFC BANK LTD.A/C. NO 00000000000000-IFSC CODE HDFC0000000.Thank You,Contoso";

                                }
                                else
                                {
                                    // Every other DP id appends the balance text to the encoded
                                    // template. As above, the format pattern does not change a
                                    // string NBAL.
                                    lcSmsDetails = sPar + " " + string.Format("{0:0.00}", dr.NBAL) + " Please clear the same at the earliest, ignore, if already paid for Id " + dr.CBOID;
                                }
                                lcBillNumber = Convert.ToString(dr.NBAL);
                                break;
                            }
                        case "Payment Received":
                            {
                                lcSmsDetails = sPar;
                                lcSmsDetails = lcSmsDetails.Replace(" ", "%20");
                                // Only the second 8-character half of the BO id replaces
                                // <<CCLIENTBOID>>, so "1234567800001234" gives "00001234". This
                                // option does not set lcBillNumber.
                                lcSmsDetails = lcSmsDetails.Replace("<<CCLIENTBOID>>", dr.CBOID.Substring(8, 8));
                                lcSmsDetails = lcSmsDetails.Replace("<<LEDGERBAL>>", string.Format("{0:0.00}", dr.NCREDITAMOUNT));
                                lcSmsDetails = lcSmsDetails.Replace("<<COMPANYNAME>>", mSMSSendLogReportSC.CDPNAME);
                                break;
                            }
                        case "On Market Instruction":
                        case "Off Market Instruction":
                        case "Inter Depository Instruction":
                            {
                                // The execution time uses a 12-hour clock with an AM/PM
                                // designator, so 14:05 shows as 02:05 PM. The serial number
                                // becomes the logged bill number.
                                lcSmsDetails = sPar + " " + dr.CSERIALNO.Trim() + " on " + dr.DEXECDATE.ToString("dd/MM/yyyy hh:mm tt") + ". for ID " + dr.CBOID.Trim();
                                lcBillNumber = dr.CSERIALNO;
                                break;
                            }
                        case "INITIAL PUBLIC OFFERING":
                            {
                                // Provider 12 gets the DP name appended after " - From ", and
                                // every other provider gets a single space. The quantity becomes
                                // the logged bill number.
                                lcSmsDetails = sPar + " " + dr.NQUANTITY + " no.s " + dr.CISINSHORTNAME.Trim() + " has been credited in your demat a/c through public issue offer. Contact your dp for details for Id " +
                                        dr.CBOID.Trim() + (mSMSSendLogReportSC.NSMSPROVIDER == 12 ? " - From " + mSMSSendLogReportSC.CDPNAME.Trim() : " ");
                                lcBillNumber = Convert.ToString(dr.NQUANTITY);
                                break;
                            }
                        // v10.3 - added for giving instruction failure 
                        case "On Market Instruction Failure":
                        case "Off Market Instruction Failure":
                        case "Inter DP Instruction Failure":
                            {
                                // The failure texts are only the template plus the BO id. The
                                // serial number is still logged as the bill number.
                                lcSmsDetails = sPar + " " + dr.CBOID;
                                lcBillNumber = dr.CSERIALNO;
                                break;
                            }

                        case "AMC Applied":
                            {
                                // AMC Applied and Bill Generated send the same wording. They
                                // differ only in the logged bill number: the balance text for the
                                // first, CBILLNUMBER for the second.
                                lcSmsDetails = sPar + " " + dr.CBOID.Trim() + " has been generated for the date of " + dr.DSTARTTRANSACTIONDATE.ToString("dd/MM/yyyy") + "  kindly contact your  DP  for details";
                                lcBillNumber = Convert.ToString(dr.NBAL);
                                break;
                            }

                        case "Bill Generated":
                            {
                                lcSmsDetails = sPar + " " + dr.CBOID.Trim() + " has been generated for the date of " + dr.DSTARTTRANSACTIONDATE.ToString("dd/MM/yyyy") + "  kindly contact your  DP  for details";
                                lcBillNumber = dr.CBILLNUMBER;
                                break;
                            }
                    }
                    // added for the 77800 firm for charges on money 
                    if (mSMSSendLogReportSC.NDPID.ToString() == "77800")
                        lcSmsDetails += mSMSSendLogReportSC.CMESSAGESENDER;
                    // For these DP ids a fixed sign-off is appended already encoded, with %0a
                    // giving a line break and %20 a space.
                    if (mSMSSendLogReportSC.NDPID.ToString() == "19800" || mSMSSendLogReportSC.NDPID.ToString() == "19801")
                        lcSmsDetails += "%0a%20From%20Northwind PVT LTD.";
                    // The message fills every "{0}" in the provider URL. After that, every space
                    // left anywhere in the URL becomes %20, and sequences already encoded are kept
                    // as they are.
                    lcSmsUrl = lcSmsUrl.Replace("{0}", lcSmsDetails);
                    lcSmsUrl = lcSmsUrl.Replace(" ", "%20");

                    // A network or HTTP error is logged as a failed send for this recipient, and
                    // the loop goes on with the next one.
                    try
                    {
                    // WebRequest.Create chooses the handler from the URL scheme. Only WebException
                    // is caught below, so another exception type, such as one raised for a URL
                    // that cannot be parsed, propagates out of SendingSMS.
                    WebRequest req = WebRequest.Create(lcSmsUrl);
                    req.Proxy = null;
                    WebResponse resp = req.GetResponse();

                    using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                    {

                        // The whole reply is read as text before any success marker is searched
                        // for.
                        lcProviderResponse = sr.ReadToEnd();

                        // blnSentStatus starts false for every recipient and is set when the
                        // provider's success string is found; providers 1 and 5 have no such
                        // string and count any non-empty response as sent. An empty response leaves
                        // lcMessage empty and the flag false.
                        if (!string.IsNullOrWhiteSpace(lcProviderResponse))
                        {
                            switch (mSMSSendLogReportSC.NSMSPROVIDER)
                            {
                                case 1:
                                    blnSentStatus = true;
                                    break;
                                case 2:
                                    {
                                        // Provider 2 counts as sent when the reply contains "Id=".
                                        // Providers 3 and 4 look for "sent" and "Sent.", which
                                        // Contains matches case-sensitively.
                                        if (lcProviderResponse.Contains("Id="))
                                            blnSentStatus = true;

                                        break;
                                    }
                                case 3:
                                    {
                                        if (lcProviderResponse.Contains("sent"))
                                            blnSentStatus = true;
                                        break;
                                    }

                                case 4:
                                    {
                                        if (lcProviderResponse.Contains("Sent."))
                                            blnSentStatus = true;
                                        break;
                                    }
                                case 5:
                                    {
                                        blnSentStatus = true;
                                        break;
                                    }

                                case 6:
                                    {
                                        if (lcProviderResponse.Contains("Message GID="))
                                            blnSentStatus = true;
                                        break;
                                    }
                                case 7:
                                    {
                                        if (lcProviderResponse.Contains("Message+Sent+Successfully"))
                                            blnSentStatus = true;

                                        break;
                                    }
                                // Providers 12 and 14 use the same check and accept any of the
                                // three markers listed.
                                case 12:
                                    {
                                        //VALUE FIRST 
                                        if (lcProviderResponse.Contains("Message+Sent+Successfully") || lcProviderResponse.Contains("MessageSent") || lcProviderResponse.Contains("000"))
                                            blnSentStatus = true;

                                        break;
                                    }
                                case 14:
                                    {
                                        //VALUE FIRST NEW API
                                        if (lcProviderResponse.Contains("Message+Sent+Successfully") || lcProviderResponse.Contains("MessageSent") || lcProviderResponse.Contains("000"))
                                            blnSentStatus = true;

                                        break;
                                    }
                                default:
                                    {
                                        // Provider codes with no case of their own, such as 10,
                                        // count as sent on "Status=50" or "Status=200".
                                        if (lcProviderResponse.Contains("Status=50") || lcProviderResponse.Contains("Status=200"))
                                            blnSentStatus = true;
                                        break;
                                    }
                            }

                            // Flag 0 means sent and 1 means not sent. It becomes the sixth field
                            // of this recipient's log line.
                            if (blnSentStatus)
                            {
                                lcMessage = "SMS Send Successfully";
                                lnSuccessReject = 0;
                            }
                            else
                            {
                                lcMessage = "Cannot send SMS";
                                lnSuccessReject = 1;
                            }
                        }
                    }
                    }
                    catch (WebException)
                    {
                        lcMessage = "Cannot send SMS";
                        lnSuccessReject = 1;
                    }
                    // Only spaces are turned back for the log; %0a, %26 and other escapes stay
                    // encoded in the logged text.
                    lcSmsDetails = lcSmsDetails.Replace("%20", " ");
                    // SMS types 3 to 8 inclusive log the bill number chosen by the option. Every
                    // other type logs 0 in that field.
                    if ((mSMSType.mSMSType >= 3) && (mSMSType.mSMSType <= 8))
                    {
                        lcLogMessage = lcLogMessage + String.Format("{0}{1}", (string.Join(",", new string[]{(mSMSType.NFIRMNUMBER + "~" + dr.CBOID + "~" + mSMSType.mFileType + 
                            "~" + dr.CMOBILENO + "~" + mSMSSendLogReportSC.NSMSPROVIDER +"~"+ lnSuccessReject+"~" + lcSmsDetails+ "~" + lcBillNumber + "~ ~" + lcMessage)})), Environment.NewLine)  ;
                    }
                    else
                    {
                        lcLogMessage = lcLogMessage + String.Format("{0}{1}", (string.Join(",", new string[]{(mSMSType.NFIRMNUMBER + "~" + dr.CBOID + "~" + mSMSType.mFileType +
                            "~" + dr.CMOBILENO + "~" + mSMSSendLogReportSC.NSMSPROVIDER + "~" + lnSuccessReject+ "~" + lcSmsDetails  + "~0~ ~"+ lcMessage)})), Environment.NewLine);
                    }

                }
                


            }

            // lcMessageFileNew is reused to hold the CSV text of the whole log. It is passed by
            // reference to BLLCompressor.Serialize to build the response.
            lcMessageFileNew = UploadFileBLL.GenerateCSVFile(lcLogMessage);

            OResponse = BLLCompressor.Serialize(ref lcMessageFileNew);

            return OResponse;
        }


        /// <summary>
        ///  For email sending
        /// </summary>
        public static ServiceResponse SendingReportEmail(ServiceRequest mlistSendSMS, ServiceRequest mlistEmaildata, 
            SMSSendLogReportSC mSMSSendLogReportSC , SMSTypeSC mSMSType,SendsmsParamSC mSendsmsParamSC,SmtpSetting mSmtpSetting)
        {
            // Sends one HTML e-mail per recipient, using CMOBILENO as the address, and logs each
            // attempt in the same ten-field layout as SendingSMS, with the provider and flag
            // fields fixed at 0. mlistEmaildata supplies the instruction rows that are tabulated
            // when the body contains <<INSTDETAILS>>.
            List<EmailDetailsSC> mEmailDetailsSc = null;
            string lcSmsDetails = mSMSType.mSelectedDetails;
            string lcSmsOption = mSMSType.mSelectedOption;
            string lcLogMessage = string.Empty;
            string lcMessage = string.Empty;
            string lcMailTitle = string.Empty;
             string lcDpId = mSMSSendLogReportSC.NDPID.ToString();
            // CDPNAME must not be null, because ToString is called on it before any recipient is
            // handled.
            string lcDpName = mSMSSendLogReportSC.CDPNAME.ToString();
          
            ServiceResponse OResponse = null;
            List<SendSMSDetailsSC> lstSendSMSDetailsSC =  BLLCompressor.DeSerialize<List<SendSMSDetailsSC>>(mlistSendSMS);

            mEmailDetailsSc = BLLCompressor.DeSerialize<List<EmailDetailsSC>>(mlistEmaildata);


            foreach (SendSMSDetailsSC dr in lstSendSMSDetailsSC)
            {
                string lcProviderResponse = string.Empty;
                 string  lcPrefixdata= string.Empty;
              

                    // A blank address is logged as not sent, with the same wording SendingSMS uses
                    // for a blank mobile number.
                    if (string.IsNullOrWhiteSpace(dr.CMOBILENO))
                {
                    lcLogMessage = lcLogMessage + String.Format("{0}{1}", (string.Join(",", new string[]{(mSMSType.NFIRMNUMBER + "~" + dr.CBOID + "~" + mSMSType.mFileType +
                        "~" + dr.CMOBILENO + "~" + mSMSSendLogReportSC.NSMSPROVIDER + "~0~Mobile numbers not found, Can not Send SMS~0~ ~Message Not Send")})), Environment.NewLine);
                }
                else if (dr.CMOBILENO.Trim() == "No Email")
                {
                    // The literal "No Email", compared after trimming, marks a client without an
                    // address and is logged with the not-available reason.
                    lcLogMessage = lcLogMessage + String.Format("{0}{1}", (string.Join(",", new string[]{(mSMSType.NFIRMNUMBER + "~" + dr.CBOID + "~" + mSMSType.mFileType+
                        "~" + dr.CMOBILENO + "~" + mSMSSendLogReportSC.NSMSPROVIDER + "~0~This SMS Option is not available for client, Can not send~0~ ~Message Not Send")})), Environment.NewLine);
                }
                else
                {
                    // Only off-market and inter-depository instructions fill in the body template.
                    // For any other option the body stays the unfilled selected-details text, and
                    // lcMessage is left empty.
                    lcMessage = string.Empty;
                    lcMailTitle = string.Empty;
                    switch (lcSmsOption)
                    {
                        
                        case "Off Market Instruction":
                        case "Inter Depository Instruction":
                            {
                                // The body is "<table>" plus CREPORTBODY, with Windows line breaks
                                // turned into <br/> and placeholders filled from the DP and the
                                // record, then closed with "</table>". lcMessage briefly holds the
                                // unfilled body but ends as the serial number, which is what the
                                // log records.
                                lcMessage =lcSmsDetails = "<table>"+  mSendsmsParamSC.CREPORTBODY ;
                                lcSmsDetails = System.Text.RegularExpressions.Regex.Replace(lcSmsDetails, @"\r\n", "<br/>");
                                lcSmsDetails = lcSmsDetails.Replace("<<NDPID>>", lcDpId);
                                lcSmsDetails = lcSmsDetails.Replace("<<CDPNAME>>", lcDpName);
                                lcSmsDetails = lcSmsDetails.Replace("<<CLIENTBOID>>", dr.CBOID);
                                lcSmsDetails = lcSmsDetails.Replace("<<CLIENTNAME>>", dr.CCLIENTNAME);
                              
                                lcSmsDetails = lcSmsDetails.Replace("<<DEXECUTIONDATE>>", dr.DEXECDATE.ToString("dd/MM/yyyy"));
                                lcSmsDetails = lcSmsDetails.Replace("<<CSERIALNO>>", dr.CSERIALNO);
                                lcSmsDetails += "</table>";
                                lcMessage = dr.CSERIALNO;
                                break;
                            }

                    }
                    EmailSC oEmailSC = new EmailSC();
                    oEmailSC.EmailAttachment = null;
                    // The address comes from the record's CMOBILENO field, and the subject is the
                    // selected option's name.
                    oEmailSC.EmailAddressTo = dr.CMOBILENO;
                     
                    oEmailSC.EmailSubject = lcSmsOption;
                    oEmailSC.IsSendingErrorLogMail = false;
                    oEmailSC.EmailAddressCC = dr.CBOID;


                    // exception where 2 serial are combine in 1 mail
                    if (lcSmsDetails.Contains("<<INSTDETAILS>>"))
                    {
                        var index = lcSmsDetails.IndexOf("<<INSTDETAILS>>");
                        lcMailTitle = lcSmsOption + " For BO Id : " + dr.CBOID + ", Serial no " + dr.CSERIALNO + " and  Execution date : " + dr.DEXECDATE.ToString("dd/MM/yyyy") + " have been transferred Sucessfully ";
                        lcPrefixdata = lcSmsDetails.Substring(index + 15);
                        lcSmsDetails = lcSmsDetails.Substring(0, index);
                        int lncount = 0;
                        // Every details row with this recipient's BO id is listed, whatever its
                        // serial. DIS SR Number repeats this recipient's CSERIALNO on each row.
                        List<EmailDetailsSC> lstEmailDetails = mEmailDetailsSc.Where(x => x.CBOID == dr.CBOID).ToList();
                        lcSmsDetails += System.Environment.NewLine;

                        int nSrno = 0;
                        // The style block, heading and header row are written only when at least
                        // one details row exists.
                        if (lstEmailDetails != null && lstEmailDetails.Count() > 0)
                        {
                            lcSmsDetails +=  "<style> table { border-collapse: collapse; } th, td { border: 1px solid #ccc; padding: 10px;text-align: left;}  </style>" +
                                "<p>Instruction Details  </p>" +
                            "<table >" +
                            "<tr>" +
                            "<td style='background-color: #0094ff;'>Serial No</td>" +
                            "<td style='background-color: #0094ff;'>DIS SR Number</td>" +
                            "<td style='background-color: #0094ff;'>ISIN Code</td>" +
                            "<td style='background-color: #0094ff;'>ISIN Name</td>" +
                            "<td style='background-color: #0094ff;'>Quantity</td>" +
                            "<td style='background-color: #0094ff;'>Target Dp ID</td>" +
                            "<td style='background-color: #0094ff;'>Target Client ID</td>" +
                            "<td style='background-color: #0094ff;'>Execution Date</td>" +
                            "<td style='background-color: #0094ff;'>Trans. Code</td>" +
                            "<td style='background-color: #0094ff;'>Trans. Code Description</td>" +
                        "</tr>"; 
                            foreach (EmailDetailsSC item in lstEmailDetails)
                            {
                                // nSrno fills the Serial No column from 1, so the rows read 1, 2,
                                // 3 in list order.
                                nSrno++;
                                if (lncount % 2 == 0)
                                    lcSmsDetails = lcSmsDetails + "<tr>" +
                                    "<td>" + nSrno.ToString() + "</td>" +
                                       "<td >" + dr.CSERIALNO + "</td>" +
                                       "<td >" + item.CISINCODE + "</td>" +
                                       "<td>" + item.CISINSHORTNAME + "</td>" +
                                       "<td>" + item.NQUANTITY.ToString() + "</td>" +
                                       "<td>" + item.ccounterdpid + "</td>" +
                                       "<td>" + item.ccounterboid + "</td>" +
                                       "<td>" + item.DEXECDATE.ToString("dd/MM/yyyy") + "</td>" +
                                       "<td>" + item.ntransfercode.ToString() + "</td>" +
                                       "<td>" + item.cdescription + "</td>" +
                                       "</tr>";
                                else
                                    lcSmsDetails = lcSmsDetails + "<tr>" +
                                   "<td>" + nSrno.ToString() + "</td>" +
                                      "<td >" + dr.CSERIALNO + "</td>" +
                                      "<td >" + item.CISINCODE + "</td>" +
                                       "<td>" + item.CISINSHORTNAME + "</td>" +
                                       "<td>" + item.NQUANTITY.ToString() + "</td>" +
                                       "<td>" + item.ccounterdpid + "</td>" +
                                       "<td>" + item.ccounterboid + "</td>" +
                                       "<td>" + item.DEXECDATE.ToString("dd/MM/yyyy") + "</td>" +
                                       "<td>" + item.ntransfercode.ToString() + "</td>" +
                                       "<td>" + item.cdescription + "</td>" +
                                       "</tr>";
                                lncount++;
                            }
                        }
                        lcSmsDetails +=  "</table>";
                        lcSmsDetails += lcPrefixdata;
                    }
                    oEmailSC.EmailBody = lcSmsDetails;
                    SendMailBLL mSendMailBll = new SendMailBLL();

                    // SendEmail is given the SMTP settings passed in. Its string reply decides
                    // which status the log line records.
                    lcProviderResponse = mSendMailBll.SendEmail(oEmailSC, mSmtpSetting,true);


                    // Any reply other than "SEND" (case and surrounding spaces ignored) is logged
                    // as the failure text. The title field is filled only when the
                    // instruction-details marker was present, and is left empty otherwise.
                    if (lcProviderResponse.ToUpper().Trim() == "SEND")
                    {
                        lcLogMessage = lcLogMessage + String.Format("{0}{1}", (string.Join(",", new string[]{(mSMSType.NFIRMNUMBER + "~" + dr.CBOID + "~" + mSMSType.mFileType+
                            "~" + dr.CMOBILENO + "~0~0~" + lcMailTitle + "~" + lcMessage+ "~ ~Send")})), Environment.NewLine);
                    }
                    else
                    {
                        lcLogMessage = lcLogMessage + String.Format("{0}{1}", (string.Join(",", new string[]{(mSMSType.NFIRMNUMBER + "~" + dr.CBOID + "~" + mSMSType.mFileType +
                            "~" + dr.CMOBILENO + "~0~0~" + lcMailTitle + "~" + lcMessage + "~ ~"+ lcProviderResponse)})), Environment.NewLine);
                    }

                }



            }

            // The joined log becomes CSV text, which is serialized by reference into the returned
            // response, as in SendingSMS.
            lcLogMessage = UploadFileBLL.GenerateCSVFile(lcLogMessage);

            OResponse = BLLCompressor.Serialize(ref lcLogMessage);

            return OResponse;
        }

        /// <summary>
        /// To get hostType i.e. whether application is using remote server or local.
        /// </summary>
        public static string getHostType(UserSC vUserSC,out string lcMessage,out string lcSocketIpAdd, out Int16 lnSocketPort)
        {
            // Starts as "Remote" and becomes "Local" only when the configured socket IP is one of
            // this machine's addresses. Errors come back through the same return value as "01~"
            // plus a reason, so callers must check that prefix first. The out values are set here
            // so every return path leaves them assigned, and lcMessage becomes "~~~~~<EOF>" only
            // after a successful lookup.
            string lcHostType = "Remote";
            lcMessage = string.Empty;
            lcSocketIpAdd = string.Empty;
            lnSocketPort = 0;
            try
            {
                string lcDigitalservicename = string.Empty;
                // The service name comes from the cDigitalservicename app setting. When it is
                // missing or blank, an error string is returned and no query is run.
                lcDigitalservicename = System.Configuration.ConfigurationManager.AppSettings["cDigitalservicename"];
                if (string.IsNullOrWhiteSpace(lcDigitalservicename))
                    return "01~Digital Datastring was not defined";

                // The query returns one column that joins the auto-send IP address and port with
                // "~". It runs through DALBussinessHelper.SchedularHost with the service name.
                string lCIPPortString = "select cautosendipaddress||'~'||cautosendport as ccol from ldbo.tbldgconfigmaster where csoftcode='CD-01'";
                string lcCIPPortsStr = DAL.DALBussinessHelper.SchedularHost(vUserSC, lCIPPortString,lcDigitalservicename);
                string[] lcIPPort;
                // Convert.ToString turns a null result into an empty string, which Split turns
                // into one empty element.
                lcIPPort = System.Convert.ToString(lcCIPPortsStr).Split('~');
                if (lcIPPort != null && lcIPPort.Count() > 0)
                {
                    // The first part becomes the socket IP, which is passed back through
                    // lcSocketIpAdd even if a later step fails.
                    lcSocketIpAdd = lcIPPort[0];
                    // Expects the query result to be "ip~port". With no '~' the split yields one
                    // element, so index 1 throws; the outer catch then returns "01~" plus the
                    // exception text.
                    lnSocketPort = Convert.ToInt16(lcIPPort[1]);
                }
                try
                {
                    System.Net.IPAddress[] localIPs;
                    // Dns.GetHostAddresses on the machine name lists this host's addresses, and
                    // Contains compares them with the parsed IP by value. IPAddress.Parse throws
                    // on text that is not an address, such as an empty string.
                    localIPs = System.Net.Dns.GetHostAddresses(Environment.MachineName);
                    if (localIPs.Contains(System.Net.IPAddress.Parse(lcSocketIpAdd))) lcHostType = "Local";
                    lcMessage = "~~~~~<EOF>";
                }
                catch (Exception ex)
                {
                    // A failure while parsing or resolving returns "01~" with the exception text,
                    // and the host type is not returned.
                    return "01~" + ex.Message; 
                }
            }
            catch (Exception ex)
            {
                return "01~" + ex.Message;
            }
            // Reached only when no exception was thrown, and returns either "Local" or "Remote".
            return lcHostType;

        }
    }
}
