/*
 * Gathers what the power-of-attorney instruction screen needs in one call and returns it as a
 * ListContainer. GetPOAInstructionDetails passes a callback to POAInstructionDAL, and that
 * callback walks the reader's result sets in a fixed order with NextResult, turning each one into
 * a combo source or a typed list. For the U, D and UV actions one more set holds the saved
 * instruction lines. FillPOAInstructionISINSC turns those lines into a list plus a header object
 * built from the first row. The header's CM name is then looked up through CheckCMIDDetails, using
 * the exchange code from GetExchangeCode, before the container is passed to
 * BLLCompressor.Serialize.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BLL;
using DAL.DALBase;
using DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Transactions;

namespace BLL.Transactions
{
    public sealed class POAInstructionBLL
    {
        /// <summary>
        /// Set once in the constructor and given to every POAInstructionDAL and InstructionsDAL
        /// created here.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public POAInstructionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// The action code vIUACT goes to the DAL and also decides whether the instruction-lines
        /// set is read. Only "U", "D" and "UV" read it.
        /// </summary>
        public ServiceResponse GetPOAInstructionDetails(POAInstructionSC vPOAInstructionSC, string vIUACT)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Starts as the request object itself. It is replaced only when saved instruction
            // lines are found, so in the other cases the request is what gets returned.
            POAInstructionSC mPOAInstructionSC = vPOAInstructionSC;
            ComboBoxSource mComboBoxSource = null;
            List<POAInstructionMarketTypeSC> mPOAInstructionMarketTypeSC = null;
            List<POAInstructionISINSC> mPOAInstructionISINs = null;
            List<POAClientDetailsSC> mPOADetailList = null; ;
            List<POAInstructionPaymentModeSC> mPOAInstructionPaymentModeSC = null;

            POAInstructionDAL vPOAInstructionDAL = new POAInstructionDAL(CurrUserObj);
            vPOAInstructionDAL.GetPOAINstructionDetails(
                         vPOAInstructionSC, vIUACT,
                          mReader =>
                          {

                              // The first four sets (modes, exchanges, market types, transfer
                              // reasons) are added to the container only when they have rows, so
                              // an empty set adds no entry and the later entries sit one place
                              // earlier.
                              if (mReader.HasRows)
                              {
                                  mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CINSTMODEDESC", "NINSTMODE", false);
                                  // The first entry of the instruction-mode combo has its display
                                  // text replaced with "Manual", whatever description the database
                                  // gave it.
                                  mComboBoxSource.FirstOrDefault().DisplayMember = "Manual";
                                  mListContainer.Add(mComboBoxSource);
                              }

                              // NextResult is called whether or not the previous set had rows, so
                              // each set is always read at its fixed position in the sequence.
                              mReader.NextResult();
                              //Exchange Filllin
                              if (mReader.HasRows)
                              {
                                  mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CEXCHSHORTCODE", "NEXCHANGEID", false);
                                  mListContainer.Add(mComboBoxSource);
                              }

                              mReader.NextResult();
                              //CO ISIN AND MArket Type Filling
                              if (mReader.HasRows)
                              {
                                  //Market Type Filllin
                                  mPOAInstructionMarketTypeSC = FillPOAInstructionMarketTypeSC(mReader);
                                  mListContainer.Add(mPOAInstructionMarketTypeSC);
                              }

                              mReader.NextResult();

                              if (mReader.HasRows)
                              {
                                  //TransferReasonCode Filllin
                                  mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CDESCRIPTION", "NTRANSFERCODE", false);
                                  mListContainer.Add(mComboBoxSource);
                              }

                              //PaymentMode Filllin

                              mReader.NextResult();
                              // Payment modes are added without a HasRows check, so an empty set
                              // puts a null entry in the container.
                              mPOAInstructionPaymentModeSC = FillPOAInstructionPaymentModeSC(mReader);

                              mListContainer.Add(mPOAInstructionPaymentModeSC);
                              //Filled the POA Client combox
                              mReader.NextResult();
                              // The relationship combo is filled and added unconditionally,
                              // whether or not the set has rows.
                              mComboBoxSource = BLLHelper.FillComboBoxSource(mReader, "CRELATIONSHIPDESC", "NRELATIONSHIPCODE", false);
                              mListContainer.Add(mComboBoxSource);

                              //POA Client details Filled
                              mReader.NextResult();
                              // The client list is kept aside and added near the end, after the
                              // header object, rather than at this point in the sequence.
                              mPOADetailList = FillPOAClientDetaiList(mReader);


                              //Filled for Update , delete and confirm case
                              if (vIUACT == "U" || vIUACT == "D" || vIUACT == "UV")
                              {
                                  //Filling for details
                                  mReader.NextResult();

                                  //Filling the CO details and ISINdetails
                                  var vTemp = FillPOAInstructionISINSC(mReader);
                                  // The no-details message is sent when the lines set has no rows,
                                  // in which case the mapper returned null, or when it produced an
                                  // empty list. In that case the request object stays as the
                                  // header.
                                  if (vTemp == null || vTemp.Item1 == null || vTemp.Item1.Count == 0)
                                  { DAL.DALException.SendMessage("No Details Found"); }
                                  else
                                  {
                                      mPOAInstructionISINs = vTemp.Item1;
                                      // The slip numbers come from the request, because the header
                                      // is built only from row columns and none of them are slip
                                      // fields.
                                      vTemp.Item2.NSLIPNO = vPOAInstructionSC.NSLIPNO;
                                      vTemp.Item2.CSLIPNO = vPOAInstructionSC.CSLIPNO;
                                     
                                      // An NEXCHANGEID of 1203 gives exchange code 12, which is
                                      // passed as "12" with the CM BO id to look up the CM name.
                                      // An id of 0 passes "0".
                                      vTemp.Item2.CCMIDNAME = CheckCMIDDetails(vTemp.Item2.CCMIDBOID, GetExchangeCode(vTemp.Item2.NEXCHANGEID).ToString());
                                      mPOAInstructionSC = vTemp.Item2;

                                  }
                                  // This moves past the lines set. No further set is read after
                                  // it.
                                  mReader.NextResult();

                              }



                          }
                );

            // The POA id and name are copied from the request onto whichever header object is
            // returned. When no header was built, the object is the request itself and the copy
            // changes nothing.
            if (mPOAInstructionSC != null)
            {
                mPOAInstructionSC.CPOAID = vPOAInstructionSC.CPOAID;
                mPOAInstructionSC.CPOANAME = vPOAInstructionSC.CPOANAME;
            }

            // The four trailing entries are always added in this order: header, client list,
            // instruction lines, payment modes. Any of the last three may be null.
            mListContainer.Add(mPOAInstructionSC);
            mListContainer.Add(mPOADetailList);
            mListContainer.Add(mPOAInstructionISINs);
            mListContainer.Add(mPOAInstructionPaymentModeSC);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Looks up the CM name for a CM BO id on an exchange through InstructionsDAL and returns
        /// the DAL's string unchanged.
        /// </summary>
        public string CheckCMIDDetails(string vCMID, string vExchangeID)
        {
            string vResult = string.Empty;
            InstructionsDAL vInstructionDAL = null;

            vInstructionDAL = new InstructionsDAL(CurrUserObj);
            vResult = vInstructionDAL.CheckCMIDDetails(vCMID, vExchangeID);
            return vResult;
        }


        #region MultiExchange
        /// <summary>
        /// Takes the first two decimal digits of the exchange id as the exchange code: 1203 becomes
        /// "1203", then "12", then 12. Zero short-circuits to 0.
        /// </summary>
        private int GetExchangeCode(int vValue)
        {
            if (vValue == 0) { return 0; }
            return Convert.ToInt32(Convert.ToString(vValue).Substring(0, 2));
        }
        //Function for Filling the Market type Details
        private static List<POAInstructionMarketTypeSC> FillPOAInstructionMarketTypeSC(DbDataReader vDbDataReader)
        {
            List<POAInstructionMarketTypeSC> mPOAInstructionMarketTypeSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            // Maps each market-type row to its file type, exchange code, description and code, and
            // returns null for an empty set.
            mPOAInstructionMarketTypeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new POAInstructionMarketTypeSC
            {
                NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                NEXCHANGECODE = ReaderHelper.GetInt32(dr, "NEXCHANGECODE"),
                CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                CMARKETCODE = ReaderHelper.GetString(dr, "CMARKETCODE")

            }).ToList();



            return mPOAInstructionMarketTypeSC;
        }

        /// <summary>
        /// Returns null for an empty set. Otherwise Item1 holds one line per row, and Item2 is a
        /// header filled only from the first row's instruction-level columns.
        /// </summary>
        private static Tuple<List<POAInstructionISINSC>, POAInstructionSC> FillPOAInstructionISINSC(DbDataReader vDbDataReader)
        {
            POAInstructionSC mPOAInstructionSC = null;
            List<POAInstructionISINSC> mPOAInstructionISINSC = null;

            if (!vDbDataReader.HasRows) { return null; }
            // Column names are read once, so the optional line and header fields can be checked
            // against this array by the TryGet helpers.
            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
            mPOAInstructionISINSC = new List<POAInstructionISINSC>();

            foreach (var dr in vDbDataReader.Cast<DbDataRecord>())
            {

                // The header is created on the first row only. Later rows add lines without
                // touching it, so the header columns are assumed to be the same on every row.
                if (mPOAInstructionSC == null)
                {
                    mPOAInstructionSC = new POAInstructionSC();
                    mPOAInstructionSC.CCMIDBOID = ReaderHelper.TryGetString(dr, "CCMID",columns);
                    mPOAInstructionSC.NINSTMODE = ReaderHelper.GetInt32(dr, "NINSTMODE");
                    var mSetNo = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE");
                    // The settlement value is split only when it has at least 4 characters:
                    // "12345678" gives year "1234" and number "678". A shorter value leaves both
                    // fields unset.
                    if (mSetNo.Length >= 4)
                    {
                        mPOAInstructionSC.CSETTLEMENTYEAR = mSetNo.Substring(0, 4);
                        mPOAInstructionSC.NSETTLEMENTNUMBER = mSetNo.Substring(mSetNo.Length - 3);
                    }
                    mPOAInstructionSC.CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE");
                    mPOAInstructionSC.NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION");
                    mPOAInstructionSC.DHOLDINGDATE = ReaderHelper.GetDateTime(dr, "DDATEOFISSUE");
                    mPOAInstructionSC.DDATEOFEXECUTION = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE");
                    mPOAInstructionSC.CMARKETCODE = ReaderHelper.GetString(dr, "CMARKETTYPE");
                    mPOAInstructionSC.NLEDGERBALANCE = ReaderHelper.GetDouble(dr, "NLEDGERBALANCE");
                    mPOAInstructionSC.CLASTBILLDATE = ReaderHelper.GetString(dr, "DBILLDATE");
                    mPOAInstructionSC.CLASTTRANDATE = ReaderHelper.GetString(dr, "DLASTTRANDATE");
                    // The old client code is always set to "0" rather than read from the row.
                    mPOAInstructionSC.COLDCLIENTCODE = "0";
                    mPOAInstructionSC.CTRFFROMPOOL = ReaderHelper.TryGetString(dr, "CTRFFROMPOOL",columns);
                    mPOAInstructionSC.CDORMANTVERIFY = ReaderHelper.GetString(dr, "CDORMANTVERIFY");
                    mPOAInstructionSC.NEXCHANGEID = ReaderHelper.GetInt32(dr, "NEXCHANGEID");
                    mPOAInstructionSC.NTRANSFERREASONCODE = ReaderHelper.GetInt32(dr, "NTRANSFERCODE");
                    mPOAInstructionSC.CREMARKS = ReaderHelper.TryGetString(dr, "CREMARKS",columns);
                    mPOAInstructionSC.NINSTRUCTIONTYPE = ReaderHelper.GetInt32(dr, "NINSTRUCTIONTYPE");
                    mPOAInstructionSC.CCLIENTTELEPHONENO = ReaderHelper.TryGetString(dr, "CCLIENTTELEPHONENO",columns);
                    mPOAInstructionSC.CEARLYPAYINBOID = ReaderHelper.TryGetString(dr, "CEARLYPAYINBOID",columns);
                    var vConsAmt = ReaderHelper.TryGetDouble(dr, "NCONSIDERATIONAMT", columns);
                    // A consideration amount of 0 or a missing one becomes null on the header,
                    // while 150.5 stays 150.5.
                    mPOAInstructionSC.NCONSIDERATIONAMT = (vConsAmt != 0 && vConsAmt!=null) ? vConsAmt : (double?)null;
                }

                // Each row becomes one line, even the first, and every line-level field except
                // client BO id and name is read through a TryGet helper.
                POAInstructionISINSC vPOAInstructionISINSC = new POAInstructionISINSC();
                vPOAInstructionISINSC.CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID");
                vPOAInstructionISINSC.CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME");
                vPOAInstructionISINSC.CISINCODE = ReaderHelper.TryGetString(dr, "CISINCODE",columns);
                vPOAInstructionISINSC.CCMIDNAME = ReaderHelper.TryGetString(dr, "CCOUNTERCLIENTNAME",columns);
                vPOAInstructionISINSC.CISINSHORTNAME = ReaderHelper.TryGetString(dr, "CISINSHORTNAME",columns);
                vPOAInstructionISINSC.NQUANTITY = ReaderHelper.TryGetDouble(dr, "NQUANTITY",columns);
                vPOAInstructionISINSC.CCMIDBOID = ReaderHelper.TryGetString(dr, "CCOUNTERCDSLBOID",columns);
                vPOAInstructionISINSC.NCOUNTEREXCHANGEID = ReaderHelper.TryGetInt32(dr, "NCOUNTEREXCHANGEID",columns);
                vPOAInstructionISINSC.CCOUNTEREXCHANGE= ReaderHelper.TryGetString(dr, "CCOUNTEREXCHANGE",columns);
                vPOAInstructionISINSC.CCOUNTERMARKETTYPE = ReaderHelper.TryGetString(dr, "CMKTTYPE",columns);
                vPOAInstructionISINSC.NCLOSINGVALUE = ReaderHelper.TryGetDouble(dr, "NCLOSINGVALUE",columns);
                vPOAInstructionISINSC.CSETTLEMENTYEAR = ReaderHelper.TryGetString(dr, "CCOUNTERFINANCIALYEAR",columns);
                vPOAInstructionISINSC.NSETTLEMENTNUMBER = ReaderHelper.TryGetString(dr, "CCOUNTERSETTLEMENT",columns);
                vPOAInstructionISINSC.NCONAMT = ReaderHelper.TryGetDouble(dr, "NCONAMT",columns);
                vPOAInstructionISINSC.DINSTPAYMENTDATE = ReaderHelper.TryGetDateTime(dr, "DINSTPAYMENTDATE",columns);
                vPOAInstructionISINSC.NINSTPAYMENTMODE = ReaderHelper.TryGetInt32(dr, "NINSTPAYMENTMODE",columns);
                vPOAInstructionISINSC.CINSTPAYMENTBANKAC = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKAC",columns);
                vPOAInstructionISINSC.CINSTPAYMENTBANKNAME = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKNAME",columns);
                vPOAInstructionISINSC.CINSTPAYMENTBANKBRANCH = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKBRANCH",columns);
                vPOAInstructionISINSC.CINSTPAYMENTTRANSFREE = ReaderHelper.TryGetString(dr, "CINSTPAYMENTTRANSFEREE",columns);
                vPOAInstructionISINSC.CINSTPAYMENTCHEQUENUMBER = ReaderHelper.TryGetString(dr, "CINSTPAYMENTCHEQUENUMBER",columns);
                vPOAInstructionISINSC.CINSTPAYMENTDESC = ReaderHelper.TryGetString(dr, "CINSTPAYMENTDESC",columns);
                vPOAInstructionISINSC.CNSDLDPID = ReaderHelper.TryGetString(dr, "CCOUNTERDPID",columns);
                vPOAInstructionISINSC.CNSDLDPNAME = ReaderHelper.TryGetString(dr, "CDPNAME",columns);
                vPOAInstructionISINSC.CNSDLCLIENTID = ReaderHelper.TryGetString(dr, "CCOUNTERBOID",columns);
                mPOAInstructionISINSC.Add(vPOAInstructionISINSC);
            }

            // The line list and the header are packed together so the caller can take both from a
            // single pass over the reader.
            Tuple<List<POAInstructionISINSC>, POAInstructionSC> vReturnTuple = new Tuple<List<POAInstructionISINSC>, POAInstructionSC>(mPOAInstructionISINSC, mPOAInstructionSC);
            return vReturnTuple;
        }


        //POAClientDetailsSC
        private static List<POAClientDetailsSC> FillPOAClientDetaiList(DbDataReader vDbDataReader)
        {
            List<POAClientDetailsSC> mPOAClientDetailsSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            // Each client row keeps only BO id, name and branch code. An empty set returns null,
            // and the caller adds that null as the client list.
            mPOAClientDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new POAClientDetailsSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME= ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE")

            }).ToList();
            return mPOAClientDetailsSC;
        }



        /// <summary>
        /// Payment mode rows become id and description pairs. This mapper is public, unlike the
        /// others in this class.
        /// </summary>
        public static List<POAInstructionPaymentModeSC> FillPOAInstructionPaymentModeSC(DbDataReader vDbDataReader)
        {
            List<POAInstructionPaymentModeSC> mPOAInstructionPaymentModeSC = null;
            if (!vDbDataReader.HasRows) { return null; }
            mPOAInstructionPaymentModeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new POAInstructionPaymentModeSC
            {
                NINSTPAYMENTMODE = ReaderHelper.GetInt32(dr, "NINSTPAYMENTMODE"),
                CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "CINSTPAYMENTDESC")
            }).ToList();
            return mPOAInstructionPaymentModeSC;
        }

    }

}
        #endregion
