/*
 * Supplies the custom date-order rule that FeeChargesDetSC attaches to its To Date. The rule runs
 * under the DataAnnotations validator, which makes the object being validated available through
 * the context.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

namespace BelmeRa.Model.Masters
{
    public class ClientFeesValidationModel
    {
        public static ValidationResult CompareDate(string vDateTo, ValidationContext context)
        {
            FeeChargesDetSC instance = context.ObjectInstance as FeeChargesDetSC;

            // Applied to any type other than FeeChargesDetSC, the rule always succeeds.
            if (instance == null)
                return ValidationResult.Success;
            else
            {
                DateTime FDate;
                DateTime TDate;
                // Both strings must parse before any comparison is made; if either fails,
                // including a null From or To, the rule passes. Equal dates also pass, because
                // only a strictly earlier To Date is rejected.
                if (DateTime.TryParse(vDateTo, out TDate) && DateTime.TryParse(instance.DFROMDATE, out FDate))
                {
                    if (TDate < FDate)
                    {
                        return new ValidationResult("Invalid Date(Value should be greater than 'From Date')", new[] { context.MemberName });
                    }
                    else
                    {
                        return ValidationResult.Success;
                    }
                }
                else
                {
                    return ValidationResult.Success;
                }

            }
        }
    }
}
