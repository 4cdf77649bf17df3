/*
 * A picture stored for a printed layout (logo, signature): the report it belongs to and the image.
 */

namespace BelmeRa.Model.Reports
{
    public class LayoutImageSC : ModelBase<LayoutImageSC>
    {
        private byte[] _ImageData; public byte[] ImageData { get { return _ImageData; } set { SetValue(ref _ImageData, value, nameof(ImageData)); } }
        private string _PBLOBSTRING; public string PBLOBSTRING { get { return _PBLOBSTRING; } set { SetValue(ref _PBLOBSTRING, value, nameof(PBLOBSTRING)); } }
        private int _ReportCode; public int ReportCode { get { return _ReportCode; } set { SetValue(ref _ReportCode, value, nameof(ReportCode)); } }
        private string _ReportName; public string ReportName { get { return _ReportName; } set { SetValue(ref _ReportName, value, nameof(ReportName)); } }
    }
}
