/*
 * An AMC fee code with its description, listed on the AMC details screen. Every value goes through SetValue.
 */
namespace BelmeRa.Model.AddOnUtility
{
    public class AMCDetailsSC : ModelBase<AMCDetailsSC>
    {
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        private int _NAMCCODE; public int NAMCCODE { get { return _NAMCCODE; } set { SetValue(ref _NAMCCODE, value, nameof(NAMCCODE)); } }
    }
}
