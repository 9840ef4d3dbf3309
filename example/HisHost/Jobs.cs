// 示例宿主的业务动词：每个动词按 HIS 的方式调用医保插件的一项业务。
using System;
using System.Collections;
using System.Linq;
using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;
using SyleLor;
using OutFeeItemList = Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList;

namespace HisHost
{
    public static partial class Program
    {
        /// <summary>
        /// 加 --rollback 时，业务成功后 HIS 也回滚（模拟 HIS 后续步骤失败）
        /// </summary>
        static bool forceRollback;

        static partial void RegisterJobsPart()
        {
            Verb("connect", "连接医保（读 INI、INIT），开始、提交事务并断开", a => Run(m => 1));
            Verb("upload-outpatient", "upload-outpatient <门诊流水号> [处方号 序号]: UploadFeeDetailsOutpatient；给出一条时先传其余各条，再在同一挂号实体上 UploadFeeDetailOutpatient 传这一条", a => Run(m =>
            {
                Register r = Reg(a);
                ArrayList fees = OutpatientFees(r, null, null);
                OutFeeItemList one = a.Length > 2 ? fees.Cast<OutFeeItemList>().FirstOrDefault(f => f.RecipeNO == a[1] && f.SequenceNO.ToString() == a[2]) : null;
                if (one != null) fees.Remove(one);
                int ret = m.UploadFeeDetailsOutpatient(r, ref fees);
                if (ret != -1 && one != null) ret = m.UploadFeeDetailOutpatient(r, one);
                Dump("select inpatient_no, receipt_no, sequence_no, trans_type, item_code, item_name, tot_cost, si_cost, si_ownpaycost, si_owncost, detail_id, upload_flag, balance_flag from fin_ipb_sifeedetail_platform where inpatient_no = '" + r.ID + "'");
                return ret;
            }, a));
            Verb("prebalance-outpatient", "prebalance-outpatient <门诊流水号>: 收费时的上传明细后 PreBalanceOutpatient", a => Run(m => Charge(m, a, false), a));
            Verb("balance-outpatient", "balance-outpatient <门诊流水号> [发票号]: 收费时的上传明细、PreBalanceOutpatient 后 BalanceOutpatient", a => Run(m => Charge(m, a, true), a));
            Verb("cancel-balance-outpatient", "cancel-balance-outpatient <门诊流水号> <发票号>: CancelBalanceOutpatient", a => Run(m => { Register r = Reg(a); r.SIMainInfo.InvoiceNo = a.Length > 1 ? a[1] : ""; ArrayList fees = OutpatientFees(r, null, null); return Show(m.CancelBalanceOutpatient(r, ref fees), r); }, a));
            Verb("cancel-reg-outpatient", "cancel-reg-outpatient <门诊流水号>: CancelRegInfoOutpatient（2240）", a => Run(m => { Register r = Reg(a); return Show(m.CancelRegInfoOutpatient(r), r); }, a));
            Verb("blacklist-outpatient", "blacklist-outpatient <门诊流水号>: IsInBlackList(Register)（退号通知 2240）", a => Run(m => { bool b = m.IsInBlackList(Reg(a)); Console.WriteLine("IsInBlackList = " + b); return b ? 1 : -1; }, a));
        }

        static Register lastReg;

        /// <summary>
        /// HIS 门诊收费：同一挂号实体依次上传明细、预结算，需要时结算
        /// </summary>
        static int Charge(MedicareAchieve m, string[] a, bool balance)
        {
            Register r = Reg(a);
            ArrayList fees = OutpatientFees(r, null, null);
            if (m.UploadFeeDetailsOutpatient(r, ref fees) == -1) return -1;
            int ret = Show(m.PreBalanceOutpatient(r, ref fees), r);
            if (ret == -1 || !balance) return ret;
            r.SIMainInfo.InvoiceNo = Invoice(a);
            ret = Show(m.BalanceOutpatient(r, ref fees), r);
            Dump("select inpatient_no, balance_no, trans_type, balance_state, valid_flag, register_id, invoice_no, tot_cost, pub_cost, pay_cost, own_cost from fin_ipr_siinmaininfo_local where inpatient_no = '" + r.ID + "' order by balance_no");
            Dump("select receipt_no, sequence_no, item_code, tot_cost, upload_flag, balance_flag, invoice_no from fin_ipb_sifeedetail_platform where inpatient_no = '" + r.ID + "'");
            return ret;
        }

