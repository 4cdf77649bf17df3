/*
 * Builds a GST tax-payable report for one set of parameters. One DAL call returns a DataSet, and
 * its tables are mapped row by row into model lists, packed in a fixed order into a single
 * ListContainer and serialised into a ServiceResponse. The TblGST rows feed the detail list, four
 * grouped views and three flag-filtered lists. The TblEINVGST rows go into one or more export
 * layouts chosen by the NDPID parameter, and the TblJVINCOME rows are mapped last for every NDPID.
 * The static Fill helpers turn an empty table into null, and null results are still added to the
 * container, so each list keeps the same position whatever NDPID is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BLL;
using DAL;
using System.Data;
using BelmeRa.Model.Reports.Main_Reports;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL.Reports;

namespace BLL.Reports
{
    /// <summary>
    /// Holds only the calling user, which is passed to ReportGSTTaxPayableDAL on each query. Every
    /// mapping helper below is static and reads nothing from the instance, so the single public
    /// method is the only place the stored user is used.
    /// </summary>
    public sealed class ReportGSTTaxPayableBLL
    {
        /// <summary>
        /// Set once by the constructor and never changed afterwards. It is read only when
        /// getGSTTaxPayabledetails builds its DAL object, so each query runs with the user supplied
        /// at construction.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportGSTTaxPayableBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Runs the query and returns fourteen lists in this order: detail rows, totals per GSTIN
        /// and service state, the IGST, CGST and UGST breakdowns, the B2B, B2CL and B2CS rows, the
        /// EINV, UDYOG, JM, DALTETEC and BONANZA exports, and the JV income rows. The export slots
        /// that NDPID does not select stay null but still occupy their place, so a reader of the
        /// container can rely on the index of each list.
        /// </summary>
        public ServiceResponse getGSTTaxPayabledetails(GSTTaxPayableParamSC vGSTTaxPayableParamSC)
        {
            ServiceResponse vRpl = null;
            List<GSTTaxPayableSC> l1 = null;
            // These export lists start as null on purpose. Only the branch matched by NDPID
            // assigns one, and every other export is added to the container as null rather than as
            // an empty list.
            List<GSTEINVSC> lmGSTEINV = null;
            List<GSTUDYOGSC> lmGSTUDYOG = null;
            List<GSTUDYOGJMSC> lmGSTUDYOGJM = null;
            List<GSTTAXJVINCOMESC> lGSTTAXJVINCOME = null;
            List<GSTEINVDALTETECESC> lmGSTEINVDALTETEC = null;
            List<GSTUDYOGBONANZASC> lmGSTUDYOGBONANZA = null;
            DataSet dsGSTTaxPayable = null;

            // Filled only through Add calls, in the order they appear in this method. Moving an
            // Add or putting a new one in the middle changes the index of every list after it.
            ListContainer l = new ListContainer();

            ReportGSTTaxPayableDAL ReportGSTTaxPayableDAL = new ReportGSTTaxPayableDAL(CurrUserObj);
            // The returned DataSet is read by table name three times: TblGST for the detail rows,
            // TblEINVGST for whichever export layout NDPID selects, and TblJVINCOME for the
            // journal income rows. Every one of these three tables is opened through its Rows
            // property below.
            dsGSTTaxPayable = ReportGSTTaxPayableDAL.getGSTTaxPayabledetails(vGSTTaxPayableParamSC);

            l1 = FillGSTTaxPayable(dsGSTTaxPayable.Tables["TblGST"]);
            // FillGSTTaxPayable returns null for an empty TblGST, so both halves of this test
            // cover the no-rows case. The message passed to DALException.SendMessage is fixed text
            // and does not name the criteria that produced no rows.
            if (l1 == null || l1.Count==0 )
            {
                DALException.SendMessage("No Data Found for this criteria");
            }
            // Slot 0 holds the raw detail rows exactly as FillGSTTaxPayable mapped them, one entry
            // per TblGST row, before any grouping or filtering.
            l.Add(l1);

            // Slot 1 totals the detail rows for each pair of CGSTNUMBER and CCLBRSERVICESTATE.
            // Client state is not part of the key, so rows for different client states under the
            // same GSTIN and service state merge into one line. For example, two rows with bill
            // values 100 and 50 under the same pair give one line with NBILLVALUE 150.
            var StdDycustomerlst = (from m in l1
                                    group m by new { m.CGSTNUMBER, m.CCLBRSERVICESTATE }
                     into g
                                    select new GSTTaxPayableSC
                                    {
                                        // Each total is computed twice: once to test it against
                                        // zero and once to store it. A total of exactly zero
                                        // becomes null, so zero columns show as blank. Sum over
                                        // nullable values skips null terms. In NGSTTOTAL, if any
                                        // one of the four tax fields of a row is null, the lifted
                                        // addition makes that row's whole term null, and Sum then
                                        // leaves that row out. For example, CGST 9 plus SGST 9
                                        // with UGST and IGST 0 gives 18 for the row.
                                        CGSTNUMBER = g.Key.CGSTNUMBER,
                                        CCLBRSERVICESTATE = g.Key.CCLBRSERVICESTATE,                                        
                                        NBILLVALUE = g.Sum(x => x.NBILLVALUE) == 0 ? null : g.Sum(x => x.NBILLVALUE),
                                        NCGSTVALUE = g.Sum(x => x.NCGSTVALUE) == 0 ? null : g.Sum(x => x.NCGSTVALUE),
                                        NSGSTVALUE = g.Sum(x => x.NSGSTVALUE) == 0 ? null : g.Sum(x => x.NSGSTVALUE),
                                        NIGSTVALUE = g.Sum(x => x.NIGSTVALUE) == 0 ? null : g.Sum(x => x.NIGSTVALUE),
                                        NUGSTVALUE = g.Sum(x => x.NUGSTVALUE) == 0 ? null : g.Sum(x => x.NUGSTVALUE),
                                        NGSTTOTAL = g.Sum(x => x.NUGSTVALUE+ x.NCGSTVALUE+ x.NSGSTVALUE+ x.NIGSTVALUE) == 0 ? null : g.Sum(x => x.NUGSTVALUE + x.NCGSTVALUE + x.NSGSTVALUE + x.NIGSTVALUE),
                                        NSERVICETAXKERALAVALUE = g.Sum(x => x.NSERVICETAXKERALAVALUE) == 0 ? null : g.Sum(x => x.NSERVICETAXKERALAVALUE),
                                        NTAXABLEAMOUNT = g.Sum(x => x.NTAXABLEAMOUNT) == 0 ? null : g.Sum(x => x.NTAXABLEAMOUNT),
                                        NNONTAXABLEAMOUNT = g.Sum(x => x.NNONTAXABLEAMOUNT) == 0 ? null : g.Sum(x => x.NNONTAXABLEAMOUNT),
                                        NDIFFCHG = g.Sum(x => x.NDIFFCHG) == 0 ? null : g.Sum(x => x.NDIFFCHG),
                                        nstampduty = g.Sum(x => x.nstampduty) == 0 ? null : g.Sum(x => x.nstampduty),                                        
                                    }).ToList();
            // Slot 1 is the per-GSTIN and service-state summary built above. It carries no client
            // state, invoice or percent fields.
            l.Add(StdDycustomerlst);
            // Slot 2 keeps only rows with a positive IGST amount, grouped by GSTIN, service state
            // and client state. A null or zero NIGSTVALUE fails the greater-than test, so such
            // rows never reach this list. Rows whose IGST is negative are also left out.
            var StdCmcustomerlstLocal = (from m in l1.ToList().Where(m => m.NIGSTVALUE > 0)
                                         group m by new { m.CGSTNUMBER, m.CCLBRSERVICESTATE, m.CCLIENTSTATE }
                     into g
                                         select new GSTTaxPayableSC
                                         {
                                             // Amounts are summed, but NIGSTPERCENT takes the
                                             // largest rate in the group, not a sum. For example,
                                             // two rows at 18 percent give 18, not 36. CGST, SGST
                                             // and UGST fields are left unset here, so this list
                                             // carries only the IGST side of each group.
                                             CGSTNUMBER = g.Key.CGSTNUMBER,
                                             CCLBRSERVICESTATE = g.Key.CCLBRSERVICESTATE,
                                             CCLIENTSTATE = g.Key.CCLIENTSTATE,
                                             NBILLVALUE = g.Sum(x => x.NBILLVALUE) == 0 ? null : g.Sum(x => x.NBILLVALUE),
                                             NTAXABLEAMOUNT = g.Sum(x => x.NTAXABLEAMOUNT) == 0 ? null : g.Sum(x => x.NTAXABLEAMOUNT),
                                             NNONTAXABLEAMOUNT = g.Sum(x => x.NNONTAXABLEAMOUNT) == 0 ? null : g.Sum(x => x.NNONTAXABLEAMOUNT),
                                             NDIFFCHG = g.Sum(x => x.NDIFFCHG) == 0 ? null : g.Sum(x => x.NDIFFCHG),
                                             NIGSTVALUE = g.Sum(x => x.NIGSTVALUE) == 0 ? null : g.Sum(x => x.NIGSTVALUE),
                                             NIGSTPERCENT = g.Max(x => x.NIGSTPERCENT) == 0 ? null : g.Max(x => x.NIGSTPERCENT),
                                             nstampduty = g.Sum(x => x.nstampduty) == 0 ? null : g.Sum(x => x.nstampduty),
                                         }).ToList();

            // Slot 2 holds the IGST breakdown built above.
            l.Add(StdCmcustomerlstLocal);

            // Slot 3 is the CGST breakdown. Rows are selected by a positive CGST amount alone, and
            // the SGST amount and rate of the same rows are carried into each group. For example,
            // rows with CGST 9 and SGST 9, then CGST 4.5 and SGST 4.5, give NCGSTVALUE 13.5 and
            // NSGSTVALUE 13.5, with each rate taken as the group maximum.
            var StdCmcustomerlstLocal1 = (from m in l1.ToList().Where(m => m.NCGSTVALUE > 0)
                                          group m by new { m.CGSTNUMBER, m.CCLBRSERVICESTATE, m.CCLIENTSTATE }
                     into g
                                          select new GSTTaxPayableSC
                                          {
                                              // The field set matches the IGST breakdown except
                                              // that the CGST and SGST pairs replace the IGST
                                              // pair. NCGSTPERCENT and NSGSTPERCENT use Max for
                                              // the same reason NIGSTPERCENT does above.
                                              CGSTNUMBER = g.Key.CGSTNUMBER,
                                              CCLBRSERVICESTATE = g.Key.CCLBRSERVICESTATE,
                                              CCLIENTSTATE = g.Key.CCLIENTSTATE,
                                              NBILLVALUE = g.Sum(x => x.NBILLVALUE) == 0 ? null : g.Sum(x => x.NBILLVALUE),
                                              NTAXABLEAMOUNT = g.Sum(x => x.NTAXABLEAMOUNT) == 0 ? null : g.Sum(x => x.NTAXABLEAMOUNT),
                                              NNONTAXABLEAMOUNT = g.Sum(x => x.NNONTAXABLEAMOUNT) == 0 ? null : g.Sum(x => x.NNONTAXABLEAMOUNT),
                                              NDIFFCHG = g.Sum(x => x.NDIFFCHG) == 0 ? null : g.Sum(x => x.NDIFFCHG),
                                              NCGSTVALUE = g.Sum(x => x.NCGSTVALUE) == 0 ? null : g.Sum(x => x.NCGSTVALUE),
                                              NCGSTPERCENT = g.Max(x => x.NCGSTPERCENT) == 0 ? null : g.Max(x => x.NCGSTPERCENT),
                                              NSGSTVALUE = g.Sum(x => x.NSGSTVALUE) == 0 ? null : g.Sum(x => x.NSGSTVALUE),
                                              NSGSTPERCENT = g.Max(x => x.NSGSTPERCENT) == 0 ? null : g.Max(x => x.NSGSTPERCENT),
                                              nstampduty = g.Sum(x => x.nstampduty) == 0 ? null : g.Sum(x => x.nstampduty),
                                          }).ToList();
            // Slot 3 holds the CGST and SGST breakdown built above.
            l.Add(StdCmcustomerlstLocal1);
            // Slot 4 is the UGST breakdown, selected by a positive NUGSTVALUE and grouped on the
            // same three keys as the other breakdowns.
            var StdCmcustomerlstLocal2 = (from m in l1.ToList().Where(m => m.NUGSTVALUE > 0)
                                          group m by new { m.CGSTNUMBER, m.CCLBRSERVICESTATE, m.CCLIENTSTATE }
                     into g
                                          select new GSTTaxPayableSC
                                          {
                                              // Only the UGST value and rate are carried here. A
                                              // row that also holds CGST therefore shows its CGST
                                              // in slot 3 and its UGST in this slot, never both in
                                              // one line.
                                              CGSTNUMBER = g.Key.CGSTNUMBER,
                                              CCLBRSERVICESTATE = g.Key.CCLBRSERVICESTATE,
                                              CCLIENTSTATE = g.Key.CCLIENTSTATE,
                                              NBILLVALUE = g.Sum(x => x.NBILLVALUE) == 0 ? null : g.Sum(x => x.NBILLVALUE),
                                              NTAXABLEAMOUNT = g.Sum(x => x.NTAXABLEAMOUNT) == 0 ? null : g.Sum(x => x.NTAXABLEAMOUNT),
                                              NNONTAXABLEAMOUNT = g.Sum(x => x.NNONTAXABLEAMOUNT) == 0 ? null : g.Sum(x => x.NNONTAXABLEAMOUNT),
                                              NDIFFCHG = g.Sum(x => x.NDIFFCHG) == 0 ? null : g.Sum(x => x.NDIFFCHG),
                                              NUGSTVALUE = g.Sum(x => x.NUGSTVALUE) == 0 ? null : g.Sum(x => x.NUGSTVALUE),
                                              NUGSTPERCENT = g.Max(x => x.NUGSTPERCENT) == 0 ? null : g.Max(x => x.NUGSTPERCENT),
                                              nstampduty = g.Sum(x => x.nstampduty) == 0 ? null : g.Sum(x => x.nstampduty),
                                          }).ToList();
            // Slot 4 holds the UGST breakdown built above.
            l.Add(StdCmcustomerlstLocal2);
            // Slots 5 to 7 are whole detail rows, not totals, filtered on the Y or N flags that
            // FillGSTTaxPayable derived from the B2B, B2CL and B2CS columns. The three filters run
            // independently, so a row flagged in more than one column appears in more than one
            // list, and a row with no flag appears in none.
            var StdCmB2B = (from p in l1.ToList() where p.B2B == "Y" select p).ToList();
            l.Add(StdCmB2B);
            // Slot 6 holds the rows whose B2CL flag became Y.
            var StdCmB2CL = (from p in l1.ToList() where p.B2CL == "Y" select p).ToList();
            l.Add(StdCmB2CL);
            // Slot 7 holds the rows whose B2CS flag became Y.
            var StdCmB2CS = (from p in l1.ToList() where p.B2CS == "Y" select p).ToList();
            l.Add(StdCmB2CS);            
            // The EINV layout is built only when NDPID is exactly 11300. Under every other NDPID
            // its slot stays null.
            if (vGSTTaxPayableParamSC.NDPID == 11300)
            {
                lmGSTEINV = FillmGSTEINV(dsGSTTaxPayable.Tables["TblEINVGST"]);
              
                }
            // Slot 8 is always added, null or not, so the UDYOG list that follows always sits at
            // index 9.
            l.Add(lmGSTEINV);
            // The UDYOG layout is built for every NDPID except 11300 and 20000. That includes
            // 33300 and 33500, so those two values fill this slot as well as their own export
            // slots further down.
            if (vGSTTaxPayableParamSC.NDPID != 11300 && vGSTTaxPayableParamSC.NDPID != 20000 )

            {
                // NDPID 17700 and 17701 use the FillHemGSTUDYOGSC mapping, which differs from
                // FillmGSTUDYOGSC in how it reads the end date, a client-state column, a return
                // month and a supply category. Both mappings read the same TblEINVGST table.
                if (vGSTTaxPayableParamSC.NDPID == 17700 || vGSTTaxPayableParamSC.NDPID == 17701)
                    lmGSTUDYOG = FillHemGSTUDYOGSC(dsGSTTaxPayable.Tables["TblEINVGST"]);
                else
                    lmGSTUDYOG = FillmGSTUDYOGSC(dsGSTTaxPayable.Tables["TblEINVGST"]);
            }
           
            // Slot 9 holds the UDYOG list, or null when NDPID is 11300 or 20000.
            l.Add(lmGSTUDYOG);
            // The JM layout is built only when NDPID is 33300. It then gets extra zero-tax copy
            // rows for every invoice that carries a non-taxable amount.
            if (vGSTTaxPayableParamSC.NDPID == 33300)
            {
                lmGSTUDYOGJM = FillmGSTUDYOGJMSC(dsGSTTaxPayable.Tables["TblEINVGST"]);
                // The JM mapper returns null when TblEINVGST has no rows. This check skips the
                // copy and sort steps in that case and leaves the slot null.
                if (lmGSTUDYOGJM != null)
                {
                //Copying Same Data to FOR ALLCLIENT STARTS
                List<GSTUDYOGJMSC> lmGSTUDYOGJMx = lmGSTUDYOGJM.Where(m => m.NONTAXABLEVALUE > 0).Select(m => new GSTUDYOGJMSC
                {
                    JMCOMPANY = 1,
                    TAXPAYERSGSTIN = "27AAAAA1111A1Z1",
                    INVOICESUBTYPE = "R",
                    PURCHASERGSTIN = m.PURCHASERGSTIN,
                    CLIENTID = m.CLIENTID,
                    PURCHASERNAME = m.PURCHASERNAME,
                    PURCHASEREMAIL = m.PURCHASEREMAIL,
                    TAXPAYERSDOCUMENTNUMBER = m.TAXPAYERSDOCUMENTNUMBER,
                    INVOICENUMBER = m.INVOICENUMBER,
                    INVOICEDATE = m.INVOICEDATE,
                    INVOICEDOCUMENTVALUE = m.NONTAXABLEVALUE,
                    PLACEOFSUPPLY = m.PLACEOFSUPPLY,
                    REVERSECHARGEAPPLICABLE = "N",
                    ISCANCELLEDINVOICE = "N",
                    ECOMOPERATORSGSTIN = "NA",
                    HSNSAC = m.HSNSAC,
                    DESCRIPTION = m.DESCRIPTION,
                    TAXABLEVALUE = m.NONTAXABLEVALUE,
                    NONTAXABLEVALUE  = m.NONTAXABLEVALUE,
                    TAXRATE = 0,
                    ADVANCEAMOUNT = 0,
                    IGSTAMOUNT = 0,
                    CGSTAMOUNT = 0,
                    SGSTAMOUNT = 0,
                    CESSAMOUNT = 0,
                    UNITOFMEASUREMENT = "NOS",
                    QUANTITY = 1,
                    ISNILRATED = "N",
                    ISEXEMPTED = "N",
                    ISCOMPOSITETAXATIONPERSON = "N",
                    CDNTYPE = " ",
                    CDNNUMBER = " ",
                    CDNDATE = " ",
                    CDNURINVOICETYPE =m.CDNURINVOICETYPE ,
                    REASONFORCDN = "NA",
                    ISPREGST = "N",
                    SHIPPINGBILLORBILLOFEXPORTNUMBER = " ",
                    SHIPPINGBILLORBILLOFEXPORTDATE = " ",
                    EXPORTPORTCODE = " ",
                    EXPORTTYPE = " ",
                    ADVANCEDOCUMENTNUMBER = " ",
                    ADVANCEDOCUMENTDATE = " ",
                    ORGINALINVOICENUMBER = " ",
                    ORIGINALINVOICEDATE = " ",
                    ORIGINALSHIPPINGBILLORBILLOFEXPORTNUMBER = " ",
                    ORIGINALADVANCEDOCUMENTDATE = "",
                    ORIGINALCDNNUMBER = " ",
                    ORIGINALCDNDATE = " ",
                    ORIGINALADVANCEDOCUMENTNUMBER = " ",
                    ORIGINALSHIPPINGBILLORBILLOFEXPORTDATE = " ",
                    DIVISION = " ",
                    ACCOUNTCODEORHEAD = " ",
                    ACCOUNTGROUPCODE = " ",
                    PRODUCTCODE = " ",
                    SYSTEMNAME = "9",
                    DATEOFDATAPULLING = m.DATEOFDATAPULLING,
                    FLAGGSTR1ORGSTR2 = "GSTR1",
                    FLAGB2BB2C =  m.FLAGB2BB2C,
                    DATAUPDATIONDATE = " ",
                    DATAUPDATIONBY = " ",
                    CANCELLATIONDATE = " ",
                    CANCELLATIONBY = " ",
                    GENERATEDBY = " ",
                    SUPPLIERNAME = m.SUPPLIERNAME,
                    SUPPLIERADDRESS = m.SUPPLIERADDRESS,
                    TELEPHONE = m.TELEPHONE,
                    MOBILE = m.MOBILE,
                    EMAIL = " ",
                    RECEIVERNAME = m.RECEIVERNAME,
                    RECEIVERADDRESS = m.RECEIVERADDRESS,
                    RECEIVERSTATECODE = m.RECEIVERSTATECODE,
                    RECEIVERSTATE = m.RECEIVERSTATE,
                    COUNTERPARTSUPPLIER = m.COUNTERPARTSUPPLIER,
                    COUNTERPARTYRECEIVER = m.COUNTERPARTYRECEIVER,
                    FILEGENERATEDBY = " ",
                    FILEGENERATEDON = " ",
                    FILEGENERATED = " ",
                    CREATEDBY = " ",
                    CREATEDON = " ",
                    MODIFIEDBY = " ",
                    MODIFIEDON = " ",
                    DECRIPTIONOFSERVICE = "Being DP services provided",
                    JMHOADDRESS = m.JMHOADDRESS,
                    JMHOADDRESS1 = m.JMHOADDRESS1,
                    JMHOADDRESS2 = m.JMHOADDRESS2,
                    STATE = m.STATE,
                    CLIENT_ADDRESS = m.CLIENT_ADDRESS,
                    ADDRESS1 = m.ADDRESS1,
                    ADDRESS2 = m.ADDRESS2 ,
                    ADDRESS3 = m.ADDRESS3 ,
                    BANK_NAME = m.BANK_NAME,
                    BANK_ADDRESS = m.BANK_ADDRESS,
                    BANK_RTGS_IFSC_NO = m.BANK_RTGS_IFSC_NO,
                    BANK_MICRCODE = m.BANK_MICRCODE,
                    BANK_ACCOUNT_TYPE = m.BANK_ACCOUNT_TYPE,
                    CLIENT_PAN = m.CLIENT_PAN,
                    JMPAN = m.JMPAN
                }).ToList();
                // The copy list above was materialised with ToList before this call. Because of
                // that, a row that is about to be removed still has its copy. For example, a row
                // with taxable 0 and non-taxable 40 is dropped here but survives as a copy worth
                // 40. A row with taxable 100 and non-taxable 40 stays, and its copy is added
                // beside it.
                lmGSTUDYOGJM.RemoveAll(c => c.TAXABLEVALUE == 0);
                // The copies, with every tax amount and the rate set to 0 and the non-taxable
                // amount used as both document value and taxable value, are appended after the
                // remaining taxed rows.
                lmGSTUDYOGJM.AddRange(lmGSTUDYOGJMx);
                // OrderBy is a stable sort in LINQ. A copy therefore lands right after the taxed
                // rows of the same CLIENTID, since the originals were earlier in the list before
                // the copies were appended.
                lmGSTUDYOGJM = lmGSTUDYOGJM.OrderBy(x => x.CLIENTID).ToList();
                }
                //Copying Same Data to FOR ALLCLIENT ENDS
            }
            // Slot 10 holds the JM rows, or null when NDPID is not 33300 or the table is empty.
            l.Add(lmGSTUDYOGJM);
            // The DALTETEC layout is built only when NDPID is exactly 20000, the same value that
            // skips the UDYOG layout above.
            if (vGSTTaxPayableParamSC.NDPID == 20000)
            {
                lmGSTEINVDALTETEC = FillmGSTEINVDALTETEC(dsGSTTaxPayable.Tables["TblEINVGST"]);
            }
            // Slot 11 holds the DALTETEC rows, or null.
            l.Add(lmGSTEINVDALTETEC);
            // The BONANZA layout is built only when NDPID is exactly 33500. In that case the UDYOG
            // slot is also filled from the same rows.
            if (vGSTTaxPayableParamSC.NDPID == 33500)
            {
                lmGSTUDYOGBONANZA = FillmGSTUDYOGBONANZA(dsGSTTaxPayable.Tables["TblEINVGST"]);
            }
            // Slot 12 holds the BONANZA rows, or null.
            l.Add(lmGSTUDYOGBONANZA);
            // The journal income rows are mapped for every NDPID and become slot 13, the last
            // slot. An empty TblJVINCOME gives null here too.
            lGSTTAXJVINCOME = FillGSTTAXJVINCOMESC(dsGSTTaxPayable.Tables["TblJVINCOME"]);
            l.Add(lGSTTAXJVINCOME);
            // The whole container, including its null slots, is passed by reference to
            // BLLCompressor.Serialize, and the ServiceResponse it produces is returned unchanged.
            vRpl = BLLCompressor.Serialize(ref l);
            return vRpl;
        }

        /// <summary>
        /// Maps every TblGST row into one GSTTaxPayableSC. This is the detail list that the public
        /// method groups and filters into its summary slots.
        /// </summary>
        private static List<GSTTaxPayableSC> FillGSTTaxPayable(DataTable vDataTable)
        {
            List<GSTTaxPayableSC> retSegList = new List<GSTTaxPayableSC>();
            // An empty table gives null rather than the empty list created just above. The caller
            // tests for null to decide that no data was found.
            if (vDataTable.Rows.Count == 0)
                return null;
            retSegList = (from DataRow dr in vDataTable.Rows
                          select new GSTTaxPayableSC()
                          {
                              // Column names do not always match property names: ntaxableamt feeds
                              // NTAXABLEAMOUNT and nnontaxableamt feeds NNONTAXABLEAMOUNT. Each of
                              // the three channel flags becomes Y only when its column text is
                              // exactly "1", and any other text gives N. Those Y values are what
                              // the B2B, B2CL and B2CS filters in the public method test.
                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                              CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                              CGSTNUMBER = BLLConverter.GetString(dr, "CGSTNUMBER"),
                              NBILLNUMBER = BLLConverter.GetInt64(dr, "NBILLNUMBER"),
                              CCLBRSERVICESTATE = BLLConverter.GetString(dr, "CCLBRSERVICESTATE"),
                              CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                              CCLIENTGSTNO = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                              NGSTINVOICENUMBER = BLLConverter.GetString(dr, "NGSTINVOICENUMBER"),
                              DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                              DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                              NTAXABLEAMOUNT = BLLConverter.GetDouble(dr, "ntaxableamt"),
                              NNONTAXABLEAMOUNT = BLLConverter.GetDouble(dr, "nnontaxableamt"),
                              NDIFFCHG =BLLConverter.GetDouble(dr, "NDIFFCHG"),
                              NBILLVALUE = BLLConverter.GetDouble(dr, "NBILLVALUE"),
                              NCGSTVALUE = BLLConverter.GetDouble(dr, "NCGSTVALUE"),
                              NCGSTPERCENT = BLLConverter.GetDouble(dr, "NCGSTPERCENT"),
                              NSGSTVALUE = BLLConverter.GetDouble(dr, "NSGSTVALUE"),
                              NSGSTPERCENT = BLLConverter.GetDouble(dr, "NSGSTPERCENT"),
                              NUGSTVALUE = BLLConverter.GetDouble(dr, "NUGSTVALUE"),
                              NUGSTPERCENT = BLLConverter.GetDouble(dr, "NUGSTPERCENT"),
                              NIGSTVALUE = BLLConverter.GetDouble(dr, "NIGSTVALUE"),
                              NIGSTPERCENT = BLLConverter.GetDouble(dr, "NIGSTPERCENT"),
                              NSERVICETAXKERALAVALUE = BLLConverter.GetDouble(dr, "NSERVICETAXKERALAVALUE"),
                              NSERVICETAXKERALAPERCENT = BLLConverter.GetDouble(dr, "NSERVICETAXKERALAPERCENT"),
                              nstampduty = BLLConverter.GetDouble(dr, "nstampduty"),
                              B2B = BLLConverter.GetString(dr, "B2B") == "1" ? "Y" : "N",
                              B2CL = BLLConverter.GetString(dr, "B2CL") == "1" ? "Y" : "N",
                              B2CS = BLLConverter.GetString(dr, "B2CS") == "1" ? "Y" : "N",
                              CACKNOWLEDGEMENTNUMBER = BLLConverter.GetString(dr, "CACKNOWLEDGEMENTNUMBER")
                          }).ToList();


            return retSegList;
        }

        /// <summary>
        /// Maps TblEINVGST rows into the EINV layout, which is used only for NDPID 11300. Each row
        /// gets a running serial number, a constant branch code, branch GSTIN and product code, and
        /// one item description.
        /// </summary>
        private static List<GSTEINVSC> FillmGSTEINV(DataTable vDataTable)
        {
            // The counter is captured by the query below and incremented once per row as ToList
            // enumerates. Serial numbers therefore run 1, 2, 3 in table order, and they would
            // continue from where they stopped if the query were enumerated a second time.
            long lnsrno = 1;
            List<GSTEINVSC> retSegList = new List<GSTEINVSC>();
            if (vDataTable.Rows.Count == 0)
                return null;
            // CCLIENTBOID keeps only the eight characters starting at index 8, so the stored value
            // needs at least 16 characters. A shorter value makes Substring throw
            // ArgumentOutOfRangeException, and nothing in this file catches it. For example,
            // "ABCDEFGH12345678" becomes "12345678".
            retSegList = (from DataRow dr in vDataTable.Rows
                          select new GSTEINVSC()
                          {
                              // The client GST state code is read as a number and written back as
                              // text. The end date is parsed by Convert.ToDateTime from the column
                              // text, and unreadable text throws FormatException. The SGST percent
                              // and value fall back to the UGST figures when the SGST figure is
                              // not positive. For example, SGST 0 with UGST 9 stores 9.
                              NSRNO = lnsrno++,
                              CBRANCHCODE = "HO",
                              CBRANCHGST = "27AAAAA2222A1Z2",
                              CPRODUCTCODE = "DP",
                              CCLIENTBOID = (BLLConverter.GetString(dr, "CCLIENTBOID")).Substring(8, 8),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              cclientaddress1 = BLLConverter.GetString(dr, "cclientaddress1"),
                              cclientaddress2 = BLLConverter.GetString(dr, "cclientaddress2"),
                              cclientaddress3 = BLLConverter.GetString(dr, "cclientaddress3"),
                              CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                              cclientstate = BLLConverter.GetString(dr, "cclientstate"),
                              cclientbillstate = BLLConverter.GetDouble(dr, "CCLIENTGSTSTATECODE").ToString(),
                              CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                              cemailaddress = BLLConverter.GetString(dr, "cemailaddress"),
                              cclienttelephoneno = BLLConverter.GetString(dr, "cclienttelephoneno"),
                              CCLIENTGSTNO = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                              nbillnumber = BLLConverter.GetInt64(dr, "nbillnumber"),
                              NGSTINVOICENUMBER = BLLConverter.GetString(dr, "NGSTINVOICENUMBER"),
                              DENDTRANSACTIONDATE = Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DENDTRANSACTIONDATE"), "yyyy-MM-dd")),
                              NTAXABLEAMOUNT = BLLConverter.GetDouble(dr, "ntaxableamt"),
                              CITEMDESC = "DP Transactions",
                              Nigstpercent = BLLConverter.GetDouble(dr, "Nigstpercent"),
                              Ncgstpercent = BLLConverter.GetDouble(dr, "Ncgstpercent"),
                              Nsgstpercent = (BLLConverter.GetDouble(dr, "Nsgstpercent")) > 0 ? BLLConverter.GetDouble(dr, "Nsgstpercent") : BLLConverter.GetDouble(dr, "Nugstpercent"),
                              NCGSTVALUE = BLLConverter.GetDouble(dr, "NCGSTVALUE"),
                              NSGSTVALUE = (BLLConverter.GetDouble(dr, "NSGSTVALUE")) > 0 ? BLLConverter.GetDouble(dr, "NSGSTVALUE") : BLLConverter.GetDouble(dr, "NUGSTVALUE"),
                              NIGSTVALUE = BLLConverter.GetDouble(dr, "NIGSTVALUE")

                          }).ToList();

            return retSegList;
        }

        /// <summary>
        /// Maps TblEINVGST rows into the UDYOG layout used for every NDPID other than 11300, 20000,
        /// 17700 and 17701. Each row becomes one invoice line with line number 1 and quantity 1.
        /// Most descriptive columns are a single space.
        /// </summary>
        private static List<GSTUDYOGSC> FillmGSTUDYOGSC(DataTable vDataTable)
        {
            List<GSTUDYOGSC> retSegList = new List<GSTUDYOGSC>();
            if (vDataTable.Rows.Count == 0)
                return null;
            // One output row is produced per table row. No grouping happens here, so an invoice
            // that spans several table rows produces several lines, each numbered 1.
            retSegList = (from DataRow dr in vDataTable.Rows
                          select new GSTUDYOGSC()
                          {
                              // NTRN passes the invoice number through GetDouble and then
                              // ToString, so it takes the numeric form of that double. The end
                              // date comes from DBILLDATE when the trimmed ccompanydpid is "91000"
                              // and from DENDTRANSACTIONDATE otherwise. For taxable 100, CGST 9
                              // and SGST 9, NINVOVAL is 118, NTOTALGST is 18 and NGROSS is 100.
                              // The nullable amount and rate fields turn zero into null, while
                              // those three totals keep their zeros.
                              CGSTNUMBER = BLLConverter.GetString(dr, "cstatgstnumber"),
                              NTRN = (BLLConverter.GetDouble(dr, "NGSTINVOICENUMBER").ToString()),
                              CLINEITEM = "1",
                              CTRNTYPE = "Sales",
                              CTRNSUBTYPE = "Domestic Sales",
                              CNATOFDOC = "Invoices for outward supply",
                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                              CCLBRSERVICESTATE = BLLConverter.GetString(dr, "CCLBRSERVICESTATE"),
                              CGSTINVOICENUMBER = BLLConverter.GetString(dr, "CGSTINVOICENUMBER"),
                              DENDTRANSACTIONDATE = BLLConverter.GetString(dr, "ccompanydpid").Trim() == "91000" ? Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DBILLDATE"), "yyyyMMdd")) : Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DENDTRANSACTIONDATE"), "yyyyMMdd")),
                              CINVOICETYPE = "Regular",
                              NINVOVAL = BLLConverter.GetDouble(dr, "NIGSTVALUE") + BLLConverter.GetDouble(dr, "NCGSTVALUE") + BLLConverter.GetDouble(dr, "NSGSTVALUE") + BLLConverter.GetDouble(dr, "NUGSTVALUE") + BLLConverter.GetDouble(dr, "ntaxableamt"),
                              NTOTALGST = BLLConverter.GetDouble(dr, "NIGSTVALUE") + BLLConverter.GetDouble(dr, "NCGSTVALUE") + BLLConverter.GetDouble(dr, "NSGSTVALUE") + BLLConverter.GetDouble(dr, "NUGSTVALUE"),
                              NGROSS = BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NTAXABLEAMT = BLLConverter.GetDouble(dr, "NTAXABLEAMT") == 0 ? null : BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NIGSTPERCENT = BLLConverter.GetDouble(dr, "NIGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NIGSTPERCENT"),
                              NIGSTVALUE = BLLConverter.GetDouble(dr, "NIGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NIGSTVALUE"),
                              NCGSTPERCENT = BLLConverter.GetDouble(dr, "NCGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NCGSTPERCENT"),
                              NCGSTVALUE = BLLConverter.GetDouble(dr, "NCGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NCGSTVALUE"),
                              NUSGSTRATE = BLLConverter.GetDouble(dr, "NUGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NUGSTPERCENT"),
                              NSGSTVALUE = BLLConverter.GetDouble(dr, "NSGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NSGSTVALUE"),
                              NBILLVALUE = BLLConverter.GetDouble(dr, "NTAXABLEAMT") == 0 ? null : BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NQTY = 1,
                              CCLIENTGSTNUMBER = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CSERVICES = "Services",
                              CHSN = Convert.ToString(BLLConverter.GetString(dr, "nserviceaccode")),
                              CHSNDES = BLLConverter.GetString(dr, "csacdesc"),

                              CADVRECEIPTTRANSACTION = " ",
                              CADVRECEIPTTRANSACTIONID = " ",
                              CADVRECEIPTTRANSACTIONREFDATE = " ",
                              CADVRECEIPTTRANSACTIONSUBTYPE = " ",
                              CADVRECEIPTTRNREFNO = " ",
                              CADVRECTRANSACTIONLINEID = " ",
                              CBILLEXPORTDATE = " ",
                              CBRANCHGST = " ",
                              CCGSTADJADVRECEIPT = " ",
                              CCUSTOMDUTY = " ",
                              CDISCOUNTAFTERGST = " ",
                              CDISCOUNTBEFOREGST = " ",
                              CECOMOPERATOR = " ",
                              CGSTCESSAMOUNT = " ",
                              CGSTCESSRATE = " ",
                              CGSTINECOM = " ",
                              CHARGESAFTERGST = " ",
                              CHARGESBEFOREGST = " ",
                              CIGSTADJADVRECEIPT = " ",
                              CORIGINALINVOICEDATE = " ",
                              CORIGINALINVOICENUMBER = " ",
                              CORIGINALTRNTYPE = " ",
                              CPLACEOFSUPPLY = BLLConverter.GetDouble(dr, "cclientbillgststate").ToString(),
                              CPREGSTREGIMECRDR = " ",
                              CREASONCRDRNOTE = " ",
                              CRETURNMONTH = " ",
                              CREVERSECHARGE = " ",
                              CSGSTUTGSTADJADVRECEIPT = " ",
                              CSHIPPINGBILL = " ",
                              CSUBORGCODE = " ",
                              CSUPPLYCODE = " ",
                              CTRNCANDT = " ",
                              CFOBVALUE = " ",
                              CGSTCESSADJADVRECEIPT = " ",
                              CREMARKS1 = " ",
                              CREMARKS2 = " ",
                              CCUSTOMERCOUNTRYCODE = " ",
                              CSHIPTOSTATECODE = " ",
                              CUSTOMERGSTREGISTRATIONSTATUS = " ",
                              CCUSTOMERLOCATION = " ",
                              CSHIPFROMSTATE = " ",
                              CORIGINALINVOICEVALUE = " ",
                              CORIGINALPOS = " ",
                              CORIGINALTRANSID = " ",

                              CBUYERLEGALNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CBUYERADDRESS1 = BLLConverter.GetString(dr, "cclientaddress1"),
                              CBUYERADDRESS2 = BLLConverter.GetString(dr, "cclientaddress2").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress3").Trim(),
                              CBUYERCITY = BLLConverter.GetString(dr, "CCLIENTCITY").Trim(),
                              CBUYERPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                              CGSTSUPPLYCATEGORY = " ",
                              CSUPPLYDESCRIPTION = " "
                          }).ToList();

            return retSegList;
        }
        /// <summary>
        /// Mapping used for NDPID 17700 and 17701. It matches FillmGSTUDYOGSC except in four
        /// places: it also fills CCLIENTSTATE, it reads the end date through GetDateTime with no
        /// ccompanydpid test, it fills CRETURNMONTH, and it sets the supply category to "Taxable".
        /// </summary>
        private static List<GSTUDYOGSC> FillHemGSTUDYOGSC(DataTable vDataTable)
        {
            
            List<GSTUDYOGSC> retSegList = new List<GSTUDYOGSC>();
            if (vDataTable.Rows.Count == 0)
                return null;

            // As in the other layouts, each table row becomes one line with line number 1, and an
            // empty table returns null before this query runs.
            retSegList = (from DataRow dr in vDataTable.Rows
                          select new GSTUDYOGSC()
                          {
                              // CRETURNMONTH parses DENDTRANSACTIONDATE twice and joins the
                              // abbreviated month name, a hyphen and the two-digit year. The month
                              // text follows the current culture. NINVOVAL, NTOTALGST, NGROSS and
                              // the zero-to-null rules work as in FillmGSTUDYOGSC.
                              CGSTNUMBER = BLLConverter.GetString(dr, "cstatgstnumber"),
                              NTRN = (BLLConverter.GetDouble(dr, "NGSTINVOICENUMBER").ToString()),
                              CLINEITEM = "1",
                              CTRNTYPE = "Sales",
                              CTRNSUBTYPE = "Domestic Sales",
                              CNATOFDOC = "Invoices for outward supply",
                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                              CCLBRSERVICESTATE = BLLConverter.GetString(dr, "CCLBRSERVICESTATE"),
                              CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                              CGSTINVOICENUMBER = BLLConverter.GetString(dr, "CGSTINVOICENUMBER"),
                              DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                              CINVOICETYPE = "Regular",
                              NINVOVAL = BLLConverter.GetDouble(dr, "NIGSTVALUE") + BLLConverter.GetDouble(dr, "NCGSTVALUE") + BLLConverter.GetDouble(dr, "NSGSTVALUE") + BLLConverter.GetDouble(dr, "NUGSTVALUE") + BLLConverter.GetDouble(dr, "ntaxableamt"),
                              NTOTALGST = BLLConverter.GetDouble(dr, "NIGSTVALUE") + BLLConverter.GetDouble(dr, "NCGSTVALUE") + BLLConverter.GetDouble(dr, "NSGSTVALUE") + BLLConverter.GetDouble(dr, "NUGSTVALUE"),
                              NGROSS = BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NTAXABLEAMT = BLLConverter.GetDouble(dr, "NTAXABLEAMT") == 0 ? null : BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NIGSTPERCENT = BLLConverter.GetDouble(dr, "NIGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NIGSTPERCENT"),
                              NIGSTVALUE = BLLConverter.GetDouble(dr, "NIGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NIGSTVALUE"),
                              NCGSTPERCENT = BLLConverter.GetDouble(dr, "NCGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NCGSTPERCENT"),
                              NCGSTVALUE = BLLConverter.GetDouble(dr, "NCGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NCGSTVALUE"),
                              NUSGSTRATE = BLLConverter.GetDouble(dr, "NUGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NUGSTPERCENT"),
                              NSGSTVALUE = BLLConverter.GetDouble(dr, "NSGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NSGSTVALUE"),
                              NBILLVALUE = BLLConverter.GetDouble(dr, "NTAXABLEAMT") == 0 ? null : BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NQTY = 1,
                              CCLIENTGSTNUMBER = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CSERVICES = "Services",
                              CHSN = Convert.ToString(BLLConverter.GetString(dr, "nserviceaccode")),
                              CHSNDES = BLLConverter.GetString(dr, "csacdesc"),

                              CADVRECEIPTTRANSACTION = " ",
                              CADVRECEIPTTRANSACTIONID = " ",
                              CADVRECEIPTTRANSACTIONREFDATE = " ",
                              CADVRECEIPTTRANSACTIONSUBTYPE = " ",
                              CADVRECEIPTTRNREFNO = " ",
                              CADVRECTRANSACTIONLINEID = " ",
                              CBILLEXPORTDATE = " ",
                              CBRANCHGST = " ",
                              CCGSTADJADVRECEIPT = " ",
                              CCUSTOMDUTY = " ",
                              CDISCOUNTAFTERGST = " ",
                              CDISCOUNTBEFOREGST = " ",
                              CECOMOPERATOR = " ",
                              CGSTCESSAMOUNT = " ",
                              CGSTCESSRATE = " ",
                              CGSTINECOM = " ",
                              CHARGESAFTERGST = " ",
                              CHARGESBEFOREGST = " ",
                              CIGSTADJADVRECEIPT = " ",
                              CORIGINALINVOICEDATE = " ",
                              CORIGINALINVOICENUMBER = " ",
                              CORIGINALTRNTYPE = " ",
                              CPLACEOFSUPPLY = BLLConverter.GetDouble(dr, "cclientbillgststate").ToString(),
                              CPREGSTREGIMECRDR = " ",
                              CREASONCRDRNOTE = " ",
                              CRETURNMONTH = Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DENDTRANSACTIONDATE"), "dd/MMM/yyyy")).ToString("MMM") + "-" + Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DENDTRANSACTIONDATE"), "dd/MMM/yyyy")).ToString("yy"),
                              CREVERSECHARGE = " ",
                              CSGSTUTGSTADJADVRECEIPT = " ",
                              CSHIPPINGBILL = " ",
                              CSUBORGCODE = " ",
                              CSUPPLYCODE = " ",
                              CTRNCANDT = " ",
                              CFOBVALUE = " ",
                              CGSTCESSADJADVRECEIPT = " ",
                              CREMARKS1 = " ",
                              CREMARKS2 = " ",
                              CCUSTOMERCOUNTRYCODE = " ",
                              CSHIPTOSTATECODE = " ",
                              CUSTOMERGSTREGISTRATIONSTATUS = " ",
                              CCUSTOMERLOCATION = " ",
                              CSHIPFROMSTATE = " ",
                              CORIGINALINVOICEVALUE = " ",
                              CORIGINALPOS = " ",
                              CORIGINALTRANSID = " ",

                              CBUYERLEGALNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CBUYERADDRESS1 = BLLConverter.GetString(dr, "cclientaddress1"),
                              CBUYERADDRESS2 = BLLConverter.GetString(dr, "cclientaddress2").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress3").Trim(),
                              CBUYERCITY = BLLConverter.GetString(dr, "CCLIENTCITY").Trim(),
                              CBUYERPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                              CGSTSUPPLYCATEGORY = "Taxable",
                              CSUPPLYDESCRIPTION = " "
                          }).ToList();

            return retSegList;
        }


        /// <summary>
        /// Maps TblEINVGST rows into the JM layout used for NDPID 33300. The public method then
        /// adds zero-tax copies for non-taxable amounts, drops rows with no taxable value and sorts
        /// by client. Supplier, receiver, address and PAN fields are filled from company and client
        /// columns, and most other columns are a single space.
        /// </summary>
        private static List<GSTUDYOGJMSC> FillmGSTUDYOGJMSC(DataTable vDataTable)
        { 
            List<GSTUDYOGJMSC> retSegList = new List<GSTUDYOGJMSC>();
            if (vDataTable.Rows.Count == 0)
                return null;

            // Each row carries both TAXABLEVALUE and NONTAXABLEVALUE. The caller's copy step reads
            // the non-taxable part, and its RemoveAll reads the taxable part, so both columns must
            // be mapped here.
            retSegList = (from DataRow dr in vDataTable.Rows
                          select new GSTUDYOGJMSC()
                          {
                              // TAXRATE is the IGST percent when that is not zero. Otherwise it is
                              // the CGST plus SGST percent when CGST is not zero, and 0 in any
                              // other case. For example, IGST 0, CGST 9 and SGST 9 give 18. The
                              // invoice type and the B2B/B2C flag take the first of B2B, B2CL and
                              // B2S whose text is not a single space. The five bank fields get
                              // constant text only when ccompanydpid is exactly "33300" with no
                              // trimming, and a single space otherwise. TELEPHONE and MOBILE both
                              // take ccompanytelephone.
                              JMCOMPANY = 1,
                              TAXPAYERSGSTIN = "27AAAAA1111A1Z1",
                              INVOICESUBTYPE = "R",
                              PURCHASERGSTIN = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                              CLIENTID = BLLConverter.GetString(dr, "cclientboid"),
                              PURCHASERNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              PURCHASEREMAIL = BLLConverter.GetString(dr, "cemailaddress"),
                              TAXPAYERSDOCUMENTNUMBER = BLLConverter.GetString(dr, "CGSTINVOICENUMBER"),
                              INVOICENUMBER = BLLConverter.GetString(dr, "CGSTINVOICENUMBER"),
                              INVOICEDATE = Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "dpostdate"), "yyyyMMdd")),
                              INVOICEDOCUMENTVALUE = BLLConverter.GetDouble(dr, "NIGSTVALUE") + BLLConverter.GetDouble(dr, "NCGSTVALUE") + BLLConverter.GetDouble(dr, "NSGSTVALUE") + BLLConverter.GetDouble(dr, "NUGSTVALUE") + BLLConverter.GetDouble(dr, "ntaxableamt"),
                              PLACEOFSUPPLY = BLLConverter.GetDouble(dr, "cclientgststatecode"),
                              REVERSECHARGEAPPLICABLE = "N",
                              ISCANCELLEDINVOICE = "N",
                              ECOMOPERATORSGSTIN = "NA",
                              HSNSAC = Convert.ToString(BLLConverter.GetString(dr, "nserviceaccode")),
                              DESCRIPTION = BLLConverter.GetString(dr, "csacdesc"),
                              TAXABLEVALUE = BLLConverter.GetDouble(dr, "ntaxableamt"),
                              NONTAXABLEVALUE = BLLConverter.GetDouble(dr, "nnontaxableamt"),
                              TAXRATE = BLLConverter.GetDouble(dr, "NIGSTPERCENT")==0 ? BLLConverter.GetDouble(dr, "NCGSTPERCENT") == 0 ? 0 : BLLConverter.GetDouble(dr, "NCGSTPERCENT") + BLLConverter.GetDouble(dr, "NSGSTPERCENT"): BLLConverter.GetDouble(dr, "NIGSTPERCENT"),
                              ADVANCEAMOUNT = 0,
                              IGSTAMOUNT = BLLConverter.GetDouble(dr, "NIGSTVALUE") == 0 ? 0 : BLLConverter.GetDouble(dr, "NIGSTVALUE"),
                              CGSTAMOUNT = BLLConverter.GetDouble(dr, "NCGSTVALUE") == 0 ? 0 : BLLConverter.GetDouble(dr, "NCGSTVALUE"),
                              SGSTAMOUNT = BLLConverter.GetDouble(dr, "NSGSTVALUE") == 0 ? 0 : BLLConverter.GetDouble(dr, "NSGSTVALUE"),
                              CESSAMOUNT = 0,
                              UNITOFMEASUREMENT = "NOS",
                              QUANTITY = 1,
                              ISNILRATED = "N",
                              ISEXEMPTED = "N",
                              ISCOMPOSITETAXATIONPERSON = "N",
                              CDNTYPE = " ",
                              CDNNUMBER = " ",
                              CDNDATE = " ",
                              CDNURINVOICETYPE = BLLConverter.GetString(dr, "B2B") == " " ?  BLLConverter.GetString(dr, "B2CL") == " "?BLLConverter.GetString(dr, "B2S") :BLLConverter.GetString(dr, "B2CL") :BLLConverter.GetString(dr, "B2B") ,
                              REASONFORCDN = "NA",
                              ISPREGST = "N",
                              SHIPPINGBILLORBILLOFEXPORTNUMBER = " ",
                              SHIPPINGBILLORBILLOFEXPORTDATE = " ",
                              EXPORTPORTCODE = " ",
                              EXPORTTYPE = " ",
                              ADVANCEDOCUMENTNUMBER = " ",
                              ADVANCEDOCUMENTDATE = " ",
                              ORGINALINVOICENUMBER = " ",
                              ORIGINALINVOICEDATE = " ",
                              ORIGINALSHIPPINGBILLORBILLOFEXPORTNUMBER = " ",
                              ORIGINALADVANCEDOCUMENTDATE = "",
                              ORIGINALCDNNUMBER = " ",
                              ORIGINALCDNDATE = " ",
                              ORIGINALADVANCEDOCUMENTNUMBER = " ",
                              ORIGINALSHIPPINGBILLORBILLOFEXPORTDATE = " ",
                              DIVISION = " ",
                              ACCOUNTCODEORHEAD = " ",
                              ACCOUNTGROUPCODE = " ",
                              PRODUCTCODE = " ",
                              SYSTEMNAME = "9",
                              DATEOFDATAPULLING = Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DENDTRANSACTIONDATE"), "yyyyMMdd")),
                              FLAGGSTR1ORGSTR2 = "GSTR1",
                              FLAGB2BB2C = BLLConverter.GetString(dr, "B2B") == " " ? BLLConverter.GetString(dr, "B2CL") == " " ? BLLConverter.GetString(dr, "B2S") : BLLConverter.GetString(dr, "B2CL") : BLLConverter.GetString(dr, "B2B"),
                              DATAUPDATIONDATE = " ",
                              DATAUPDATIONBY = " ",
                              CANCELLATIONDATE = " ",
                              CANCELLATIONBY = " ",
                              GENERATEDBY = " ",
                              SUPPLIERNAME = BLLConverter.GetString(dr, "ccompanyname"),
                              SUPPLIERADDRESS = BLLConverter.GetString(dr, "ccompanyaddress1").Trim() + " " + BLLConverter.GetString(dr, "ccompanyaddress2").Trim() + " " + BLLConverter.GetString(dr, "ccompanyaddress3").Trim() + " " + BLLConverter.GetString(dr, "ccompanystate").Trim() + " " + BLLConverter.GetString(dr, "ccompanycity").Trim() + " " + BLLConverter.GetString(dr, "ccompanypin").Trim(),
                              TELEPHONE = BLLConverter.GetString(dr, "ccompanytelephone"),
                              MOBILE = BLLConverter.GetString(dr, "ccompanytelephone"),
                              EMAIL = " ",
                              RECEIVERNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              RECEIVERADDRESS = BLLConverter.GetString(dr, "cclientaddress1").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress2").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress3").Trim() + " " + BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + " " + BLLConverter.GetString(dr, "CCLIENTSTATE").Trim(),
                              RECEIVERSTATECODE = BLLConverter.GetDouble(dr, "cclientgststatecode"),
                              RECEIVERSTATE = BLLConverter.GetString(dr, "RECEIVERSTATE").Trim(),
                              COUNTERPARTSUPPLIER = BLLConverter.GetString(dr, "ccompanyname"),
                              COUNTERPARTYRECEIVER = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              FILEGENERATEDBY = " ",
                              FILEGENERATEDON = " ",
                              FILEGENERATED = " ",
                              CREATEDBY = " ",
                              CREATEDON = " ",
                              MODIFIEDBY = " ",
                              MODIFIEDON = " ",
                              DECRIPTIONOFSERVICE = "Being DP services provided",
                              JMHOADDRESS = BLLConverter.GetString(dr, "ccompanyaddress1").Trim() + " " + BLLConverter.GetString(dr, "ccompanyaddress2").Trim() + " " + BLLConverter.GetString(dr, "ccompanyaddress3").Trim() + " " + BLLConverter.GetString(dr, "ccompanystate").Trim() + " " + BLLConverter.GetString(dr, "ccompanycity").Trim() + " " + BLLConverter.GetString(dr, "ccompanypin").Trim(),
                              JMHOADDRESS1 = BLLConverter.GetString(dr, "ccompanycity").Trim(),
                              JMHOADDRESS2 = BLLConverter.GetString(dr, "ccompanypin").Trim(),
                              STATE = BLLConverter.GetString(dr, "ccompanystate").Trim(),
                              CLIENT_ADDRESS = BLLConverter.GetString(dr, "cclientaddress1").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress2").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress3").Trim() + " " + BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + " " + BLLConverter.GetString(dr, "CCLIENTSTATE").Trim(),
                              ADDRESS1 = BLLConverter.GetString(dr, "CCLIENTCITY").Trim(),
                              ADDRESS2 = BLLConverter.GetString(dr, "CCLIENTSTATE").Trim(),
                              ADDRESS3 = BLLConverter.GetString(dr, "CCLIENTPINCODE").Trim(),
                              BANK_NAME = BLLConverter.GetString(dr, "ccompanydpid") == "33300" ? "HDFC Bank Ltd" : " ",
                              BANK_ADDRESS = BLLConverter.GetString(dr, "ccompanydpid") == "33300" ? "Fort, Mumbai" : " ",
                              BANK_RTGS_IFSC_NO = BLLConverter.GetString(dr, "ccompanydpid") == "33300" ? "HDFC0000060" : " ",
                              BANK_MICRCODE = BLLConverter.GetString(dr, "ccompanydpid") == "33300" ? "400240015" : " ",
                              BANK_ACCOUNT_TYPE = BLLConverter.GetString(dr, "ccompanydpid") == "33300" ? "00000000000000(Current Account)" : " ",
                              CLIENT_PAN = BLLConverter.GetString(dr, "citpannumber").Trim(),
                              JMPAN = BLLConverter.GetString(dr, "ccompanyitpannumber").Trim()
                          }).ToList();
            return retSegList;
        }

        /// <summary>
        /// Maps TblEINVGST rows into the DALTETEC layout used for NDPID 20000. The layout has one
        /// service line per invoice with quantity 1 and unit NOS, rates copied as read, a constant
        /// GSTIN in NMYGSTN, and null for the item rate, discount, cess and original-invoice
        /// fields.
        /// </summary>
        private static List<GSTEINVDALTETECESC> FillmGSTEINVDALTETEC(DataTable vDataTable)
        {

            List<GSTEINVDALTETECESC> retSegList = new List<GSTEINVDALTETECESC>();
            if (vDataTable.Rows.Count == 0)
                return null;
            // An output row is produced for each table row, so several rows with the same invoice
            // number give several entries.
            retSegList = (from DataRow dr in vDataTable.Rows
                          select new GSTEINVDALTETECESC
                          {
                              // The invoice date is parsed from dpostdate, and the invoice number
                              // is passed through GetDouble and ToString. The state codes are
                              // numbers rendered as text. Each tax amount stays 0 when the column
                              // is zero, unlike the UDYOG layouts, which turn zero into null.
                              // CCLIENTBILLADDRESS joins three address lines, the city and the
                              // state, each trimmed, with single spaces.
                              DINVOICEDATE = Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "dpostdate"), "yyyyMMdd")),
                              CINVOICENO = (BLLConverter.GetDouble(dr, "NGSTINVOICENUMBER").ToString()),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CCLIENTGSTNO = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                              CCLIENTBILLSTATE = BLLConverter.GetDouble(dr, "cclientbillgststate").ToString(),
                              CCLIENTSTATCODE = BLLConverter.GetDouble(dr, "cclientgststatecode").ToString(),
                              CITEMNATURE = "S",
                              CITEMDESC = "Dp Services",
                              CSACCODE = Convert.ToString(BLLConverter.GetString(dr, "nserviceaccode")),
                              NITEMQTY = 1,
                              CUNITOFMEASUREMENT = "NOS",
                              NITEMRATE = null,
                              NTOTALDISCOUNT = null,
                              NTAXABLEAMOUNT = BLLConverter.GetDouble(dr, "ntaxableamt"),
                              NCGSTRATE = BLLConverter.GetDouble(dr, "NCGSTPERCENT"),
                              NCGSTAMT = BLLConverter.GetDouble(dr, "NCGSTVALUE") == 0 ? 0 : BLLConverter.GetDouble(dr, "NCGSTVALUE"),
                              NSGSTRATE = BLLConverter.GetDouble(dr, "NSGSTPERCENT"),
                              NSGSTAMT = BLLConverter.GetDouble(dr, "NSGSTVALUE") == 0 ? 0 : BLLConverter.GetDouble(dr, "NSGSTVALUE"),
                              NIGSTRATE = BLLConverter.GetDouble(dr, "NIGSTPERCENT"),
                              NIGSTAMT = BLLConverter.GetDouble(dr, "NIGSTVALUE") == 0 ? 0 : BLLConverter.GetDouble(dr, "NIGSTVALUE"),
                              NCESSRATE = null,
                              NCESSAMT = null,
                              CBILLOFSUPPLY = " ",
                              CISREVERSECHARGE = " ",
                              CISNONGST = " ",
                              DOGINVOICEDATE = null,
                              NOGINVOICENO = null,
                              COGCLIENTGSTNO = " ",
                              CGSTINMARKETPL = " ",
                              DLINKEDADVRECIEPTDATE = null,
                              CVOUCHERNOLIKED = " ",
                              NADJUSTMENTAMT = null,
                              CEXPORTTYPE = " ",
                              CSHIPPINGPORTCODE = " ",
                              CSHIPPINGBILLINGNO = " ",
                              DSHIPPINGBILLTDATE = null,
                              CHASGSTDEDUCT = " ",
                              NMYGSTN = "27AAAAA3333A1Z3",
                              CCLIENTBILLADDRESS = BLLConverter.GetString(dr, "cclientaddress1").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress2").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress3").Trim() + " " + BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + " " + BLLConverter.GetString(dr, "CCLIENTSTATE").Trim(),
                              CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY").Trim(),
                              CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE").Trim(),
                              CDOCSTATUS = " "
                          }).ToList();
            return retSegList;
        }

        /// <summary>
        /// Maps TblEINVGST rows into the BONANZA layout used for NDPID 33500. It follows the UDYOG
        /// columns but leaves NTOTALGST null and blanks the document nature, client id and service
        /// state. It fills the sub-organisation code, the ship-to and ship-from states, the supply
        /// description, a return month separated by a slash, and a unit code.
        /// </summary>
        private static List<GSTUDYOGBONANZASC> FillmGSTUDYOGBONANZA(DataTable vDataTable)
        {
            List<GSTUDYOGBONANZASC> retSegList = new List<GSTUDYOGBONANZASC>();
            if (vDataTable.Rows.Count == 0)
                return null;
            // One output row is produced per table row, with line number 1 and quantity 1, as in
            // the other export layouts.
            retSegList = (from DataRow dr in vDataTable.Rows
                          select new GSTUDYOGBONANZASC()
                          {
                              // An invoice number longer than six characters keeps its first six
                              // characters, followed by zeros, followed by the rest. For example,
                              // "ABC12345" has the tail "45", which is padded to "0000000045",
                              // giving "ABC1230000000045". At least one zero is always inserted,
                              // so a 10-character tail yields an 11-character middle part, and a
                              // tail longer than 10 characters gives PadLeft a negative width,
                              // which throws. Invoice numbers of six or fewer characters pass
                              // through unchanged.
                              CGSTNUMBER = BLLConverter.GetString(dr, "cstatgstnumber"),
                              NTRN = (BLLConverter.GetDouble(dr, "NGSTINVOICENUMBER").ToString()),
                              CLINEITEM = "1",
                              CTRNTYPE = "Sales",
                              CTRNSUBTYPE = "Domestic Sales",
                              CNATOFDOC = " ",
                              CCLIENTBOID = " ",
                              CCLBRSERVICESTATE = " ",
                              CGSTINVOICENUMBER = BLLConverter.GetString(dr, "Ngstinvoicenumber").Length > 6 ? BLLConverter.GetString(dr, "Ngstinvoicenumber").Substring(0, 6) + "0".PadLeft(10 - BLLConverter.GetString(dr, "Ngstinvoicenumber").Substring(6).Length, '0') + BLLConverter.GetString(dr, "Ngstinvoicenumber").Substring(6) : BLLConverter.GetString(dr, "Ngstinvoicenumber"),
                              DENDTRANSACTIONDATE = Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DENDTRANSACTIONDATE"), "dd/MMM/yyyy")),
                              CINVOICETYPE = "Regular",
                              NINVOVAL = BLLConverter.GetDouble(dr, "NIGSTVALUE") + BLLConverter.GetDouble(dr, "NCGSTVALUE") + BLLConverter.GetDouble(dr, "NSGSTVALUE") + BLLConverter.GetDouble(dr, "NUGSTVALUE") + BLLConverter.GetDouble(dr, "ntaxableamt"),
                              NTOTALGST = null,
                              NGROSS = BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NTAXABLEAMT = BLLConverter.GetDouble(dr, "NTAXABLEAMT") == 0 ? null : BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NIGSTPERCENT = BLLConverter.GetDouble(dr, "NIGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NIGSTPERCENT"),
                              NIGSTVALUE = BLLConverter.GetDouble(dr, "NIGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NIGSTVALUE"),
                              NCGSTPERCENT = BLLConverter.GetDouble(dr, "NCGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NCGSTPERCENT"),
                              NCGSTVALUE = BLLConverter.GetDouble(dr, "NCGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NCGSTVALUE"),
                              NUSGSTRATE = BLLConverter.GetDouble(dr, "NUGSTPERCENT") == 0 ? null : BLLConverter.GetDouble(dr, "NUGSTPERCENT"),
                              NSGSTVALUE = BLLConverter.GetDouble(dr, "NSGSTVALUE") == 0 ? null : BLLConverter.GetDouble(dr, "NSGSTVALUE"),
                              NBILLVALUE = BLLConverter.GetDouble(dr, "NTAXABLEAMT") == 0 ? null : BLLConverter.GetDouble(dr, "NTAXABLEAMT"),
                              NQTY = 1,
                              CCLIENTGSTNUMBER = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CSERVICES = "Services",
                              CHSN = Convert.ToString(BLLConverter.GetString(dr, "nserviceaccode")),
                              CHSNDES = BLLConverter.GetString(dr, "csacdesc"),

                              CADVRECEIPTTRANSACTION = " ",
                              CADVRECEIPTTRANSACTIONID = " ",
                              CADVRECEIPTTRANSACTIONREFDATE = " ",
                              CADVRECEIPTTRANSACTIONSUBTYPE = " ",
                              CADVRECEIPTTRNREFNO = " ",
                              CADVRECTRANSACTIONLINEID = " ",
                              CBILLEXPORTDATE = " ",
                              CBRANCHGST = " ",
                              CCGSTADJADVRECEIPT = " ",
                              CCUSTOMDUTY = " ",
                              CDISCOUNTAFTERGST = " ",
                              CDISCOUNTBEFOREGST = " ",
                              CECOMOPERATOR = " ",
                              CGSTCESSAMOUNT = " ",
                              CGSTCESSRATE = " ",
                              CGSTINECOM = " ",
                              CHARGESAFTERGST = " ",
                              CHARGESBEFOREGST = " ",
                              CIGSTADJADVRECEIPT = " ",
                              CORIGINALINVOICEDATE = " ",
                              CORIGINALINVOICENUMBER = " ",
                              CORIGINALTRNTYPE = " ",
                              CPLACEOFSUPPLY = BLLConverter.GetDouble(dr, "cclientbillgststate").ToString(),
                              CPREGSTREGIMECRDR = " ",
                              CREASONCRDRNOTE = " ",
                              CRETURNMONTH = Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DENDTRANSACTIONDATE"), "dd/MMM/yyyy")).ToString("MMM") + "/" + Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DENDTRANSACTIONDATE"), "dd/MMM/yyyy")).ToString("yy"),
                              CREVERSECHARGE = " ",
                              CSGSTUTGSTADJADVRECEIPT = " ",
                              CSHIPPINGBILL = " ",
                              CSUBORGCODE = BLLConverter.GetString(dr, "cstatgstnumber"),
                              CSUPPLYCODE = " ",
                              CTRNCANDT = " ",
                              CFOBVALUE = " ",
                              CGSTCESSADJADVRECEIPT = " ",
                              CREMARKS1 = " ",
                              CREMARKS2 = " ",
                              CCUSTOMERCOUNTRYCODE = " ",
                              CSHIPTOSTATECODE = BLLConverter.GetDouble(dr, "cclientbillgststate").ToString(),
                              CUSTOMERGSTREGISTRATIONSTATUS = " ",
                              CCUSTOMERLOCATION = " ",
                              CSHIPFROMSTATE = BLLConverter.GetString(dr, "CCLBRSERVICESTATE"),
                              CORIGINALINVOICEVALUE = " ",
                              CORIGINALPOS = " ",
                              CORIGINALTRANSID = " ",
                              CBUYERLEGALNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CBUYERADDRESS1 = BLLConverter.GetString(dr, "cclientaddress1"),
                              CBUYERADDRESS2 = BLLConverter.GetString(dr, "cclientaddress2").Trim() + " " + BLLConverter.GetString(dr, "cclientaddress3").Trim(),
                              CBUYERCITY = BLLConverter.GetString(dr, "CCLIENTCITY").Trim(),
                              CBUYERPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                              CGSTSUPPLYCATEGORY = " ",
                              CSUPPLYDESCRIPTION = BLLConverter.GetString(dr, "csacdesc"),
                              CUQC = "NUMBER"
                          }).ToList();
            return retSegList;
        }

        /// <summary>
        /// Maps TblJVINCOME rows into journal income entries. These are added as the last slot for
        /// every NDPID: account, branch, client and state text, an invoice number, a journal date,
        /// and the amount with its CGST, SGST, IGST and UGST parts.
        /// </summary>
        private static List<GSTTAXJVINCOMESC> FillGSTTAXJVINCOMESC(DataTable vDataTable)
        {
            List<GSTTAXJVINCOMESC> retSegList = new List<GSTTAXJVINCOMESC>();
            if (vDataTable.Rows.Count == 0)
                return null;

            // Each table row gives one entry, with no grouping or totals. An empty table returns
            // null before this query runs.
            retSegList = (from DataRow dr in vDataTable.Rows
                          select new GSTTAXJVINCOMESC()
                          {
                              // The invoice number comes from the ninvoicenumber column.
                              // DJOURNALDATE is parsed by Convert.ToDateTime from the column text,
                              // so a value it cannot read throws FormatException and ends the
                              // whole report. The journal amounts are copied as read, and zero is
                              // kept as zero rather than turned into null.
                              CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                              CCLIENTSERVICESTATE = BLLConverter.GetString(dr, "CCLIENTSERVICESTATE"),
                              CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                              CNVOICENUMBER = BLLConverter.GetString(dr, "ninvoicenumber"),
                              CCLIENTGSTNO = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                              DJOURNALDATE = Convert.ToDateTime(string.Format(BLLConverter.GetString(dr, "DJOURNALDATE"), "yyyyMMdd")),
                              NJVAMT = BLLConverter.GetDouble(dr, "NJVAMT"),
                              NJVCGST = BLLConverter.GetDouble(dr, "NJVCGST"),
                              NJVSGST = BLLConverter.GetDouble(dr, "NJVSGST"),
                              NJVIGST = BLLConverter.GetDouble(dr, "NJVIGST"),
                              NJVUGST = BLLConverter.GetDouble(dr, "NJVUGST")
                              
                          }).ToList();
            return retSegList;
        }
    }
}
