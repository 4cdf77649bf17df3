/*
 * Turns raw values read from database rows into typed .NET values without throwing. Every
 * converter maps DBNull, null, blank or unparseable input to a fixed fallback: an empty string, 0,
 * false, null or default(DateTime). The numeric and boolean converters format the value as text
 * and parse it again with the current culture. The nested Nullable class gives nullable variants
 * that also treat a parsed zero, or the minimum DateTime, as no value. The string-based date
 * overloads read text with the day first.
 */
namespace BelmeRa.Model
{
    using System;
    using System.Globalization;

    public static class ModelConverters
    {
        /// <summary>
        /// Convert.ToString gives an empty string for both null and DBNull, so both come back
        /// empty, and surrounding spaces are trimmed, e.g. "AB  " becomes "AB".
        /// </summary>
        public static string String(object vColumnname)
        {
            string RetStr = string.Empty;
            RetStr = Convert.ToString(vColumnname).Trim();
            return RetStr;
        }

        /// <summary>
        /// Handles null and DBNull the same way as String but keeps leading and trailing spaces, so
        /// "AB  " stays four characters.
        /// </summary>
        public static string StringWithoutTrim(object vColumnname)
        {
            string RetStr = string.Empty;
            RetStr = Convert.ToString(vColumnname);
            return RetStr;
        }

