/*
 * One unpledge of a client's external pledge.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Carries neither NTRANSACTION nor any BO id; the only number it shares with ExtPledgeDetSC is
    /// NPLEDGESEQUENCENO, along with the ISIN strings.
    /// </summary>
    public class ExtUnPledgeSC : ModelBase<ExtUnPledgeSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// DDATEOFUNPLEDGE is non-nullable and reads DateTime.MinValue when unset, while NQUANTITY
        /// and NUNPLEDGEVALUE are double, as on the pledge detail rows.
        /// </summary>
        private DateTime _DDATEOFUNPLEDGE; public DateTime DDATEOFUNPLEDGE { get { return _DDATEOFUNPLEDGE; } set { SetValue(ref _DDATEOFUNPLEDGE, value, nameof(DDATEOFUNPLEDGE)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NUNPLEDGEVALUE; public double NUNPLEDGEVALUE { get { return _NUNPLEDGEVALUE; } set { SetValue(ref _NUNPLEDGEVALUE, value, nameof(NUNPLEDGEVALUE)); } }
    }
}
