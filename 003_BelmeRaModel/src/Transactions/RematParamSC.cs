/*
 * The remat request: firm, request form number and action.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Unlike MargineUnPledgeParam, which uses auto-properties, this request derives from ModelBase
    /// and routes each setter through SetValue.
    /// </summary>
    public class RematParamSC : ModelBase<RematParamSC>
    {
        private string _ICReqFormNo; public string ICReqFormNo { get { return _ICReqFormNo; } set { SetValue(ref _ICReqFormNo, value, nameof(ICReqFormNo)); } }
        private string _ICUACT; public string ICUACT { get { return _ICUACT; } set { SetValue(ref _ICUACT, value, nameof(ICUACT)); } }
        /// <summary>
        /// NFirmNumber is an int here, while MargineUnPledgeParam.NFirmNumber is a long.
        /// </summary>
        private int _NFirmNumber; public int NFirmNumber { get { return _NFirmNumber; } set { SetValue(ref _NFirmNumber, value, nameof(NFirmNumber)); } }
    }
}
