/*
 * Keeps a running balance that restarts whenever the BOID or bill number changes, and returns how
 * much of a bill remains after each row's total is added. The active keys and balance persist
 * between calls, so rows must arrive grouped by BOID and bill.
 */
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed partial class ReportGlobBillDAL : DALBase
    {
        public partial class CalculateCrDr
        {
            private void ResetValueBill(string BOID, string billnumber)
            {
                if (_ActiveBOID != BOID || _Activebillnumber != billnumber)
                {
                    _CurrentBalance = 0;
                    _ActiveBOID = BOID;
                    _Activebillnumber = billnumber;

                }
            }
            private void ResetValue(string BOID)
            {
                if (_ActiveBOID != BOID)
                {
                    _CurrentBalance = 0;
                    _ActiveBOID = BOID;
                  
                }
            }

            public double GetBalanceForBill(double nbillamount, double Ntotal, string BOID, string Bill)
            {
                ResetValueBill(BOID, Bill);

                    _CurrentBalance = _CurrentBalance + ((Ntotal != 0) ? Ntotal : 0);
                  // For example, with a bill of 100 and totals of 30 then 20, the calls return 70
                  // and then 50.
                  return nbillamount - _CurrentBalance;
            }

            
        }
    }
}
