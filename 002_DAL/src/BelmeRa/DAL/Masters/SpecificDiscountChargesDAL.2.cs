/*
 * Reads and imports specific fee charges. A reader builds inline SQL for either client-specific or
 * exchange charges, with firm and fee code written in as integer literals. The fee main code is
 * bound as a named parameter. A save call hands an import file to a stored procedure. A second
 * reader returns the CM, NSDL DP or CDSL DP pick list that matches a fee code. A third reader
 * returns every specific charge for a firm with fee descriptions and account names. Every reader
 * streams rows into a caller-supplied BorrowReader.
 */
using System;
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Masters
{
    public sealed class SpecificDiscountChargesDAL : DALBase
    {
        public SpecificDiscountChargesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public void GetSpecificDiscountDetails(Int32 vFirmNumber,string vFeesMainCode,string lcOption,Int32 lnFeesCode,BorrowReader vBorrowReader )
        {
            DbCommand Command = null;
            string sqlQuery = string.Empty;
            // A null fee main code becomes an empty string, so the bound parameter always carries
            // a string value.
            string feesMainCode = vFeesMainCode ?? string.Empty;
            try
            {
                // The option text must match exactly, including case. The CTE maps an id to a name
                // from the CM table, using the minimum name per ccmid so that each id yields one
                // name. It adds NSDL DP rows only where the trimmed DP id is not already a CM id.
                if (lcOption == "Client Spec Charges")
                {
                   // This query has four union-all branches. The first covers CMID and OTHERS
                   // codes: trimmed length of at most 8, no "120" prefix, and not a client BOID.
                   // The second covers EPID codes, which have the same checks but a trimmed length
                   // of exactly 16. The third covers DPID codes of the form "120" followed by a
                   // type-2 DP id, so DP 12345 gives "12012345". The fourth covers BOID codes that
                   // match a client in the same firm. A 10-character code that is neither a client
                   // BOID nor starts with "120" falls into no branch. The final order by 2,11,8
                   // sorts on cboid, nfeescode and dfromdate.
                   sqlQuery = @" with tblcmname as
                                ( select TBLCDSLCMID.ccmid as ccmid, min(TBLCDSLCMID.ccmname) over(partition by ccmid) as ccmname  
                                    from TBLCDSLCMID 
                                union 
                                select TBLCDSLNSDLDP.cdpid as ccmid, TBLCDSLNSDLDP.cdpname as ccmname 
                                from TBLCDSLNSDLDP 
                                where not exists (select 'x' from TBLCDSLCMID where trim(TBLCDSLNSDLDP.cdpid) = trim(TBLCDSLCMID.ccmid)))
 
                                select decode(trim(TBLCDSLSPACFEES.caccountcode),'OTHERS','OTHERS','CMID') as coption, TBLCDSLSPACFEES.caccountcode as cboid,
                                decode(trim(TBLCDSLSPACFEES.caccountcode),'OTHERS',TBLCDSLCOMPANY.ccompanyname,tblcmname.ccmname) as cboname,  
                                TBLCDSLSPACFEES.nfeesamount as nfixed, TBLCDSLSPACFEES.nminimum, 
                                TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercent, TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,
                                TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode, TBLCDSLSPACFEES.cfeesmaincode        
                                from TBLCDSLSPACFEES, TBLCDSLCOMPANY,tblcmname
                                where TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber 
                                and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber.ToString() + 
                                @" and not exists (select 'x' from TBLCDSLCLMAST where nfirmnumber=TBLCDSLSPACFEES.nfirmnumber and cclientboid=TBLCDSLSPACFEES.caccountcode)  
                                and (length(trim(TBLCDSLSPACFEES.caccountcode)) <= 8 and 
                                substr(TBLCDSLSPACFEES.caccountcode,1,3)<>'120') 
                                and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode.ToString() + 
                                " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode1 and substr(TBLCDSLSPACFEES.caccountcode,1,8) = tblcmname.ccmid(+) " + 
                                @" union all
                                select 'EPID' as coption, TBLCDSLSPACFEES.caccountcode as cboid,
                                TBLCDSLCOMPANY.ccompanyname as cboname,  
                                TBLCDSLSPACFEES.nfeesamount as nfixed, TBLCDSLSPACFEES.nminimum, 
                                TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercent, TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,
                                TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode, TBLCDSLSPACFEES.cfeesmaincode        
                                from TBLCDSLSPACFEES, TBLCDSLCOMPANY
                                where TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCOMPANY.nfirmnumber 
                                and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber.ToString() + 
                                @" and not exists (select 'x' from TBLCDSLCLMAST where nfirmnumber=TBLCDSLSPACFEES.nfirmnumber and cclientboid=TBLCDSLSPACFEES.caccountcode)  
                                and (length(trim(TBLCDSLSPACFEES.caccountcode))=16 and 
                                substr(TBLCDSLSPACFEES.caccountcode,1,3)<>'120') 
                                and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode.ToString() + 
                                " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode2" +
                                @" union all    
 
                                select 'DPID' as coption,
                                TBLCDSLSPACFEES.caccountcode as cboid,
                                TBLCDSLDPMAST.cdpname as cboname,
                                TBLCDSLSPACFEES.nfeesamount as nfixed,
                                TBLCDSLSPACFEES.nminimum,
                                TBLCDSLSPACFEES.nmaximum,
                                TBLCDSLSPACFEES.npercentage as npercent,
                                TBLCDSLSPACFEES.dfromdate,
                                TBLCDSLSPACFEES.dtodate,
                                TBLCDSLSPACFEES.nfirmnumber,
                                TBLCDSLSPACFEES.nfeescode,
                                TBLCDSLSPACFEES.cfeesmaincode        
                                from TBLCDSLSPACFEES, TBLCDSLDPMAST
                                where trim(TBLCDSLSPACFEES.caccountcode) = '120'||trim(to_char(TBLCDSLDPMAST.ndpid))  
                                and cdptype='2' and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber.ToString() +
                                @" and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode.ToString() +
                                " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode3" +
                                @" union all    

                                select 'BOID' as coption, TBLCDSLSPACFEES.caccountcode as cboid,
                                TBLCDSLCLMAST.cclientname as cboname,  
                                TBLCDSLSPACFEES.nfeesamount as nfixed, TBLCDSLSPACFEES.nminimum, 
                                TBLCDSLSPACFEES.nmaximum, TBLCDSLSPACFEES.npercentage as npercent, TBLCDSLSPACFEES.dfromdate, TBLCDSLSPACFEES.dtodate,
                                TBLCDSLSPACFEES.nfirmnumber, TBLCDSLSPACFEES.nfeescode, TBLCDSLSPACFEES.cfeesmaincode        
                                from TBLCDSLSPACFEES, TBLCDSLCLMAST
                                where TBLCDSLSPACFEES.caccountcode = TBLCDSLCLMAST.cclientboid 
                                and TBLCDSLSPACFEES.nfirmnumber = TBLCDSLCLMAST.nfirmnumber  
                                and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber.ToString() + 
                                @" and TBLCDSLSPACFEES.nfeescode = " + lnFeesCode.ToString() + 
                                " and TBLCDSLSPACFEES.CFEESMAINCODE = :cfeesmaincode4" +
                                " order by 2,11,8 ";

                }
                else if (lcOption == "EXCH")
                {

                    // This branch filters and sorts by columns the query references, and its where
                    // clause joins the exchange charges to the exchange table.
                    sqlQuery = "select distinct ' ' as cOption , TBLCDSLEXCH.CEXCHSHORTCODE as cexchid, to_char(TBLCDSLEXCH.cexchangeid) as cboname" +
                               ",  TBLCDSLSPACFEESexch.nfixedamount as nFixed, TBLCDSLSPACFEESexch.NMINIMUM, TBLCDSLSPACFEESexch.NMAXIMUM, TBLCDSLSPACFEESexch.NPERCENTAGE as nPercent, TBLCDSLSPACFEESexch.DFROMDATE, TBLCDSLSPACFEESexch.DTODATE," +
                               " TBLCDSLSPACFEESexch.nfirmnumber, TBLCDSLSPACFEESexch.nfeescode, TBLCDSLSPACFEESexch.cfeesmaincode " +
                               " from TBLCDSLSPACFEESexch, TBLCDSLEXCH" +
                               " where TBLCDSLSPACFEESexch.nexchangecode = TBLCDSLEXCH.cexchangeid " +
                               "  and TBLCDSLSPACFEESexch.nfeescode = " + lnFeesCode.ToString() + " and TBLCDSLSPACFEESexch.CFEESMAINCODE = :cfeesmaincode1 " +
                               " and TBLCDSLSPACFEESexch.nfirmnumber =" + vFirmNumber.ToString() + " order by  TBLCDSLEXCH.CEXCHSHORTCODE "; 

                }

                // Firm number and fee code are integers and are already inside the text. The only
                // values bound afterwards are the fee main code placeholders the chosen query
                // contains.
                Command = currentDatabase.GetSqlStringCommand(sqlQuery);
                if (lcOption == "Client Spec Charges")
                {
                    // The client query uses four distinct placeholder names, cfeesmaincode1 to
                    // cfeesmaincode4, one per union branch. The loop binds all four to the same
                    // value.
                    for (int i = 1; i <= 4; i++)
                    {
                        currentDatabase.AddInParameter(Command, "cfeesmaincode" + i.ToString(), DbType.String, feesMainCode);
                    }
                }
                else if (lcOption == "EXCH")
                {
                    // The exchange query has only the single placeholder cfeesmaincode1.
                    currentDatabase.AddInParameter(Command, "cfeesmaincode1", DbType.String, feesMainCode);
                }
                DALDatabase.ExecuteReader(currentDatabase, Command, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
        }

        /// <summary>
        /// Only the firm, the action code and the import file name reach the procedure. The
        /// directory parameter is always sent as an empty string.
        /// </summary>
        public string SaveSpecificDiscountCMChargeDetails
            (SpecificCMChargesSC vSpecificCMChargesSC, string vICIMPORTFILENAME,string vUact,Int32 vNFirmNumber)
        {
            string OutMessage = string.Empty;
            DbCommand Command = null;
            try
            {
                Command = currentDatabase.GetStoredProcCommand(@"dpcdsl.sp_clspecificfees");
                DALDatabase.SetResult(currentDatabase, Command);
                currentDatabase.AddInParameter(Command, "infirmnumber", DbType.Int32,vNFirmNumber);
                currentDatabase.AddInParameter(Command, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(Command, "icfiledirectory", DbType.String, string.Empty);
                currentDatabase.AddInParameter(Command, "icimportfilename", DbType.String, vICIMPORTFILENAME);
                currentDatabase.ExecuteNonQuery(Command);
                // The returned message is the procedure's result output. If an exception is caught
                // and SendException returns, it stays empty.
                OutMessage = DALDatabase.GetResult(currentDatabase, Command);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
            return OutMessage;
        }

        public void GetSingleCMChargeList(int vFeesCode,string vOptionType,BorrowReader vBorrowReader )
        {
            
            DbCommand Command = null;
            string sqlquery = null;
            try
            {
                // The three fee-code groups do not overlap, so at most one query is chosen: 7, 8,
                // 9 and 23 give the CM list; 16 and 17 give the NSDL DP list; 10 to 13 give type-2
                // CDSL DPs.
                if (vFeesCode == 7 || vFeesCode == 8 || vFeesCode == 9 || vFeesCode == 23)
                { 
                    sqlquery = "select distinct ccmid, min(TBLCDSLCMID.ccmname) OVER (PARTITION BY ccmid) as ccmname from TBLCDSLCMID";
                }
                if (vFeesCode == 16 || vFeesCode == 17)
                {
                    sqlquery = "select TBLCDSLNSDLDP.cdpid as ndpid, TBLCDSLNSDLDP.cdpname as cdpname from TBLCDSLNSDLDP";
                }

                if (vFeesCode == 10 || vFeesCode == 11 || vFeesCode == 12 || vFeesCode == 13 )
                {
                    // DP ids are given the "120" prefix here, the same form the DPID branch above
                    // matches against account codes. For example, ndpid 12345 is listed as
                    // "12012345".
                    sqlquery = "select '120'||trim(to_char(TBLCDSLDPMAST.ndpid)) as cdpid,TBLCDSLDPMAST.cdpname as cdpname from TBLCDSLDPMAST where cdptype='2'";
                }

                Command = currentDatabase.GetSqlStringCommand(sqlquery);
                DALDatabase.ExecuteReader(currentDatabase, Command, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
        }

        public void ViewSpecificDiscountData(Int32 vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand Command = null;
            string sqlquery = string.Empty;
            try
            {
                // The first half covers account codes that are not client BOIDs. Their names come
                // from an outer join on the first 8 characters against the CM and DP name CTE, so
                // an unmatched code gets a null name. The second half covers client BOIDs named
                // from the client master. UNION, not UNION ALL, drops duplicate rows. The order by
                // 1,2,11,13 sorts on firm number, fee main code, from date and fee code.
                sqlquery = @" with tblcmname as ( 
                              select TBLCDSLCMID.ccmid as ccmid, min(TBLCDSLCMID.ccmname) over(partition by ccmid) as ccmname 
                              from TBLCDSLCMID 
                              union 
                              select TBLCDSLNSDLDP.cdpid as ccmid, TBLCDSLNSDLDP.cdpname as ccmname 
                              from TBLCDSLNSDLDP 
                              where not exists (select 'x' from TBLCDSLCMID where trim(TBLCDSLNSDLDP.cdpid) = trim(TBLCDSLCMID.ccmid)))

                              select TBLCDSLSPACFEES.nfirmnumber,TBLCDSLSPACFEES.cfeesmaincode,TBLCDSLCLFEES.cfeesdescription,TBLCDSLDPCLFEES.cnewfeesdescription,TBLCDSLSPACFEES.caccountcode, 
                              tblcmname.ccmname as cname, 
                              TBLCDSLSPACFEES.nfeesamount,TBLCDSLSPACFEES.nminimum,TBLCDSLSPACFEES.nmaximum,TBLCDSLSPACFEES.npercentage, 
                              TBLCDSLSPACFEES.dfromdate,TBLCDSLSPACFEES.dtodate, 
                              TBLCDSLSPACFEES.nfeescode 
                              from TBLCDSLSPACFEES,TBLCDSLCLFEES,TBLCDSLDPCLFEES,tblcmname 
                              where 
                              TBLCDSLSPACFEES.cfeesmaincode= TBLCDSLCLFEES.cfeesmaincode 
                              and TBLCDSLSPACFEES.nfeescode=TBLCDSLDPCLFEES.nfeescode    
                              and not exists (select 'x' from TBLCDSLCLMAST where nfirmnumber=TBLCDSLSPACFEES.nfirmnumber and cclientboid=TBLCDSLSPACFEES.caccountcode)  
                              and substr(TBLCDSLSPACFEES.caccountcode,1,8) = tblcmname.ccmid(+)  
                              and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber.ToString() +  
                              @"  union  
                              select TBLCDSLSPACFEES.nfirmnumber,TBLCDSLSPACFEES.cfeesmaincode,TBLCDSLCLFEES.cfeesdescription,TBLCDSLDPCLFEES.cnewfeesdescription,TBLCDSLSPACFEES.caccountcode, 
                              TBLCDSLCLMAST.cclientname as cname, 
                              TBLCDSLSPACFEES.nfeesamount,TBLCDSLSPACFEES.nminimum,TBLCDSLSPACFEES.nmaximum,TBLCDSLSPACFEES.npercentage, 
                              TBLCDSLSPACFEES.dfromdate,TBLCDSLSPACFEES.dtodate, 
                              TBLCDSLSPACFEES.nfeescode 
                              from TBLCDSLSPACFEES,TBLCDSLCLFEES,TBLCDSLDPCLFEES,TBLCDSLCLMAST 
                              where 
                              TBLCDSLSPACFEES.cfeesmaincode= TBLCDSLCLFEES.cfeesmaincode 
                              and TBLCDSLSPACFEES.nfeescode=TBLCDSLDPCLFEES.nfeescode 
                              and TBLCDSLSPACFEES.caccountcode=TBLCDSLCLMAST.cclientboid 
                              and TBLCDSLSPACFEES.nfirmnumber=TBLCDSLCLMAST.nfirmnumber 
                              and TBLCDSLSPACFEES.nfirmnumber = " + vFirmNumber.ToString() +
                              " order by 1,2,11,13  ";
                Command = currentDatabase.GetSqlStringCommand(sqlquery);
                DALDatabase.ExecuteReader(currentDatabase, Command, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (Command != null) Command.Dispose();
            }
        }
    }
}
