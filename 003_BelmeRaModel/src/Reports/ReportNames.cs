/*
 * The reports whose company settings and sort options GetCompanyParameterSetting reads.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Members take the values 0 upward in declared order, so inserting a member mid-list renumbers
    /// every later member. ToString returns these exact spellings, lower case included.
    /// </summary>
    public enum ReportNames
    {
        /// <summary>
        /// As the first member, this has value 0 and is the default of any unset ReportNames field.
        /// </summary>
        NONE,
        DmatBill,
        holdingstatementaddress,
        inventoryoftransaction,
        FreeSS,
        conlistshares,
        FingerAuthentication,
        IdentityAuthentication,
        vutluploadsb,
        vutluploadapbal,
        holdingstatement,
        holdingstatementworththousandsliabilities,
        holdingstatementworththousandsliabilitiestwolines,
        holdingstatementworththousandsliabilitiesaddress,
        combbill,
        converthistorysummary,
        convertsummary,
        sslclientlisting,
    }
}
