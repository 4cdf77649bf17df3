/*
 * Saves charge-variation details for the current user. A non-empty upload file name is first
 * converted by UploadFileBLL.GenerateCSVFile, and the returned value replaces the name on the same
 * object before the data-access save runs.
 */
using System.Data.Common;

using Model.Masters.Client;
using Model;
using Model.Authentication;
using Model.CommonControls;
using BelmeRa.DAL.Masters;
using BelmeRa.DAL.DALBase;
using Ionic.Zip;
using BelmeRa.DAL.Reports;
using Model.Reports;
using Model.Reports.CDS;
using System.Net.Sockets;

namespace BLL.Masters
{
    public sealed class CDSLChargesVariationBLL
    {
        private UserSC CurrUserObj { get; set; }
        public CDSLChargesVariationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public string SaveCDSLChargesVariationDetails(CDSLChargesVariationSC vCDSLChargesVariationSC, string vIUACT)
        {
            string NSTATUS = string.Empty;
            // Only an exact empty string skips conversion; a null name still goes to the
            // converter.
            if (vCDSLChargesVariationSC.CFILENAME != string.Empty)
            {
                vCDSLChargesVariationSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vCDSLChargesVariationSC.CFILENAME);
            }

            // The data-access status string is returned unchanged.
            NSTATUS = new CDSLChargesVariationDAL(CurrUserObj).SaveCDSLChargesVariationDetails(vCDSLChargesVariationSC, vIUACT);
            return NSTATUS;
        }
    }
}
