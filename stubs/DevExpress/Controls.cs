// Stand-in for the outside XtraReports renderer (DevExpress), which can't be had here: the report
// controls, bands, bindings, summaries and styles that the designer code builds. Each holds what it
// is set to; nothing is laid out or drawn.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

// Events are raised while pages are laid out, which this stand-in does not do.
#pragma warning disable CS0067

namespace DevExpress.XtraReports.UI
{
    public delegate void BeforePrintEventHandler(object sender, CancelEventArgs e);
    public delegate void PrintOnPageEventHandler(object sender, PrintOnPageEventArgs e);
    public delegate void TextFormatEventHandler(object sender, TextFormatEventArgs e);

    public class PrintOnPageEventArgs : EventArgs { }

    public class TextFormatEventArgs : EventArgs
    {
        public string Text { get; set; }
    }

    public enum XRColumnSortOrder { Ascending = 1 }
    public enum ValueSuppressType { Suppress = 1, SuppressAndShrink }
    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }
    public enum SummaryRunning { Group = 1 }

    /// <summary>Says which of a control's own values win over its style's.</summary>
    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseBorderDashStyle { get; set; } = true;
    }

    /// <summary>Binds a control property to a data field or to a report parameter.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, string.Empty) { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }
        public XRBinding(Parameter parameter, string propertyName, string formatString)
        {
            Parameter = parameter; PropertyName = propertyName; FormatString = formatString;
        }
        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }
        public Parameter Parameter { get; }
    }

    public class XRSummary
    {
        public SummaryRunning Running { get; set; }
        public string FormatString { get; set; }
        public bool IgnoreNullValues { get; set; }
    }

    public class GroupField
    {
        public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending) { }
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; }
        public XRColumnSortOrder SortOrder { get; }
    }

    public class FormattingRule : Component
    {
        public string Name { get; set; }
        public string Condition { get; set; }
    }

    public class CalculatedField : Component { }

    public class XRControlStyle : Component
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public DXFont Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }

    /// <summary>A list that also takes a whole array at once, as the designer code adds items.</summary>
    public class RangeCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public class XRBindingCollection : RangeCollection<XRBinding>
    {
        public XRBinding this[string propertyName] => this.FirstOrDefault(b => b.PropertyName == propertyName);
    }
    public class GroupFieldCollection : RangeCollection<GroupField> { }

    public class XRControlStyleSheet : RangeCollection<XRControlStyle>
    {
        public XRControlStyle this[string name] => this.FirstOrDefault(s => s.Name == name);
    }

    public class XRControl : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public DXFont Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public PaddingInfo SnapLineMargin { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public float WidthF { get => SizeF.Width; set => SizeF = new SizeF(value, SizeF.Height); }
        public bool CanShrink { get; set; }
        public bool KeepTogether { get; set; }
        public string StyleName { get; set; }
        public string EvenStyleName { get; set; }
        public string OddStyleName { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public RangeCollection<XRControl> Controls { get; } = new RangeCollection<XRControl>();

        public event BeforePrintEventHandler BeforePrint;
        public event PrintOnPageEventHandler PrintOnPage;

        /// <summary>
        /// Both methods have empty bodies in this stub, so calling them does nothing, whereas
        /// XtraReports uses them to bracket a control's initialization.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
        public ValueSuppressType ProcessNullValues { get; set; }
        public string TextFormatString { get; set; }
        public XRSummary Summary { get; set; }
        public event TextFormatEventHandler SummaryCalculated;
    }

    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; }
        public int RowSpan { get; set; }
    }

    public class XRTableRow : XRControl
    {
        public double Weight { get; set; }
        public RangeCollection<XRTableCell> Cells { get; } = new RangeCollection<XRTableCell>();
    }

    public class XRTable : XRControl
    {
        public RangeCollection<XRTableRow> Rows { get; } = new RangeCollection<XRTableRow>();
    }

    public class XRLine : XRControl
    {
        public DXDashStyle LineStyle { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRPageInfo : XRLabel
    {
        public PageInfo PageInfo { get; set; }
    }

    public class ReportPrintOptions
    {
        public bool PrintOnEmptyDataSource { get; set; } = true;
    }

    public class Band : XRControl
    {
        public PageBreak PageBreak { get; set; }
        public bool Expanded { get; set; } = true;
    }

    public class DetailBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }

    public class GroupBand : Band
    {
        public int Level { get; set; }
        public bool RepeatEveryPage { get; set; }
    }

    public class GroupHeaderBand : GroupBand
    {
        public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
    }

    public class GroupFooterBand : GroupBand { }

    /// <summary>A band with its own bands and data: the base of the report and of its detail reports.</summary>
    public class XtraReportBase : Band
    {
        public RangeCollection<Band> Bands { get; } = new RangeCollection<Band>();
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public ReportPrintOptions ReportPrintOptions { get; } = new ReportPrintOptions();
    }

    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }
}
