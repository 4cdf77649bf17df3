/*
 * An ISIN without a closing rate for a billed date: ISIN, date, closing rate, the date the market
 * rate is as on, and the exchange.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class MissingClosingRateSC : ModelBase<MissingClosingRateSC>
    {
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private DateTime _DMARKETRATEASON; public DateTime DMARKETRATEASON { get { return _DMARKETRATEASON; } set { SetValue(ref _DMARKETRATEASON, value, nameof(DMARKETRATEASON)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
    }
}
