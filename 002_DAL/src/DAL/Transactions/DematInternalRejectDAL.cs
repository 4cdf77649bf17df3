/*
 * Wraps the stored procedures of one Oracle package that load and record internal rejections for
 * five request kinds: demat, remat, destat, restat and pledge. Each kind has a Get method and a
 * Save method. The Get method sends the firm number, vICUACT, the reference number, the client BO
 * ID and the current year, passes up to four ref cursors to a caller-supplied reader callback,
 * then copies twelve output values back onto the shared DematInternalRejectSC. The matching Save
 * method sends that same object back to the package's reject procedure, together with the reason
 * code, the remarks and the NTRANSACTION value that the Get call filled in. A separate lookup
 * method opens one cursor chosen by window type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Transactions;
using Model;

namespace DAL.Transactions
{
    /// <summary>
    /// The class declares no fields, so calls share nothing except the inherited currentDatabase.
    /// The one exception is the ordering between a Get call and its Save: each Save sends the
    /// NTRANSACTION value that the matching Get wrote onto the object.
    /// </summary>
    public sealed class DematInternalRejectDAL : DALBase
    {
        /// <summary>
        /// Only forwards the current user to DALBase. currentDatabase, which every method below
        /// uses, is not declared in this class and comes from the base class.
        /// </summary>
        public DematInternalRejectDAL(Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Loads one demat request by reference number. Inputs come from vDematInternalRejectSC and
        /// vICUACT, the four result sets go to vBorrowReader, and scalar outputs are written back
        /// onto the same object. Returns the text read by GetResult, or null if an exception was
        /// handled before that call and SendException returned.
        /// </summary>
        public string GetDematInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC,
                                                 DALBase.BorrowReader vBorrowReader)
        {
            // Declared outside the try block so the finally block can dispose it. It stays null if
            // GetStoredProcCommand throws.
            DbCommand dbCmd = null;
            // Null until GetResult runs. If the failure happens before that point, the catch path
            // leaves it null, and null is what the caller receives.
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getdematreject");

                // SetResult is called before any other parameter is added and is paired with
                // GetResult after execution, which reads the status text this method returns.
                // Every method in this class except the lookup keeps that same pairing.
                DALDatabase.SetResult(currentDatabase, dbCmd);
                // All twelve outputs are declared as strings of up to 5000 characters, including
                // the numeric and date ones, and the typed getters below convert them. The outputs
                // are added before the inputs. If the command binds by position, which ODP.NET
                // does unless BindByName is set, this order must match the procedure's parameter
                // list.
                currentDatabase.AddOutParameter(dbCmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ontransaction", DbType.String, 5000);
                // The firm number, sent as Int32, and vICUACT are the first two inputs in every
                // procedure this class calls.
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                // CREFNO fills the reference-number parameter, whose name differs per procedure.
                // It is icdrfnumber here and for destat, icprfnumber for pledge, icrrfnumber for
                // remat and icmfrrfnumber for restat. The Get and Save calls of one kind use the
                // same name.
                currentDatabase.AddInParameter(dbCmd, "icdrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // CCLIENTBOID is sent here and then overwritten by the occlientboid output below,
                // so after the call it holds what the procedure returned, not what the caller
                // passed.
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR);

                // The four ref cursors are added in a fixed order, and a reader over this command
                // meets the result sets in that order: cur_out_dematreject, cur_out_isinreject,
                // cur_out_boholding, cur_out_dematrevoked. Moving a line changes which set the
                // vBorrowReader callback reads first.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_dematreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_dematrevoked");
                // The rows are consumed inside this call by the vBorrowReader callback, and this
                // method keeps none of them. Output parameters are read only after the call
                // returns.
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
                // GetResult runs before the outputs are copied. If one of the getters below
                // throws, vError is therefore already set, and it is returned as long as
                // DALException.SendException does not rethrow.
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);

                // Values are copied one by one onto the caller's object. If a getter throws
                // partway through, the properties already assigned keep their new values and the
                // rest keep their old ones.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "ocbranchcode");
                // onlasttran, onrecordcount and ontransaction are declared as string outputs but
                // read through GetValue<int>. oledgerbalance goes through GetValue<double> and
                // oddissuedon through GetDateTime. The remaining outputs stay text.
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCmd, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCmd, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCmd, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onrecordcount");
                // NTRANSACTION is the value the Save methods send as intransaction. Only the Get
                // methods of this class set it from ontransaction, so a Get call has to come first
                // for a Save to carry the procedure's value.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "ontransaction");
            }
            catch (Exception ex)
            {
                // If SendException returns instead of throwing, control passes through finally and
                // the method returns vError, which may be null.
                DALException.SendException(ex);
            }
            finally
            {
                // The null check covers a failure inside GetStoredProcCommand, where no command
                // was ever created.
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }

        /// <summary>
        /// Records the demat rejection with ExecuteNonQuery; there is no reader and no output other
        /// than the result text. Every value except vICUACT and vFileName comes from
        /// vDematInternalRejectSC, which is read here and never modified.
        /// </summary>
        public string SaveDematInternalReject(string vICUACT,DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_dematreject");
                // Uses the same result pairing as the Get methods: the text GetResult reads after
                // execution becomes the return value.
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCmd, "icdrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // A null DEXECDATE becomes default(DateTime) through GetValueOrDefault and is sent
                // as 01/01/0001. The '/' in the pattern is the current culture's date separator,
                // so the text sent follows the thread culture.
                currentDatabase.AddInParameter(dbCmd, "icentrydate", DbType.String,
                                               vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                // The ISIN and quantity are constants, not read from the object, so every save of
                // this kind sends the same two values.
                currentDatabase.AddInParameter(dbCmd, "icisincode", DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "inquantity", DbType.Int32, 0);
                // NREASONCODE is sent as Int32 and CREMARKS as text. Both come only from the
                // caller, since no Get method here sets them.
                currentDatabase.AddInParameter(dbCmd, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                // NTRANSACTION is sent as it stands on the object. Only the Get methods of this
                // class assign it, from their ontransaction output.
                currentDatabase.AddInParameter(dbCmd, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                // vFileName passes straight through as icfilename; nothing here checks or changes
                // it.
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vFileName);
                
                // ExecuteNonQuery's row count is discarded. Success or failure of the rejection is
                // reported only through the result text read next or through an exception.
                currentDatabase.ExecuteNonQuery(dbCmd);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                // If SendException returns, the method returns null when the failure came before
                // GetResult, or the result text when it came after.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }
        /// <summary>
        /// Opens one cursor for the rejection lookup of a single request kind. It first sets
        /// icoption on the passed object from vWindowType, and the caller sees that change. No
        /// result text is read and nothing is returned; rows reach the caller only through
        /// vBorrowReader.
        /// </summary>
        public void GetInternalRejectHelpDetails(RematInternalRejectHelpSC vRematInternalRejectHelpSC, WindowType vWindowType,
                                                 DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                // Each of the five WindowType values maps to an option string spelled like the
                // enum member. The ifs are independent, but at most one can match. For any other
                // window type, icoption keeps whatever value it already had, and that value is
                // sent.
                if (vWindowType == WindowType.DEMATREJECT)
                {
                    vRematInternalRejectHelpSC.icoption = "DEMATREJECT";
                }
                if (vWindowType == WindowType.REMATREJECT)
                {
                    vRematInternalRejectHelpSC.icoption = "REMATREJECT";
                }
                if (vWindowType == WindowType.RESTATREJECT)
                {
                    vRematInternalRejectHelpSC.icoption = "RESTATREJECT";
                }
                if (vWindowType == WindowType.DESTATREJECT)
                {
                    vRematInternalRejectHelpSC.icoption = "DESTATREJECT";
                }
                if (vWindowType == WindowType.PLEDGEREJECT)
                {
                    vRematInternalRejectHelpSC.icoption = "PLEDGEREJECT";
                }
                // Unlike the other procedures here, this one gets no SetResult pairing and no
                // vICUACT input; it receives only the firm number and the option.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getinternalrejecthelp");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vRematInternalRejectHelpSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icoption", DbType.String, vRematInternalRejectHelpSC.icoption);
                // cur_out_clmastrevoke is the same single cursor name whatever icoption holds. The
                // callback sees exactly one result set.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_clmastrevoke");
                // Rows are handled inside the callback before this call returns. The command is
                // then disposed in finally.
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // Failures go only to DALException.SendException, since this method has no return
                // value to report them.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
        }

        /// <summary>
        /// Pledge counterpart of GetDematInternalRejectDetails, with the same twelve outputs and
        /// the same copy-back. It calls sp_getpledgereject, sends CREFNO as icprfnumber, and wraps
        /// the shared ISIN and holding cursors with the pledge request and pledge revoked cursors.
        /// </summary>
        public string GetPledgeInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC,
                                                 DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getpledgereject");

                // SetResult comes first, then the outputs, then the inputs, in the same order as
                // the demat version, so the copy-back block below reads the same twelve names.
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddOutParameter(dbCmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ontransaction", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                // icprfnumber is the pledge procedures' name for the reference number; both
                // GetPledgeInternalRejectDetails and SavePledgeInternalReject use it.
                currentDatabase.AddInParameter(dbCmd, "icprfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR);

                // The callback reads the sets in this order: cur_out_pledgereject,
                // cur_out_isinreject, cur_out_boholding, cur_out_pledgerevoked.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_pledgereject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_pledgerevoked");
                // Passes true, like the demat, destat and restat Get methods. Rows are consumed
                // before the outputs below are read.
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);

                // As in the demat version, CCLIENTBOID is replaced by the procedure's value. If a
                // getter fails, the object is left partly updated.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "ocbranchcode");
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCmd, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCmd, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCmd, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onrecordcount");
                // SavePledgeInternalReject sends this value back as intransaction.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "ontransaction");
            }
            catch (Exception ex)
            {
                // If SendException returns, the method returns vError, which is null when the
                // failure preceded GetResult.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }

        /// <summary>
        /// Writes the pledge rejection through sp_pledgereject. Its parameters match
        /// SaveDematInternalReject, except that the reference number goes as icprfnumber.
        /// </summary>
        public string SavePledgeInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_pledgereject");
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCmd, "icprfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // A null DEXECDATE is sent as the default date, and the separator in the text
                // follows the current culture, as in the demat save.
                currentDatabase.AddInParameter(dbCmd, "icentrydate", DbType.String,
                                               vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                // The same fixed ISIN and quantity as every save in this class.
                currentDatabase.AddInParameter(dbCmd, "icisincode", DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "inquantity", DbType.Int32, 0);
                currentDatabase.AddInParameter(dbCmd, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                // Taken from the object unchanged; only the Get methods set it, from
                // ontransaction.
                currentDatabase.AddInParameter(dbCmd, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(dbCmd);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                // If SendException returns, the method returns vError, which is null when the
                // failure came before GetResult.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }


        /// <summary>
        /// Remat counterpart: it calls sp_getrematreject, sends the reference number as
        /// icrrfnumber, and opens the remat request and remat revoked cursors alongside the shared
        /// two. The outputs and copy-back are the same as in the other Get methods.
        /// </summary>
        public string GetRematInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC,
                                                 DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getrematreject");

                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddOutParameter(dbCmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ontransaction", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                // icrrfnumber is shared with SaveRematInternalReject; a rename must be made in
                // both methods.
                currentDatabase.AddInParameter(dbCmd, "icrrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR);

                // The callback sees cur_out_rematreject, cur_out_isinreject, cur_out_boholding and
                // cur_out_rematrevoked, in that order.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_rematreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_rematrevoked");
                // This is the only call in the class that omits the fourth argument, so the
                // overload's own default applies. The other Get methods and the lookup pass true.
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);

                // Outputs are read after the reader call returns and overwrite CCLIENTBOID and the
                // other fields on the caller's object.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "ocbranchcode");
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCmd, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCmd, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCmd, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onrecordcount");
                // SaveRematInternalReject sends this value back as intransaction.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "ontransaction");
            }
            catch (Exception ex)
            {
                // If SendException returns, execution continues to finally and the method returns
                // vError, which may be null.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }

        /// <summary>
        /// Records the remat rejection through sp_rematreject, using the same parameter set as the
        /// demat save but with the reference number as icrrfnumber.
        /// </summary>
        public string SaveRematInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_rematreject");
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCmd, "icrrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // A null DEXECDATE gives the default date text, and the separator depends on the
                // current culture.
                currentDatabase.AddInParameter(dbCmd, "icentrydate", DbType.String,
                                               vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                // The ISIN and quantity are constants, as in the other saves.
                currentDatabase.AddInParameter(dbCmd, "icisincode", DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "inquantity", DbType.Int32, 0);
                currentDatabase.AddInParameter(dbCmd, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                // NTRANSACTION is sent as it stands; the Get method sets it only when that method
                // runs first.
                currentDatabase.AddInParameter(dbCmd, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(dbCmd);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                // If the failure came before GetResult and SendException returns, the method
                // returns null.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }


        /// <summary>
        /// Destat counterpart: it calls sp_getdestatreject with the destat request and destat
        /// revoked cursors. It names the reference number icdrfnumber, like the demat procedures.
        /// </summary>
        public string GetDestatInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC,
                                                 DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getdestatreject");

                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddOutParameter(dbCmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ontransaction", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                // Uses the same parameter name as the demat procedures, and
                // SaveDestatInternalReject uses it too.
                currentDatabase.AddInParameter(dbCmd, "icdrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR);

                // The callback sees cur_out_destatreject, cur_out_isinreject, cur_out_boholding
                // and cur_out_destatrevoked, in that order.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_destatreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_destatrevoked");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);

                // The copy-back overwrites the caller's fields, CCLIENTBOID included. A failing
                // getter leaves the object partly updated.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "ocbranchcode");
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCmd, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCmd, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCmd, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onrecordcount");
                // SaveDestatInternalReject sends this value as intransaction.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "ontransaction");
            }
            catch (Exception ex)
            {
                // If SendException returns, the method returns vError, which is null when the
                // failure preceded GetResult.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }

        /// <summary>
        /// Records the destat rejection through sp_destatreject, with the demat save's parameter
        /// names, icdrfnumber included.
        /// </summary>
        public string SaveDestatInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_destatreject");
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCmd, "icdrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // A null DEXECDATE is sent as the default date, formatted with the current
                // culture's date separator.
                currentDatabase.AddInParameter(dbCmd, "icentrydate", DbType.String,
                                               vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                // The same constant ISIN and quantity as the other saves.
                currentDatabase.AddInParameter(dbCmd, "icisincode", DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "inquantity", DbType.Int32, 0);
                currentDatabase.AddInParameter(dbCmd, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                currentDatabase.AddInParameter(dbCmd, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(dbCmd);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                // If the failure came before GetResult and SendException returns, the method
                // returns null.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }


        /// <summary>
        /// Restat counterpart: it calls sp_getrestatreject, sends the reference number as
        /// icmfrrfnumber, and opens the restat request and restat revoked cursors with the shared
        /// two.
        /// </summary>
        public string GetRestatInternalRejectDetails(string vICUACT, ref DematInternalRejectSC vDematInternalRejectSC,
                                                 DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getrestatreject");

                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddOutParameter(dbCmd, "occlientboid", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "occlientname", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ocbranchcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onlasttran", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oddissuedon", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oledgerbalance", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olastbilldate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "olasttrandate", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "oldclientcode", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "octrffrompool", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "onrecordcount", DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "ontransaction", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                // icmfrrfnumber is used only by the restat pair; a rename here must also be made
                // in SaveRestatInternalReject.
                currentDatabase.AddInParameter(dbCmd, "icmfrrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "icurrentyear", DbType.String, vDematInternalRejectSC.CCURRENTYEAR);

                // The callback sees cur_out_restatreject, cur_out_isinreject, cur_out_boholding
                // and cur_out_restatrevoked, in that order.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_restatreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_isinreject");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_boholding");
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_restatrevoked");
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader, true);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);

                // The outputs overwrite the caller's object, CCLIENTBOID included. A getter that
                // throws leaves the earlier fields already updated.
                vDematInternalRejectSC.CCLIENTBOID = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientboid");
                vDematInternalRejectSC.CCLIENTNAME = DALDatabase.GetValue(currentDatabase, dbCmd, "occlientname");
                vDematInternalRejectSC.CBRANCHCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "ocbranchcode");
                vDematInternalRejectSC.NLASTTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onlasttran");
                vDematInternalRejectSC.DDISSUEDON = DALDatabase.GetDateTime(currentDatabase, dbCmd, "oddissuedon");
                vDematInternalRejectSC.NCDSLLEDGBAL = DALDatabase.GetValue<double>(currentDatabase, dbCmd, "oledgerbalance");
                vDematInternalRejectSC.CLASTBILLDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olastbilldate");
                vDematInternalRejectSC.CTRANDATE = DALDatabase.GetValue(currentDatabase, dbCmd, "olasttrandate");
                vDematInternalRejectSC.CLDCLIENTCODE = DALDatabase.GetValue(currentDatabase, dbCmd, "oldclientcode");
                vDematInternalRejectSC.CTRFFROMPOOL = DALDatabase.GetValue(currentDatabase, dbCmd, "octrffrompool");
                vDematInternalRejectSC.NRECORDCOUNT = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "onrecordcount");
                // SaveRestatInternalReject sends this value back as intransaction.
                vDematInternalRejectSC.NTRANSACTION = DALDatabase.GetValue<int>(currentDatabase, dbCmd, "ontransaction");
            }
            catch (Exception ex)
            {
                // If SendException returns, the method returns vError, which is null when the
                // failure preceded GetResult.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            return vError;
        }

        /// <summary>
        /// Records the restat rejection through sp_restatreject, with CREFNO carried as
        /// icmfrrfnumber and the rest matching the other saves.
        /// </summary>
        public string SaveRestatInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            DbCommand dbCmd = null;
            String vError = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_restatreject");
                DALDatabase.SetResult(currentDatabase, dbCmd);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vDematInternalRejectSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCmd, "icmfrrfnumber", DbType.String, vDematInternalRejectSC.CREFNO);
                // A null DEXECDATE is sent as the default date, and the separator in the text
                // follows the current culture.
                currentDatabase.AddInParameter(dbCmd, "icentrydate", DbType.String,
                                               vDematInternalRejectSC.DEXECDATE.GetValueOrDefault().ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icclientboid", DbType.String, vDematInternalRejectSC.CCLIENTBOID);
                // The ISIN and quantity are fixed, as in every save in this class.
                currentDatabase.AddInParameter(dbCmd, "icisincode", DbType.String, "");
                currentDatabase.AddInParameter(dbCmd, "inquantity", DbType.Int32, 0);
                currentDatabase.AddInParameter(dbCmd, "inrejectioncode", DbType.Int32, vDematInternalRejectSC.NREASONCODE);
                currentDatabase.AddInParameter(dbCmd, "icremarks", DbType.String, vDematInternalRejectSC.CREMARKS);
                // NTRANSACTION is taken as it stands; only GetRestatInternalRejectDetails and the
                // other Get methods set it here.
                currentDatabase.AddInParameter(dbCmd, "intransaction", DbType.Int32, vDematInternalRejectSC.NTRANSACTION);
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(dbCmd);
                vError = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                // If SendException returns, execution reaches finally and the method still returns
                // vError.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
            }
            // Returns the result text, or null if the failure came before GetResult and
            // SendException returned.
            return vError;
        }
    }
}
