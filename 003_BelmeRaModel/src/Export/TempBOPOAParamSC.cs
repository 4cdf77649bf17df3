/*
 * The request of the BO and POA signatures export: the firm and the date range.
 */
using System;

namespace BelmeRa.Model.Export
{
    public class TempBOPOAParamSC
    {
        public long NFIRMNUMBER;
        public DateTime DFROMDATE;
        public DateTime DTODATE;
    }
}