        /// <summary>
        /// HIS 的业务框架：连接、事务、调用、提交或回滚、断开
        /// </summary>
        static int Run(Func<MedicareAchieve, int> call, string[] args = null)
        {
            forceRollback = args != null && args.Contains("--rollback");
            MedicareAchieve medcare = new MedicareAchieve();
            PublicTrans.BeginTransaction();
            medcare.SetTrans(PublicTrans.Trans);
            long conn = medcare.Connect();
            Console.WriteLine("Connect = " + conn + (conn < 0 ? "  " + medcare.ErrMsg : ""));
            if (conn < 0)
            {
                PublicTrans.RollBack();
                return 1;
            }
            medcare.BeginTranscation();
            int ret = call(medcare);
            Console.WriteLine("返回值 = " + ret + "  ErrMsg = " + medcare.ErrMsg);
            if (ret == -1 || forceRollback)
            {
                PublicTrans.RollBack();
                Console.WriteLine("Rollback = " + medcare.Rollback());
            }
            else
            {
                PublicTrans.Commit();
                Console.WriteLine("Commit = " + medcare.Commit());
            }
            Console.WriteLine("Disconnect = " + medcare.Disconnect());
            return ret == -1 ? 1 : 0;
        }

        static int Show(int ret, PatientInfo p)
        {
            if (p == null) return ret;
            var si = p.SIMainInfo;
            Console.WriteLine("患者 " + p.ID + " " + p.Name + " 医保号 " + p.SSN + " 合同 " + p.Pact.ID);
            Console.WriteLine("  登记号 " + si.RegisterID + " 就诊流水号 " + si.ProceatePcNo + " 医疗类别 " + si.MedicalType.ID + " 诊断 " + si.InDiagnose.ID + " " + si.InDiagnose.Name);
            Console.WriteLine("  总费用 " + si.TotCost + " 统筹等 " + si.PubCost + " 账户 " + si.PayCost + " 自付 " + si.OwnCost + " 账户余额 " + si.IndividualBalance);
            return ret;
        }

        /// <summary>
        /// 打印一条查询的结果
        /// </summary>
        public static void Dump(string sql)
        {
            Database db = new Database();
            if (db.ExecQuery(sql) == -1)
            {
                Console.WriteLine(db.Err);
                return;
            }
            while (db.Reader.Read())
            {
                string[] cells = new string[db.Reader.FieldCount];
                for (int i = 0; i < cells.Length; i++) cells[i] = db.Reader[i].ToString();
                Console.WriteLine("  | " + string.Join(" | ", cells));
            }
            db.Reader.Close();
        }

