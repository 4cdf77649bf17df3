/*
 * Describes how a model property shows as a column of a search (help) grid: its header, width,
 * order, whether it is visible, an optional edit mask and how the column's auto filter matches.
 */
using System;

namespace BelmeRa.Model
{
    public enum AutoFilterCondition
    {
        Default,
        Contains
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public class SearchGridAttribute : Attribute
    {
        public enum MaskType
        {
            None,
            DateTime
        }

        public string Header { get; set; }
        public int Width { get; set; }
        public int Order { get; set; }
        public bool Visible { get; set; } = true;
        public bool EnableMask { get; set; }
        public string Mask { get; set; }
        public MaskType MaskKind { get; set; }
        public bool MaskUseAsDisplayFormat { get; set; }
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }
}
