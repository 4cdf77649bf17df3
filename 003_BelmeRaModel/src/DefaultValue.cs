/*
 * Process-wide defaults the models fall back on: the firm number used when a model holds none,
 * today's date, the operator name put on new records, a fresh file name for each generated file,
 * and the conversion of a short client code into the firm's 16-character BO id. FirmNumber and
 * CurrentUser are set by whoever signs in a user; until then they are 1 and empty.
 */
using System;

namespace BelmeRa.Model
{
    public static class DefaultValue
    {
        public static int FirmNumber { get; set; } = 1;

        public static string CurrentUser { get; set; } = string.Empty;

        public static DateTime Date
        {
            get { return DateTime.Today; }
        }

        /// <summary>
        /// A new name on every read, so files written one after another never overwrite each other.
        /// </summary>
        public static string NewFileName
        {
            get { return Guid.NewGuid().ToString("N"); }
        }

        /// <summary>
        /// A BO id is "120", the five-digit DP id and the eight-digit client code (callers read the
        /// DP id back from characters 3 to 7). A client code of up to eight characters is padded
        /// with zeros and put behind the company's DP; a full BO id comes back as it is.
        /// </summary>
        public static string ConvertToBOID(string vBOID, CompanySC vCompanySC)
        {
            if (vBOID.Length > 8)
                return vBOID;
            return string.Format("120{0:00000}{1}", vCompanySC.NDPID, vBOID.PadLeft(8, '0'));
        }
    }
}
