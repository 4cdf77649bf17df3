/*
 * Runs a global-bill report query against Oracle and maps each returned row, by column position,
 * into a GlobalBillMainSC. Either a built-in SELECT over GLOBALBILL joined to Customer or a
 * caller-supplied query is used, and both get the same date-range filter plus an optional caller
 * clause. The numeric balance columns become display strings: negative values show as the absolute
 * amount with " Cr", zero shows as "NIL" and positive values show with " Dr". Email, phone/fax and
 * PAN values go through helpers along with vUsername, and the raw values are kept in the matching
 * ORIGINAL properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using BelmeRa.Model.Reports;
using BelmeRa.Model;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace DAL.Reports
{
    public sealed partial class ReportGlobBillDAL : DALBase
    {
        /// <summary>
        /// Set by the caller before GetGlobalBillReport runs; the mapping passes it to getemail1,
        /// getmobilefax and getpan.
        /// </summary>
        public string vUsername;
        public List<GlobalBillMainSC> GetGlobalBillReport(string GroupQuery, string ClientQuery, DateTime FromDate, DateTime ToDate)
        {
            // Only an empty string selects the built-in query. Any other value, including null,
            // goes to the else branch, which appends " and ...". A custom query therefore needs
            // its own WHERE clause and must project the same 45 columns in the same order, because
            // the mapping below reads them by index.
            if (GroupQuery == "")
            {
                // The order of this list fixes the indexes used below, for example 6 = nbilltotal,
                // 13 = citpannumber, 15 = nprevbal, 16 = npayambal and 17 = nothers. Columns 21,
                // 41 and 43 are selected but never read.
                GroupQuery = "select c.nfirmnumber,trim(c.cclientboid) cclientboid,c.cclientname,c.cbranchname,trim(c.cbillclboid) cbillclboid" + ",c.nbillfirmnumber,c.nbilltotal,c.cdstarttransactiondate,c.cdendtransactiondate,c.choldclboid,c.nholdfirmnumber,c.comitbill,c.cfamilyname" + ",c.citpannumber,c.";
                GroupQuery = GroupQuery + "cdpstatusdescription,c.nprevbal,c.npayambal,c.nothers" + ",c.cfamilycode,c.cbranchcode,c.cemail1,c.cemail,c.cclientaddress1" + ",c.cclientaddress2,c.cclientaddress3,c.cclientcitystcntpin" + ",c.cclientstatecountry,c.ccitystpin,c.cclientphonefaxno,c.ccphonefaxno,u.cldclientcode,c.cclientshname" + ",c.cclientthname,c.ccstatus,c.ccsubstatus,c.cdpstatusdescription" + ",c.cguardianname,c.cconstitution1,c.cpoaname,c.cemailcc,c.cemailbcc" + ",c.cclienttypedesc" + ",c.nserviceaccode,c.cstatementperiod,c.ccsacdesc";
                // InvariantCulture keeps '/' as the separator whatever the thread culture, so 5
                // March 2024 becomes '05/03/2024' to match 'DD/MM/RR'. to_date with no time gives
                // midnight, so rows updated after midnight on ToDate fall outside the BETWEEN.
                GroupQuery = GroupQuery + " FROM GLOBALBILL c,Customer u WHERE c.cclientboid=u.cboid And  c.dbilltransactionlastupdateddatetime BETWEEN to_date('" + FromDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD/MM/RR') and to_date('" + ToDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD/MM/RR')";
            }
            else
            {
                GroupQuery = GroupQuery + "  and  c.dbilltransactionlastupdateddatetime BETWEEN to_date('" + FromDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD/MM/RR') and to_date('" + ToDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "','DD/MM/RR')";
            }

            // ClientQuery is appended as raw text with no separator, so it must begin with its own
            // " and ...".
            if (ClientQuery != "")
            {
                GroupQuery = GroupQuery + ClientQuery;
            }
            DataSet ds = new DataSet();
            OracleConnection DBCon = new OracleConnection(db.ConnectionString);
            OracleCommand cmd = new OracleCommand();
            cmd.CommandText = GroupQuery;
            cmd.Connection = DBCon;
            // 180 seconds, longer than the usual default, for large bill ranges.
            cmd.CommandTimeout = 180;
            OracleDataAdapter da = new OracleDataAdapter();
            da.SelectCommand = cmd;
            cmd.CommandType = System.Data.CommandType.Text;
            // The DataSet is new, so the "Globalbill" table filled here is Tables[0] below.
            da.Fill(ds, "Globalbill");
            var query = from u in ds.Tables[0].AsEnumerable()
                        select new GlobalBillMainSC
                        {
                            // Convert.ToInt16 throws on DBNull, so a null firm number at index 0,
                            // 5 or 10 fails the whole report.
                            NFIRMNUMBER = Convert.ToInt16(u.ItemArray.GetValue(0)),
                            CCLIENTBOID = u.ItemArray.GetValue(1).ToString(),
                            CCLIENTNAME = u.ItemArray.GetValue(2).ToString(),
                            CBRANCHNAME = u.ItemArray.GetValue(3).ToString(),
                            CBILLCLBOID = u.ItemArray.GetValue(4).ToString(),
                            NBILLFIRMNUMBER = Convert.ToInt16(u.ItemArray.GetValue(5)),
                            CDSTARTTRANSACTIONDATE = (Convert.ToDateTime(u.ItemArray.GetValue(7))).ToString("dd/MM/yyyy"),
                            CDENDTRANSACTIONDATE = (Convert.ToDateTime(u.ItemArray.GetValue(8))).ToString("dd/MM/yyyy"),
                            CHOLDCLBOID = u.ItemArray.GetValue(9).ToString(),
                            NHOLDFIRMNUMBER = Convert.ToInt16(u.ItemArray.GetValue(10)),
                            COMITBILL = u.ItemArray.GetValue(11).ToString(),
                            CFAMILYNAME = u.ItemArray.GetValue(12).ToString(),
                            CDPSTATUSDESCRIPTION = u.ItemArray.GetValue(14).ToString(),
                            CPREVBAL = u.ItemArray.GetValue(15) == DBNull.Value ? " " : (Convert.ToDouble(u.ItemArray.GetValue(15)) < 0 ? string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(15)))) + " Cr" : (Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(15))) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(15)))) + " Dr")),
                            NPREVBAL = u.ItemArray.GetValue(15) == DBNull.Value ? 0 : Convert.ToDouble(u.ItemArray.GetValue(15)),
                            CPAYBAL = u.ItemArray.GetValue(16) == DBNull.Value ? "  " : (Convert.ToDouble(u.ItemArray.GetValue(16))) < 0 ? string.Format("{0:0.00}", ((Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(16)))))) + " Cr" : (Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(16))) == 0 ? "NIL" : (string.Format("{0:0.00}", (Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(16))))) + " Dr")),
                            NPAYBAL = u.ItemArray.GetValue(16) == DBNull.Value ? 0 : Convert.ToDouble(u.ItemArray.GetValue(16)),
                            COTHERBAL = u.ItemArray.GetValue(17) == DBNull.Value ? " " : (Convert.ToDouble(u.ItemArray.GetValue(17)) - Convert.ToDouble(u.ItemArray.GetValue(6)) < 0 ? string.Format("{0:0.00}", ((Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(17)) - Convert.ToDouble(u.ItemArray.GetValue(6)))))) + " Cr" : (Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(17)) - Convert.ToDouble(u.ItemArray.GetValue(6))) == 0 ? "NIL" : (string.Format("{0:0.00}", ((Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(17))) - Convert.ToDouble(u.ItemArray.GetValue(6)))))) + " Dr")),
                            NOTHERBAL = u.ItemArray.GetValue(17) == DBNull.Value ? 0 : Convert.ToDouble(u.ItemArray.GetValue(17)),
                            CBILLTOTAMT = Convert.ToDouble(u.ItemArray.GetValue(6)) < 0 ? string.Format("{0:0.00}", ((Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(6)))))) + " Cr" : (Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(6))) == 0 ? "NIL" : (string.Format("{0:0.00}", ((Math.Abs(Convert.ToDouble(u.ItemArray.GetValue(6))))))) + " Dr"),
                            NBILLTOTAMT = Convert.ToDouble(u.ItemArray.GetValue(6)),
                            CTOTAL = GetTotal(u.ItemArray.GetValue(15) == DBNull.Value ? 0 : Convert.ToDouble(u.ItemArray.GetValue(15)), (u.ItemArray.GetValue(17) == DBNull.Value ? 0 : Convert.ToDouble(u.ItemArray.GetValue(17))) - Convert.ToDouble(u.ItemArray.GetValue(6)), Convert.ToDouble(u.ItemArray.GetValue(6)), 0),
                            TOTAL = (u.ItemArray.GetValue(15) == DBNull.Value ? 0 : Convert.ToDouble(u.ItemArray.GetValue(15))) + (u.ItemArray.GetValue(17) == DBNull.Value ? 0 : Convert.ToDouble(u.ItemArray.GetValue(17))) - 0,
                            CFAMILYCODE = u.ItemArray.GetValue(18).ToString(),
                            CBRANCHCODE = u.ItemArray.GetValue(19).ToString(),
                            CEMAILADDRESS = getemail1(u.ItemArray.GetValue(20).ToString(),vUsername),
                            CEMAILADDRESSORIGINAL = u.ItemArray.GetValue(20).ToString(),
                            CCLIENTADDRESS1 = u.ItemArray.GetValue(22).ToString(),
                            CCLIENTADDRESS2 = u.ItemArray.GetValue(23).ToString(),
                            CCLIENTADDRESS3 = u.ItemArray.GetValue(24).ToString(),
                            CCLIENTCITYPIN = u.ItemArray.GetValue(25).ToString(),
                            CCLIENTSTATECOUNTRY = u.ItemArray.GetValue(26).ToString(),
                            CCLIENTCITYSTATPIN = u.ItemArray.GetValue(27).ToString(),
                            CCLIENTPHONEFAXNO = getmobilefax(u.ItemArray.GetValue(28).ToString(), u.ItemArray.GetValue(29).ToString(), vUsername),
                            CCLIENTPHONEFAXNOORIGINAL = u.ItemArray.GetValue(28).ToString(),
                            CLDCLIENTCODE = u.ItemArray.GetValue(30).ToString(),
                            CCLIENTSHNAME = u.ItemArray.GetValue(31).ToString(),
                            CCLIENTTHNAME = u.ItemArray.GetValue(32).ToString(),
                            CCUSTOMERSTATUS = u.ItemArray.GetValue(33).ToString(),
                            CCUSTOMERSUBSTATUS = u.ItemArray.GetValue(34).ToString(),
                            CDPSTATUSDESCRIPTION1 = u.ItemArray.GetValue(35).ToString(),
                            CGUARDIANNAME = u.ItemArray.GetValue(36).ToString(),
                            CCUSTOMERCATEGORY = u.ItemArray.GetValue(37).ToString(),
                            CCLIENTPOA = u.ItemArray.GetValue(38).ToString(),
                            CEMAILADDRESSCC = u.ItemArray.GetValue(39).ToString(),
                            CEMAILADDRESSBCC = u.ItemArray.GetValue(40).ToString(),
                            CITPANNUMBER = getpan(u.ItemArray.GetValue(13).ToString(), vUsername),
                            CITPANNUMBERORIGINAL = u.ItemArray.GetValue(13).ToString(),
                            nserviceaccode = Convert.ToInt64(u.ItemArray.GetValue(42)),
                            CSACDESC = u.ItemArray.GetValue(44).ToString()
                        };

            // The LINQ query is lazy. Conversion errors from any row surface here, during ToList.
            return query.ToList();
        }

    }
}
