/*
 * A code and its description, as general category lists hold them.
 */
namespace BelmeRa.Model
{
    /// <summary>
    /// Holds the code as text in CCATCODE and also as two separate int fields, NCATCD and NCATCODE;
    /// nothing here keeps the three in step, and unset ints read as 0.
    /// </summary>
    public class GeneralCategorySC : ModelBase<GeneralCategorySC>
    {
        private string _CCATDESC; public string CCATDESC { get { return _CCATDESC; } set { SetValue(ref _CCATDESC, value, nameof(CCATDESC)); } }
        private string _CCATCODE; public string CCATCODE { get { return _CCATCODE; } set { SetValue(ref _CCATCODE, value, nameof(CCATCODE)); } }
        private int _NCATCD; public int NCATCD { get { return _NCATCD; } set { SetValue(ref _NCATCD, value, nameof(NCATCD)); } }
        private int _NCATCODE; public int NCATCODE { get { return _NCATCODE; } set { SetValue(ref _NCATCODE, value, nameof(NCATCODE)); } }
    }
}
