/*
 * The kinds of file an export job writes (new, modified and closed BO accounts, POA, EDIS, ...).
 */
namespace BelmeRa.Model
{
    public enum ExportType
    {
        BoAdd,
        BOCLHF,
        BOCLOSE,
        BoClosure,
        BOClosureRequest,
        BOCRHF,
        BOMODIFIED,
        BoModifiedData,
        BoNewAccounts,
        BoNewVerifyBO,
        CDSLPOA,
        DELFIRSTBOREEXPORT,
        EDISBOREEXPORT,
        EdisBOReg,
        ExpBO,
        INSTAACCEXPORT,
        POA,
        POAMASTEREXPORT,
        PRB
    }
}
