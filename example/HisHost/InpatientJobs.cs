// 示例宿主的住院与结算查询动词，与 HIS 的在院患者的读取。
using System;
using System.Collections;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using SyleLor.Process.Logic;

namespace HisHost
{
    public static partial class Program
    {
        /// <summary>
        /// Registers the inpatient verbs. Each lambda receives m and the argument array a, usually
        /// loads the patient through Inpatient, and returns the result code of the medicare call,
        /// where -1 marks failure.
        /// </summary>
        static void InpatientJobs()
        {
            Job("read-inpatient", "<住院流水号>: GetRegInfoInpatient（读卡窗口，或已登记者直接从中心读）", (m, a) =>
            {
                // Inpatient never returns null, so an unknown serial number still reaches
                // GetRegInfoInpatient, but with an empty PatientInfo.
                PatientInfo p = Inpatient(a[0]);
                int ret = Show(m.GetRegInfoInpatient(p), p);
                // Memo is read after the call, so it prints whatever GetRegInfoInpatient left on
                // p.SIMainInfo, even when ret reports failure.
                Console.WriteLine("  读到 " + p.SIMainInfo.Memo);
                return ret;
            });
            Job("register-inpatient", "<住院流水号>: GetRegInfoInpatient 后 UploadRegInfoInpatient（住院登记窗口）", (m, a) =>
            {
                PatientInfo p = Inpatient(a[0]);
                // UploadRegInfoInpatient runs only when GetRegInfoInpatient did not return -1. It
                // runs on the same p, so the upload sees what the read put on the patient. A
                // failed read returns -1 without calling Show.
                return m.GetRegInfoInpatient(p) == -1 ? -1 : Show(m.UploadRegInfoInpatient(p), p);
            });
            Job("auto-prebalance", "<住院流水号>: AutoPreBalance（中心 2420，存分项）", (m, a) => { PatientInfo p = Inpatient(a[0]); return Show(m.AutoPreBalance(p), p); });
            // The list passed by ref starts empty, and nothing reads it after the call.
            Job("prebalance-inpatient", "<住院流水号>: PreBalanceInpatient（本地合计）", (m, a) => { PatientInfo p = Inpatient(a[0]); ArrayList al = new ArrayList(); return Show(m.PreBalanceInpatient(p, ref al), p); });
            Job("balance-inpatient", "<住院流水号> [发票号]: 由费用清单生成未生成的医保明细后 BalanceInpatient", (m, a) =>
            {
                PatientInfo p = Inpatient(a[0]);
                // Medicare details are generated from the HIS fee list first, so BalanceInpatient
                // finds details for every fee line that had none yet.
                CreateDetails(p.ID);
                // The invoice goes through Invoice here, while cancel-balance-inpatient uses a[1]
                // exactly as typed.
                p.SIMainInfo.InvoiceNo = Invoice(a[1]);
                ArrayList al = new ArrayList();
                return Show(m.BalanceInpatient(p, ref al), p);
            });
            Job("cancel-balance-inpatient", "<住院流水号> <发票号>: CancelBalanceInpatient", (m, a) =>
            {
                PatientInfo p = Inpatient(a[0]);
                p.SIMainInfo.InvoiceNo = a[1];
                ArrayList al = new ArrayList();
                return Show(m.CancelBalanceInpatient(p, ref al), p);
            });
            Job("cancel-reg-inpatient", "<住院流水号>: CancelRegInfoInpatient", (m, a) => { PatientInfo p = Inpatient(a[0]); return Show(m.CancelRegInfoInpatient(p), p); });
            Job("discharge", "<住院流水号>: MZLogoutInpatient（出院登记 2220）", (m, a) =>
            {
                PatientInfo p = Inpatient(a[0]);
                // MZLogoutInpatient takes a Register, so one is built from the inpatient record.
                // It carries only the serial number and the contract unit ID.
                Register r = new Register { ID = p.ID };
                r.Pact.ID = p.Pact.ID;
                return m.MZLogoutInpatient(r);
            });
            Job("update-patient", "<住院流水号>: UpdatePatientInfo（修改登记与诊断 2230/2231）", (m, a) =>
            {
                PatientInfo p = Inpatient(a[0]);
                PatientInfo reg = new PatientInfo();
                // reg is filled from the local medicare registration, keyed by serial number and
                // contract unit. UpdatePatientInfo then receives the current HIS patient p
                // together with that stored registration.
                new LocalManager().GetRegPatientInfo(p.ID, p.Pact.ID, ref reg);
                return m.UpdatePatientInfo(p, reg);
            });
            Job("read-patient-info", "<住院流水号> <发票号> <标志0/1>: ReadPatientInfo（2540）", (m, a) =>
            {
                string[] info = new string[0];
                // An empty flag argument becomes "0". info starts as an empty array, so the loop
                // prints nothing unless the call replaces it.
                int ret = m.ReadPatientInfo(a[0], a[1], a[2] == "" ? "0" : a[2], ref info);
                for (int i = 0; i < info.Length; i++) Console.WriteLine("  [" + i + "] " + info[i]);
                return ret;
            });
            Job("balance-commit", "<结算ID> <住院流水号> <发票号>: inparam + BalanceFeeCommit（2440）", (m, a) =>
            {
                string param = "";
                // inparam builds the request string into param from the balance ID, the serial
                // number, the invoice and the operator's name. That same string is printed and
                // then passed to BalanceFeeCommit.
                m.inparam(a[0], a[1], a[2], Connection.Operator.Name, "", "", ref param);
                Console.WriteLine("入参 " + param);
                return m.BalanceFeeCommit(param, "");
            });
            Job("yb-send-fee", "<结算ID> <住院流水号> <发票号>: Ybsendinparam + YBSendFee（2450）", (m, a) =>
            {
                string param = "";
                // Same two-step pattern as balance-commit: Ybsendinparam builds param, which is
                // printed and then handed to YBSendFee.
                m.Ybsendinparam(a[0], a[1], a[2], Connection.Operator.Name, "", "", ref param);
                Console.WriteLine("入参 " + param);
                return m.YBSendFee(param, "");
            });
            // The result code is returned straight from the call, without going through Show.
            Job("delete-upload-inpatient", "<住院流水号>: DeleteUpLoadFeeDetailsInpatient（2320）", (m, a) => m.DeleteUpLoadFeeDetailsInpatient(Inpatient(a[0])));
            Job("read-idcard", "ReadIdCardInfo（2100，读卡器中的卡，设置 SI_CARD）", (m, a) =>
            {
                string id = "", name = "", sex = "", birthday = "";
                // The four fields are filled by ref. They are printed even when ret reports
                // failure, in which case they may still be empty.
                int ret = m.ReadIdCardInfo(ref id, ref name, ref sex, ref birthday);
                Console.WriteLine("身份证 " + id + " 姓名 " + name + " 性别 " + sex + " 生日 " + birthday);
                return ret;
            });
            Job("lookup", "<身份证号>: GetInpatientNO 与 GetRegistrationNO", (m, a) =>
            {
                Console.WriteLine("住院号 " + m.GetInpatientNO(a[0]) + "  门诊号 " + m.GetRegistrationNO(a[0]));
                // This verb always returns 1; the two lookup results are only printed.
                return 1;
            });
        }

        /// <summary>
        /// 按住院流水号取在院患者（HIS 的住院主表）
        /// </summary>
        public static PatientInfo Inpatient(string id)
        {
            // Reads the HIS inpatient master record by inpatient serial number.
            PatientInfo p = new Neusoft.HISFC.BizProcess.Integrate.RADT().QueryPatientInfoByInpatientNO(id);
            if (p == null) Console.WriteLine("没有住院流水号 " + id);
            // A fresh PatientInfo replaces null, so callers can use the result without a null
            // check. A missing number is reported only on the console.
            return p ?? new PatientInfo();
        }

        /// <summary>
        /// 由住院费用清单生成尚未生成的医保明细（结算前）
        /// </summary>
        public static void CreateDetails(string id)
        {
            // Drug details are created before non-drug details. Neither return value is checked,
            // so a failure here does not stop the BalanceInpatient that follows.
            LocalManager local = new LocalManager();
            local.CreateDrugFeeDetail(id, false);
            local.CreateUndrugFeeDetail(id, false);
        }
    }
}
