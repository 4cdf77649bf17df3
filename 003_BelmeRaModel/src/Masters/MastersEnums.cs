namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Client Info type Enum
    /// </summary>
    public enum ClientInfoType
    {
        /// <summary>
        /// The holding
        /// </summary>
        Holding,
        /// <summary>
        /// The transaction
        /// </summary>
        Transaction,
        /// <summary>
        /// The financial st
        /// </summary>
        FinancialSt,
        /// <summary>
        /// The dis information
        /// </summary>
        DISInfo,
        /// <summary>
        /// The fees det
        /// </summary>
        FeesDet,
        /// <summary>
        /// The poaholder
        /// </summary>
        POAHOLDER,
        /// <summary>
        /// The demat det
        /// </summary>
        DematDet,
        /// <summary>
        /// The pledge det
        /// </summary>
        PledgeDet,
        /// <summary>
        /// The external pledge det
        /// </summary>
        ExtPledgeDet,
        /// <summary>
        /// The client freeze un freeze
        /// </summary>
        ClientFreezeUnFreeze,
        /// <summary>
        /// The off buyer master
        /// </summary>
        OffBuyerMaster,
        /// <summary>
        /// The UCC
        /// </summary>
        UCC
    }
    /// <summary>
    /// Instructions enum
    /// </summary>
    public enum Instructions
    {
        /// <summary>
        /// All
        /// </summary>
        ALL,
        /// <summary>
        /// The on market
        /// </summary>
        OnMarket = 3,
        /// <summary>
        /// The interdepository
        /// </summary>
        Interdepository,
        /// <summary>
        /// The off market
        /// </summary>
        OffMarket,
        /// <summary>
        /// The early pay in
        /// </summary>
        EarlyPayIn = 10,
        /// <summary>
        /// The demat
        /// </summary>
        Demat,
        /// <summary>
        /// The destat
        /// </summary>
        Destat,
        /// <summary>
        /// The pledge
        /// </summary>
        Pledge,
        /// <summary>
        /// The un pledge
        /// </summary>
        UnPledge,
        /// <summary>
        /// The confiscate
        /// </summary>
        Confiscate,
        /// <summary>
        /// The external pledge
        /// </summary>
        ExternalPledge,
        /// <summary>
        /// The external un pledge
        /// </summary>
        ExternalUnPledge,
        /// <summary>
        /// The external confiscate
        /// </summary>
        ExternalConfiscate,
        /// <summary>
        /// The bo upload
        /// </summary>
        BoUpload,
        /// <summary>
        /// The modified bo upload
        /// </summary>
        ModifiedBoUpload,
        /// <summary>
        /// The bo close
        /// </summary>
        BoClose,
        /// <summary>
        /// The restat
        /// </summary>
        Restat=22,
        /// <summary>
        /// The remat
        /// </summary>
        Remat=23,
        MarginPledge = 71,
        MarginRePledge,
        MarginUnPledge,
        MarginConfiscate,
        /// <summary>
        /// The MTF pledge
        /// </summary>
        MTFPledge,
        /// <summary>
        /// The MTF un pledge
        /// </summary>
        MTFUnPledge,
        /// <summary>
        /// The MTF confiscate
        /// </summary>
        MTFConfiscate

    }
}
