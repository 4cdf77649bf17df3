/*
 * Builds four Oracle SQL texts for the account opening letter and hands them to
 * ExecuteQueryUsingThread: a main client query loaded as TblMain, account signatory names as
 * TblAuthSign, the firm's authorised signatory as TBLCDSLCOMPANYAuthSign, and POA holders as
 * TBLCDSLBOPOA. The caller's branch, group, family, name, client id and client list filters are
 * turned once into a string of " And " clauses, which is appended inside the common table
 * expressions and to each client query. vDPSTATUS and isModifydate pick which date column the
 * period applies to. Text values are quoted through EscapeSqlText and BuildSqlTextList, and the
 * result is the class's loDataSet, or null after an error.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Collections.Generic;
using System.Text;

namespace TelraVio
{
    /// <summary>
    /// Letters Reports
    /// </summary>
    public partial class RptLetters : ValidateConnection
    {
        /// <summary>
        /// Returns loDataSet after the four queries have run, or null on any exception;
        /// lcErrorMessage receives the query texts after a run, or the stack trace and main query
        /// after a failure. The period comes from vFROMDATE and vTODATE unless a client id range or
        /// a client list is given. In that case it is widened to a fixed wide range, so clients
        /// picked by id are not dropped by the date filter.
        /// </summary>
        public DataSet GetReportDataForAccountOpeningLetter(int lnFirmNumber, DateTime vFROMDATE, DateTime vTODATE, string vBRANCHCODE, string vGROUPCODE,
            string vFROMFAMILYCODE, string vTOFAMILYCODE, string vFROMCLIENTNAME, string vTOCLIENTNAME, bool vIsALPHA, string vFROMCLIENTID, string vTOCLIENTID, bool vIsCODE, string vUDSClients,
            bool vIsNONE, string vDPSTATUS, string vIsIIHoldPoa, string vBranchLogin, string vLoginName, string vFINANCIALYEAR,bool isModifydate, ref string lcErrorMessage, bool lbReturnError = false)
        {
            // Collects every optional filter as clauses that each begin with " And ", so the
            // string can follow any existing WHERE condition. All clauses name TBLCDSLCLMAST,
            // which is why each common table expression and each client query below joins that
            // table under exactly this name before the string is appended. It stays empty when no
            // filter is given, and every append of it is then skipped.
            string lcCondition = string.Empty;
            StringBuilder lcQuery = null;
            StringBuilder lcQuery1 = null;
            StringBuilder lcQuery1Sign = null;
            StringBuilder lcQuery1POA = null;
            // Working copies of the period. The client id and client list filters below overwrite
            // them, and every date condition built later reads these copies, never the arguments.
            DateTime lcFROMDATE = vFROMDATE;
            DateTime lcTODATE = vTODATE;
            try
            {
                lcQuery = new StringBuilder();
                lcQuery1 = new StringBuilder();
                lcQuery1Sign = new StringBuilder();
                lcQuery1POA = new StringBuilder();
                
                // Blank or whitespace-only values add nothing, so passing no branch means all
                // branches.
                if (!(string.IsNullOrWhiteSpace(vBRANCHCODE))) //===BRANCH CODE
                {
                    lcCondition = lcCondition + string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlText(vBRANCHCODE));
                }

                if (!(string.IsNullOrWhiteSpace(vGROUPCODE))) //===GROUP CODE
                {
                    lcCondition = lcCondition + string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlText(vGROUPCODE));
                }

                // A family range applies only when both ends are filled; a single end is ignored.
                // The comparison is on text, so the range F01 to F09 keeps F05 and also F05A,
                // while F1 sorts after F09 and is left out.
                if (!((string.IsNullOrWhiteSpace(vFROMFAMILYCODE))) & !((string.IsNullOrWhiteSpace(vTOFAMILYCODE))))//=====FROM AND TO FAMILY CODE
                {
                    lcCondition = lcCondition + string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlText(vFROMFAMILYCODE));
                    lcCondition = lcCondition + string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlText(vTOFAMILYCODE));
                }

                // The name range needs vIsALPHA as well as both names. Client names are trimmed
                // before the comparison, but the given bounds are compared as written.
                if (!((string.IsNullOrWhiteSpace(vFROMCLIENTNAME))) & !((string.IsNullOrWhiteSpace(vTOCLIENTNAME))) & vIsALPHA)
                {
                    lcCondition = lcCondition + string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlText(vFROMCLIENTNAME));
                    lcCondition = lcCondition + string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlText(vTOCLIENTNAME));
                }

                // A client id range with vIsCODE set also widens the period to a fixed wide range.
                // An account opened or closed outside the chosen period still appears when its id
                // is inside the range.
                if (!((string.IsNullOrWhiteSpace(vFROMCLIENTID))) & !((string.IsNullOrWhiteSpace(vTOCLIENTID))) & vIsCODE)
                {
                    lcCondition = lcCondition + string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlText(vFROMCLIENTID));
                    lcCondition = lcCondition + string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlText(vTOCLIENTID));
                    lcFROMDATE = Convert.ToDateTime("01Jan1980");
                    lcTODATE = Convert.ToDateTime("31Dec2999");
                }

                // A client list is normalised by BuildSqlTextList into a quoted IN list and, like
                // the id range, widens the period. This test is not tied to vIsNONE or any other
                // flag, so any non-blank list applies.
                if (!(string.IsNullOrWhiteSpace(vUDSClients))) //==not empty
                {
                    lcCondition = lcCondition + string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", BuildSqlTextList(vUDSClients));
                    lcFROMDATE = Convert.ToDateTime("01Jan1980");
                    lcTODATE = Convert.ToDateTime("31Dec2999");
                }

                // tblsms holds one row per firm and client that has at least one TBLCDSLCLSMS row,
                // after the shared filters. The main query outer-joins it and turns its presence
                // into csms Yes or No.
                lcQuery1.AppendLine("with tblsms  as (select distinct TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid   ");

                lcQuery1.AppendFormat("from TBLCDSLCLSMS, TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0}", lnFirmNumber);
                lcQuery1.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLSMS.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLSMS.cclientboid  ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendLine(" ) , ");
                // tblgeneralchq picks, per client, the cheque book with the lowest nbooknumber
                // among rows with nfiletype -1. The shared filters are appended before the closing
                // double parenthesis, so they land inside the correlated min() subquery, where
                // TBLCDSLCLMAST still means the outer client row. The first parenthesis ends that
                // subquery and the second ends the expression.
                lcQuery1.AppendLine(" tblgeneralchq as ( select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, nbooknumber, nstartchequeno, ntotalcheques,nfiletype ");

                lcQuery1.AppendFormat("from TBLCDSLCLIENTCHQ, TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0} and nfiletype = -1 ", lnFirmNumber);
                lcQuery1.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTCHQ.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTCHQ.cclientboid ");
                lcQuery1.AppendLine("and nbooknumber = (select min(nbooknumber) from TBLCDSLCLIENTCHQ where TBLCDSLCLIENTCHQ.cclientboid = TBLCDSLCLMAST.cclientboid ");
                lcQuery1.AppendLine("and TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCLMAST.nfirmnumber and nfiletype = -1 ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendLine(" )), ");
                // tblonmrk repeats the same lowest-book pick for nfiletype 3, with the filter
                // again inside the subquery. The five book expressions differ only in their name
                // and in that nfiletype value.
                lcQuery1.AppendLine("tblonmrk  as   (select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, nbooknumber, nstartchequeno, ntotalcheques,nfiletype ");
                lcQuery1.AppendFormat("from TBLCDSLCLIENTCHQ, TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery1.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTCHQ.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTCHQ.cclientboid ");
                lcQuery1.AppendLine("and nbooknumber = (select min(nbooknumber) from TBLCDSLCLIENTCHQ ");
                lcQuery1.AppendLine("where TBLCDSLCLIENTCHQ.cclientboid = TBLCDSLCLMAST.cclientboid and TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery1.AppendLine("and nfiletype = 3 ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendLine(" )) , ");

                // tblearlymrk makes the same pick for nfiletype 10. If several rows of one client
                // share the lowest book number, each of these expressions returns all of them, and
                // the client row repeats in the main query.
                lcQuery1.AppendLine("tblearlymrk  as (select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, nbooknumber, nstartchequeno, ntotalcheques,nfiletype ");
                lcQuery1.AppendFormat("from TBLCDSLCLIENTCHQ, TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery1.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTCHQ.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTCHQ.cclientboid and nbooknumber = (select min(nbooknumber) ");
                lcQuery1.AppendLine("from TBLCDSLCLIENTCHQ where TBLCDSLCLIENTCHQ.cclientboid = TBLCDSLCLMAST.cclientboid and TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery1.AppendLine("and nfiletype = 10 ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendLine(" )) , ");

                // tbloffmrk makes the same pick for nfiletype 5.
                lcQuery1.AppendLine("tbloffmrk  as (select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, nbooknumber, nstartchequeno, ntotalcheques,nfiletype ");
                lcQuery1.AppendFormat("from TBLCDSLCLIENTCHQ, TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0}", lnFirmNumber);
                lcQuery1.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTCHQ.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTCHQ.cclientboid and nbooknumber = (select min(nbooknumber) ");
                lcQuery1.AppendLine("from TBLCDSLCLIENTCHQ  where TBLCDSLCLIENTCHQ.cclientboid = TBLCDSLCLMAST.cclientboid and TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery1.AppendLine("and nfiletype = 5 ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendLine(" )) , ");

                // tblinterdepo makes the same pick for nfiletype 4. It is the last book
                // expression, and its closing line adds the comma that leads into tblfeedet.
                lcQuery1.AppendLine("tblinterdepo  as (select TBLCDSLCLMAST.nfirmnumber as nfirmnumber, TBLCDSLCLMAST.cclientboid as cclientboid, nbooknumber, nstartchequeno, ntotalcheques, nfiletype ");
                lcQuery1.AppendFormat("from TBLCDSLCLIENTCHQ, TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0}", lnFirmNumber);
                lcQuery1.AppendLine("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTCHQ.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTCHQ.cclientboid and nbooknumber = (select min(nbooknumber) ");
                lcQuery1.AppendLine("from TBLCDSLCLIENTCHQ  where TBLCDSLCLIENTCHQ.cclientboid = TBLCDSLCLMAST.cclientboid and TBLCDSLCLIENTCHQ.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                lcQuery1.AppendLine("and nfiletype = 4  ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendLine(" )),   ");



                // tblfeedet keeps fee rows whose end date is the open-ended value and joins the
                // fee master by firm and fee main code for the description. It groups by firm,
                // client and fee main code, with max() choosing one description per group. The
                // main query joins it on firm and client only, so a client with two open fee codes
                // produces two main rows.
                lcQuery1.AppendLine(" tblfeedet as (select TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid,TBLCDSLCUSTFEE.cfeesmaincode,max(tblcdslclfees.cfeesdescription) as cfeesdescription from TBLCDSLCUSTFEE,TBLCDSLCLMAST,tblcdslclfees ");
                lcQuery1.AppendFormat(" where TBLCDSLCUSTFEE.dtodate='31-dec-2999' and TBLCDSLCUSTFEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTFEE.cclientboid=TBLCDSLCLMAST.cclientboid ");
                lcQuery1.AppendLine(" and TBLCDSLCUSTFEE.Cfeesmaincode=tblcdslclfees.cfeesmaincode ");
                lcQuery1.AppendLine(" and TBLCDSLCUSTFEE.Nfirmnumber=tblcdslclfees.nfirmnumber ");
                lcQuery1.AppendFormat(" and TBLCDSLCUSTFEE.nfirmnumber = {0} ", lnFirmNumber);

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendLine(" group  by TBLCDSLCUSTFEE.nfirmnumber,TBLCDSLCUSTFEE.cclientboid,TBLCDSLCUSTFEE.cfeesmaincode ");
                lcQuery1.AppendLine(" ),  ");


                // nm1, nm2 and nm3 take nominee numbers 1, 2 and 3. The name is first, middle and
                // last joined with single spaces, after each part is defaulted to a blank and
                // trimmed. Oracle treats the trimmed blank as null, which concatenates as nothing,
                // so first A, no middle and last B gives "A  B" with two spaces.
                lcQuery1.AppendFormat(" nm1 as  (select trim(nvl(TBLCDSLCUSTNOMINEE.cnomineename,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEEMIDDLENAME,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEELASTNAME,' ')) as cnomineenm,   ");
                lcQuery1.AppendFormat("  TBLCDSLCUSTNOMINEE.cresidualcode,TBLCDSLCUSTNOMINEE.nsharepercent,TBLCDSLCUSTNOMINEE.nfirmnumber,TBLCDSLCUSTNOMINEE.cclientboid,TBLCDSLCUSTNOMINEE.nnomineeno from TBLCDSLCUSTNOMINEE,TBLCDSLCLMAST                  ");
                lcQuery1.AppendFormat("  where TBLCDSLCUSTNOMINEE.nfirmnumber  = {0} ", lnFirmNumber);
                lcQuery1.AppendFormat("  and TBLCDSLCUSTNOMINEE.nnomineeno=1 and TBLCDSLCUSTNOMINEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNOMINEE.cclientboid=TBLCDSLCLMAST.cclientboid                                            ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendFormat(" ), nm2 as  (select trim(nvl(TBLCDSLCUSTNOMINEE.cnomineename,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEEMIDDLENAME,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEELASTNAME,' ')) as cnomineenm,                ");
                lcQuery1.AppendFormat("  TBLCDSLCUSTNOMINEE.cresidualcode,TBLCDSLCUSTNOMINEE.nsharepercent,TBLCDSLCUSTNOMINEE.nfirmnumber,TBLCDSLCUSTNOMINEE.cclientboid,TBLCDSLCUSTNOMINEE.nnomineeno from TBLCDSLCUSTNOMINEE ,TBLCDSLCLMAST                 ");
                lcQuery1.AppendFormat("  where TBLCDSLCUSTNOMINEE.nfirmnumber  = {0} ", lnFirmNumber);
                lcQuery1.AppendFormat("  and TBLCDSLCUSTNOMINEE.nnomineeno=2 and TBLCDSLCUSTNOMINEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNOMINEE.cclientboid=TBLCDSLCLMAST.cclientboid                                          ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendFormat(" ), nm3 as  (select trim(nvl(TBLCDSLCUSTNOMINEE.cnomineename,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEEMIDDLENAME,' '))||' '||trim(nvl(TBLCDSLCUSTNOMINEE.CNOMINEELASTNAME,' ')) as cnomineenm,                ");
                lcQuery1.AppendFormat("  TBLCDSLCUSTNOMINEE.cresidualcode,TBLCDSLCUSTNOMINEE.nsharepercent,TBLCDSLCUSTNOMINEE.nfirmnumber,TBLCDSLCUSTNOMINEE.cclientboid,TBLCDSLCUSTNOMINEE.nnomineeno from TBLCDSLCUSTNOMINEE ,TBLCDSLCLMAST                 ");
                lcQuery1.AppendFormat("  where TBLCDSLCUSTNOMINEE.nfirmnumber  = {0} ", lnFirmNumber);
                lcQuery1.AppendFormat("  and TBLCDSLCUSTNOMINEE.nnomineeno=3 and TBLCDSLCUSTNOMINEE.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNOMINEE.cclientboid=TBLCDSLCLMAST.cclientboid                                            ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                // nmgr1 to nmgr3 give the guardian name for nominees 1 to 3: the first name, a
                // space, then the middle and last parts appended one after the other, with the
                // outer trim removing leading and trailing blanks.
                lcQuery1.AppendFormat(" ), nmgr1 as  ( select trim(trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianfirstname,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianmiddlename,' '))||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianlastname,' '))) as cnmgrname,  ");
                lcQuery1.AppendFormat("          TBLCDSLCUSTNMGUARDIAN.nfirmnumber,TBLCDSLCUSTNMGUARDIAN.cclientboid,TBLCDSLCUSTNMGUARDIAN.nnomineeno         ");
                lcQuery1.AppendFormat("           From TBLCDSLCUSTNMGUARDIAN,TBLCDSLCLMAST  where TBLCDSLCUSTNMGUARDIAN.nfirmnumber  = {0} ", lnFirmNumber);
                lcQuery1.AppendFormat("         and  TBLCDSLCUSTNMGUARDIAN.nnomineeno=1 and TBLCDSLCUSTNMGUARDIAN.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNMGUARDIAN.cclientboid=TBLCDSLCLMAST.cclientboid        ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendFormat(" ), nmgr2 as  ( select trim(trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianfirstname,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianmiddlename,' '))||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianlastname,' '))) as cnmgrname,  ");
                lcQuery1.AppendFormat("          TBLCDSLCUSTNMGUARDIAN.nfirmnumber,TBLCDSLCUSTNMGUARDIAN.cclientboid,TBLCDSLCUSTNMGUARDIAN.nnomineeno  ");
                lcQuery1.AppendFormat("           From TBLCDSLCUSTNMGUARDIAN ,TBLCDSLCLMAST where TBLCDSLCUSTNMGUARDIAN.nfirmnumber  = {0} ", lnFirmNumber);
                lcQuery1.AppendFormat("         and  TBLCDSLCUSTNMGUARDIAN.nnomineeno=2 and TBLCDSLCUSTNMGUARDIAN.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNMGUARDIAN.cclientboid=TBLCDSLCLMAST.cclientboid     ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendFormat(" ), nmgr3 as  ( select trim(trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianfirstname,' '))||' '||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianmiddlename,' '))||trim(nvl(TBLCDSLCUSTNMGUARDIAN.cnmguardianlastname,' '))) as cnmgrname,  ");
                lcQuery1.AppendFormat("          TBLCDSLCUSTNMGUARDIAN.nfirmnumber,TBLCDSLCUSTNMGUARDIAN.cclientboid,TBLCDSLCUSTNMGUARDIAN.nnomineeno  ");
                lcQuery1.AppendFormat("           From TBLCDSLCUSTNMGUARDIAN ,TBLCDSLCLMAST where TBLCDSLCUSTNMGUARDIAN.nfirmnumber  = {0} ", lnFirmNumber);
                lcQuery1.AppendFormat("         and  TBLCDSLCUSTNMGUARDIAN.nnomineeno=3 and TBLCDSLCUSTNMGUARDIAN.nfirmnumber=TBLCDSLCLMAST.nfirmnumber and TBLCDSLCUSTNMGUARDIAN.cclientboid=TBLCDSLCLMAST.cclientboid      ");

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }

                lcQuery1.AppendLine(" )   ");


                // clientfreeze finds, per client, the latest freeze start on or before today and
                // outer-joins the matching unfreeze row by freeze id. It keeps the freeze only
                // while today lies between that start and the unfreeze date, with a missing
                // unfreeze date treated as open-ended. cfreezestatus is N only when the unfreeze
                // date is today itself, and Y otherwise; freeze ids of zero or less are ignored.
                lcQuery1.AppendFormat("   ,  clientfreeze as (                                              ");
                lcQuery1.AppendFormat("      select distinct tblcdslclfreeze.cclientboid,                                      ");
                lcQuery1.AppendFormat("               tblcdslclfreeze.nfirmnumber,                                             ");
                lcQuery1.AppendFormat("               to_char(tblcdslclfreeze.dfreezeinitdate, 'dd/mm/yyyy'),                  ");
                lcQuery1.AppendFormat("               to_char(nvl(tblcdslclunfreeze.dunfreezedate, '31-dec-2999'), 'dd/mm/yyyy'),             ");
                lcQuery1.AppendFormat("               case when nvl(tblcdslclunfreeze.dunfreezedate, '31-dec-2999')=trunc(sysdate) then 'N' else 'Y' end as cfreezestatus   ");

                lcQuery1.AppendFormat(" from tblcdslclfreeze, tblcdslclunfreeze, tblcdslclmast,                                                               ");

                // The inline view clfreezmaxdate computes the latest start per client. Joining
                // back on that date restricts the outer rows to the most recent freeze of each
                // client.
                lcQuery1.AppendFormat(" (select max(tblcdslclfreeze.dfreezeinitdate) as dmaxfreezdt,tblcdslclmast.cclientboid,tblcdslclmast.nfirmnumber       ");
                lcQuery1.AppendFormat("         from tblcdslclfreeze, tblcdslclmast                                                                       ");
                lcQuery1.AppendFormat("        where tblcdslclfreeze.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery1.AppendFormat("          and tblcdslclfreeze.nfirmnumber = tblcdslclmast.nfirmnumber                                              ");
                lcQuery1.AppendFormat("          and tblcdslclfreeze.cclientboid = tblcdslclmast.cclientboid                                              ");
                lcQuery1.AppendFormat("          and tblcdslclfreeze.dfreezeinitdate <= trunc(sysdate)                                                ");

                lcQuery1.AppendFormat("          group by tblcdslclmast.cclientboid,tblcdslclmast.nfirmnumber ) clfreezmaxdate                            ");

                lcQuery1.AppendFormat(" where tblcdslclfreeze.nfirmnumber = {0} ", lnFirmNumber);
                lcQuery1.AppendFormat("  and tblcdslclfreeze.nfirmnumber = tblcdslclmast.nfirmnumber                                                      ");
                lcQuery1.AppendFormat("  and tblcdslclfreeze.cclientboid = tblcdslclmast.cclientboid                                                      ");
                lcQuery1.AppendFormat("  and tblcdslclfreeze.nfirmnumber = tblcdslclunfreeze.nfirmnumber(+)                                               ");
                lcQuery1.AppendFormat("  and tblcdslclfreeze.cclientboid = tblcdslclunfreeze.cclientboid(+)                                               ");
                lcQuery1.AppendFormat("  and tblcdslclfreeze.nfreezeid = tblcdslclunfreeze.nfreezeid(+)                                                   ");
                lcQuery1.AppendFormat("  and tblcdslclfreeze.nfreezeid > 0  ");
                lcQuery1.AppendFormat("  and trunc(sysdate) between  ");
                lcQuery1.AppendFormat("  clfreezmaxdate.dmaxfreezdt                                                                               ");

                lcQuery1.AppendFormat("   and nvl(tblcdslclunfreeze.dunfreezedate, '31-dec-2999')                                                     ");
                lcQuery1.AppendFormat("   and tblcdslclfreeze.nfirmnumber = clfreezmaxdate.nfirmnumber                                                ");
                lcQuery1.AppendFormat("  and tblcdslclfreeze.cclientboid = clfreezmaxdate.cclientboid                                                 ");
                lcQuery1.AppendFormat("  and tblcdslclfreeze.dfreezeinitdate = clfreezmaxdate.dmaxfreezdt                                            ");
                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }
                
                // Ends the last common table expression; the main select that follows reads every
                // expression above through outer joins.
                lcQuery1.AppendLine(" )    ");
                // The client name is the initcapped title plus a space when the trimmed title is
                // not blank, followed by the initcapped name. With title mr and name ab cd, the
                // result is "Mr Ab Cd".
                lcQuery1.AppendLine("select TBLCDSLCLMAST.nfirmnumber, TBLCDSLCLMAST.cdpinternalreferenceno, TBLCDSLCLMAST.cclientboid,TBLCDSLCLDETAILS.csex, TBLCDSLCLMAST.cbranchcode,case when initcap(nvl(trim(tblcdslcldetails.ctitle),' '))<>' ' then initcap(nvl(trim(tblcdslcldetails.ctitle),' '))||' ' else '' end ||  initcap(nvl(TBLCDSLCLMAST.cclientname,null)) as cclientname,initcap(nvl(TBLCDSLFAMILY.cfamilyname,null)) as cfamilyname,TBLCDSLCLBACKOFFDETAILS.CPASSWORD, TBLCDSLCLDETAILS.cdpinternalreferenceno, TBLCDSLCLDETAILS.cpurchasewaiver, ");
                lcQuery1.AppendLine("TBLCDSLCLDETAILS.ncustomercategorycode, TBLCDSLCLDETAILS.ncustomerstatuscode, TBLCDSLCLDETAILS.nbosubstatus, ");

                // The POA columns are fixed blanks and a zero in the main table. The actual POA
                // rows come from the separate TBLCDSLBOPOA query.
                lcQuery1.AppendLine(" ' ' as cpoaid,0 as  nholder,' '  as  cmasterpoaid, ' ' as caccountname,' ' as CGPABPAFLAG, ");

                lcQuery1.AppendLine(" TBLCDSLCLDETAILS.daccountopeningdate,initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1,null)) as cclientaddress1, initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2,null)) as cclientaddress2, initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3,null)) as cclientaddress3, initcap(nvl(TBLCDSLCLDETAILS.cclientcity,null)) as cclientcity,initcap(nvl(TBLCDSLCLDETAILS.cclientstate,null)) as cclientstate, initcap(nvl(TBLCDSLCLDETAILS.cclientcountry,null)) as cclientcountry, nvl(TBLCDSLCLDETAILS.cclientpincode,null) as cclientpincode, nvl(TBLCDSLCLDETAILS.cclienttelephoneno,null) as cclienttelephoneno, ");

                // cclientcityPin joins city and pin, so city abc with pin 123 gives "Abc, Pin :
                // 123". For a blank city, trim and nvl yield null, which Oracle's decode matches
                // against the empty-string null, so only "Pin : 123" remains.
                lcQuery1.AppendLine("decode(trim(nvl(TBLCDSLCLDETAILS.cclientcity,'')),'','',initcap(nvl(TBLCDSLCLDETAILS.cclientcity,' '))||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin, ");
                lcQuery1.AppendLine("nvl(TBLCDSLCLDETAILS.cclientfaxno,null) as cclientfaxno, TBLCDSLCLDETAILS.citpannumber, TBLCDSLCLDETAILS.citcirclewarddistrict, nvl(TBLCDSLCLDETAILS.cemailaddress,' ') as cemailaddress,nvl(TBLCDSLCLBACKOFFDETAILS.cemailaddresscc,' ') as cemailaddresscc,nvl(TBLCDSLCLBACKOFFDETAILS.cemailaddressbcc,' ') as cemailaddressbcc, TBLCDSLCLDETAILS.ddateofbirth,  ");
                lcQuery1.AppendLine("TBLCDSLCLDETAILS.crbireferenceno,TBLCDSLCLDETAILS.ddateofincorporation, TBLCDSLCLDETAILS.csebirocregistrationno, TBLCDSLCLDETAILS.daccountclosingdate,TBLCDSLCLDETAILS.csebirocregistrationdate, TBLCDSLCLDETAILS.cecs, TBLCDSLCLDETAILS.ctaxdeductionstatus, ");

                lcQuery1.AppendLine("TBLCDSLCLDETAILS.crbiapprovaldate, initcap(nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,null)) as cshfirstname, initcap(nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,null)) as cshmiddlename,initcap(nvl( TBLCDSLCUSTSTHOLDER.cshlastname,null)) as cshlastname, initcap(nvl(TBLCDSLCUSTSTHOLDER.cshtitle,null)) as cshtitle, initcap(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,null)) as cshsuffix, initcap(nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,null)) as cthfirstname, initcap(nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,null)) as cthmiddlename,initcap(nvl(TBLCDSLCUSTSTHOLDER.cthlastname,null)) as cthlastname, initcap(nvl(TBLCDSLCUSTSTHOLDER.cthtitle,null)) as cthtitle, initcap(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,null)) as cthsuffix , initcap(TBLCDSLCUSTFOREIGN.cforeignaddress1) as cforeignaddress1, ");

                lcQuery1.AppendLine("initcap(TBLCDSLCUSTFOREIGN.cforeignaddress2) as cforeignaddress2, initcap(TBLCDSLCUSTFOREIGN.cforeignaddress3) as cforeignaddress3, initcap(TBLCDSLCUSTFOREIGN.cforeigncity) as cforeigncity,initcap(TBLCDSLCUSTFOREIGN.cforeignstate) as cforeignstate, initcap(TBLCDSLCUSTFOREIGN.cforeigncountry) as cforeigncountry, TBLCDSLCUSTFOREIGN.cforeignzip, TBLCDSLCUSTFOREIGN.cforeignphone, TBLCDSLCUSTFOREIGN.cforeignfax, initcap(TBLCDSLCUSTSTATUS.ccustomerstatus) as ccustomerstatus, ");
                lcQuery1.AppendLine("initcap(TBLCDSLCUSTSUBSTATUS.ccustomerstatus) as csubstatus, initcap(TBLCDSLCUSTCATEGORY.ccustomercategory) as ccustomercategory, initcap(TBLCDSLDPSTATUS.cdpstatusdescription) as cdpstatusdescription, ");
                lcQuery1.AppendLine("initcap(nvl(TBLCDSLBANKACCOUNTTYPE.cbankaccounttypedesc,null)) as cbankaccounttypedesc, initcap(nvl(TBLCDSLBANKdet.cdpbankaddress1,null)) as cdpbankaddress1, initcap(nvl(TBLCDSLBANKdet.cdpbankaddress2,null)) as cdpbankaddress2 , initcap(nvl(TBLCDSLBANKdet.cdpbankaddress3,null)) as cdpbankaddress3, initcap(nvl(TBLCDSLBANKdet.cdpbankcity,null)) as cdpbankcity, initcap(nvl(TBLCDSLBANKdet.cdpbankstate,null)) as cdpbankstate, initcap(nvl(cdpbankcountry,null)) as cdpbankcountry, TBLCDSLBANKdet.cdpbankzip, ");
                lcQuery1.AppendLine("initcap(nvl(TBLCDSLBANK.cdpbankname,null)) as cdpbankname,TBLCDSLCLDETAILS.cdividendbankbranch, TBLCDSLCLDETAILS.cdividendbankcode, TBLCDSLCLDETAILS.cdividendbankacno, initcap(tblcdslbrmast.cbranchname) as cbranchname,initcap(nvl(TBLCDSLCLDETAILS.cpclientaddress1,null)) as cpclientaddress1, initcap(nvl(TBLCDSLCLDETAILS.cpclientaddress2,null)) as cpclientaddress2, initcap(nvl(TBLCDSLCLDETAILS.cpclientaddress3,null)) as cpclientaddress3, initcap(nvl(TBLCDSLCLDETAILS.cpclientcity,null)) as cpclientcity,initcap(nvl(TBLCDSLCLDETAILS.cpclientstate,null)) as cpclientstate, initcap(nvl(TBLCDSLCLDETAILS.cpclientcountry,null)) as cpclientcountry, nvl(TBLCDSLCLDETAILS.cpclientpincode,null) as cpclientpincode, ' ' as cptelindicator, ");
                lcQuery1.AppendLine(" '' as cpclienttelephoneno, nvl(TBLCDSLCLDETAILS.cpclientfaxno,null) as cpclientfaxno, '' as cpemailaddress,nvl(TBLCDSLCUSTSTHOLDER.cshitpannumber,' ') as cshitpannumber, nvl(TBLCDSLCUSTSTHOLDER.cthitpannumber,' ') as cthitpannumber,nvl(TBLCDSLCUSTSTHOLDER.cshuid,' ') as cshuid, nvl(TBLCDSLCUSTSTHOLDER.cthuid,' ') as cthuid, ");
                lcQuery1.AppendLine("TBLCDSLCLFLAGDETAILS.NARTYPE,TBLCDSLCLFLAGDETAILS.CUID,TBLCDSLCLFLAGDETAILS.CDOWNLOADEMAILIDTORTA,TBLCDSLCLFLAGDETAILS.CPLPROCESSINGSTANDINST,TBLCDSLCLFLAGDETAILS.CRGESS,TBLCDSLCLFLAGDETAILS.CBSDAACCOUNT,TBLCDSLCLFLAGDETAILS.CREASONCODE,TBLCDSLCLFLAGDETAILS.DBSDAESTDDATE,TBLCDSLCLFLAGDETAILS.CTRUST,TBLCDSLCLFLAGDETAILS.NDISFLAG,TBLCDSLCLFLAGDETAILS.CCATEGORY , ");
                lcQuery1.AppendLine("TBLCDSLCLBACKOFFDETAILS.ceasifacility,TBLCDSLCLBACKOFFDETAILS.ceasiestfacility, TBLCDSLCUSTNATIONLOOKUP.cnationdescription as cnationdescription,trim(TBLCDSLSTMTFREQUENCY.cstatementdescription) as cstdesc,TBLCDSLCUSTOCCUPATION.ccustomeroccupationtype as coccupation,TBLCDSLCLBACKOFFDETAILS.ninitiatedbydp,TBLCDSLCLMAST.cclientstatus , TBLCDSLCLBACKOFFDETAILS.cmobilenumber1,   ");

                lcQuery1.AppendLine("decode(tblsms.cclientboid,null,'No','Yes') as csms,initcap(nvl (TBLCDSLARTYPE.cannualreport,null)) as cartype ,TBLCDSLCLMAST.cldclientcode,tblfeedet.cfeesmaincode, tblfeedet.cfeesdescription , ");

                // Every cheque book column is wrapped in nvl with 0, so a client with no book of
                // that kind shows zeros instead of nulls.
                lcQuery1.AppendLine("nvl(tblgeneralchq.nbooknumber,0) as NGenBOOKNUMBER, nvl(tblgeneralchq.nstartchequeno,0) as NGenSTARTCHEQUENO, nvl(tblgeneralchq.ntotalcheques,0) as NGenTOTALCHEQUES ,  nvl(tblonmrk.nbooknumber,0) as NOnBOOKNUMBER, nvl(tblonmrk.nstartchequeno,0) as NOnSTARTCHEQUENO, nvl(tblonmrk.ntotalcheques,0) as NOnTOTALCHEQUES  ,nvl(tblearlymrk.nbooknumber,0) as NEarBOOKNUMBER, nvl(tblearlymrk.nstartchequeno,0) as NEarSTARTCHEQUENO, nvl(tblearlymrk.ntotalcheques,0) as NEarTOTALCHEQUES,nvl(tbloffmrk.nbooknumber,0) as NOffBOOKNUMBER, nvl(tbloffmrk.nstartchequeno,0) as NOffSTARTCHEQUENO, nvl(tbloffmrk.ntotalcheques,0) as NOffTOTALCHEQUES,  nvl(tblinterdepo.nbooknumber,0) as NIndBOOKNUMBER, nvl(tblinterdepo.nstartchequeno,0) as NIndSTARTCHEQUENO, nvl(tblinterdepo.ntotalcheques,0) as NIndTOTALCHEQUES,TBLCDSLCLBACKOFFDETAILS.CDIGITALSTATUS,TBLCDSLCLFLAGDETAILS.ccasflag,TBLCDSLAILOOKUP.caidescription,  ");

                lcQuery1.AppendLine(" nm1.cnomineenm as nm1cnomineenm,nm1.cresidualcode as nm1cresidualcode,nm1.nsharepercent as nm1nsharepercent, ");
                lcQuery1.AppendLine(" nm2.cnomineenm as nm2cnomineenm,nm2.cresidualcode as nm2cresidualcode,nm2.nsharepercent as nm2nsharepercent,   ");
                lcQuery1.AppendLine(" nm3.cnomineenm as nm3cnomineenm,nm3.cresidualcode as nm3cresidualcode,nm3.nsharepercent as nm3nsharepercent,   ");
                lcQuery1.AppendLine(" nmgr1.cnmgrname as nmgr1cnmgrname,nmgr2.cnmgrname as nmgr2cnmgrname,nmgr3.cnmgrname as nmgr3cnmgrname,          ");
                // ccdslfreez is Yes only when clientfreeze returned status Y for the client; a
                // client absent from clientfreeze counts as No.
                lcQuery1.AppendLine(" case when  nvl(clientfreeze.cfreezestatus,'N')='Y' then 'Yes' else 'No' end as ccdslfreez, tblcdslcldetails.cpurchasewaiver,tblcdslacopmode.coperationdesc  ");

                // The joins use Oracle's (+) marker on the optional side. Tables joined without it
                // are required: client details, back-office details, branch master, family and
                // company. A client lacking any of those rows drops out of the letter.
                lcQuery1.AppendLine("from TBLCDSLCLMAST, TBLCDSLCLDETAILS, TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS, TBLCDSLCUSTSUBSTATUS, TBLCDSLCUSTCATEGORY,TBLCDSLFAMILY, TBLCDSLDPSTATUS,TBLCDSLCUSTFOREIGN, TBLCDSLBANKACCOUNTTYPE, TBLCDSLBANKdet, TBLCDSLBANK, tblcdslbrmast, TBLCDSLCOMPANY, TBLCDSLCLFLAGDETAILS,TBLCDSLCLBACKOFFDETAILS, ");
                lcQuery1.AppendLine(" TBLCDSLCUSTNATIONLOOKUP,TBLCDSLSTMTFREQUENCY,TBLCDSLCUSTOCCUPATION,TBLCDSLARTYPE,tblsms,tblgeneralchq ,tblonmrk  ,tblearlymrk,tbloffmrk,tblinterdepo,tblfeedet,TBLCDSLAILOOKUP ,nm1,nm2,nm3,nmgr1,nmgr2,nmgr3,clientfreeze,tblcdslacopmode  ");
                // The company table is joined on firm number alone, so each company row of the
                // firm multiplies the client rows.
                lcQuery1.AppendLine(" where TBLCDSLCLMAST.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLFLAGDETAILS.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLFLAGDETAILS.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.naicode = TBLCDSLAILOOKUP.naicode(+) ");
                lcQuery1.AppendLine("  and tblcdslclflagdetails.noperationmode=tblcdslacopmode.noperationmode(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLAILOOKUP.ncustomerproductno(+) ");
                // Client master and details must agree on the internal reference number as well as
                // on firm and client id.
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCLDETAILS.cdpinternalreferenceno ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSUBSTATUS.ncustomerstatuscode(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.nbosubstatus = TBLCDSLCUSTSUBSTATUS.ncustomersubstatuscode(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.ncustomerproductno = TBLCDSLCUSTSUBSTATUS.ncustomerproductno(+) ");
                // The nationality code is right-padded to three characters to match the lookup
                // key, so IN becomes "IN ".
                lcQuery1.AppendLine(" and rpad(TBLCDSLCLDETAILS.cnationality,3,' ')=TBLCDSLCUSTNATIONLOOKUP.cnationalitycode (+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.nstatementfrequency = TBLCDSLSTMTFREQUENCY.nstatementfrequency(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.ncustomeroccupation=TBLCDSLCUSTOCCUPATION.ncustomeroccupation(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCUSTSTHOLDER.cdpinternalreferenceno(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.ncustomercategorycode = TBLCDSLCUSTCATEGORY.ncustomercategorycode(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLFLAGDETAILS.nartype = TBLCDSLARTYPE.nartype(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTFOREIGN.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTFOREIGN.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cdpinternalreferenceno = TBLCDSLCUSTFOREIGN.cdpinternalreferenceno(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLDETAILS.ndividendbankactype = TBLCDSLBANKACCOUNTTYPE.nbankaccounttype(+) ");
                // Bank address and bank name are both matched on the trimmed MICR code and the
                // trimmed branch, with both sides trimmed.
                lcQuery1.AppendLine(" and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankcode)) = rtrim(ltrim(TBLCDSLBANKdet.cdpbankmicrcode(+))) ");
                lcQuery1.AppendLine(" and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankbranch)) = rtrim(ltrim(TBLCDSLBANKdet.cdpbranch(+))) ");
                lcQuery1.AppendLine(" and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankcode)) = rtrim(ltrim(TBLCDSLBANK.cdpbankmicrcode(+))) ");
                lcQuery1.AppendLine(" and rtrim(ltrim(TBLCDSLCLDETAILS.cdividendbankbranch)) = rtrim(ltrim(TBLCDSLBANK.cdpbranch(+))) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cbranchcode = tblcdslbrmast.cbranchcode ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslbrmast.nfirmnumber ");
                // The family row must belong to the same firm and also to the same branch as the
                // client.
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");

                // lcquery2 holds the modified-client condition, built once and reused by the main,
                // signatory and POA queries. It requires a tblcdslclupdated row for the client
                // with an update date in the period, plus a tblcdslclmodifyreport row with the
                // same batch number. It stays empty when isModifydate is false.
                string lcquery2 = string.Empty;
                if (isModifydate)
                {
                    // The update date is truncated to the day, so any time on the last day of the
                    // period still counts.
                    lcquery2 = string.Format(" and exists (select 'x' from tblcdslclupdated where trunc(tblcdslclupdated.dupdatedon)>= to_date('{0}','dd/mm/yyyy') and trunc(tblcdslclupdated.dupdatedon)<= to_date('{1}','dd/mm/yyyy')   ",lcFROMDATE.ToString("dd/MM/yyyy"), lcTODATE.ToString("dd/MM/yyyy"));
                    lcquery2 =lcquery2 + string.Format(" and tblcdslclmast.cclientboid=tblcdslclupdated.cclientboid and tblcdslclmast.nfirmnumber=tblcdslclupdated.nfirmnumber and tblcdslclupdated.nfirmnumber ={0}   ", lnFirmNumber);
                    lcquery2 = lcquery2 + string.Format(" and exists (select 'x' from tblcdslclmodifyreport where tblcdslclmodifyreport.nfirmnumber=tblcdslclupdated.nfirmnumber  and tblcdslclmodifyreport.cclientboid=tblcdslclupdated.cclientboid  and tblcdslclmodifyreport.nbatchno=tblcdslclupdated.nbatchno) )");
                }

                // The period is applied to different dates by status. C uses the closing date and
                // X is handled below. Any other status uses the modification condition when
                // isModifydate is set, and the opening date otherwise, so isModifydate has no
                // effect for C and X.
                if (vDPSTATUS != "C" && vDPSTATUS != "X")
                {
                    if (isModifydate)
                    {                        
                        lcQuery1.AppendFormat("{0}", lcquery2);
                    }
                    else
                    {
                        lcQuery1.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                        lcQuery1.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", lcTODATE.ToString("dd/MM/yyyy"));
                    }
                }
                else if (vDPSTATUS == "C")
                {
                    lcQuery1.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery1.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate <= to_date('{0}', 'dd/mm/yyyy') ", lcTODATE.ToString("dd/MM/yyyy"));
                }
                else
                {
                    // For status X a client qualifies in one of two ways. Either it opened in the
                    // period and has no tblcdslclboclosure row at all, or it has a closure request
                    // dated in the period, whatever its opening date.
                    lcQuery1.AppendFormat(" and (( TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery1.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", lcTODATE.ToString("dd/MM/yyyy"));
                    lcQuery1.AppendFormat(" and not exists (select 'x' from tblcdslclboclosure where tblcdslclboclosure.nfirmnumber= {0} ", lnFirmNumber);
                    lcQuery1.AppendFormat(" and tblcdslclmast.cclientboid=tblcdslclboclosure.cclientboid and tblcdslclmast.nfirmnumber=tblcdslclboclosure.nfirmnumber ) ) ");

                    lcQuery1.AppendFormat(" or  ( exists (select 'x' from tblcdslclboclosure where tblcdslclboclosure.nfirmnumber= {0} ", lnFirmNumber);
                    lcQuery1.AppendFormat(" and tblcdslclmast.cclientboid=tblcdslclboclosure.cclientboid and tblcdslclmast.nfirmnumber=tblcdslclboclosure.nfirmnumber  ");
                    lcQuery1.AppendFormat(" and tblcdslclboclosure.DREQUESTEDCLOSUREDATE >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery1.AppendFormat(" and tblcdslclboclosure.DREQUESTEDCLOSUREDATE <= to_date('{0}', 'dd/mm/yyyy')  )) ) ", lcTODATE.ToString("dd/MM/yyyy"));
                }

                // Whichever branch was taken above, only clients whose status equals vDPSTATUS are
                // returned, so the X branch only ever sees clients with status X.
                lcQuery1.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = '{0}' ", EscapeSqlText(vDPSTATUS));
                lcQuery1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);

                // Every common table expression is outer-joined on firm and client, so a client
                // missing from any of them still appears, with null or defaulted columns.
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblsms.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid =tblsms.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblgeneralchq.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid =tblgeneralchq.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblonmrk.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid =tblonmrk.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblearlymrk.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid =tblearlymrk.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tbloffmrk.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid =tbloffmrk.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblinterdepo.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid =tblinterdepo.cclientboid(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=tblfeedet.nfirmnumber(+) ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid =tblfeedet.cclientboid(+) ");

                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid=nm1.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nm1.nfirmnumber(+)   ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid=nm2.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nm2.nfirmnumber(+)    ");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid=nm3.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nm3.nfirmnumber(+)    ");

                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid=nmgr1.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nmgr1.nfirmnumber(+)");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid=nmgr2.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nmgr2.nfirmnumber(+)");
                lcQuery1.AppendLine(" and TBLCDSLCLMAST.cclientboid=nmgr3.cclientboid(+) and TBLCDSLCLMAST.nfirmnumber=nmgr3.nfirmnumber(+)");
                lcQuery1.AppendLine(" and tblcdslclmast.cclientboid=clientfreeze.cclientboid(+) and tblcdslclmast.nfirmnumber=clientfreeze.nfirmnumber(+)");

                // A branch login, passed as exactly Y, limits clients to two sets of branches:
                // those the operator holds in tblCdslInetuser for the financial year, and the
                // sub-branches in TBLCDSLIESUBBRANCH with Callowdplogin Y. The union removes
                // duplicates.
                if (vBranchLogin == "Y")
                {
                    lcQuery1.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlText(vFINANCIALYEAR), lnFirmNumber, EscapeSqlText(vLoginName));
                    lcQuery1.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", lnFirmNumber, EscapeSqlText(vLoginName));
                }

                // The shared filters apply to the main query as well. Inside the expressions they
                // only shrink what each one returns, while here they restrict the client rows
                // themselves.
                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1.AppendLine(lcCondition);
                }
                // Rows are sorted by client id, so the letters come out in id order.
                lcQuery1.AppendLine(" order by TBLCDSLCLMAST.cclientboid ");

                // The signatory query returns every TBLCDSLBOASNAMES column for rows with a
                // non-blank casname. It covers clients whose details pass the date condition
                // inside the exists subquery, which is closed by the single parenthesis after the
                // date branch.
                lcQuery1Sign.AppendFormat(" select TBLCDSLBOASNAMES.* from TBLCDSLBOASNAMES,TBLCDSLCLMAST where TBLCDSLBOASNAMES.nfirmnumber = {0}  ", lnFirmNumber);
                lcQuery1Sign.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOASNAMES.nfirmnumber and  TBLCDSLCLMAST.cclientboid=TBLCDSLBOASNAMES.cclientboid and nvl(trim(TBLCDSLBOASNAMES.casname),' ')<>' '  ");
                lcQuery1Sign.AppendFormat(" and exists (select 'x' from TBLCDSLCLDETAILS where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber and  TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid   ");
                
                // Here the status only selects the date column. C uses the closing date, X always
                // takes the opening date, and other statuses follow isModifydate. Unlike the main
                // and POA queries, there is no cclientstatus filter and no branch-login limit.
                if (vDPSTATUS != "C")
                {
                    if (isModifydate && vDPSTATUS!="C" && vDPSTATUS !="X")
                    {                        
                        lcQuery1Sign.AppendFormat("{0}", lcquery2);
                    }
                    else
                    {
                        lcQuery1Sign.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                        lcQuery1Sign.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", lcTODATE.ToString("dd/MM/yyyy"));
                    }
                }
                else
                {
                    lcQuery1Sign.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery1Sign.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate <= to_date('{0}', 'dd/mm/yyyy') ", lcTODATE.ToString("dd/MM/yyyy"));
                }
                lcQuery1Sign.AppendFormat(" ) ");
                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1Sign.AppendLine(lcCondition);
                }

                // The firm's authorised signatory and its cprintsignature setting for nreportcode
                // 1. It takes no client filter, so it returns the same rows for every selection of
                // clients.
                lcQuery.AppendFormat(" select  TBLCDSLSIGNATORY.nfirmnumber,TBLCDSLREPORT.cprintsignature,TBLCDSLSIGNATORY.cauthorisedsignatory ");
                lcQuery.AppendFormat(" from TBLCDSLSIGNATORY,TBLCDSLREPORT ");
                lcQuery.AppendFormat(" where TBLCDSLSIGNATORY.nfirmnumber = {0} and TBLCDSLSIGNATORY.nfirmnumber=TBLCDSLREPORT.nfirmnumber ", lnFirmNumber);
                lcQuery.AppendFormat(" and TBLCDSLREPORT.nreportcode=1 ");

                // The POA query lists holder rows with cpoastatus N, together with the
                // assignment's account name, for clients of the firm that pass the same filters.
                lcQuery1POA.AppendLine("select TBLCDSLBOPOAHOLDER.nfirmnumber,TBLCDSLBOPOAHOLDER.cclientboid,TBLCDSLBOPOAHOLDER.cpoaid,TBLCDSLBOPOAHOLDER.nholder,TBLCDSLBOPOAHOLDER.cmasterpoaid,initcap(nvl(TBLCDSLPOAASSIGNMENT.caccountname,null)) as caccountname,CGPABPAFLAG ");
                lcQuery1POA.AppendLine(" from TBLCDSLBOPOAHOLDER,TBLCDSLCLMAST,tblcdslcldetails,TBLCDSLPOAASSIGNMENT where ");
                lcQuery1POA.AppendLine(" TBLCDSLCLMAST.cclientboid = TBLCDSLBOPOAHOLDER.cclientboid(+) ");
                lcQuery1POA.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBOPOAHOLDER.nfirmnumber(+) ");
                lcQuery1POA.AppendLine(" and TBLCDSLCLMAST.cclientboid = tblcdslcldetails.cclientboid ");
                lcQuery1POA.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = tblcdslcldetails.nfirmnumber ");
                lcQuery1POA.AppendLine(" and TBLCDSLBOPOAHOLDER.nfirmnumber = TBLCDSLPOAASSIGNMENT.nfirmnumber(+) ");
                lcQuery1POA.AppendLine(" and TBLCDSLBOPOAHOLDER.cmasterpoaid = TBLCDSLPOAASSIGNMENT.cmasterpoaid(+) ");
                lcQuery1POA.AppendLine(" and TBLCDSLBOPOAHOLDER.cpoastatus(+) = 'N' ");
                // When vIsIIHoldPoa is exactly N, holder 1 is kept in outer-join form, so clients
                // without such a row still appear with empty POA columns. Any other value uses a
                // plain IN (1,2,3) without (+), which returns only clients that have a holder 1, 2
                // or 3 row.
                if (vIsIIHoldPoa == "N")
                {
                    lcQuery1POA.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder(+) = 1 ");
                }
                else
                {
                    lcQuery1POA.AppendLine(" and TBLCDSLBOPOAHOLDER.nholder in (1,2,3) ");
                }

                // The date choice matches the main query, including the X branch and the
                // modification condition. It is followed by the same status and firm filters.
                if (vDPSTATUS != "C" && vDPSTATUS!="X")
                {
                    if (isModifydate)
                    {
                        lcQuery1POA.AppendFormat("{0}", lcquery2);
                    }
                    else
                    {
                        lcQuery1POA.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                        lcQuery1POA.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", lcTODATE.ToString("dd/MM/yyyy"));
                    }
                }                
                else if (vDPSTATUS == "C")
                {
                    lcQuery1POA.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery1POA.AppendFormat(" and TBLCDSLCLDETAILS.daccountclosingdate <= to_date('{0}', 'dd/mm/yyyy') ", lcTODATE.ToString("dd/MM/yyyy"));
                }
                else
                {

                    lcQuery1POA.AppendFormat(" and (( TBLCDSLCLDETAILS.daccountopeningdate >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery1POA.AppendFormat(" and TBLCDSLCLDETAILS.daccountopeningdate <= to_date('{0}', 'dd/mm/yyyy') ", lcTODATE.ToString("dd/MM/yyyy"));
                    lcQuery1POA.AppendFormat(" and not exists (select 'x' from tblcdslclboclosure where tblcdslclboclosure.nfirmnumber= {0} ", lnFirmNumber);
                    lcQuery1POA.AppendFormat(" and tblcdslclmast.cclientboid=tblcdslclboclosure.cclientboid and tblcdslclmast.nfirmnumber=tblcdslclboclosure.nfirmnumber ) ) ");

                    lcQuery1POA.AppendFormat(" or  ( exists (select 'x' from tblcdslclboclosure where tblcdslclboclosure.nfirmnumber= {0} ", lnFirmNumber);
                    lcQuery1POA.AppendFormat(" and tblcdslclmast.cclientboid=tblcdslclboclosure.cclientboid and tblcdslclmast.nfirmnumber=tblcdslclboclosure.nfirmnumber  ");
                    lcQuery1POA.AppendFormat(" and tblcdslclboclosure.DREQUESTEDCLOSUREDATE >= to_date('{0}', 'dd/mm/yyyy') ", lcFROMDATE.ToString("dd/MM/yyyy"));
                    lcQuery1POA.AppendFormat(" and tblcdslclboclosure.DREQUESTEDCLOSUREDATE <= to_date('{0}', 'dd/mm/yyyy')  )) ) ", lcTODATE.ToString("dd/MM/yyyy"));

                }
                lcQuery1POA.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = '{0}' ", EscapeSqlText(vDPSTATUS));
                lcQuery1POA.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber = {0} ", lnFirmNumber);

                if (!(string.IsNullOrWhiteSpace(lcCondition)))
                {
                    lcQuery1POA.AppendLine(lcCondition);
                }

                // Each lcQueryList item pairs a query text with the table name the letter reads it
                // under: TblMain, TblAuthSign, TBLCDSLCOMPANYAuthSign and TBLCDSLBOPOA. All four
                // go to ExecuteQueryUsingThread in one list.
                List<lcQueryList> lcQueryTables = new List<lcQueryList>();
                lcQueryList item;
                item = new lcQueryList();

                lcQueryList item1;
                item1 = new lcQueryList();


                lcQueryList item2;
                item2 = new lcQueryList();
                lcQueryList item3;
                item3 = new lcQueryList();

                item.lcQuery = lcQuery1.ToString();
                item.lcTableName = "TblMain";

                item1.lcQuery = lcQuery1Sign.ToString();
                item1.lcTableName = "TblAuthSign";

                item2.lcQuery = lcQuery.ToString();
                item2.lcTableName = "TBLCDSLCOMPANYAuthSign";

                item3.lcQuery = lcQuery1POA.ToString();
                item3.lcTableName = "TBLCDSLBOPOA";



                lcQueryTables.Add(item);
                lcQueryTables.Add(item1);
                lcQueryTables.Add(item2);
                lcQueryTables.Add(item3);
                ExecuteQueryUsingThread(lcQueryTables);
                // After a run, the message begins with OKQuery followed by the main, signatory and
                // POA query texts. With lbReturnError set, the main and signatory texts are added
                // a second time.
                lcErrorMessage = "OKQuery : " + lcQuery1.ToString() + Environment.NewLine + lcQuery1Sign.ToString() + " " + lcQuery1POA.ToString();
                if (lbReturnError)
                {
                    lcErrorMessage = lcErrorMessage + Environment.NewLine + "Query : " + lcQuery1.ToString() + Environment.NewLine + lcQuery1Sign.ToString();
                }

                // Returns the class member loDataSet; this method never assigns it itself.
                return loDataSet;
            }
            catch (Exception ex)
            {
                // Errors are not rethrown here. The message gets the stack trace plus the main
                // query text built so far, and null is returned, so callers must test for null.
                lcErrorMessage = ex.StackTrace.ToString() + " " + lcQuery1.ToString();
                return null;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal: AB'C becomes
        /// AB''C. Null comes back as null, which string.Format renders as nothing, giving an empty
        /// literal. No other character is changed.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts a comma-separated list, optionally wrapped in parentheses, whose items may
        /// already be quoted. Each item is trimmed, unwrapped if quoted and has its doubled quotes
        /// undone, then it is escaped and requoted. For example, ('A1', 'B''2',C3) becomes
        /// ('A1','B''2','C3'). Empty items stay as an empty literal, and values must not be null
        /// since Trim is called on it first.
        /// </summary>
        private static string BuildSqlTextList(string values)
        {
            string lcList = values.Trim();
            // Only a matching pair of outer parentheses is removed; a list carrying just one of
            // them keeps it as part of its first or last item.
            if (lcList.StartsWith("(") && lcList.EndsWith(")"))
            {
                lcList = lcList.Substring(1, lcList.Length - 2);
            }
            List<string> lcItems = new List<string>();
            foreach (string lcPart in lcList.Split(','))
            {
                string lcItem = lcPart.Trim();
                // The length check stops a lone quote from counting as both the opening and the
                // closing quote. Such an item is escaped to two quotes instead and wrapped as a
                // literal.
                if (lcItem.Length >= 2 && lcItem.StartsWith("'") && lcItem.EndsWith("'"))
                {
                    lcItem = lcItem.Substring(1, lcItem.Length - 2).Replace("''", "'");
                }
                lcItems.Add("'" + EscapeSqlText(lcItem) + "'");
            }
            return "(" + string.Join(",", lcItems) + ")";
        }
    }

}
