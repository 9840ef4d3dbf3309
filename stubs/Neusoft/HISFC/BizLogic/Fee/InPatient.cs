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
            return NewRecipeNO(this, "F");
        }

        /// <summary>
        /// 新的处方号: prefix + 13 位 seq_fin_recipeno 序号, 出错为 null (错误在 db.Err)
        /// </summary>
        internal static string NewRecipeNO(Neusoft.FrameWork.Management.Database db, string prefix)
        {
            string seq = db.ExecSqlReturnOne("select seq_fin_recipeno.nextval from dual");
            if (seq == "" || seq == "-1")
            {
                return null;
            }
            return prefix + seq.PadLeft(13, '0');
        }
    }
}
