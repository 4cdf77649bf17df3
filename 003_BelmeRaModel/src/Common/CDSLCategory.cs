/*
 * The CDSL look-up categories a report reads its sort and filter options from: each member stands
 * for one category code (ncatcd) of TBLCDSLGENCAT, cast to int by the caller. The codes are those
 * the older ReportCommonDAL.cs gives the same report cases.
 */

namespace BelmeRa.Model.Common
{
    public enum CDSLCategory
    {
        DeliveryInstructionFreezingCriteria = 48,
        SSLAccountType = 56,
        HoldingStatementFreezingCriteria = 29,
        BillFreezingCriteria = 47,
        SSLBOTYPE = 52,
        IDAuthenticationType = 49,
        uploadtype = 53
    }
}
