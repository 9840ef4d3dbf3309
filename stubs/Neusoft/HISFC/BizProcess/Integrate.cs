// 东软 HIS 业务整合层 Neusoft.HISFC.BizProcess.Integrate 的替身：
// 只含 src/ 调用的成员，在 stubs/Neusoft/Sql 的 HIS 表上真实读写。
using System;
using System.Collections;
using Neusoft.FrameWork.Function;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.RADT;

namespace Neusoft.HISFC.BizProcess.Integrate
{
    /// <summary>
    /// 患者（入出转）业务
    /// </summary>
    public class RADT : Neusoft.FrameWork.Management.Database
    {
        /// <summary>
        /// 按住院流水号取在院患者信息；没有该患者或出错时返回 null
        /// </summary>
        public PatientInfo QueryPatientInfoByInpatientNO(string inpatientNO)
        {
            string sql = "select inpatient_no, patient_no, card_no, mcard_no, name, sex_code, idenno, birthday, pact_code, pact_name, " +
                         "paykind_code, dept_code, dept_name, bed_no, in_date, out_date, in_state, house_doc_code, house_doc_name, " +
                         "tot_cost, own_cost, pay_cost, pub_cost from fin_ipr_inmaininfo where inpatient_no = '{0}'";
            if (this.ExecQuery(string.Format(sql, inpatientNO)) == -1) return null;
            PatientInfo p = null;
            try
            {
                if (this.Reader.Read())
                {
                    p = new PatientInfo();
                    p.ID = this.Reader[0].ToString();
                    p.PID.PatientNO = this.Reader[1].ToString();
                    p.PID.CardNO = this.Reader[2].ToString();
                    p.SSN = this.Reader[3].ToString();
                    p.Name = this.Reader[4].ToString();
                    p.Sex.ID = this.Reader[5].ToString();
                    p.IDCard = this.Reader[6].ToString();
                    p.Birthday = NConvert.ToDateTime(this.Reader[7]);
                    p.Pact.ID = this.Reader[8].ToString();
                    p.Pact.Name = this.Reader[9].ToString();
                    p.Pact.PayKind.ID = this.Reader[10].ToString();
                    p.PVisit.PatientLocation.Dept.ID = this.Reader[11].ToString();
                    p.PVisit.PatientLocation.Dept.Name = this.Reader[12].ToString();
                    p.PVisit.PatientLocation.Bed.ID = this.Reader[13].ToString();
                    p.PVisit.InTime = NConvert.ToDateTime(this.Reader[14]);
                    p.PVisit.OutTime = NConvert.ToDateTime(this.Reader[15]);
                    p.PVisit.InState.ID = this.Reader[16].ToString();
                    p.DoctorReceiver.ID = this.Reader[17].ToString();
                    p.DoctorReceiver.Name = this.Reader[18].ToString();
                    p.FT.TotCost = NConvert.ToDecimal(this.Reader[19]);
                    p.FT.OwnCost = NConvert.ToDecimal(this.Reader[20]);
                    p.FT.PayCost = NConvert.ToDecimal(this.Reader[21]);
                    p.FT.PubCost = NConvert.ToDecimal(this.Reader[22]);
                }
                else
                {
                    this.Err = "没有找到住院流水号为" + inpatientNO + "的患者";
                }
            }
            finally
            {
                this.Reader.Close();
            }
            return p;
        }
    }

    /// <summary>
    /// 收费业务
    /// </summary>
    public class Fee : Neusoft.FrameWork.Management.Database
    {
        /// <summary>
        /// 给还没有处方号的门诊费用明细分配处方号和处方内流水号
        /// </summary>
        public bool SetRecipeNOOutpatient(Neusoft.HISFC.Models.Registration.Register r, ArrayList feeDetails, ref string errText)
        {
            string recipeNO = "";
            int seq = 0;
            foreach (Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList f in feeDetails)
            {
                if (f.RecipeNO != "") continue;
                if (recipeNO == "")
                {
                    recipeNO = Neusoft.HISFC.BizLogic.Fee.InPatient.NewRecipeNO(this, "M");
                    if (recipeNO == null)
                    {
                        errText = this.Err = "取处方号出错！" + this.Err;
                        return false;
                    }
                }
                f.RecipeNO = recipeNO;
                f.SequenceNO = ++seq;
            }
            return true;
        }
    }

    /// <summary>
    /// 公共管理业务
    /// </summary>
    public class Manager : Neusoft.FrameWork.Management.Database
    {
        /// <summary>
        /// 按类别和编码取一个常数；没有时返回空的常数
        /// </summary>
        public Const GetConstant(string type, string id)
        {
            Const c = new Const();
            c.ID = id;
            foreach (Const one in new Neusoft.HISFC.BizLogic.Manager.Constant().GetAllList(type) ?? new ArrayList())
            {
                if (one.ID == id) return one;
            }
            return c;
        }
    }
}
