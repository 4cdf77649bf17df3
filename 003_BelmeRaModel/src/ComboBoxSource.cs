/*
 * The entries of a drop-down list, filled from a result by BLLHelper.FillComboBoxSource, with the
 * name (Identity) a screen knows the list by. A job may return the list itself as its reply.
 */
using System.Collections.Generic;

namespace BelmeRa.Model
{
    public class ComboBoxSource : List<ComboBoxData>
    {
        public string Identity { get; set; }

        /// <summary>
        /// A list returned as a reply as it is, not serialized.
        /// </summary>
        public static implicit operator ServiceResponse(ComboBoxSource vSource)
        {
            return new ServiceResponse { Data = vSource };
        }
    }
}
