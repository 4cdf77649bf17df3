namespace BelmeRa.Model.Import
{
    /// <summary>
    /// The BillMessageStatus
    /// </summary>
    public enum BillMessageStatus
    {
        /// <summary>
        /// The Copied
        /// </summary>
        Copied,
        /// <summary>
        /// The Copying
        /// </summary>
        Copying,
        /// <summary>
        /// The Failed
        /// </summary>
        Failed,
        /// <summary>
        /// The InProcess
        /// </summary>
        InProcess,
        /// <summary>
        /// The None
        /// </summary>
        None,
    }
}
