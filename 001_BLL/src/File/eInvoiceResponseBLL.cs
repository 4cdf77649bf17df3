/*
 * Passes a list of e-invoice details and a vendor type to a new data-access object built from the
 * stored user, and returns that object's string result unchanged.
 */
using System;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Import;

namespace BLL.File
{
    public class eInvoiceResponseBLL
    {
         BelmeRa.Model.Authentication.UserSC CurrUserObj { set; get; }

        public eInvoiceResponseBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
         
        public String UpdateEInvoiceDet( List<modeInvoiceDetailsSC> vList , String vVendorType)

        {

         return new DAL.File.eInvoiceResponseDAL(CurrUserObj).UpdateEINvoiceDet(vList, vVendorType);

        }
        



    }
}
