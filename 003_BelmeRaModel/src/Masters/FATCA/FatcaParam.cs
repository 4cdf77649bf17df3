/*
 * What the FATCA screen saves: the account section and the files of individual and
 * non-individual details.
 */

namespace BelmeRa.Model.Masters.FATCA
{
    public class FatcaParam
    {
        public string CFILEHOLDER1DETAILSInd { get; set; }
        public string CFILEHOLDER1DETAILSNonInd { get; set; }
        public FatcaBaseSC FatcaBaseSC { get; set; }
    }
}
