namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// The AuditTrailFormStatus
    /// </summary>
    public enum AuditTrailFormStatus
    {
        /// <summary>
        /// The OnLoad
        /// </summary>
        OnLoad,
        /// <summary>
        /// The OnRefresh
        /// </summary>
        OnRefresh,
        /// <summary>
        /// The OnClientSelection
        /// </summary>
        OnClientSelection
    }

    /// <summary>
    /// The FormStatus
    /// </summary>
    public enum FormStatus
    {
        /// <summary>
        /// The OnLoad
        /// </summary>
        OnLoad,
        /// <summary>
        /// The OnRefresh
        /// </summary>
        OnRefresh,
        /// <summary>
        /// The OnBatchSelection
        /// </summary>
        OnBatchSelection,
    }
}
