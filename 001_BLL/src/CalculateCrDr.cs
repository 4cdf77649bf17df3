/*
 * Keeps one running balance per instance, so rows must be fed in order through a single object.
 * The keyed GetBalance overloads zero the balance when the account, or the account and security,
 * changes, then apply the row and return the balance's absolute value with a Cr or Dr suffix. The
 * opening-balance overloads add an opening figure and read positive as Dr instead.
 * GetBalanceForBill adds up amounts per account and bill and returns what remains of the bill.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BLL
{
    public class CalculateCrDr
    {
        /// <summary>
        /// Shared by every method, so whatever one method leaves here is where the next call
        /// starts.
        /// </summary>
        private double _CurrentBalance = 0;
        private string _ActiveBOID;
        private string _ActiveISIN;
        private string _Activebillnumber;
        /// <summary>
        /// Set above zero once an opening balance has been added, so the opening is not added again
        /// by either opening-balance method.
        /// </summary>
        private Int32 Counter=0;

        /// <summary>
        /// Any change in either key restarts at zero, so rows must arrive grouped by account and
        /// security.
        /// </summary>
        private void ResetValue(string BOID, string ISIN)
        {
            if (this._ActiveBOID != BOID || this._ActiveISIN != ISIN)
            {
                _CurrentBalance = 0;
                _ActiveBOID = BOID;
                _ActiveISIN = ISIN;
            }
        }

        private void ResetValueBill(string BOID, string billnumber)
        {
            if (this._ActiveBOID != BOID || this._Activebillnumber != billnumber)
            {
                _CurrentBalance = 0;
                _ActiveBOID = BOID;
                _Activebillnumber = billnumber;
            }
        }


        private void ResetValue(string BOID)
        {
            if (this._ActiveBOID != BOID)
            {
                _CurrentBalance = 0;
                _ActiveBOID = BOID;
            }
        }

        public string GetBalance(double Debit, double Credit, string BOID, string ISIN)
        {
            ResetValue(BOID, ISIN);
            // If both amounts are non-zero only the debit counts, so Debit 5 and Credit 3 give -5.
            if (Debit != 0)
            {
                _CurrentBalance = _CurrentBalance - Debit;
            }
            else if (Credit != 0)
            {
                _CurrentBalance = _CurrentBalance + Credit;
            }
            // A balance of -12.5 gives "12.500 Dr". A zero balance has no suffix, which the check
            // below turns into an empty string.
            string retValue = string.Format("{0:0.000}", Math.Abs(_CurrentBalance)) + (_CurrentBalance > 0 ? " Cr" : _CurrentBalance < 0 ? " Dr" : string.Empty);
            if (retValue == "0.000")
                return string.Empty;

            return retValue;
        }

        public string GetBalance(double Debit, double Credit, string BOID)
        {
            ResetValue(BOID);
            if (Debit != 0)
            {
                _CurrentBalance = _CurrentBalance - Debit;
            }
            else if (Credit != 0)
            {
                _CurrentBalance = _CurrentBalance + Credit;
            }

            string retValue = string.Format("{0:0.00}", Math.Abs(_CurrentBalance)) + (_CurrentBalance > 0 ? " Cr" : _CurrentBalance < 0 ? " Dr" : string.Empty);
            if (retValue == "0.00")
                return string.Empty;

            return retValue;
        }

         public string GetBalance(double Debit, double Credit,double? OpeningBalance)
        {
            // A null opening on the first row leaves Counter at 0, so the first later row with a
            // non-null opening still adds it once.
            if (Counter==0 && OpeningBalance!=null )
            {
                if (OpeningBalance < 0 && OpeningBalance != null)
                {
                    // A negative opening has the row's movement added:
                    // opening -100, credit 30, debit 10 gives -100 + 20 = -80.
                    this._CurrentBalance = this._CurrentBalance + Convert.ToDouble(OpeningBalance + (Math.Abs(Credit) - Debit));
                }
                else if (OpeningBalance >= 0 && OpeningBalance != null)
                {
                    this._CurrentBalance = this._CurrentBalance + Convert.ToDouble(OpeningBalance + (Math.Abs(Credit) - Debit));
                }
                Counter = Counter + 1;
            }
                else
                {
                    this._CurrentBalance = this._CurrentBalance + (Math.Abs(Credit) - Debit);
                }


            // Unlike the keyed overloads, a positive balance is shown as Dr here.
            string retValue = string.Format("{0:0.00}", Math.Abs(_CurrentBalance)) + (_CurrentBalance > 0 ? " Dr" : _CurrentBalance < 0 ? " Cr" : string.Empty);
            if (retValue == "0.00")
                return string.Empty;

            return retValue;
        }

         public string GetBalanceForCB(double Debit, double Credit, double? OpeningBalance,string Desc)
         {
             // The description must match exactly. Raising Counter here also stops the other
             // opening-balance method from adding an opening later.
             if (Desc=="Opening Balance" && OpeningBalance != null)
             {
                 _CurrentBalance = this._CurrentBalance +Convert.ToDouble(OpeningBalance);
                 Counter = Counter + 1;
             }
             else
             {
                 this._CurrentBalance = this._CurrentBalance + (Math.Abs(Credit) - Debit);
             }


             string retValue = string.Format("{0:0.00}", Math.Abs(_CurrentBalance)) + (_CurrentBalance > 0 ? " Dr" : _CurrentBalance < 0 ? " Cr" : string.Empty);
             if (retValue == "0.00")
                 return string.Empty;

             return retValue;
         }

         /// <summary>
         /// With a bill of 1000 and Ntotal of 300 then 200 on the same bill, it returns 700 then
         /// 500. A new account or bill number starts the sum again at zero.
         /// </summary>
         public double GetBalanceForBill(double nbillamount, double Ntotal, string BOID,string Bill)
         {
             ResetValueBill(BOID, Bill);
             if (Ntotal != 0)
             {
                 _CurrentBalance = _CurrentBalance + Ntotal;
             }
             return nbillamount - _CurrentBalance;
         }
        
    }
}
