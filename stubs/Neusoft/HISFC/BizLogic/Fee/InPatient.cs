// Stand-in of the Neusoft HIS inpatient fee manager (Neusoft.HISFC.BizLogic.Fee.InPatient):
// only the member that SyleLor calls, on the HIS sequence seq_fin_recipeno.
namespace Neusoft.HISFC.BizLogic.Fee
{
    /// <summary>
    /// [功能描述: 住院收费业务层]
    /// </summary>
    public class InPatient : Neusoft.FrameWork.Management.Database
    {
        /// <summary>
        /// 新的非药品处方号 ("F" + 13 位序号), 出错为 null
        /// </summary>
        public string GetUndrugRecipeNO()
        {
            string seq = this.GetSequence("seq_fin_recipeno");
            if (string.IsNullOrEmpty(seq))
            {
                return null;
            }
            return "F" + seq.PadLeft(13, '0');
        }
    }
}
