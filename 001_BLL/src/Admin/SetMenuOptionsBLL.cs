/*
 * Saves menu settings sent by the client and reads a user's quick-launch menu entries.
 * AddOperatorsMenu unpacks the compressed request into a MenuSC, prepares the uploaded file name,
 * and passes both to SetMenuOptionsDAL.SaveMenuSettings. GetQuickLaunch reads rows through a
 * reader callback and packs them into a compressed response.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Model.Authentication;
using DAL.Admin;
using Model;
using DAL.DALBase;

namespace BLL.Admin
{
    public sealed class SetMenuOptionsBLL
    {
        Model.Authentication.UserSC CurrUserObj { get; set; }
        public SetMenuOptionsBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// add/edit/delete AddOperatorsMenu
        /// </summary>
        /// <param name="MenuSC"> MenuSC - ServiceRequest object passed</param>
        /// <param name="CUser"> CUser - Current user</param>
        /// <param name="FirmNumber"> FirmNumber</param>
        /// <param name="FileName"> FileName</param>
        /// <param name="IUAct"> IUAct</param>
        /// <returns>string</returns>
        public string AddOperatorsMenu(ServiceRequest vMenuSC, int vNFIRMNUMBER, string vICIMPORTFILENAME, string vIUACT, WindowType vWindowType)
        {
            string Message = string.Empty;
            MenuSC oMenuSC = BLLCompressor.DeSerialize<MenuSC>(vMenuSC);

            // For ImportMenuRights a blank file name is allowed and goes to the DAL as given;
            // every other window type always sends the name through GenerateCSVFile.
            if (vWindowType.Equals(WindowType.ImportMenuRights))
            {
                if (!string.IsNullOrWhiteSpace(vICIMPORTFILENAME))
                    vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            }
            else
            {
                vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
            }

            // The DAL's message string is returned to the caller unchanged.
            Message = new SetMenuOptionsDAL(CurrUserObj).SaveMenuSettings(oMenuSC, vNFIRMNUMBER, vICIMPORTFILENAME, vIUACT, vWindowType);

            return Message;
        }

        /// <summary>
        /// GetQuickLaunch 
        /// </summary>
        /// <param name="CUser"> CUser</param>
        /// <param name="FirmNumber"> FirmNumber</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetQuickLaunch(string vUser, int vFirmNumber)
        {
            ServiceResponse response = null;
            SetMenuOptionsDAL _SetMenuOptionsDAL;
            List<MenuSC> mSetMenuOptionsSC = null;
            _SetMenuOptionsDAL = new SetMenuOptionsDAL(CurrUserObj);
            _SetMenuOptionsDAL.GetQuickLaunch(vUser, vFirmNumber, vReader =>
            {
                // The list stays null when the callback is not run or the reader has no rows, and
                // that null is what gets serialized.
                mSetMenuOptionsSC = FillSetMenuOptionsSC(vReader);
            });
            response = BLLCompressor.Serialize(ref mSetMenuOptionsSC);
            return response;
        }

        /// <summary>
        /// fill list MenuSC
        /// </summary>
        /// <param name="DbDataReader"> DbDataReader</param>
        /// <returns>List<MenuSC></returns>
        private static List<MenuSC> FillSetMenuOptionsSC(DbDataReader vDbDataReader)
        {
            List<MenuSC> _Collection = null;
            // Only the menu index column is read, as a string, into ID; the other MenuSC fields
            // keep their defaults.
            if (!vDbDataReader.HasRows) return null;
            _Collection = vDbDataReader.Cast<DbDataRecord>().
                Select(dr => new MenuSC
                {
                    ID = ReaderHelper.GetString(dr, "NMENUINDEX"),
                }).ToList();
            return _Collection;
        }
    }
}
