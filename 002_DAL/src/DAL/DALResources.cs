namespace DAL
{
    #region DALResources
    /// <summary>
    /// This Class contains the Resources which are required to meet the Business logic
    /// </summary>
    
    public sealed class DALResources
    {    
        /// <summary>
        /// Length of the result to be fetched from the database
        /// </summary>
        public const int ResultSize = 5000;

        /// <summary>
        /// Session expired string
        /// </summary>
        public const string SessionExpired = "#SESS_EXP#";

        /// <summary>
        /// databse error
        /// </summary>
        public const string DBError = "ORACLE DATABASE ERROR > ";

        /// <summary>
        /// result
        /// </summary>
        public const string DBResult = "ocresult";

        /// <summary>
        /// Date format
        /// </summary>
        public const string DateFormat = "dd/MM/yyyy";              
       
    }
    #endregion

}
