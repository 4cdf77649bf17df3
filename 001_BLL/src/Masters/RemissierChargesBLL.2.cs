/*
 * Loads and saves a firm's remissier fee setups and exports them to a file. GetRemissierCharges
 * reads up to three result sets from RemissierChargesDAL in order: fee headers, per-fee detail
 * rows, then combo box entries built from DESC1 and DESC2. All three are packed into one
 * serialized ListContainer. A fee code of a single space means the full load, and any other code
 * skips the header set. SaveRemissierCharges may regenerate the uploaded file name before the DAL
 * save. ExportToExcelForRemissierChgSetup returns the file name the DAL reports.
 */
using DAL;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Masters
{
    public class RemissierChargesBLL
    {
         private UserSC CurrUserObj { get; set; }

         public RemissierChargesBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

         public ServiceResponse GetRemissierCharges(int vFirmnumber, string vIcremissierfeescode)
         {
             ServiceResponse ReturnData = null;
             ListContainer mList = new ListContainer();
             List<RemissierChargesSC> mRemissierChargesSC = null;
             List<RemissierChargesDetailSC> mRemissierChargesDetailSC = null;
             ComboBoxSource mComboBoxSource = null;

             RemissierChargesDAL Obj = new RemissierChargesDAL(CurrUserObj);
             Obj.GetRemissierCharges(vFirmnumber,vIcremissierfeescode, vReader =>
                            {
                                // A single space selects the full load, which reads headers,
                                // details and combo entries. For any other code the header set is
                                // skipped with NextResult, so mRemissierChargesSC stays null while
                                // details and combo entries are still filled.
                                if (vIcremissierfeescode == " ")
                                {
                                    mRemissierChargesSC = FillRemissierChargesSC(vReader);
                                    vReader.NextResult();
                                    mRemissierChargesDetailSC = FillRemissierChargesDetailSC(vReader);
                                    vReader.NextResult();
                                    // The combo source is built from the third result set using
                                    // its DESC1 and DESC2 columns; each NextResult before it keeps
                                    // the reader aligned with that order.
                                    mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "DESC1", "DESC2", false);
                                }
                                else 
                                {                                  
                                    vReader.NextResult();
                                    mRemissierChargesDetailSC = FillRemissierChargesDetailSC(vReader);
                                    vReader.NextResult();
                                    mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "DESC1", "DESC2", false);                                  
                                }
                            });
             mList.AddCollection(mRemissierChargesSC, mRemissierChargesDetailSC, mComboBoxSource);
             ReturnData = BLLCompressor.Serialize(ref mList);
             return ReturnData;
         }

         public string SaveRemissierCharges(RemiClosingParam vRemiClosingParam, string vUact)
         {
             string mReturnValue = string.Empty;
             // A file name of exactly one space is passed on as is. Any other value is replaced
             // with the name GenerateCSVFile returns.
             if (vRemiClosingParam.FileName != " ") vRemiClosingParam.FileName = UploadFileBLL.GenerateCSVFile(vRemiClosingParam.FileName);
             mReturnValue = new RemissierChargesDAL(CurrUserObj).SaveRemissierCharges(vRemiClosingParam, vUact);
             return mReturnValue;
         }

         public string ExportToExcelForRemissierChgSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
         {
             List<string> mFileNameSC = new List<string>();

             // The DAL returns a list read by index, so it needs at least two elements: the first
             // is what gets handed to DALException.SendMessage, and the second is the file name.
             mFileNameSC = new RemissierChargesDAL(CurrUserObj).ExportToExcelForRemissierChgSetup(vCOPTION, vNFIRMNUMBER);
             // A null, empty or whitespace file name sends the first element through
             // DALException.SendMessage; if that call returns, the blank name is still what this
             // method returns.
             if (string.IsNullOrWhiteSpace(mFileNameSC[1])) { DALException.SendMessage(mFileNameSC[0]); }

             return mFileNameSC[1];
         }

         private static List<RemissierChargesSC> FillRemissierChargesSC(DbDataReader vDbDataReader)
         {
             List<RemissierChargesSC> mRemissierChargesSC = null;
             // An empty header set gives null rather than an empty list.
             if (!vDbDataReader.HasRows) return null;

             {
                 mRemissierChargesSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new RemissierChargesSC
                                        {
                                            // Sharing percent and sharing on net are read as
                                            // doubles, CRP and CRUPEESPERCENT as strings, and the
                                            // firm number as Int16.
                                            CREMIFEESCODE = ReaderHelper.GetString(dr, "CREMIFEESCODE"),
                                            CREMIFEESDESCRIPTION = ReaderHelper.GetString(dr, "CREMIFEESDESCRIPTION"),                                            
                                            NSHARINGPERCENT = ReaderHelper.GetDouble(dr, "NSHARINGPERCENT"),
                                            NSHARINGONNET = ReaderHelper.GetDouble(dr, "NSHARINGONNET"),
                                            CINDIVIDUALBREAKUP = ReaderHelper.GetString(dr, "CINDIVIDUALBREAKUP"),
                                            NFIRMNUMBER = ReaderHelper.GetInt16(dr, "NFIRMNUMBER"),
                                            NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                                            CRP= ReaderHelper.GetString(dr, "CRP"),
                                            CRUPEESPERCENT = ReaderHelper.GetString(dr, "CRUPEESPERCENT"),
                                        }).ToList();
                 return mRemissierChargesSC;
             }
         }

         private static List<RemissierChargesDetailSC> FillRemissierChargesDetailSC(DbDataReader vDbDataReader)
         {
             List<RemissierChargesDetailSC> mRemissierChargesDetailSC = null;
             if (!vDbDataReader.HasRows) return null;

             {
                 mRemissierChargesDetailSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new RemissierChargesDetailSC
                                        {
                                            // The fee code is read as Int16, and the CDETAILRP
                                            // column fills CValueMember on each detail row.
                                            NFEESCODE=ReaderHelper.GetInt16(dr,"NFEESCODE"),
                                            CFEESDESCRIPTION = ReaderHelper.GetString(dr, "CFEESDESCRIPTION"),
                                            CValueMember = ReaderHelper.GetString(dr, "CDETAILRP"),
                                            NSHARINGPERCENT = ReaderHelper.GetDouble(dr, "NSHARINGPERCENT"),
                                            NSHARINGONNET = ReaderHelper.GetDouble(dr, "NSHARINGONNET"),
                                            CRUPEESPERCENT = ReaderHelper.GetString(dr, "CRUPEESPERCENT"),
                                        }).ToList();
                 return mRemissierChargesDetailSC;
             }
         }
    }
}