        /// <summary>
        /// 按门诊流水号取挂号信息（HIS 的挂号表）
        /// </summary>
        public static Register Reg(string[] args)
        {
            string id = args.Length > 0 ? args[0] : "";
            Register r = new Register();
            Database db = new Database();
            db.ExecQuery("select clinic_code, card_no, name, idenno, sex_code, birthday, pact_code, pact_name, paykind_code, mcard_no, " +
                "dept_code, dept_name, doct_code, doct_name, reg_date from fin_opr_register where clinic_code = '" + id + "'");
            if (db.Reader != null && db.Reader.Read())
            {
                r.ID = db.Reader[0].ToString();
                r.PID.CardNO = db.Reader[1].ToString();
                r.Name = db.Reader[2].ToString();
                r.IDCard = db.Reader[3].ToString();
                r.Sex.ID = db.Reader[4].ToString();
                r.Birthday = NConvert.ToDateTime(db.Reader[5]);
                r.Pact.ID = db.Reader[6].ToString();
                r.Pact.Name = db.Reader[7].ToString();
                r.Pact.PayKind.ID = db.Reader[8].ToString();
                r.SSN = db.Reader[9].ToString();
                r.PVisit.PatientLocation.Dept.ID = r.DoctorInfo.Templet.Dept.ID = db.Reader[10].ToString();
                r.PVisit.PatientLocation.Dept.Name = r.DoctorInfo.Templet.Dept.Name = db.Reader[11].ToString();
                r.DoctorInfo.Templet.Doct.ID = db.Reader[12].ToString();
                r.DoctorInfo.Templet.Doct.Name = db.Reader[13].ToString();
                r.PVisit.InTime = r.DoctorInfo.SeeDate = NConvert.ToDateTime(db.Reader[14]);
            }
            else
            {
                Console.WriteLine("没有门诊流水号 " + id);
            }
            if (db.Reader != null) db.Reader.Close();
            lastReg = r;
            return r;
        }

        /// <summary>
        /// 门诊收费明细（HIS 的门诊费用表）；可只取一条
        /// </summary>
        public static ArrayList OutpatientFees(Register r, string recipeNO, string sequenceNO)
        {
            ArrayList al = new ArrayList();
            Database db = new Database();
            string sql = "select recipe_no, sequence_no, trans_type, item_code, item_name, drug_flag, specs, dose_model_code, fee_code, unit_price, qty, " +
                "price_unit, pack_qty, pub_cost + pay_cost + own_cost, doct_code, doct_dept, frequency_code, use_name, dose_unit, mo_order, oper_code " +
                "from fin_opb_feedetail where clinic_code = '" + r.ID + "' and cancel_flag = '1'" +
                (recipeNO == null ? "" : " and recipe_no = '" + recipeNO + "' and sequence_no = " + sequenceNO) + " order by recipe_no, sequence_no";
            if (db.ExecQuery(sql) == -1) return al;
            while (db.Reader.Read())
            {
                OutFeeItemList f = new OutFeeItemList();
                f.Patient = r;
                f.RecipeNO = db.Reader[0].ToString();
                f.SequenceNO = NConvert.ToInt32(db.Reader[1]);
                f.TransType = db.Reader[2].ToString() == "2" ? TransTypes.Negative : TransTypes.Positive;
                if (db.Reader[5].ToString() == "1")
                {
                    Neusoft.HISFC.Models.Pharmacy.Item drug = new Neusoft.HISFC.Models.Pharmacy.Item();
                    drug.DosageForm.ID = db.Reader[7].ToString();
                    drug.MinUnit = db.Reader[11].ToString();
                    drug.DoseUnit = db.Reader[18].ToString();
                    f.Item = drug;
                }
                else
                {
                    f.Item = new Neusoft.HISFC.Models.Fee.Item.Undrug();
                }
                f.Item.ID = db.Reader[3].ToString();
                f.Item.Name = db.Reader[4].ToString();
                f.Item.Specs = db.Reader[6].ToString();
                f.Item.MinFee.ID = db.Reader[8].ToString();
                f.Item.Price = NConvert.ToDecimal(db.Reader[9]);
                f.Item.Qty = NConvert.ToDecimal(db.Reader[10]);
                f.Item.PriceUnit = db.Reader[11].ToString();
                f.Item.PackQty = NConvert.ToDecimal(db.Reader[12]);
                f.FT.TotCost = f.FT.OwnCost = NConvert.ToDecimal(db.Reader[13]);
                f.RecipeOper.ID = db.Reader[14].ToString();
                f.RecipeOper.Dept.ID = db.Reader[15].ToString();
                f.Order.Frequency.ID = db.Reader[16].ToString();
                f.Order.Usage.Name = db.Reader[17].ToString();
                f.Order.ID = db.Reader[19].ToString();
                f.FeeOper.ID = db.Reader[20].ToString();
                al.Add(f);
            }
            db.Reader.Close();
            return al;
        }
    }
}
