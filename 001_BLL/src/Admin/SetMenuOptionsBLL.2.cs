/*
 * Saves operator menu rights and reads a user's quick-launch menu. AddOperatorsMenu deserializes
 * the incoming request into a MenuSC, settles the import file name according to the window type,
 * and hands everything to SetMenuOptionsDAL.SaveMenuSettings, returning its reply. GetQuickLaunch
 * maps the DAL's reader into MenuSC entries and serializes that list directly rather than inside a
 * ListContainer.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Admin
{
    public sealed class SetMenuOptionsBLL
    {
        /// <summary>
        /// Gets or Sets the CurrUserObj
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public SetMenuOptionsBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public string AddOperatorsMenu(BelmeRa.Model.ServiceRequest vMenuSC, int vNFIRMNUMBER, string vICIMPORTFILENAME, string vIUACT, BelmeRa.Model.WindowType vWindowType)
        {
            string mResponse = string.Empty;

            // The request payload is decoded into a MenuSC with BLLCompressor.DeSerialize before
            // the file name is handled.
            BelmeRa.Model.Authentication.MenuSC mMenuSC = BLLCompressor.DeSerialize<BelmeRa.Model.Authentication.MenuSC>(vMenuSC);

            // For the menu-rights import a blank file name is passed on unchanged. Every other window type
            // always has a CSV generated, even from a blank name.
            if (vWindowType == BelmeRa.Model.WindowType.ImportMenuRights)
            {
                if (!string.IsNullOrWhiteSpace(vICIMPORTFILENAME))
                    vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            }
            else
            {
                 vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            }

            mResponse = new DAL.Admin.SetMenuOptionsDAL(CurrUserObj).SaveMenuSettings(mMenuSC, vNFIRMNUMBER, vICIMPORTFILENAME, vIUACT, vWindowType);

            return mResponse;
        }

        public BelmeRa.Model.ServiceResponse GetQuickLaunch(string vUser, int vFirmNumber)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            List<BelmeRa.Model.Authentication.MenuSC> mSetMenuOptionsSC = null;

            DAL.Admin.SetMenuOptionsDAL mSetBranchProfileDAL = new DAL.Admin.SetMenuOptionsDAL(CurrUserObj);
            mSetBranchProfileDAL.GetQuickLaunch(vUser, vFirmNumber, (vReader) =>
            {
                mSetMenuOptionsSC = FillSetMenuOptionsSC(vReader);
            });

            // When the set has no rows, the list is still null here and is passed to Serialize as
            // it is.
            mServiceResponse = BLLCompressor.Serialize(ref mSetMenuOptionsSC);

            return mServiceResponse;
        }

        private static List<BelmeRa.Model.Authentication.MenuSC> FillSetMenuOptionsSC(DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Authentication.MenuSC> response = null;

            //skip if no record found
            if (vDbDataReader.HasRows == false)
                return null;

            // Only ID is set, taken as a string from the NMENUINDEX column; each row gives one
            // quick-launch entry.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Authentication.MenuSC()
            {
                ID = dr.GetString("NMENUINDEX")
            }).ToList();

            return response;
        }
    }
}
