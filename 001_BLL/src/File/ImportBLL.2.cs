/*
 * Routes import requests from the client to the matching data-layer import routine and packages
 * the results for transport. Each import method picks a routine by the request's window type. The
 * data layer passes result sets through a callback that loads each one into a DataTable, and the
 * method collects those tables and any returned message list in a ListContainer, then serializes
 * the container into a ServiceResponse. Instruction imports also set a file-type number on the
 * request and a file-type code, which RecentImports uses to list earlier imports of the same kind.
 * Every ImportDAL is built with CurrUserObj, so the current user travels into each data-layer
 * call.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Model;
using Model.Compliance;
using Model.TransD;
using Model.Import;
using Model.Transactions;
using Model.Admin;
using ShipToSystem;
using Model.Authentication;
using Model.File;
using System.Security.Cryptography;
using DAL.File;
namespace BLL.File
{
    public sealed partial class ImportBLL
    {

        /// <summary>
        /// Dispatches one file import by vImportSC.ImportType and always returns a serialized
        /// container, even when no case matches. Each callback below turns every reader the data
        /// layer hands over into a new DataTable and appends it to mContainer, in the order the
        /// callbacks fire. Types with no case here, and DPD6, produce an empty container rather
        /// than an error. ImportInstructionsData, by contrast, throws for unknown types.
        /// </summary>
        public ServiceResponse ImportFiles(ImportParamSC vImportSC)
        {
            ServiceResponse mResultSet = null;
            ImportDAL mImportDAL = null;
            mImportDAL = new ImportDAL(CurrUserObj);
            ListContainer mContainer = new ListContainer();
            // Set before any entry is added; the other methods in this class leave AllowIndexing
            // at its default.
            mContainer.AllowIndexing = true;
          
            // Stays null for DPCM, DPJC, DPJP, DPD6 and unmatched types, whose paths never assign
            // it. DPP8, DPD4, DPE4, DPJ9 and DPHS keep their lists in their own case-local
            // variables instead.
            List<string> mReturnList=null;
            switch (vImportSC.ImportType)
            {
                case WindowType.DPMR:
                    // The keyed Add stores the message list under the name "ImportResult". Cases
                    // further down that use the unkeyed Add store it without a name, so the client
                    // must know which form each window type uses.
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPMB:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPMN:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPPD:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPPE:
                       mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                       mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPPN:
                     mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                     mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPPI:
                    // DPPI goes to ImportDemat instead of ImportFile, but its result is stored the
                    // same keyed way.
                    mReturnList = mImportDAL.ImportDemat(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHL:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHT:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHV:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHD:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHC:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHA:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHP:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHB:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHK:
                    // DPHK passes the request by ref to ImportSlipBook, so any fields the data
                    // layer changes on vImportSC are seen by this method after the call.
                    mReturnList = mImportDAL.ImportSlipBook(ref vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHJ:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHF:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHE:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHJ11:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHE11:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPHE13:
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPCM:
                    // DPCM keeps no message list; only the tables delivered through the callback
                    // reach the client.
                    mImportDAL.ImportAllFiles(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    break;
                case WindowType.DPPL:
                    // The response-file window types (DPPL, DPLE, DPDP, DPDS, DPDN, and DPDT
                    // further down) all use ImportResponseFile and the keyed "ImportResult" entry.
                    mReturnList = mImportDAL.ImportResponseFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPLE:
                    mReturnList = mImportDAL.ImportResponseFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPDP:
                    mReturnList = mImportDAL.ImportResponseFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPDS:
                    mReturnList = mImportDAL.ImportResponseFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPDN:
                    mReturnList = mImportDAL.ImportResponseFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                case WindowType.DPDR:
                // DPDR and DPSM share one branch. The string chosen below decides both the source
                // file and the import type text passed to ImportSignatures.
                case WindowType.DPSM:                   
                    string mSignimportType = string.Empty;
                    // DPSM maps to "POA" and DPDR to "BO". With "POA" the CSV is built by
                    // GenerateFileForPOA, otherwise by GenerateFile. Only the firm number from the
                    // request is passed, not the whole request.
                    mSignimportType = (vImportSC.ImportType == WindowType.DPSM) ? "POA" : "BO";
                    mReturnList = mImportDAL.ImportSignatures(vImportSC.infirmnumber, (mSignimportType == "POA") ? GenerateFileForPOA() : GenerateFile(), dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); }, mSignimportType);
                    mContainer.Add("ImportResult", mReturnList);
                    break;
                   
                case WindowType.DPPM:
                    // Transaction imports take the request by ref and store their list without the
                    // "ImportResult" name.
                    mReturnList = mImportDAL.ImportTransactions(ref vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPRE:
                    mReturnList = mImportDAL.ImportTransactions(ref vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPHM:
                case WindowType.DPHR:
                    // ImportHolding receives the request by ref, and LDUPDATERESULT is read only
                    // after it returns. Whatever value the data layer leaves there is appended as
                    // the last entry of the returned list.
                    mReturnList = mImportDAL.ImportHolding(ref vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mReturnList.Add(vImportSC.LDUPDATERESULT);
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPJC:
                case WindowType.DPJP:
                    // DPJC and DPJP return no list; the request is passed by ref and only the
                    // callback tables go back.
                    mImportDAL.ImportBoDetails(ref vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    break;
                case WindowType.DPD7:
                case WindowType.DPD9:
                case WindowType.DPE7:
                    // These three types use the same ImportFile routine as the earlier cases, but
                    // they add the list without the "ImportResult" key.
                    mReturnList = mImportDAL.ImportFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;         
                case WindowType.DPEP:
                case WindowType.DPEF:                
                    // Imports through ImportNBFCFiles (DPEP and DPEF here, DPEM, DPET and DPES
                    // below) all add their list unkeyed.
                    mReturnList = mImportDAL.ImportNBFCFiles(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPER:
                case WindowType.DPRE11:
                    // DPER, DPRE11, DPRE12 and DPRE13 all call ImportMarginPledgeFromLDFiles with
                    // the same arguments and store the result the same way.
                    mReturnList = mImportDAL.ImportMarginPledgeFromLDFiles(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPRE12:
                    mReturnList = mImportDAL.ImportMarginPledgeFromLDFiles(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPRE13:
                    mReturnList = mImportDAL.ImportMarginPledgeFromLDFiles(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;

                case WindowType.DPEM:
                    mReturnList = mImportDAL.ImportNBFCFiles(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPET:
                    mReturnList = mImportDAL.ImportNBFCFiles(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPES:
                    mReturnList = mImportDAL.ImportNBFCFiles(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPFM:
                case WindowType.DPFR:
                    // DPFM and DPFR share ImportEasiestAndCommonResponse, with the result unkeyed.
                    mReturnList = mImportDAL.ImportEasiestAndCommonResponse(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mReturnList);
                    break;
                case WindowType.DPP8:
                    // From here the cases hold their list in case-local variables rather than
                    // mReturnList, and each is still added unkeyed.
                    List<string> mPledgeList = mImportDAL.ImportPledgeUnpledgeData(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mPledgeList);
                    break;
                case WindowType.DPD4:
                    // DPD4 and DPE4 both go to ImportDormantTransactionsDPF7 through separate but
                    // identical cases.
                    List<string> mDormantTransactions = mImportDAL.ImportDormantTransactionsDPF7(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mDormantTransactions);
                    break;
                case WindowType.DPE4:
                    List<string> mDormTransactions = mImportDAL.ImportDormantTransactionsDPF7(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mDormTransactions);
                    break;
                case WindowType.DPJ9:
                    List<string> mResponse = mImportDAL.ImportHoldingValuationDPJ9(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mResponse);
                    break;
                case WindowType.DPHS:
                    List<string> mDpBo = mImportDAL.ImportBoSetup(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add(mDpBo);
                    break;
              case WindowType.DPDT:
                    mReturnList = mImportDAL.ImportResponseFile(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult", mReturnList);
                    break;
              case WindowType.DPIN :
                    // DPIN and DPDA return to the keyed "ImportResult" form.
                    mReturnList = mImportDAL.ImportInstaBOIDList(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });
                    mContainer.Add("ImportResult",mReturnList);                    
                    break;
              case WindowType.DPDA:
                    mReturnList=mImportDAL.ImportFIUTransaction(vImportSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });                    
                    mContainer.Add("ImportResult",mReturnList);
                    break;
              case WindowType.DPD6:
                    // DPD6 runs no import through this method, but the empty container is still
                    // serialized and returned.
                    break;
            }
          
            // Serialization happens once after the switch, so every path, including unmatched
            // types, returns a ServiceResponse.
            mResultSet = BLLCompressor.Serialize(ref mContainer);
            return mResultSet;
        }

        /// <summary>
        /// Imports one instruction batch. Each case writes a numeric infiletype onto the request
        /// before calling the data layer, and picks the code mPO that later filters the
        /// recent-imports list. The import statistics and that list are added after the data-layer
        /// call.
        /// </summary>
        public ServiceResponse ImportInstructionsData(InstructionsParamSC vInstructionsParamSC)
        {
            ServiceResponse mResultSet = null;
            string mLastWindow=string.Empty;
            ImportStatsSC  mImportStatsSC = null;
            ImportDAL mImportDAL = null;
            // Defaults to a single space, which stays unless a case below overrides it.
            // RecentImports then appends it to the window type's description.
            string mPO=" ";

            mImportDAL = new ImportDAL(CurrUserObj);            
            ListContainer mContainer = new ListContainer();            
              
            switch (vInstructionsParamSC.ImportType )
            {

                case WindowType.DPMC:
                case WindowType.DPSC :                      
                    // For the same ImportType, the number depends on MainWindowType. DPI011 gives
                    // infiletype 6 and code "PO03"; any other main window gives 3 and keeps the
                    // default code.
                    if(vInstructionsParamSC.MainWindowType==WindowType.DPI011)
                        {
                           vInstructionsParamSC.infiletype=6; 
                          mPO="PO03";
                        }
                    else
                       vInstructionsParamSC.infiletype=3;
                         // The else covers only the assignment above, so this call runs on both
                         // paths, after infiletype has been set.
                         mImportDAL.ImportInstructionsData(vInstructionsParamSC, ref mImportStatsSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });                    
                   break;
                case WindowType.DPMA:
                case WindowType.DPSE:                    
                     // Same pattern: DPI011 gives 11 and "PO11", otherwise 5 with the default
                     // code.
                     if(vInstructionsParamSC.MainWindowType==WindowType.DPI011)
                        {
                            vInstructionsParamSC.infiletype=11; 
                            mPO="PO11";
                        }
                    else
                      vInstructionsParamSC.infiletype=5;
                    mImportDAL.ImportInstructionsData(vInstructionsParamSC, ref mImportStatsSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });                    
                    break;                
                case WindowType.DPMD:
                case WindowType.DPSD:                    
                      // Same pattern: DPI011 gives 8 and "PO04", otherwise 4 with the default
                      // code.
                      if(vInstructionsParamSC.MainWindowType==WindowType.DPI011)
                       {
                            vInstructionsParamSC.infiletype=8; 
                           mPO="PO04";
                       }
                   else
                        vInstructionsParamSC.infiletype=4;
                    mImportDAL.ImportInstructionsData(vInstructionsParamSC, ref mImportStatsSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });                    
                    break;
                
                case WindowType.DPMF :
                case WindowType.DPSP:
                      // Example: ImportType DPSP with MainWindowType DPI011 sets infiletype 7 and
                      // mPO "PO10", so RecentImports searches for "PO10" alone. With any other
                      // main window, infiletype is 9 and the search text is DPSP's description
                      // followed by the default space.
                      if(vInstructionsParamSC.MainWindowType==WindowType.DPI011)
                       {
                            vInstructionsParamSC.infiletype=7; 
                           mPO="PO10";
                       }
                      else
                           vInstructionsParamSC.infiletype=9;
                    mImportDAL.ImportInstructionsData(vInstructionsParamSC, ref mImportStatsSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });                    
                    break;
                case WindowType.DPD6:
                    // DPD6 and DPIN go to ImportEasiestOnLine and leave infiletype untouched. The
                    // code becomes "DPN6" only when the main window is also DPD6; otherwise the
                    // default space stays.
                    if (vInstructionsParamSC.MainWindowType == WindowType.DPD6)
                    {
                       mPO = "DPN6";
                    }
                    mImportDAL.ImportEasiestOnLine(vInstructionsParamSC, ref mImportStatsSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });                    
                    break;
                case WindowType.DPIN:
                    // "EDIS" is not one of the four PO codes, so RecentImports prefixes it with
                    // the description of DPIN.
                    if (vInstructionsParamSC.MainWindowType == WindowType.DPIN)
                    {
                        mPO = "EDIS";
                    }
                    mImportDAL.ImportEasiestOnLine(vInstructionsParamSC, ref mImportStatsSC, dr => { DataTable mTable = new DataTable(); mTable.Load(dr); mContainer.Add(mTable); });                    
                    break;
                default :                    
                    // An unlisted type stops here with an exception, so nothing is serialized.
                    throw new System.Exception("No Stored Procedure Defined");
            }

                // mImportStatsSC holds whatever the data layer assigned through the ref argument.
                // It is added before the recent-imports list, so the client reads them in that
                // order.
                mContainer.Add(mImportStatsSC);
                // Requesting T as List<RecentImportSC> makes RecentImports return the raw list
                // rather than a serialized response, so the list nests inside this container.
                mContainer.Add(RecentImports<List<RecentImportSC>>(vInstructionsParamSC.ImportType,mPO));
                mResultSet = BLLCompressor.Serialize(mContainer);
               
                return mResultSet;
        }
        /// <summary>
        /// Looks up transfer reason codes for the given instruction parameters and returns them as
        /// the only entry of a serialized container.
        /// </summary>
        public ServiceResponse GetInstTranReasonCode(InstructionsSC vInstructionsSC)
        {
            ServiceResponse mResultSet = null;
            
            ListContainer mContainer = null;
            ImportDAL mDAL = null;
              mContainer = new ListContainer();
              mDAL = new ImportDAL(CurrUserObj);
              List<InstructionsSC> mInstructionsSC = null;
            // The callback replaces mInstructionsSC with whatever FillReasonCode builds, so the
            // container receives null when the reader had no rows.
            new ImportDAL(CurrUserObj).GetInstTranReasonCode(vInstructionsSC, dr => mInstructionsSC = FillReasonCode(dr));
            mContainer.Add(mInstructionsSC);
            mResultSet = BLLCompressor.Serialize<ListContainer>(ref mContainer);
            return mResultSet;
        }

        /// <summary>
        /// Maps each row to an InstructionsSC that carries only NTRANSFERCODE and CDESCRIPTION. It
        /// is static, so it needs no instance and can serve as a reader callback anywhere.
        /// </summary>
        public static List<InstructionsSC> FillReasonCode(DbDataReader vDbDataReader)
        {
            List<InstructionsSC> mReasonCodeList = null;
         
            // No rows yields null, not an empty list, so callers must allow for null.
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            // Enumerating a DbDataReader yields one record per row. ToList forces the lazy Select
            // to read every row now, while the reader is still open inside the callback.
            mReasonCodeList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InstructionsSC
            {
                NTRANSFERCODE = ReaderHelper.GetInt32(dr, "NTRANSFERCODE"),
                CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION")   
            }).ToList();
            return mReasonCodeList;
        }

        /// <summary>
        /// Passes the bank statement parameters to the data layer. It returns the single
        /// TempBankStatementSC that FillBankStatement builds from the reader, wrapped in a
        /// serialized container.
        /// </summary>
        public ServiceResponse ImportBankStatement(TempBankStatementParam vTempBankStatementParam)
        {
            ServiceResponse mResultSet = null;
            ListContainer mContainer = null;
            TempBankStatementSC mTempBankStatementSC = null;
            mContainer = new ListContainer();
            new ImportDAL(CurrUserObj).ImportBankStatement(vTempBankStatementParam, dr => mTempBankStatementSC = FillBankStatement(dr));
            mContainer.Add(mTempBankStatementSC);
            mResultSet = BLLCompressor.Serialize<ListContainer>(ref mContainer);
            return mResultSet;
        }

        /// <summary>
        /// Lists recent imports for a window type. It returns List&lt;RecentImportSC&gt;, or a
        /// serialized response when T is ServiceResponse. The search text is built from the window
        /// type and cFileType.
        /// </summary>
        public T RecentImports<T>(Enum vFilterBy, string cFileType = "") where T : class 
        {
          
            string mString = string.Empty;
            List<RecentImportSC> mRecentImportSC = null;

            ImportDAL mDAL = null;
            mDAL = new ImportDAL(CurrUserObj);
            
            // DPHM is searched as "DPMH" instead of its enum description; every other value uses
            // the first description from BLLHelper.
            if (vFilterBy.Equals(WindowType.DPHM))
                mString = "DPMH";
            else
                mString = BLLHelper.GetFirstEnumDescription(vFilterBy);
            // The four PO codes are searched on their own. Any other cFileType, including the
            // default empty string, is appended to the description, so with the default the
            // description alone is used.
            if (cFileType=="PO10" || cFileType == "PO03" || cFileType == "PO11" || cFileType == "PO04")
                mDAL.RecentImportFile(cFileType, dr => mRecentImportSC = FillRecentImports(dr));
            else 
                mDAL.RecentImportFile(mString + cFileType, dr => mRecentImportSC = FillRecentImports(dr));
               
         
            // For any T other than ServiceResponse, the list is returned through "as". That yields
            // null unless T is a type the list converts to, such as List<RecentImportSC>.
            if (typeof(T) == typeof(ServiceResponse))
            {
                return BLLCompressor.Serialize(mRecentImportSC) as T;
            }
            else
                return mRecentImportSC as T;
        }


        #region "Signature Files"


        /// <summary>
        /// Writes the general image file names, one per line, through UploadFileBLL.GenerateCSVFile
        /// and returns the string that call gives back. ImportFiles passes it to ImportSignatures
        /// for DPDR.
        /// </summary>
        private static string GenerateFile()
        {
            // Environment.NewLine separates the names, so an empty name list gives an empty
            // content string.
            string content = string.Join(Environment.NewLine,BLLPathHelper.ImportImageFileNames());
            return UploadFileBLL.GenerateCSVFile(content);
                  
        }

        /// <summary>
        /// Works like GenerateFile but uses the POA image names; ImportFiles uses it for DPSM.
        /// </summary>
        public static string GenerateFileForPOA()
        {
            string content = string.Join(Environment.NewLine, BLLPathHelper.ImportPOAImageFileNames());
            return UploadFileBLL.GenerateCSVFile(content);

        }

       #endregion 
        #region "Common Methods"

        /// <summary>
        /// Formats a value as day, month and four-digit year separated by slashes when it is a
        /// DateTime, and returns an empty string otherwise.
        /// </summary>
        private static string ReplaceNullDateTime(object vObject)
        {
            // The "as" cast gives null both for null input and for a value that is not a DateTime,
            // so both cases map to String.Empty.
            var date = vObject as DateTime?;
            return (date != null) ? date.Value.ToString("dd/MM/yyyy") : String.Empty;
        }

      
   
        #endregion
    }
}
