/*
 * Builds and runs an Oracle-dialect SQL statement listing the client accounts that have
 * TBLCDSLBODATESNEW rows within a date range, along with their contact, status and back-office
 * fields and a POA-holder flag. The firm and date-range conditions are written straight into the
 * text. The branch restriction depends on vBranchLogin and on whether vBoid carries a MOBILE#
 * marker, and that marker also switches the search from a BO id substring to a client-name prefix.
 * The finished text goes to ExecuteDataTable. On failure, the stack trace, and optionally the
 * query, are written into the ref message before the exception is rethrown.
 */
using System;
using System.Data;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace TelraVio
{
    public partial class MainReport : ValidateConnection
    {
        /// <summary>
        /// Both dates must be in dd/mm/yyyy form for the to_date mask. vUds is used only for branch
        /// logins whose vBoid contains MOBILE#.
        /// </summary>
        public DataTable GetBoTranSingle(int vFirmnumber, string vTranStDate, string vTranEnDate, string vFinancialyear, string vBoid, string vBranchLogin, string vLoginName, string vUds, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Declared outside the try so the catch block can report the partial query text.
            StringBuilder lcBoTrans = null;
            try
            {
                lcBoTrans = new StringBuilder();
                // distinct collapses the duplicates produced when a client has several
                // TBLCDSLBODATESNEW rows inside the range.
                lcBoTrans.AppendLine(" select distinct TBLCDSLCLMAST.nFirmnumber,");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientBoId,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLMAST.cClientName,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLMAST.cBranchCode,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLMAST.cFamilyCode,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLMAST.cgroupcode, ");
                lcBoTrans.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ");
                // cHolding is always the constant 'N' here and is not looked up.
                lcBoTrans.AppendLine(" 'N'  as cHolding, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientAddress1,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientAddress2, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientAddress3, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientCity,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientState,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientCountry,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientPincode,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cClientFaxno,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cITPanNumber, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cEmailAddress,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress1,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress2, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress3,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cPClientcity, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cPClientstate,  ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cPClientCountry, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cPClientPincode,  ");
                lcBoTrans.AppendLine(" ' ' as cPTelindicator, ");
                lcBoTrans.AppendLine(" ' ' as cpclienttelephoneno, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cPClientFaxno, ");
                lcBoTrans.AppendLine(" ' ' as cPEmailAddress, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.nCustomerCategorycode, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.nCustomerStatuscode, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.nBoSubStatus, ");
                lcBoTrans.AppendLine(" TBLCDSLCLDETAILS.cCustomereducationcode, ");
                lcBoTrans.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility, ");
                lcBoTrans.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiestFacility, ");
                lcBoTrans.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmittransactionstatement, ");
                lcBoTrans.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                lcBoTrans.AppendLine(" nvl(TBLCDSLCLBACKOFFDETAILS.cOmitBill,'N') as cOmitBill , ");
                lcBoTrans.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitTranstmtWhileBillPrn, ");
                lcBoTrans.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cFreezaccount, ");
                lcBoTrans.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cDigitalStatus,tblcdslclmast.cldclientcode ");
                lcBoTrans.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS,TBLCDSLBODATESNEW, ");
                // Per client, max over the decode gives 'Y' if any POA holder row matched, because
                // 'Y' sorts above 'N'.
                lcBoTrans.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                lcBoTrans.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                lcBoTrans.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                if (vFirmnumber > 0)
                {
                    lcBoTrans.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // The (+) markers keep these conditions inside the outer join, so clients without
                // a qualifying holder row stay in tbltemp.
                lcBoTrans.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+)=1 and TBLCDSLBOPOAHOLDER.Cpoastatus(+)='N' ");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                lcBoTrans.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");
                // Unlike the later vFirmnumber > 0 checks, this condition is always applied, so a
                // zero firm number matches only rows whose firm number equals zero.
                lcBoTrans.AppendLine(" where TBLCDSLBODATESNEW.nfirmnumber='" + vFirmnumber.ToString() + "' ");
                lcBoTrans.AppendLine(" and TBLCDSLBODATESNEW.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcBoTrans.AppendLine(" and TBLCDSLBODATESNEW.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                // The range is inclusive at both ends.
                lcBoTrans.AppendLine(" and TBLCDSLBODATESNEW.dholdingdate >= to_date('" + EscapeSqlText(vTranStDate) + "','dd/mm/yyyy')");
                lcBoTrans.AppendLine(" and TBLCDSLBODATESNEW.dholdingdate <=to_date('" + EscapeSqlText(vTranEnDate) + "','dd/mm/yyyy')");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber ");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid ");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                lcBoTrans.AppendLine(" and TBLCDSLCLMAST.cclientboid != TBLCDSLCLMAST.cdpinternalreferenceno ");
                if (vFirmnumber > 0)
                {
                    lcBoTrans.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // Only the exact string "Y" turns on the branch restriction.
                if (vBranchLogin == "Y")
                {
                    if (vBoid != null && vBoid.Contains("MOBILE#"))
                    {
                        // With no vUds, the branch list unions three sources. The third matches
                        // any user row whose cldusers contains the login name anywhere, via instr.
                        if (string.IsNullOrWhiteSpace(vUds))
                        {
                            lcBoTrans.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in " +
                                                   " (select cbranchcode from tblCdslInetuser where " +
                                                   "tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'  " +
                                                   "  ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vLoginName));
                            lcBoTrans.AppendFormat(" union " +
                                                   " select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'" +
                                                   "  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ", vFirmnumber, EscapeSqlText(vLoginName));
                            // This closes the parenthesis opened two statements earlier.
                            lcBoTrans.AppendFormat(" union " +
                                                   " select cbranchcode from tblCdslInetuser where " +
                                                   "tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and instr(tblCdslInetuser.cldusers,'{2}')>0  ) ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vLoginName));
                        }
                        else
                        {
                            // vUds is inserted as it stands, so it must be a complete condition
                            // that carries its own leading "and".
                            lcBoTrans.AppendFormat(" {0} ", vUds);
                        }
                    }
                    else
                    {
                        // Outside the MOBILE# path, only the operator's own branches and its
                        // allowed sub-branches are used.
                        lcBoTrans.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in " +
                                               " (select cbranchcode from tblCdslInetuser where " +
                                               "tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'  " +
                                               "  ", EscapeSqlText(vFinancialyear), vFirmnumber, EscapeSqlText(vLoginName));
                        lcBoTrans.AppendFormat(" union " +
                                               " select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'" +
                                               "  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ", vFirmnumber, EscapeSqlText(vLoginName));
                    }
                }
                if (!string.IsNullOrWhiteSpace(vBoid))
                {
                    if (vBoid.Contains("MOBILE#"))
                    {
                        // Replace removes every MOBILE# occurrence. "MOBILE#ABC" becomes a name
                        // prefix match like 'ABC%', while "MOBILE#" alone leaves no filter.
                        vBoid = vBoid.Replace("MOBILE#", "");
                        if (!string.IsNullOrWhiteSpace(vBoid))
                        {
                            lcBoTrans.AppendFormat(" and TBLCDSLCLMAST.cclientname like '{0}%' ", EscapeSqlText(vBoid));
                        }
                    }
                    else
                    {
                        // Substring match on the BO id, so "1234" matches any BO id that contains
                        // it.
                        lcBoTrans.AppendFormat(" and TBLCDSLCLMAST.cclientboid like '%{0}%' ", EscapeSqlText(vBoid));
                    }
                }
                lcBoTrans.AppendLine(" order by TBLCDSLCLMAST.cClientName,tblcdslcldetails.cclientboid");

                // The success message always includes the query text, placed directly after "OK"
                // with no separator, whatever lbReturnError is.
                lcErrorMessage = "OK" + lcBoTrans;
                return ExecuteDataTable(lcBoTrans.ToString());
            }
            catch (Exception ex)
            {
                // Only the stack trace is recorded. The query is appended only when lbReturnError
                // is set, and then the exception is rethrown.
                lcErrorMessage = "Error : " + ex.StackTrace;
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcBoTrans;
                }
                throw;
            }
        }

    }
}
