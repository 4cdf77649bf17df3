namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// The ReportOutputType
    /// </summary>
    public enum ReportOutputType
    {
        /// <summary>
        /// The Screen
        /// </summary>
        Screen,
        /// <summary>
        /// The Print
        /// </summary>
        Print,
        /// <summary>
        /// The Preview
        /// </summary>
        Preview,
        /// <summary>
        /// The Digital
        /// </summary>
        Digital,
        /// <summary>
        /// The PDF
        /// </summary>
        PDF,
        /// <summary>
        /// The Word
        /// </summary>
        Word,
        /// <summary>
        /// The Email
        /// </summary>
        Email,
        Pdf,
        Excel,
        HTML,
        wordDigi,
        DirectPrint,
        DOC,
        PdfFile,
        PdfStream,
        Data,
        TemplatePreview,
        PreviewAndDigitalSignatureGenerate,
        XLS,
        CSV,
        EXCEL,
        Browser,
        ExcelXSLX,
        structuredplain,
        structuredxml,
        TEXT,
        Text,
        RDLC,
        EmailPDF,
        EmailXLS,
        DATASET,
        UNSPECIFIED,
        CrystalViewer,
        Printer,
        SMS,
        EXCELNOEXPRESS,
        XML,
        XBRL,
        Spreadsheet,
        View,
        MS_Excel,
        OutputDirect
    }
}
