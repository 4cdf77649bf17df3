/*
 * The instruction file types a POA instruction list is asked for, by the file type number the
 * list's queries take: POA (on-market) 3, counter DP (inter-depository) 4, counter CDSL account
 * (off-market) 5 and NPOA (early pay-in) 10.
 */
namespace BelmeRa.Model
{
    public enum POAFileType
    {
        POA = 3,
        COUNTERDP = 4,
        COUNTERCDSL = 5,
        NPOA = 10
    }
}
