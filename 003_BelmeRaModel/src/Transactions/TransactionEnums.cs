/*
 * Declares three value types with identical public fields that carry pledge, margin pledge and
 * external margin pledge parameters; the shown code gives them no behaviour or validation.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Pledge Params
    /// </summary>
    public struct PledgeParam
    {
        public int FirmNumber;
        /// <summary>
        /// Nullable, so a default-constructed value leaves this null rather than zero, unlike
        /// FirmNumber, which starts at 0.
        /// </summary>
        public long? SerialNo;
        public string ClientBoid;
        public string PagerOption;
        public string IFileName, ICFileDir;
        public long? SequenceNo;
        public string WindowType;
        public string CONFORMLOAD;
    }

    /// <summary>
    /// Margine Pledge Params
    /// </summary>
    public struct MarginPledgeParam
    {
        public int FirmNumber;
        public long? SerialNo;
        public string ClientBoid;
        public string PagerOption;
        /// <summary>
        /// One statement declares two separate string fields; like every string field here, both
        /// start as null.
        /// </summary>
        public string IFileName, ICFileDir;
        public long? SequenceNo;
        public string WindowType;
        public string CONFORMLOAD;
    }

    /// <summary>
    /// External Pledge Margine Params
    /// </summary>
    public struct ExternalMarginPledgeParam
    {
        public int FirmNumber;
        public long? SerialNo;
        public string ClientBoid;
        public string PagerOption;
        public string IFileName, ICFileDir;
        public long? SequenceNo;
        public string WindowType;
        public string CONFORMLOAD;

    }
}
