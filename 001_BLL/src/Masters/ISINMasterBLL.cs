/*
 * Loads a security's (ISIN) details together with registrar (RTA) data for one request and
 * serializes them for the client. GetISINDetails asks ISINMasterDAL for several result sets, read
 * through a BorrowReader callback, and the private Fill methods map each set to model objects.
 * Which sets are read depends on whether the ISIN code is a single space.
 */
namespace BLL.Masters {
    using System;
    using System.Collections.Generic;
    using System.Data.Common; 
    using System.Linq;
    using DALBase;
    using DAL.DALBase;
    using DAL.Masters;
    using Model;
    using Model.Authentication;
    using Model.Masters.View;
    using System.ServiceModel;
    using System.Data;
    using System.Data.SqlClient;

public class ISINMasterBLL
{
    /// <summary>
    /// User context passed to each ISINMasterDAL this class creates.
    /// </summary>
    private UserSC CurrUserObj { get; set; }


    public ISINMasterBLL(UserSC vCurrUserObj)
    {
        this.CurrUserObj = vCurrUserObj;
    }

   	#region Get Master Data 
    /// <summary>
    /// Returns a ListContainer with three slots in fixed order: the ISIN list, one ISIN's details
    /// and the RTA list. A slot is null when its set was not read or had no rows.
    /// </summary>
    public ServiceResponse GetISINDetails(string vCISINCODE, int vInRTAID)
    {
        ServiceResponse response = null;
        var serviceList = new ListContainer();

        List<ISINMainSC> mISINMainSC = null;
        ISINMasterSC mISINMasterSC = null;
        List<RTAMasterSC> mRTAMasterSC = null;



        var objISINMasterDAL = new ISINMasterDAL(CurrUserObj);
        objISINMasterDAL.GetISINDetails(vCISINCODE, vInRTAID, new BorrowReader(vReader =>
        {
            // A code of exactly one space reads all three sets. Any other code skips the first set
            // with NextResult, leaving the list slot null, and reads only the detail and RTA sets.
            // The skip keeps the reader in step, so the second and third sets reach the matching
            // Fill method.
            if (vCISINCODE == " ")
            {
                mISINMainSC = FillISINMainSC(vReader);
                vReader.NextResult();
                mISINMasterSC = FillISINMasterSC(vReader);
                vReader.NextResult();
                mRTAMasterSC = FillRTAMasterSC(vReader);
            }
            else
            {
                vReader.NextResult();
                mISINMasterSC = FillISINMasterSC(vReader);
                vReader.NextResult();
                mRTAMasterSC = FillRTAMasterSC(vReader);
            }
        }));


        serviceList.AddCollection(new object[] {
            mISINMainSC,
            mISINMasterSC,
            mRTAMasterSC
        });

        // BLLCompressor.Serialize takes the container by reference and produces the response
        // returned to the client.
        response = BLLCompressor.Serialize(ref serviceList);
        return response;
    }
    #endregion

    #region Populate Entities

    /// <summary>
    /// Returns null for an empty set; otherwise one ISINMainSC per row. CISINDESCRIPTION is filled
    /// from the CISINSTATUSDESC column, not from a description column.
    /// </summary>
    private static List<ISINMainSC> FillISINMainSC(DbDataReader vDbDataReader)
    {
        List<ISINMainSC> response = null;
        if (!vDbDataReader.HasRows)
            return null;

        response = (from DbDataRecord dr in vDbDataReader
                   select new ISINMainSC
                   {
                       NISINCODE = ReaderHelper.GetInt32(dr, "NISINCODE"),
                       CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                       CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                       NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
                       CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                       CISINDESCRIPTION = ReaderHelper.GetString(dr, "CISINSTATUSDESC")

                   }).ToList();
        return response;
    }

