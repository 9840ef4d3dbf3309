// 示例宿主的住院与结算查询动词。
using System;
using System.Collections;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;

namespace HisHost
{
    public static partial class Program
    {
        static void RegisterInpatientJobs()
        {
            Verb("read-inpatient", "read-inpatient <住院流水号>: GetRegInfoInpatient（读卡窗口，或已登记者直接从中心读）", a => Run(m =>
            {
                int ret = Show(m.GetRegInfoInpatient(Inpatient(a)), lastPatient);
                Console.WriteLine("  读到 " + lastPatient.SIMainInfo.Memo);
                return ret;
            }, a));
            Verb("register-inpatient", "register-inpatient <住院流水号>: GetRegInfoInpatient 后 UploadRegInfoInpatient（住院登记窗口）", a => Run(m =>
            {
                PatientInfo p = Inpatient(a);
                if (m.GetRegInfoInpatient(p) == -1) return -1;
                int ret = Show(m.UploadRegInfoInpatient(p), p);
                DumpMain(p.ID);
                return ret;
            }, a));
            Verb("auto-prebalance", "auto-prebalance <住院流水号>: AutoPreBalance（中心 2420，存分项）", a => Run(m => { PatientInfo p = Inpatient(a); int ret = m.AutoPreBalance(p); Console.WriteLine("FT 总 " + p.FT.TotCost + " 统筹 " + p.FT.PubCost + " 自付 " + p.FT.OwnCost); return ret; }, a));
            Verb("prebalance-inpatient", "prebalance-inpatient <住院流水号>: PreBalanceInpatient（本地合计）", a => Run(m => { PatientInfo p = Inpatient(a); ArrayList al = new ArrayList(); int ret = m.PreBalanceInpatient(p, ref al); Console.WriteLine("FT 总 " + p.FT.TotCost + " 统筹 " + p.FT.PubCost + " 账户 " + p.FT.PayCost + " 自付 " + p.FT.OwnCost); return ret; }, a));
            Verb("balance-inpatient", "balance-inpatient <住院流水号> [发票号]: 由费用清单生成未生成的医保明细后 BalanceInpatient", a => Run(m =>
            {
                PatientInfo p = Inpatient(a);
                SyleLor.Process.Logic.LocalManager local = new SyleLor.Process.Logic.LocalManager();
                local.CreateDrugFeeDetail(p.ID, false);
                local.CreateUndrugFeeDetail(p.ID, false);
                p.SIMainInfo.InvoiceNo = Invoice(a);
                ArrayList al = new ArrayList();
                int ret = Show(m.BalanceInpatient(p, ref al), p);
                DumpMain(p.ID);
                Dump("select receipt_no, sequence_no, item_code, tot_cost, si_cost, detail_id, upload_flag, balance_flag from fin_ipb_sifeedetail_platform where inpatient_no = '" + p.ID + "'");
                return ret;
            }, a));
            Verb("cancel-balance-inpatient", "cancel-balance-inpatient <住院流水号> <发票号>: CancelBalanceInpatient", a => Run(m => { PatientInfo p = Inpatient(a); p.SIMainInfo.InvoiceNo = a.Length > 1 ? a[1] : ""; ArrayList al = new ArrayList(); int ret = Show(m.CancelBalanceInpatient(p, ref al), p); DumpMain(p.ID); return ret; }, a));
            Verb("cancel-reg-inpatient", "cancel-reg-inpatient <住院流水号>: CancelRegInfoInpatient", a => Run(m => { PatientInfo p = Inpatient(a); int ret = Show(m.CancelRegInfoInpatient(p), p); DumpMain(p.ID); return ret; }, a));
            Verb("discharge", "discharge <住院流水号>: MZLogoutInpatient（出院登记 2220）", a => Run(m =>
            {
                PatientInfo p = Inpatient(a);
                Register r = new Register();
                r.ID = p.ID;
                r.Pact.ID = p.Pact.ID;
                return m.MZLogoutInpatient(r);
            }, a));
            Verb("update-patient", "update-patient <住院流水号>: UpdatePatientInfo（修改登记与诊断 2230/2231）", a => Run(m =>
            {
                PatientInfo p = Inpatient(a);
                PatientInfo reg = new PatientInfo();
                new SyleLor.Process.Logic.LocalManager().GetRegPatientInfo(p.ID, p.Pact.ID, ref reg);
                return m.UpdatePatientInfo(p, reg);
            }, a));
            Verb("read-patient-info", "read-patient-info <住院流水号> <发票号> <标志0/1>: ReadPatientInfo（2540）", a => Run(m =>
            {
                string[] info = new string[0];
                int ret = m.ReadPatientInfo(a[0], a.Length > 1 ? a[1] : "", a.Length > 2 ? a[2] : "0", ref info);
                for (int i = 0; i < info.Length; i++) Console.WriteLine("  [" + i + "] " + info[i]);
                return ret;
            }, a));
            Verb("balance-commit", "balance-commit <结算ID> <住院流水号> <发票号>: inparam + BalanceFeeCommit（2440）", a => Run(m =>
            {
                string param = "";
                m.inparam(a[0], a.Length > 1 ? a[1] : "", a.Length > 2 ? a[2] : "", Connection.Operator.Name, "", "", ref param);
                Console.WriteLine("入参 " + param);
                return m.BalanceFeeCommit(param, "");
            }, a));
            Verb("yb-send-fee", "yb-send-fee <结算ID> <住院流水号> <发票号>: Ybsendinparam + YBSendFee（2450）", a => Run(m =>
            {
                string param = "";
                m.Ybsendinparam(a[0], a.Length > 1 ? a[1] : "", a.Length > 2 ? a[2] : "", Connection.Operator.Name, "", "", ref param);
                Console.WriteLine("入参 " + param);
                return m.YBSendFee(param, "");
            }, a));
            Verb("delete-upload-inpatient", "delete-upload-inpatient <住院流水号>: DeleteUpLoadFeeDetailsInpatient（2320）", a => Run(m => m.DeleteUpLoadFeeDetailsInpatient(Inpatient(a)), a));
            Verb("read-idcard", "read-idcard: ReadIdCardInfo（2100，读卡器中的卡，设置 SI_CARD）", a => Run(m =>
            {
                string id = "", name = "", sex = "", birthday = "";
                int ret = m.ReadIdCardInfo(ref id, ref name, ref sex, ref birthday);
                Console.WriteLine("身份证 " + id + " 姓名 " + name + " 性别 " + sex + " 生日 " + birthday);
                return ret;
            }, a));
            Verb("lookup", "lookup <身份证号>: GetInpatientNO 与 GetRegistrationNO", a => Run(m =>
            {
                Console.WriteLine("住院号 " + m.GetInpatientNO(a[0]) + "  门诊号 " + m.GetRegistrationNO(a[0]));
                return 1;
            }, a));
        }

        static PatientInfo lastPatient;

        /// <summary>
        /// HIS 为本次结算分配的发票号：命令行给出的，或按时间生成
        /// </summary>
        static string Invoice(string[] args)
        {
            return args.Length > 1 && !args[1].StartsWith("--") ? args[1] : "FP" + DateTime.Now.ToString("MMddHHmmss");
        }

        /// <summary>
        /// 按住院流水号取在院患者（HIS 的住院主表）
        /// </summary>
        public static PatientInfo Inpatient(string[] args)
        {
            PatientInfo p = new Neusoft.HISFC.BizProcess.Integrate.RADT().QueryPatientInfoByInpatientNO(args.Length > 0 ? args[0] : "");
            if (p == null)
            {
                Console.WriteLine("没有住院流水号 " + (args.Length > 0 ? args[0] : ""));
                p = new PatientInfo();
            }
            lastPatient = p;
            return p;
        }

        static void DumpMain(string id)
        {
            Dump("select inpatient_no, balance_no, trans_type, balance_state, valid_flag, register_id, procreate_pcno, invoice_no, tot_cost, pub_cost, pay_cost, own_cost from fin_ipr_siinmaininfo_local where inpatient_no = '" + id + "' order by balance_no");
        }
    }
}
