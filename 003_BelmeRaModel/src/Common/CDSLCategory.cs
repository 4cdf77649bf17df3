/*
 * The CDSL look-up categories a report reads its sort and filter options from: each member stands
 * for one category code (ncatcd) of TBLCDSLGENCAT, cast to int by the caller.
 */

namespace BelmeRa.Model.Common
{
    public enum CDSLCategory
    {
        DeliveryInstructionFreezingCriteria,
        SSLAccountType,
        HoldingStatementFreezingCriteria,
        BillFreezingCriteria,
        SSLBOTYPE,
        IDAuthenticationType,
        uploadtype
    }
}
