/*
 * A stored report template image: its id and the image bytes.
 */
namespace BelmeRa.Model.Helpers
{
    public class ImageSourceSC : ModelBase<ImageSourceSC>
    {
        private int _Id; public int Id { get { return _Id; } set { SetValue(ref _Id, value, nameof(Id)); } }
        private byte[] _ImageData; public byte[] ImageData { get { return _ImageData; } set { SetValue(ref _ImageData, value, nameof(ImageData)); } }
    }
}
