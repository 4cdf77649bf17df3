/*
 * Spells a number out in words with the Indian grouping (crore, lakh, thousand, hundred), as the
 * quantity lines of the pledge and instruction reports print it: 520000 gives "Five Lakh Twenty
 * Thousand". A fractional part is read digit by digit after "Point".
 */
using System;
using System.Globalization;
using System.Linq;

namespace BLL
{
    public static class MyNumberConverter
    {
        private static readonly string[] Units = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        private static readonly string[] Tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

        public static string Convert(double vNumber)
        {
            string vText = vNumber.ToString("0.#####", CultureInfo.InvariantCulture);
            int vPoint = vText.IndexOf('.');
            string vWords = Words(long.Parse(vPoint < 0 ? vText : vText.Substring(0, vPoint), CultureInfo.InvariantCulture));
            if (vPoint >= 0)
                vWords += " Point " + string.Join(" ", vText.Substring(vPoint + 1).Select(c => Units[c - '0']));
            return vWords;
        }

        /// <summary>
        /// An amount in rupees and paise, as the balance lines of the letters and vouchers print
        /// it: 5200.5 gives "Rupees Five Thousand Two Hundred and Paise Fifty Only".
        /// </summary>
        public static string ConvertAmountToWord(double vAmount)
        {
            long vPaise = (long)Math.Round(vAmount * 100, MidpointRounding.AwayFromZero);
            string vWords = "Rupees " + Words(vPaise / 100);
            if (vPaise % 100 != 0)
                vWords += " and Paise " + Words(vPaise % 100);
            return vWords + " Only";
        }

        private static string Words(long vNumber)
        {
            if (vNumber < 0)
                return "Minus " + Words(-vNumber);
            if (vNumber < 20)
                return Units[vNumber];
            if (vNumber < 100)
                return Tens[vNumber / 10] + (vNumber % 10 > 0 ? " " + Units[vNumber % 10] : "");
            long[] vSizes = { 10000000, 100000, 1000, 100 };
            string[] vNames = { "Crore", "Lakh", "Thousand", "Hundred" };
            for (int i = 0; i < vSizes.Length; i++)
            {
                if (vNumber >= vSizes[i])
                    return Words(vNumber / vSizes[i]) + " " + vNames[i] + (vNumber % vSizes[i] > 0 ? " " + Words(vNumber % vSizes[i]) : "");
            }
            return "";
        }
    }
}
