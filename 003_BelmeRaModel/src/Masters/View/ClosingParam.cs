/*
 * The closing-rates import: the name of the uploaded file.
 */

namespace BelmeRa.Model.Masters.View
{
    public class ClosingParam
    {
        public string FileName { get; set; }
    }
}
