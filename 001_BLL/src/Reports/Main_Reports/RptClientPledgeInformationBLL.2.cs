/*
 * Produces the client pledge information report. The parameter object's fields are passed to
 * RptClPledgeDetDAL.GetDataForClientPledge, the resulting rows are mapped into
 * RptClientPledgeInformationSC objects, and the list is put in a ListContainer. The requested
 * output type decides how that container is serialized into the ServiceResponse. Each mapped row
 * also carries its quantity converted by MyNumberConverter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BLL.Reports;
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace BLL.Reports.Main_Reports
{
    public sealed class RptClientPledgeInformationBLL
    {
        #region "Local Variable"

        /// <summary>
        /// Read only to construct RptClPledgeDetDAL, so the query runs for the user given at
        /// construction.
        /// </summary>
        private UserSC CurrUserObject { get; set; }

        #endregion

        public RptClientPledgeInformationBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }
        public ServiceResponse GetClientPledgeInformationData(RptClientPledgeInformationParam vRptClientPledgeInformationParam)
        {
            ServiceResponse vServiceResponse = new ServiceResponse();
            DataTable dt = null;
            ListContainer oListContainer = new ListContainer();
            List<RptClientPledgeInformationSC> oRptClientPledgeInformationSCList = null;

            // The twelve arguments are positional, so their order here must match the DAL method's
            // parameter order: firm, client, branch, family range, group, code range, date range,
            // valuation date and the ISDetails flag. Swapping two same-typed values, such as the
            // from and to dates, would still compile.
            RptClPledgeDetDAL oRptClPledgeDetDAL = new RptClPledgeDetDAL(this.CurrUserObject);
            dt = oRptClPledgeDetDAL.GetDataForClientPledge(
                vRptClientPledgeInformationParam.NFIRMNUMBER,
                vRptClientPledgeInformationParam.CFROMCLIENTID, 
                vRptClientPledgeInformationParam.CBRANCHCODE,
                vRptClientPledgeInformationParam.CFROMFAMILYCODE, 
                vRptClientPledgeInformationParam.CTOFAMILYCODE,
                vRptClientPledgeInformationParam.CGROUPCODE, 
                vRptClientPledgeInformationParam.CFROMCODE, 
                vRptClientPledgeInformationParam.CTOCODE, 
                vRptClientPledgeInformationParam.DFROMDATE, 
                vRptClientPledgeInformationParam.DTODATE, 
                vRptClientPledgeInformationParam.DVALUATIONDATE,
                    vRptClientPledgeInformationParam.ISDetails);
            // A null or empty result is reported through DALException.SendMessage before mapping.
            if(dt == null || dt.Rows.Count == 0)DALException.SendMessage("No Data found for this criteria.");

            oRptClientPledgeInformationSCList = FillRptClientPledgeInformationSC(dt);

            oListContainer.Add(oRptClientPledgeInformationSCList);

            // Excel and Email outputs keep the ServiceResponse created at the top and only set its
            // DataStream from SerializationHelper.Serialize. Every other output type replaces the
            // whole response with the one that BLLCompressor.Serialize returns.
            if (vRptClientPledgeInformationParam.REPORTOUTPUTTYPE == ReportOutputType.Excel || vRptClientPledgeInformationParam.REPORTOUTPUTTYPE == ReportOutputType.Email)
            {
                vServiceResponse.DataStream = SerializationHelper.Serialize(oListContainer);
            }
            else
            {
                vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref oListContainer);
            }

            dt = null;
            return vServiceResponse;
        }
        /// <summary>
        /// Has no access modifier, so it is private. Like the other fill methods, it returns null
        /// on zero rows and otherwise one object per row in table order.
        /// </summary>
        List<RptClientPledgeInformationSC> FillRptClientPledgeInformationSC(DataTable vDataTable)
        {
            List<RptClientPledgeInformationSC> returnObject = null;
            if (vDataTable.Rows.Count == 0) return null;

            // QtyInWord converts the absolute value of NQUANTITY, so quantities of -25 and 25 give
            // the same text, while the NQUANTITY property keeps its sign. The NQUANTITY column is
            // read twice, once for each of these properties.
            returnObject = vDataTable.Rows.Cast<DataRow>().Select(dr => new RptClientPledgeInformationSC
            {
                CPLEDGORBOID = BLLConverter.GetString(dr,"CPLEDGORBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME =BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                Cldclientcode = BLLConverter.GetString(dr, "Cldclientcode"),
                DPLEDGEEXPDATE =BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                CPLEDGESUBTYPE = BLLConverter.GetString(dr, "CPLEDGESUBTYPE"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                NUNPLEDGEQUANTITY = BLLConverter.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                NUNPLEDGEVALUE = BLLConverter.GetDouble(dr, "NUNPLEDGEVALUE"),
                NCONFISCATEQUANTITY = BLLConverter.GetDouble(dr, "NCONFISCATEQUANTITY"),
                NCONFISCATEVALUE = BLLConverter.GetDouble(dr, "NCONFISCATEVALUE"),
                NBALQTY = BLLConverter.GetDouble(dr, "NBALQTY"),
                NBALVALUE = BLLConverter.GetDouble(dr, "NBALVALUE"),
                QtyInWord = MyNumberConverter.Convert(Math.Abs(BLLConverter.GetDouble(dr, "NQUANTITY")))
            }).ToList();
            return returnObject;

        }
    }
}
