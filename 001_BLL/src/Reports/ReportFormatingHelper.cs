/*
 * Lays out the address block a letter prints: each given part trimmed, the blank ones left out,
 * one part a line.
 */
using System;
using System.Linq;

namespace BLL.Reports
{
    public static class ReportFormatingHelper
    {
        public static string FormatAddress(params string[] vParts)
        {
            return string.Join(Environment.NewLine, vParts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
        }
    }
}
