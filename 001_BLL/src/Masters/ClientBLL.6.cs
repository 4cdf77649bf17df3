/*
 * Builds know-your-customer model objects from one database record each. Both methods are private
 * and static, so only code inside ClientBLL can reach them, and they share no state: they can be
 * called in any order and any number of times. Each one reads its columns by exact name through
 * ReaderHelper and returns a new object filled in a single object initializer. FillKRADetailsSC
 * reads three parallel holder blocks whose column names differ only in the trailing 1, 2 or 3.
 * FillKRANonIndHolderSC reads one shorter block whose columns end in NI.
 */
namespace BLL.Masters
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Net.Mail;
    using System.Net.Security;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using System.Xml.Schema;
    using DAL.DALClasses;
    using DAL.Masters;
    using ECASFCIntegration;
    using Model;
    using Model.Masters.Client;
    using Model.Masters.Common;

    public sealed partial class ClientBLL
    {
        /// <summary>
        /// Turns one record into a KRADetailsSC holding three holder slots side by side, so the
        /// record must expose every suffixed column for all three slots, even when fewer holders
        /// exist. Each property takes the column with exactly its own name. For example, CPOSCODE2
        /// is read from column "CPOSCODE2" and NCORMOBILENUMBER3 from "NCORMOBILENUMBER3". Renaming
        /// a column in the query therefore means changing the matching string here, and adding a
        /// field for one holder means adding it three times with suffixes 1, 2 and 3.
        /// </summary>
        private static KRADetailsSC FillKRADetailsSC(DbDataRecord dr)
        {
            // The initializer reads three kinds of values. Text columns go through GetString and
            // whole-number columns through GetInt32. Date columns go through GetDateTime, and the
            // result is wrapped in new DateTime?(...), so each nullable date property set here
            // always has a value and is never left null by this method. Because every assignment
            // targets a property by name, the order of lines does not change the result. In block
            // 1, NADHARUIDNUMBER comes after CNRIPROOFCODE, while blocks 2 and 3 put it before.
            // The two orders give the same object and only change the order in which columns are
            // read.
            return new KRADetailsSC { CPOSCODE1 = ReaderHelper.GetString(dr, "CPOSCODE1"),
                CENTITYCODE1 = ReaderHelper.GetString(dr, "CENTITYCODE1"),
                CAPPLICATIONNUMBER1 = ReaderHelper.GetString(dr, "CAPPLICATIONNUMBER1"),
                DAPPLICATIONDATE1 = new DateTime?(ReaderHelper.GetDateTime(dr, "DAPPLICATIONDATE1")),
                CPANCOPYENCLOSED1 = ReaderHelper.GetString(dr, "CPANCOPYENCLOSED1"),
                CPANEXEMPTED1 = ReaderHelper.GetString(dr, "CPANEXEMPTED1"),
                CPANEXEMPTCODE1 = ReaderHelper.GetString(dr, "CPANEXEMPTCODE1"),
                CPANEXEMPTIDPROOF1 = ReaderHelper.GetString(dr, "CPANEXEMPTIDPROOF1"),
                CDOCIPVCODE1 = ReaderHelper.GetString(dr, "CDOCIPVCODE1"),
                DDOCIPVDATE1 = new DateTime?(ReaderHelper.GetDateTime(dr, "DDOCIPVDATE1")),
                CGENDERCODE1 = ReaderHelper.GetString(dr, "CGENDERCODE1"),
                DCOMMENCEMENTDATE1 = new DateTime?(ReaderHelper.GetDateTime(dr, "DCOMMENCEMENTDATE1")),
                CNATIONALITYCODE1 = ReaderHelper.GetString(dr, "CNATIONALITYCODE1"),
                CNATIONALITYOTHERS1 = ReaderHelper.GetString(dr, "CNATIONALITYOTHERS1"),
                CCOMPANYCODE1 = ReaderHelper.GetString(dr, "CCOMPANYCODE1"),
                CCOMPANYOTHERS1 = ReaderHelper.GetString(dr, "CCOMPANYOTHERS1"),
                CRESDSTATUSCODE1 = ReaderHelper.GetString(dr, "CRESDSTATUSCODE1"),
                CNRIPROOFCODE1 = ReaderHelper.GetString(dr, "CNRIPROOFCODE1"),
                NADHARUIDNUMBER1 = ReaderHelper.GetInt64(dr, "NADHARUIDNUMBER1"),
                CADDRESSFLAG1 = ReaderHelper.GetString(dr, "CADDRESSFLAG1"),
                CAICODE1 = ReaderHelper.GetString(dr, "CAICODE1"),
                COCCUPATIONCODE1 = ReaderHelper.GetString(dr, "COCCUPATIONCODE1"),
                COCCUPATIONOTHERS1 = ReaderHelper.GetString(dr, "COCCUPATIONOTHERS1"),
                CPEPSTATUSCODE1 = ReaderHelper.GetString(dr, "CPEPSTATUSCODE1"),
                CDOCSUBMISSIONCODE1 = ReaderHelper.GetString(dr, "CDOCSUBMISSIONCODE1"),
                CMARITALSTATUSCODE1 = ReaderHelper.GetString(dr, "CMARITALSTATUSCODE1"),
                NNETWORTH1 = ReaderHelper.GetInt32(dr, "NNETWORTH1"),
                DNETWORTHDATE1 = new DateTime?(ReaderHelper.GetDateTime(dr, "DNETWORTHDATE1")),
                CPLACEOFINCORPORATEION1 = ReaderHelper.GetString(dr, "CPLACEOFINCORPORATEION1"),
                CANYOTHERINFORMATION1 = ReaderHelper.GetString(dr, "CANYOTHERINFORMATION1"),
                CUPDATECODE1 = ReaderHelper.GetString(dr, "CUPDATECODE1"),
                CREGISTRATIONNUMBER1 = ReaderHelper.GetString(dr, "CREGISTRATIONNUMBER1"),
                CEIDNUMBER1 = ReaderHelper.GetString(dr, "CEIDNUMBER1"),
                CNAMEOFPERSONDOINGIPV1 = ReaderHelper.GetString(dr, "CNAMEOFPERSONDOINGIPV1"),
                CIPVPERSONDESIGNATION1 = ReaderHelper.GetString(dr, "CIPVPERSONDESIGNATION1"),
                CORGPERSONIPV1 = ReaderHelper.GetString(dr, "CORGPERSONIPV1"),
                CFNAMEASPERPAN1 = ReaderHelper.GetString(dr, "CFNAMEASPERPAN1"),
                CMNAMEASPERPAN1 = ReaderHelper.GetString(dr, "CMNAMEASPERPAN1"),
                CLNAMEASPERPAN1 = ReaderHelper.GetString(dr, "CLNAMEASPERPAN1"),
                CNAMEASPERPAN1 = ReaderHelper.GetString(dr, "CNAMEASPERPAN1"),
                CCORSTATECODE1 = ReaderHelper.GetString(dr, "CCORSTATECODE1"),
                CCORCOUNTRYCODE1 = ReaderHelper.GetString(dr, "CCORCOUNTRYCODE1"),
                NCORISDNUMBER1 = ReaderHelper.GetInt32(dr, "NCORISDNUMBER1"),
                NCORSTDNUMBER1 = ReaderHelper.GetInt32(dr, "NCORSTDNUMBER1"),
                NCOROFFTELNUMBER1 = ReaderHelper.GetInt32(dr, "NCOROFFTELNUMBER1"),
                NCORRESTELNUMBER1 = ReaderHelper.GetInt32(dr, "NCORRESTELNUMBER1"),
                NCORMOBILENUMBER1 = ReaderHelper.GetInt64(dr, "NCORMOBILENUMBER1"),
                NCORFAXNUMBER1 = ReaderHelper.GetInt32(dr, "NCORFAXNUMBER1"),
                CCORADDRESSPROOFCODE1 = ReaderHelper.GetString(dr, "CCORADDRESSPROOFCODE1"),
                CCORADDRESSPROOFREFID1 = ReaderHelper.GetString(dr, "CCORADDRESSPROOFREFID1"),
                DCORADDRESSPROOFDATE1 = new DateTime?(ReaderHelper.GetDateTime(dr, "DCORADDRESSPROOFDATE1")),
                CPLACEOFBIRTH1 = ReaderHelper.GetString(dr, "CPLACEOFBIRTH1"),
                CPFRSTATECODE1 = ReaderHelper.GetString(dr, "CPFRSTATECODE1"),
                CPFRCOUNTRYCODE1 = ReaderHelper.GetString(dr, "CPFRCOUNTRYCODE1"),
                CPFRADDRESSPROOFCODE1 = ReaderHelper.GetString(dr, "CPFRADDRESSPROOFCODE1"),
                CPFRADDRESSPROOFREFID1 = ReaderHelper.GetString(dr, "CPFRADDRESSPROOFREFID1"),
                DPFRADDRESSPROOFDATE1 = new DateTime?(ReaderHelper.GetDateTime(dr, "DPFRADDRESSPROOFDATE1")),
                CPOSCODE2 = ReaderHelper.GetString(dr, "CPOSCODE2"),
                CENTITYCODE2 = ReaderHelper.GetString(dr, "CENTITYCODE2"),
                CAPPLICATIONNUMBER2 = ReaderHelper.GetString(dr, "CAPPLICATIONNUMBER2"),
                DAPPLICATIONDATE2 = new DateTime?(ReaderHelper.GetDateTime(dr, "DAPPLICATIONDATE2")),
                CPANCOPYENCLOSED2 = ReaderHelper.GetString(dr, "CPANCOPYENCLOSED2"),
                CPANEXEMPTED2 = ReaderHelper.GetString(dr, "CPANEXEMPTED2"),
                CPANEXEMPTCODE2 = ReaderHelper.GetString(dr, "CPANEXEMPTCODE2"),
                CPANEXEMPTIDPROOF2 = ReaderHelper.GetString(dr, "CPANEXEMPTIDPROOF2"),
                CDOCIPVCODE2 = ReaderHelper.GetString(dr, "CDOCIPVCODE2"),
                DDOCIPVDATE2 = new DateTime?(ReaderHelper.GetDateTime(dr, "DDOCIPVDATE2")),
                CGENDERCODE2 = ReaderHelper.GetString(dr, "CGENDERCODE2"),
                DCOMMENCEMENTDATE2 = new DateTime?(ReaderHelper.GetDateTime(dr, "DCOMMENCEMENTDATE2")),
                CNATIONALITYCODE2 = ReaderHelper.GetString(dr, "CNATIONALITYCODE2"),
                CNATIONALITYOTHERS2 = ReaderHelper.GetString(dr, "CNATIONALITYOTHERS2"),
                CCOMPANYCODE2 = ReaderHelper.GetString(dr, "CCOMPANYCODE2"),
                CCOMPANYOTHERS2 = ReaderHelper.GetString(dr, "CCOMPANYOTHERS2"),
                CRESDSTATUSCODE2 = ReaderHelper.GetString(dr, "CRESDSTATUSCODE2"),
                NADHARUIDNUMBER2 = ReaderHelper.GetInt64(dr, "NADHARUIDNUMBER2"),
                CNRIPROOFCODE2 = ReaderHelper.GetString(dr, "CNRIPROOFCODE2"),
                CADDRESSFLAG2 = ReaderHelper.GetString(dr, "CADDRESSFLAG2"),
                CAICODE2 = ReaderHelper.GetString(dr, "CAICODE2"),
                COCCUPATIONCODE2 = ReaderHelper.GetString(dr, "COCCUPATIONCODE2"),
                COCCUPATIONOTHERS2 = ReaderHelper.GetString(dr, "COCCUPATIONOTHERS2"),
                CPEPSTATUSCODE2 = ReaderHelper.GetString(dr, "CPEPSTATUSCODE2"),
                CDOCSUBMISSIONCODE2 = ReaderHelper.GetString(dr, "CDOCSUBMISSIONCODE2"),
                CMARITALSTATUSCODE2 = ReaderHelper.GetString(dr, "CMARITALSTATUSCODE2"),
                NNETWORTH2 = ReaderHelper.GetInt32(dr, "NNETWORTH2"),
                DNETWORTHDATE2 = new DateTime?(ReaderHelper.GetDateTime(dr, "DNETWORTHDATE2")),
                CPLACEOFINCORPORATEION2 = ReaderHelper.GetString(dr, "CPLACEOFINCORPORATEION2"),
                CANYOTHERINFORMATION2 = ReaderHelper.GetString(dr, "CANYOTHERINFORMATION2"),
                CUPDATECODE2 = ReaderHelper.GetString(dr, "CUPDATECODE2"),
                CREGISTRATIONNUMBER2 = ReaderHelper.GetString(dr, "CREGISTRATIONNUMBER2"),
                CEIDNUMBER2 = ReaderHelper.GetString(dr, "CEIDNUMBER2"),
                CNAMEOFPERSONDOINGIPV2 = ReaderHelper.GetString(dr, "CNAMEOFPERSONDOINGIPV2"),
                CIPVPERSONDESIGNATION2 = ReaderHelper.GetString(dr, "CIPVPERSONDESIGNATION2"),
                CORGPERSONIPV2 = ReaderHelper.GetString(dr, "CORGPERSONIPV2"),
                CFNAMEASPERPAN2 = ReaderHelper.GetString(dr, "CFNAMEASPERPAN2"),
                CMNAMEASPERPAN2 = ReaderHelper.GetString(dr, "CMNAMEASPERPAN2"),
                CLNAMEASPERPAN2 = ReaderHelper.GetString(dr, "CLNAMEASPERPAN2"),
                CNAMEASPERPAN2 = ReaderHelper.GetString(dr, "CNAMEASPERPAN2"),
                CCORSTATECODE2 = ReaderHelper.GetString(dr, "CCORSTATECODE2"),
                CCORCOUNTRYCODE2 = ReaderHelper.GetString(dr, "CCORCOUNTRYCODE2"),
                NCORISDNUMBER2 = ReaderHelper.GetInt32(dr, "NCORISDNUMBER2"),
                NCORSTDNUMBER2 = ReaderHelper.GetInt32(dr, "NCORSTDNUMBER2"),
                NCOROFFTELNUMBER2 = ReaderHelper.GetInt32(dr, "NCOROFFTELNUMBER2"),
                NCORRESTELNUMBER2 = ReaderHelper.GetInt32(dr, "NCORRESTELNUMBER2"),
                NCORMOBILENUMBER2 = ReaderHelper.GetInt64(dr, "NCORMOBILENUMBER2"),
                NCORFAXNUMBER2 = ReaderHelper.GetInt32(dr, "NCORFAXNUMBER2"),
                CCORADDRESSPROOFCODE2 = ReaderHelper.GetString(dr, "CCORADDRESSPROOFCODE2"),
                CCORADDRESSPROOFREFID2 = ReaderHelper.GetString(dr, "CCORADDRESSPROOFREFID2"),
                DCORADDRESSPROOFDATE2 = new DateTime?(ReaderHelper.GetDateTime(dr, "DCORADDRESSPROOFDATE2")),
                CPLACEOFBIRTH2 = ReaderHelper.GetString(dr, "CPLACEOFBIRTH2"),
                CPFRSTATECODE2 = ReaderHelper.GetString(dr, "CPFRSTATECODE2"),
                CPFRCOUNTRYCODE2 = ReaderHelper.GetString(dr, "CPFRCOUNTRYCODE2"),
                CPFRADDRESSPROOFCODE2 = ReaderHelper.GetString(dr, "CPFRADDRESSPROOFCODE2"),
                CPFRADDRESSPROOFREFID2 = ReaderHelper.GetString(dr, "CPFRADDRESSPROOFREFID2"),
                DPFRADDRESSPROOFDATE2 = new DateTime?(ReaderHelper.GetDateTime(dr, "DPFRADDRESSPROOFDATE2")),
                CPOSCODE3 = ReaderHelper.GetString(dr, "CPOSCODE3"),
                CENTITYCODE3 = ReaderHelper.GetString(dr, "CENTITYCODE3"),
                CAPPLICATIONNUMBER3 = ReaderHelper.GetString(dr, "CAPPLICATIONNUMBER3"),
                DAPPLICATIONDATE3 = new DateTime?(ReaderHelper.GetDateTime(dr, "DAPPLICATIONDATE3")),
                CPANCOPYENCLOSED3 = ReaderHelper.GetString(dr, "CPANCOPYENCLOSED3"),
                CPANEXEMPTED3 = ReaderHelper.GetString(dr, "CPANEXEMPTED3"),
                CPANEXEMPTCODE3 = ReaderHelper.GetString(dr, "CPANEXEMPTCODE3"),
                CPANEXEMPTIDPROOF3 = ReaderHelper.GetString(dr, "CPANEXEMPTIDPROOF3"),
                CDOCIPVCODE3 = ReaderHelper.GetString(dr, "CDOCIPVCODE3"),
                DDOCIPVDATE3 = new DateTime?(ReaderHelper.GetDateTime(dr, "DDOCIPVDATE3")),
                CGENDERCODE3 = ReaderHelper.GetString(dr, "CGENDERCODE3"),
                DCOMMENCEMENTDATE3 = new DateTime?(ReaderHelper.GetDateTime(dr, "DCOMMENCEMENTDATE3")),
                CNATIONALITYCODE3 = ReaderHelper.GetString(dr, "CNATIONALITYCODE3"),
                CNATIONALITYOTHERS3 = ReaderHelper.GetString(dr, "CNATIONALITYOTHERS3"),
                CCOMPANYCODE3 = ReaderHelper.GetString(dr, "CCOMPANYCODE3"),
                CCOMPANYOTHERS3 = ReaderHelper.GetString(dr, "CCOMPANYOTHERS3"),
                CRESDSTATUSCODE3 = ReaderHelper.GetString(dr, "CRESDSTATUSCODE3"),
                NADHARUIDNUMBER3 = ReaderHelper.GetInt64(dr, "NADHARUIDNUMBER3"),
                CNRIPROOFCODE3 = ReaderHelper.GetString(dr, "CNRIPROOFCODE3"),
                CADDRESSFLAG3 = ReaderHelper.GetString(dr, "CADDRESSFLAG3"),
                CAICODE3 = ReaderHelper.GetString(dr, "CAICODE3"),
                COCCUPATIONCODE3 = ReaderHelper.GetString(dr, "COCCUPATIONCODE3"),
                COCCUPATIONOTHERS3 = ReaderHelper.GetString(dr, "COCCUPATIONOTHERS3"),
                CPEPSTATUSCODE3 = ReaderHelper.GetString(dr, "CPEPSTATUSCODE3"),
                CDOCSUBMISSIONCODE3 = ReaderHelper.GetString(dr, "CDOCSUBMISSIONCODE3"),
                CMARITALSTATUSCODE3 = ReaderHelper.GetString(dr, "CMARITALSTATUSCODE3"),
                NNETWORTH3 = ReaderHelper.GetInt32(dr, "NNETWORTH3"),
                DNETWORTHDATE3 = new DateTime?(ReaderHelper.GetDateTime(dr, "DNETWORTHDATE3")),
                CPLACEOFINCORPORATEION3 = ReaderHelper.GetString(dr, "CPLACEOFINCORPORATEION3"),
                CANYOTHERINFORMATION3 = ReaderHelper.GetString(dr, "CANYOTHERINFORMATION3"),
                CUPDATECODE3 = ReaderHelper.GetString(dr, "CUPDATECODE3"),
                CREGISTRATIONNUMBER3 = ReaderHelper.GetString(dr, "CREGISTRATIONNUMBER3"),
                CEIDNUMBER3 = ReaderHelper.GetString(dr, "CEIDNUMBER3"),
                CNAMEOFPERSONDOINGIPV3 = ReaderHelper.GetString(dr, "CNAMEOFPERSONDOINGIPV3"),
                CIPVPERSONDESIGNATION3 = ReaderHelper.GetString(dr, "CIPVPERSONDESIGNATION3"),
                CORGPERSONIPV3 = ReaderHelper.GetString(dr, "CORGPERSONIPV3"),
                CFNAMEASPERPAN3 = ReaderHelper.GetString(dr, "CFNAMEASPERPAN3"),
                CMNAMEASPERPAN3 = ReaderHelper.GetString(dr, "CMNAMEASPERPAN3"),
                CLNAMEASPERPAN3 = ReaderHelper.GetString(dr, "CLNAMEASPERPAN3"),
                CNAMEASPERPAN3 = ReaderHelper.GetString(dr, "CNAMEASPERPAN3"),
                CCORSTATECODE3 = ReaderHelper.GetString(dr, "CCORSTATECODE3"),
                CCORCOUNTRYCODE3 = ReaderHelper.GetString(dr, "CCORCOUNTRYCODE3"),
                NCORISDNUMBER3 = ReaderHelper.GetInt32(dr, "NCORISDNUMBER3"),
                NCORSTDNUMBER3 = ReaderHelper.GetInt32(dr, "NCORSTDNUMBER3"),
                NCOROFFTELNUMBER3 = ReaderHelper.GetInt32(dr, "NCOROFFTELNUMBER3"),
                NCORRESTELNUMBER3 = ReaderHelper.GetInt32(dr, "NCORRESTELNUMBER3"),
                NCORMOBILENUMBER3 = ReaderHelper.GetInt64(dr, "NCORMOBILENUMBER3"),
                NCORFAXNUMBER3 = ReaderHelper.GetInt32(dr, "NCORFAXNUMBER3"),
                CCORADDRESSPROOFCODE3 = ReaderHelper.GetString(dr, "CCORADDRESSPROOFCODE3"),
                CCORADDRESSPROOFREFID3 = ReaderHelper.GetString(dr, "CCORADDRESSPROOFREFID3"),
                DCORADDRESSPROOFDATE3 = new DateTime?(ReaderHelper.GetDateTime(dr, "DCORADDRESSPROOFDATE3")),
                CPLACEOFBIRTH3 = ReaderHelper.GetString(dr, "CPLACEOFBIRTH3"),
                CPFRSTATECODE3 = ReaderHelper.GetString(dr, "CPFRSTATECODE3"),
                CPFRCOUNTRYCODE3 = ReaderHelper.GetString(dr, "CPFRCOUNTRYCODE3"),
                CPFRADDRESSPROOFCODE3 = ReaderHelper.GetString(dr, "CPFRADDRESSPROOFCODE3"),
                CPFRADDRESSPROOFREFID3 = ReaderHelper.GetString(dr, "CPFRADDRESSPROOFREFID3"),
                DPFRADDRESSPROOFDATE3 = new DateTime?(ReaderHelper.GetDateTime(dr, "DPFRADDRESSPROOFDATE3"))
             };
        }

        /// <summary>
        /// Turns one record into a KRANonIndHolderSC for a single non-individual holder. Every
        /// column name ends in NI, and the same naming rule applies: each property takes the column
        /// whose name matches it exactly. The set of fields is narrower than one individual slot in
        /// FillKRADetailsSC. It carries no gender, nationality, occupation, marital status,
        /// telephone or address-detail columns. It keeps the PAN, in-person verification, company,
        /// residence status, PEP status, net worth, incorporation and registration fields.
        /// </summary>
        private static KRANonIndHolderSC FillKRANonIndHolderSC(DbDataRecord dr)
        {
            // Unlike the individual filler, the three date properties here (DDOCIPVDATENI,
            // DCOMMENCEMENTDATENI and DNETWORTHDATENI) take the GetDateTime result directly, with
            // no new DateTime?(...) wrapping. NNETWORTHNI is read through GetInt32 like the
            // individual net worth columns, and every remaining field is text read through
            // GetString.
            return new KRANonIndHolderSC { CPANCOPYENCLOSEDNI = ReaderHelper.GetString(dr, "CPANCOPYENCLOSEDNI"),
                CPANEXEMPTEDNI = ReaderHelper.GetString(dr, "CPANEXEMPTEDNI"),
                CPANEXEMPTCODENI = ReaderHelper.GetString(dr, "CPANEXEMPTCODENI"),
                CPANEXEMPTIDPROOFNI = ReaderHelper.GetString(dr, "CPANEXEMPTIDPROOFNI"),
                CDOCIPVCODENI = ReaderHelper.GetString(dr, "CDOCIPVCODENI"),
                DDOCIPVDATENI = ReaderHelper.GetDateTime(dr, "DDOCIPVDATENI"),
                DCOMMENCEMENTDATENI = ReaderHelper.GetDateTime(dr, "DCOMMENCEMENTDATENI"),
                CCOMPANYCODENI = ReaderHelper.GetString(dr, "CCOMPANYCODENI"),
                CCOMPANYOTHERSNI = ReaderHelper.GetString(dr, "CCOMPANYOTHERSNI"),
                CRESDSTATUSCODENI = ReaderHelper.GetString(dr, "CRESDSTATUSCODENI"),
                CCORADDRESSPROOFCODENI = ReaderHelper.GetString(dr, "CCORADDRESSPROOFCODENI"),
                CPEPSTATUSCODENI = ReaderHelper.GetString(dr, "CPEPSTATUSCODENI"),
                NNETWORTHNI = ReaderHelper.GetInt32(dr, "NNETWORTHNI"),
                DNETWORTHDATENI = ReaderHelper.GetDateTime(dr, "DNETWORTHDATENI"),
                CPLACEOFINCORPORATEIONNI = ReaderHelper.GetString(dr, "CPLACEOFINCORPORATEIONNI"),
                CANYOTHERINFORMATIONNI = ReaderHelper.GetString(dr, "CANYOTHERINFORMATIONNI"),
                CREGISTRATIONNUMBERNI = ReaderHelper.GetString(dr, "CREGISTRATIONNUMBERNI"),
                CNAMEOFPERSONDOINGIPVNI = ReaderHelper.GetString(dr, "CNAMEOFPERSONDOINGIPVNI"),
                CORGPERSONIPVNI = ReaderHelper.GetString(dr, "CORGPERSONIPVNI"),
                CNAMEASPERPANNI = ReaderHelper.GetString(dr, "CNAMEASPERPANNI") };
        }
    }
}