    /// <summary>
    /// Reads one detail record through ReaderHelper.Single after its own empty-set check. Several
    /// properties take columns of other names, such as the address lines from the ADDRESS columns
    /// and CISINPIN from CISINZIP. A renamed column must therefore be changed here by its column
    /// name, not by the property name.
    /// </summary>
    private static ISINMasterSC FillISINMasterSC(DbDataReader vDbDataReader)
    {
        ISINMasterSC response = null;
        if (!vDbDataReader.HasRows)
            return null;
        response = ReaderHelper.Single(vDbDataReader, dr => new ISINMasterSC
        {
            CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
            CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
            CISINDESCRIPTION = ReaderHelper.GetString(dr, "CISINDESCRIPTION"),
            CSECURITYDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
            NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
            NMARKETLOT = ReaderHelper.GetInt32(dr, "NMARKETLOT"),
            CISINSTATUSDESC = ReaderHelper.GetString(dr, "CISINSTATUSDESC"),
            CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
            NISINSUSPENDED = ReaderHelper.GetInt32(dr, "NISINSUSPENDED"),
            NISINPAIDUPVAL = ReaderHelper.GetInt32(dr, "NISINPAIDUPVAL"),
            CISINLINE1 = ReaderHelper.GetString(dr, "CISINADDRESS1"),
            CISINLINE2 = ReaderHelper.GetString(dr, "CISINADDRESS2"),
            CISINLINE3 = ReaderHelper.GetString(dr, "CISINADDRESS3"),
            CISINCITY = ReaderHelper.GetString(dr, "CISINCITY"),
            CISINSTATE = ReaderHelper.GetString(dr, "CISINSTATE"),
            CISINCOUNTRY = ReaderHelper.GetString(dr, "CISINCOUNTRY"),
            CISINPIN = ReaderHelper.GetString(dr, "CISINZIP"),
            CISINPHONE1 = ReaderHelper.GetString(dr, "CISINPHONE1"),
            CISINPHONE2 = ReaderHelper.GetString(dr, "CISINPHONE2"),
            CISINFAX = ReaderHelper.GetString(dr, "CISINFAX"),
            CISINEMAIL = ReaderHelper.GetString(dr, "CISINEMAIL"),
            NISSUERID = ReaderHelper.GetInt64(dr, "NISSUERID"),
            CISINLISTEDDESCRIPTION = ReaderHelper.GetString(dr, "CISINLISTEDDESCRIPTION"),
            NCLOSINGRATE  = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
            DLASTCLRATEON = ReaderHelper.GetDateTime(dr, "DLASTCLRATEON")

        });
        return response;
    }

    /// <summary>
    /// Maps each registrar row. NRTAID is read as a 16-bit integer here, while the ISIN methods
    /// read it as 32-bit. The name comes from CRTAFIRSTNAME and the address and contact fields from
    /// the matching CRTA columns.
    /// </summary>
    private static List<RTAMasterSC> FillRTAMasterSC(DbDataReader vDbDataReader)
    {
        List<RTAMasterSC> response = null;
        if (!vDbDataReader.HasRows) return null;
        response = (from DbDataRecord dr in vDbDataReader
                    select new RTAMasterSC
                    {
                        NRTAID = ReaderHelper.GetInt16(dr, "NRTAID"),
                        CRTANAME = ReaderHelper.GetString(dr, "CRTAFIRSTNAME"),
                        CRTASTATUS = ReaderHelper.GetString(dr, "CRTASTATUS"),
                        CLINE1 = ReaderHelper.GetString(dr, "CRTAADDRESS1"),
                        CLINE2 = ReaderHelper.GetString(dr, "CRTAADDRESS2"),
                        CLINE3 = ReaderHelper.GetString(dr, "CRTAADDRESS3"),
                        CCITY = ReaderHelper.GetString(dr, "CRTACITY"),
                        CSTATE = ReaderHelper.GetString(dr, "CRTASTATE"),
                        CCOUNTRY = ReaderHelper.GetString(dr, "CRTACOUNTRY"),
                        CPIN = ReaderHelper.GetString(dr, "CRTAZIP"),
                        CTEL1 = ReaderHelper.GetString(dr, "CRTAPHONE1"),
                        CTEL2 = ReaderHelper.GetString(dr, "CRTAPHONE2"),
                        CFAX = ReaderHelper.GetString(dr, "CRTAFAX"),
                        CEMAIL = ReaderHelper.GetString(dr, "CRTAEMAIL")
                    }).ToList();
        return response;
    }
    #endregion
}
}
