/*
 * Keeps a running balance across successive calls, one per ledger row, and returns it as an
 * absolute amount with a Cr or Dr suffix, or empty when it formats to zero. The BOID/ISIN, BOID
 * and BOID/bill overloads zero the total whenever the key differs from the previous call, so rows
 * must arrive grouped by key. The opening-balance overloads never reset. Every overload shares one
 * running total, so mixing them on one instance carries amounts across.
 */
using System;

namespace BLL
{
    public class CalculateCrDr
    {
        double _CurrentBalance;
        string _ActiveBOID;
        string _ActiveISIN;
        string _Activebillnumber;
        /// <summary>
        /// Only the three-argument GetBalance tests this for zero, so just the first opening
        /// balance passed there is applied.
        /// </summary>
        int Counter;

        void ResetValue(string BOID, string ISIN)
        {
            // The keys start null, so the first call with non-null keys always resets.
            if (_ActiveBOID != BOID || _ActiveISIN != ISIN)
            {
                _CurrentBalance = 0;
                _ActiveBOID = BOID;
                _ActiveISIN = ISIN;
            }
        }

        void ResetValueBill(string BOID, string billnumber)
        {
            if (_ActiveBOID != BOID || _Activebillnumber != billnumber)
            {
                _CurrentBalance = 0;
                _ActiveBOID = BOID;
                _Activebillnumber = billnumber;
            }
        }

        void ResetValue(string BOID)
        {
            if (_ActiveBOID != BOID)
            {
                _CurrentBalance = 0;
                _ActiveBOID = BOID;
            }
        }

        public string GetBalance(double Debit, double Credit, string BOID, string ISIN)
        {
            ResetValue(BOID, ISIN);
            // Debit wins: a row with Debit 5 and Credit 3 moves the balance by -5 only.
            if (Debit != 0)
                _CurrentBalance = _CurrentBalance - Debit;
            else if (Credit != 0)
                _CurrentBalance = _CurrentBalance + Credit;

            // Here a positive total means credit, e.g. -12.5 gives "12.500 Dr".
            string Bal = String.Format("{0:0.000}", System.Math.Abs(_CurrentBalance)) + (_CurrentBalance > 0 ? " Cr" : (_CurrentBalance < 0 ? " Dr" : string.Empty));
            return Bal == "0.000" ? string.Empty : Bal;
        }

        public string GetBalance(double Debit, double Credit, string BOID)
        {
            ResetValue(BOID);
            if (Debit != 0)
                _CurrentBalance = _CurrentBalance - Debit;
            else if (Credit != 0)
                _CurrentBalance = _CurrentBalance + Credit;

            string Bal = String.Format("{0:0.00}", System.Math.Abs(_CurrentBalance)) + (_CurrentBalance > 0 ? " Cr" : (_CurrentBalance < 0 ? " Dr" : string.Empty));
            return Bal == "0.00" ? string.Empty : Bal;
        }

        public string GetBalance(double Debit, double Credit, double? OpeningBalance)
        {
            if (Counter == 0 && OpeningBalance != null)
            {
                // An opening of exactly zero matches neither branch, so that row's debit and
                // credit are not added, though Counter still advances.
                if (OpeningBalance < 0)
                    _CurrentBalance += OpeningBalance.Value + (System.Math.Abs(Credit) - Debit);
                else if (OpeningBalance > 0)
                    _CurrentBalance += OpeningBalance.Value + (System.Math.Abs(Credit) - Debit);
                Counter++;
            }
            else
                _CurrentBalance += System.Math.Abs(Credit) - Debit;
            // The suffixes are inverted from the overloads above: credit 100 then debit 30 gives
            // 70, shown as "70.00 Dr".
            string Bal = String.Format("{0:0.00}", System.Math.Abs(_CurrentBalance)) + (_CurrentBalance > 0 ? " Dr" : (_CurrentBalance < 0 ? " Cr" : string.Empty));
            return Bal == "0.00" ? string.Empty : Bal;
        }

        public string GetBalanceForCB(double Debit, double Credit, double? OpeningBalance, string Desc)
        {
            // The opening row is found by its exact description, and only its opening amount is
            // added, not its debit or credit.
            if (Desc == "Opening Balance" && OpeningBalance != null)
            {
                _CurrentBalance += OpeningBalance.Value;
                Counter++;
            }
            else
                _CurrentBalance += System.Math.Abs(Credit) - Debit;
            string Bal = String.Format("{0:0.00}", System.Math.Abs(_CurrentBalance)) + (_CurrentBalance > 0 ? " Dr" : (_CurrentBalance < 0 ? " Cr" : string.Empty));
            return Bal == "0.00" ? string.Empty : Bal;
        }

        public double GetBalanceForBill(double nbillamount, double Ntotal, string BOID, string Bill)
        {
            ResetValueBill(BOID, Bill);
            if (Ntotal != 0)
                _CurrentBalance = _CurrentBalance + Ntotal;
            // Returns the bill amount minus the totals so far, e.g. 1000 with Ntotal 200 then 300
            // gives 800, then 500.
            return nbillamount - _CurrentBalance;
        }

    }
}