        /// <summary>
        /// Parses the value's text instead of casting it, so a boxed short, a boxed int and a
        /// numeric string all work. Text that fails, such as "12.5", "abc" or "40000" (outside
        /// Int16 range), gives 0 because TryParse leaves the out value at 0.
        /// </summary>
        public static Int16 Int16(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    Int16 RetStr = 0;
                    // Concatenating with an empty string turns null into "" so TryParse always
                    // gets text; null therefore ends as 0 through the failed parse, not through
                    // the DBNull branch.
                    if (short.TryParse(string.Empty + vColumnname, out RetStr))
                    {
                        return RetStr;
                    }
                    return RetStr;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Follows the Int16 pattern with int range; e.g. "2147483648" overflows and yields 0.
        /// </summary>
        public static Int32 Int32(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    Int32 RetStr = 0;
                    if (int.TryParse(string.Empty + vColumnname, out RetStr))
                    {
                        return RetStr;
                    }
                    return RetStr;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Follows the same pattern with long range; decimal text such as "10.0" does not parse as
        /// an integer and yields 0.
        /// </summary>
        public static Int64 Int64(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    Int64 RetStr = 0;
                    if (long.TryParse(string.Empty + vColumnname, out RetStr))
                    {
                        return RetStr;
                    }
                    return RetStr;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the value only if it already is a byte array. Any other type throws
        /// InvalidCastException inside the try and comes back as null, as do DBNull and null.
        /// </summary>
        public static Byte[] Byte(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    return (byte[])vColumnname;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// bool.TryParse accepts only "True" or "False" text, ignoring case. A boxed bool therefore
        /// works, but flags such as "Y", "1" or the number 1 give false.
        /// </summary>
        public static Boolean Boolean(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    Boolean RetStr = false;
                    if (bool.TryParse(string.Empty + vColumnname, out RetStr))
                    {
                        return RetStr;
                    }
                    return RetStr;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Parses with the current culture, so the decimal separator follows the machine settings.
        /// Failed or DBNull input gives 0, which a caller cannot tell apart from a stored zero.
        /// </summary>
        public static Double Double(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    Double RetStr = 0;
                    if (double.TryParse(string.Empty + vColumnname, out RetStr))
                    {
                        return RetStr;
                    }
                    return RetStr;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Convert.ToDateTime passes a boxed DateTime through and parses strings with the current
        /// culture; DBNull or unparseable text gives default(DateTime), the minimum date.
        /// </summary>
        public static DateTime DateTime(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    return Convert.ToDateTime(vColumnname);
                }
                else
                {
                    return default(DateTime);
                }
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// Parses with a short date pattern of dd-MM-yyyy, so the first number is the day: 05-03
        /// followed by a four-digit year is read as day 5 of month 3. Blank or unparseable text
        /// gives default(DateTime).
        /// </summary>
        public static DateTime DateTime(string vDateString)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(vDateString))
                {
                    return default(DateTime);
                }
                else
                {
                    // A newly constructed DateTimeFormatInfo has culture-independent settings;
                    // only its short date pattern is changed here.
                    DateTimeFormatInfo fmt = new DateTimeFormatInfo();
                    fmt.ShortDatePattern = "dd-MM-yyyy";
                    return Convert.ToDateTime(vDateString, fmt);
                }
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// Takes a boxed DateTime as it is; otherwise trims the value through String and parses it
        /// with the current culture. Maps both failure and the minimum DateTime to null, so a
        /// default(DateTime) comes back as no value.
        /// </summary>
        public static DateTime? NullableDateTime(Object vColumnname)
        {
            DateTime o = vColumnname is System.DateTime ? (System.DateTime)vColumnname : default(System.DateTime);
            // Inside this class DateTime names the converter method, so the type is written out as
            // System.DateTime.
            if (vColumnname is System.DateTime || System.DateTime.TryParse(String(vColumnname), out o))
            {
                // MinValue is midnight on the first day of year 1, the same value as
                // default(DateTime).
                if (o == System.DateTime.MinValue)
                {
                    return null;
                }
                else
                {
                    return o;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same day-first pattern as DateTime(string), but blank or unparseable text gives
        /// null; unlike the object overload, a parsed minimum date is returned unchanged.
        /// </summary>
        public static DateTime? NullableDateTime(string vDateString)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(vDateString))
                {
                    return null;
                }
                else
                {
                    DateTimeFormatInfo fmt = new DateTimeFormatInfo();
                    fmt.ShortDatePattern = "dd-MM-yyyy";
                    return Convert.ToDateTime(vDateString, fmt);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// null, DBNull and whitespace-only values all become "N". Any other value comes back
        /// untrimmed and unchecked, so " Y" or "X" pass through as they are.
        /// </summary>
        public static string ToYN(object vColumnname)
        {
            string RetStr = string.Empty;
            RetStr = Convert.ToString(vColumnname);
            if (string.IsNullOrWhiteSpace(RetStr)) return "N";
            return RetStr;
        }

        /// <summary>
        /// Nullable variants: each one returns null where a zero or empty value counts as missing.
        /// </summary>
        public static class Nullable
        {
            /// <summary>
            /// Blank text, null and DBNull give null through the first check, and a parsed 0 also
            /// gives null, while non-numeric text gives 0: "0" gives null, "42" gives 42, "x" gives
            /// 0.
            /// </summary>
            public static int? Int32(object vColumnname)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))
                        return null;

                    if (!DBNull.Value.Equals(vColumnname))
                    {
                        int RetStr = 0;
                        if (int.TryParse(string.Empty + vColumnname, out RetStr))
                        {
                            if (RetStr == 0)
                            {
                                return null;
                            }
                            return RetStr;
                        }
                        return RetStr;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }

            /// <summary>
            /// Has no blank check: DBNull and null give 0 while "0" gives null, the reverse of how
            /// the Int32 variant treats DBNull.
            /// </summary>
            public static long? Int64(object vColumnname)
            {
                try
                {
                    if (!DBNull.Value.Equals(vColumnname))
                    {
                        Int64 RetStr = 0;
                        if (long.TryParse(string.Empty + vColumnname, out RetStr))
                        {
                            if (RetStr == 0)
                            {
                                return null;
                            }
                            return RetStr;
                        }
                        return RetStr;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }

            /// <summary>
            /// Follows the same rules as NullableDateTime(object): unparseable text or the minimum
            /// date gives null.
            /// </summary>
            public static DateTime? DateTime(object vValue)
            {
                return NullableDateTime(vValue);
            }

            /// <summary>
            /// DBNull, a parsed 0.0 and blank text give null; null input and non-numeric text give
            /// 0. For example "  " gives null, "abc" gives 0 and "2.5" gives 2.5.
            /// </summary>
            public static double? Double(object vColumnname)
            {
                try
                {
                    if (!DBNull.Value.Equals(vColumnname))
                    {
                        double RetStr = 0;
                        if (double.TryParse(string.Empty + vColumnname, out RetStr))
                        {
                            if (RetStr == 0)
                            {
                                return null;
                            }
                            return RetStr;
                        }
                        // Reached only when parsing failed; separates blank text, which counts as
                        // missing, from other bad text, which falls through to 0.
                        string o;
                        if (vColumnname != null)
                        {
                            o = Convert.ToString(vColumnname);
                            if (string.IsNullOrWhiteSpace(o))
                            {
                                return null;
                            }
                        }
                        return RetStr;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
    }
}
