/*
 * Builds the client pledge report for one request. The request's filters are passed to
 * RptClPledgeDetDAL together with the current user. Each returned row is mapped to an
 * RptClientPledgeInformationSC, and the list is wrapped in a ListContainer. The container is then
 * either plainly serialized or compressed, depending on the requested output type. A null or empty
 * table is reported through DALException.SendMessage before any mapping takes place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;
using Model.Authentication;
using Model.Reports;
using DAL;
using DAL.Reports;

namespace BLL.Reports.Main_Reports
{
      public sealed class RptClientPledgeInformationBLL
      {
            /// <summary>
            /// Set once by the constructor, then handed to the data-layer object on every fetch so
            /// the query runs for this user.
            /// </summary>
            private UserSC CurrUserObject { get; set; }

            public RptClientPledgeInformationBLL(UserSC vCurrUserObject)
            {
                  CurrUserObject = vCurrUserObject;
            }

            #region M_Client_Pledge_Information

            public ServiceResponse GetClientPledgeInformationData(RptClientPledgeInformationParam vRptClientPledgeInformationParam)
            {
                  ServiceResponse response = new ServiceResponse();
                  DataTable dataTable = null;
                  ListContainer dlSC = new ListContainer();
                  List<RptClientPledgeInformationSC> lstRptClientPledgeInformationSC = null;

                  // The arguments are positional: firm number (cast to long), from-client id,
                  // branch, from and to family, group, from and to code, from and to dates,
                  // valuation date, and the details flag. Reordering them would silently pass
                  // values into the wrong DAL parameters.
                  dataTable = new RptClPledgeDetDAL(this.CurrUserObject).GetDataForClientPledge((long)vRptClientPledgeInformationParam.NFIRMNUMBER,
                     vRptClientPledgeInformationParam.CFROMCLIENTID, vRptClientPledgeInformationParam.CBRANCHCODE,
                     vRptClientPledgeInformationParam.CFROMFAMILYCODE, vRptClientPledgeInformationParam.CTOFAMILYCODE, vRptClientPledgeInformationParam.CGROUPCODE,
                     vRptClientPledgeInformationParam.CFROMCODE, vRptClientPledgeInformationParam.CTOCODE,
                      vRptClientPledgeInformationParam.DFROMDATE, vRptClientPledgeInformationParam.DTODATE, vRptClientPledgeInformationParam.DVALUATIONDATE, vRptClientPledgeInformationParam.ISDetails);

                  if (dataTable == null || dataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");

                  lstRptClientPledgeInformationSC = FillRptClientPledgeInformationSC(dataTable);
                  // The whole row list goes into the container as one entry, so the consumer finds
                  // every report row under a single element.
                  dlSC.Add(lstRptClientPledgeInformationSC);

                  // View and Email keep the freshly created response and only set its DataStream
                  // to the plain serialized container. Every other output type replaces the
                  // response with the one built by BLLCompressor, which receives the container by
                  // reference.
                  if (vRptClientPledgeInformationParam.REPORTOUTPUTTYPE == ReportOutputType.View ||
                        vRptClientPledgeInformationParam.REPORTOUTPUTTYPE == ReportOutputType.Email)
                  {
                        response.DataStream = SerializationHelper.Serialize(dlSC);
                  }
                  else
                        response = BLLCompressor.Serialize<ListContainer>(ref dlSC);

                  return response;
            }

            private List<RptClientPledgeInformationSC> FillRptClientPledgeInformationSC(DataTable vDataTable)
            {
                  List<RptClientPledgeInformationSC> lstRptClientPledgeInformationSC = null;

                  // Returns null rather than an empty list when the table has no rows. The caller
                  // has already dealt with the empty case before calling here.
                  if (vDataTable.Rows.Count == 0)
                        return null;

                  // Projects one result object per DataRow, in the table's row order. ToList runs
                  // the query at once, so the DataTable is no longer needed once this returns.
                  lstRptClientPledgeInformationSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                                     select new RptClientPledgeInformationSC()
                                                     {
                                                           // Each column name must match a column in the DAL
                                                           // result exactly, because BLLConverter reads the
                                                           // value by name.
                                                           CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                           DDATEOFPLEDGE = BLLConverter.GetDateTime(dr, "DDATEOFPLEDGE"),
                                                           NPLEDGESEQUENCENO = BLLConverter.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                                           CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                           CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                           CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                                           CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                           CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                                           CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                                           Cldclientcode = BLLConverter.GetString(dr, "Cldclientcode"),
                                                           DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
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

                  return lstRptClientPledgeInformationSC;
            }

            #endregion M_Client_Pledge_Information
      }
}
