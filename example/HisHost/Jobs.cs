// 示例宿主的门诊动词，与 HIS 的挂号、门诊费用的读取。
using System;
using System.Collections;
using System.Linq;
using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.Registration;
using SyleLor;
using OutFeeItemList = Neusoft.HISFC.Models.Fee.Outpatient.FeeItemList;

namespace HisHost
{
    public static partial class Program
    {
        static void OutpatientJobs()
        {
            // The body makes no medicare call of its own and simply returns 1.
            Job("connect", "连接医保（读 INI、INIT），开始、提交事务并断开", (m, a) => 1);
            Job("upload-outpatient", "<门诊流水号> [处方号 序号]: UploadFeeDetailsOutpatient；给出一条时先传其余各条，再在同一挂号实体上 UploadFeeDetailOutpatient 传这一条", (m, a) =>
            {
                // When a recipe and sequence are given, the matching line is taken out of the
                // list, the rest are uploaded in one batch, and then that line is uploaded alone
                // on the same r. Example: R1 and 2 sends every line except R1/2 in the batch, then
                // R1/2 by itself. If nothing matches, one is null and the whole list goes in the
                // batch.
                Register r = Reg(a[0]);
                ArrayList fees = OutpatientFees(r);
                OutFeeItemList one = Line(fees, a[1], a[2]);
                if (one != null) fees.Remove(one);
                int ret = m.UploadFeeDetailsOutpatient(r, ref fees);
                // The single upload runs only if the batch did not return -1 and a line was
                // chosen; otherwise the batch result is returned.
                return ret != -1 && one != null ? m.UploadFeeDetailOutpatient(r, one) : ret;
            });
            // With balance false, Charge stops after the pre-balance and returns its result.
            Job("prebalance-outpatient", "<门诊流水号>: 收费时的上传明细后 PreBalanceOutpatient", (m, a) => Charge(m, a, false));
            Job("prebalance-recipe", "<门诊流水号> <处方号> <序号>: 收费时的上传明细后，在同一挂号实体上对这一条 PreBalanceOutpatient（单处方预结算 2710）", (m, a) => PreBalanceRecipe(m, Reg(a[0]), a[1], a[2]));
            // With balance true, Charge continues from the pre-balance to BalanceOutpatient,
            // setting the invoice just before it.
            Job("balance-outpatient", "<门诊流水号> [发票号]: 收费时的上传明细、PreBalanceOutpatient 后 BalanceOutpatient", (m, a) => Charge(m, a, true));
            Job("cancel-balance-outpatient", "<门诊流水号> <发票号>: CancelBalanceOutpatient", (m, a) =>
            {
                Register r = Reg(a[0]);
                r.SIMainInfo.InvoiceNo = a[1];
                ArrayList fees = OutpatientFees(r);
                // The invoice is set on r before the call, and the full list of valid fee lines
                // for the visit is passed by ref.
                return Show(m.CancelBalanceOutpatient(r, ref fees), r);
            });
            Job("cancel-reg-outpatient", "<门诊流水号>: CancelRegInfoOutpatient（2240）", (m, a) => { Register r = Reg(a[0]); return Show(m.CancelRegInfoOutpatient(r), r); });
            Job("blacklist-outpatient", "<门诊流水号>: IsInBlackList(Register)（退号通知 2240）", (m, a) =>
            {
                bool b = m.IsInBlackList(Reg(a[0]));
                Console.WriteLine("IsInBlackList = " + b);
                // Turns the boolean into a result code: true gives 1 and false gives -1, so "not
                // in list" reads as a failure.
                return b ? 1 : -1;
            });
        }

        /// <summary>
        /// HIS 门诊收费：同一挂号实体依次上传明细、预结算，需要时结算
        /// </summary>
        static int Charge(MedicareAchieve m, string[] a, bool balance)
        {
            // One Register instance is used for the upload, the pre-balance and the balance.
            // Whatever each call puts on r is therefore still there for the next call.
            Register r = Reg(a[0]);
            ArrayList fees = OutpatientFees(r);
            // If the upload fails, the method returns before any pre-balance, so nothing is
            // pre-balanced for an incomplete upload.
            if (m.UploadFeeDetailsOutpatient(r, ref fees) == -1) return -1;
            int ret = Show(m.PreBalanceOutpatient(r, ref fees), r);
            // The method stops on a -1 from the pre-balance or when only a pre-balance was asked
            // for. The invoice is set on r only when a balance will follow.
            if (ret == -1 || !balance) return ret;
            r.SIMainInfo.InvoiceNo = Invoice(a[1]);
            return Show(m.BalanceOutpatient(r, ref fees), r);
        }

        /// <summary>
        /// HIS 门诊收费中的单处方预结算：同一挂号实体上传明细后，对处方号、序号所指的一条预结算，打印放到挂号上的结果
        /// </summary>
        public static int PreBalanceRecipe(MedicareAchieve m, Register r, string recipeNO, string sequenceNO)
        {
            ArrayList fees = OutpatientFees(r);
            // The line is found before anything is uploaded, so an unknown recipe or sequence
            // returns -1 without uploading any details.
            OutFeeItemList one = Line(fees, recipeNO, sequenceNO);
            if (one == null)
            {
                Console.WriteLine("没有处方 " + recipeNO + " 序号 " + sequenceNO);
                return -1;
            }
            if (m.UploadFeeDetailsOutpatient(r, ref fees) == -1) return -1;
            // This overload gets the chosen line and also the whole uploaded list by ref.
            int ret = Show(m.PreBalanceOutpatient(r, one, ref fees), r);
            var si = r.SIMainInfo;
            // These values are read from r.SIMainInfo after the call, which is where the
            // pre-balance result is printed from. They are printed even when ret is -1.
            Console.WriteLine("  预结算 计费流水号 " + si.PFeeID + " 医疗费用 " + si.PTotCost + " 统筹 " + si.PSIPubCost + " 账户 " + si.PAccountCost + " 现金 " + si.PCashCost + " 账户余额 " + si.PAccountRemain);
            return ret;
        }

        /// <summary>
        /// 处方号、序号所指的一条门诊明细
        /// </summary>
        static OutFeeItemList Line(ArrayList fees, string recipeNO, string sequenceNO)
        {
            // RecipeNO must match exactly, while SequenceNO is compared by its decimal text: "3"
            // matches 3, but "03" does not. The first match wins, and null is returned when
            // nothing matches.
            return fees.Cast<OutFeeItemList>().FirstOrDefault(f => f.RecipeNO == recipeNO && f.SequenceNO.ToString() == sequenceNO);
        }

        /// <summary>
        /// 按门诊流水号取挂号信息（HIS 的挂号表）
        /// </summary>
        public static Register Reg(string id)
        {
            // If the query fails, an empty Register is returned, so callers always get an object.
            Register r = new Register();
            Database db = new Database();
            if (db.ExecQuery("select clinic_code, card_no, name, idenno, sex_code, birthday, pact_code, pact_name, paykind_code, mcard_no, " +
                "dept_code, dept_name, doct_code, doct_name, reg_date from fin_opr_register where clinic_code = '" + id + "'") == -1) return r;
            // The using block disposes the reader on both the return path and the normal path.
            using (var rd = db.Reader)
            {
                // Only the first row is read; an unknown number yields the empty Register.
                if (!rd.Read())
                {
                    Console.WriteLine("没有门诊流水号 " + id);
                    return r;
                }
                r.ID = rd[0].ToString(); r.PID.CardNO = rd[1].ToString(); r.Name = rd[2].ToString(); r.IDCard = rd[3].ToString();
                r.Sex.ID = rd[4].ToString(); r.Birthday = NConvert.ToDateTime(rd[5]);
                r.Pact.ID = rd[6].ToString(); r.Pact.Name = rd[7].ToString(); r.Pact.PayKind.ID = rd[8].ToString(); r.SSN = rd[9].ToString();
                // The department is stored both as the patient location and as the doctor template
                // department. The outpatient window shows the template one, while the inpatient
                // window shows the location one.
                r.PVisit.PatientLocation.Dept.ID = r.DoctorInfo.Templet.Dept.ID = rd[10].ToString();
                r.PVisit.PatientLocation.Dept.Name = r.DoctorInfo.Templet.Dept.Name = rd[11].ToString();
                r.DoctorInfo.Templet.Doct.ID = rd[12].ToString(); r.DoctorInfo.Templet.Doct.Name = rd[13].ToString();
                // reg_date becomes both the visit time and the see date.
                r.PVisit.InTime = r.DoctorInfo.SeeDate = NConvert.ToDateTime(rd[14]);
            }
            return r;
        }

        /// <summary>
        /// 挂号的门诊收费明细（HIS 的门诊费用表）
        /// </summary>
        public static ArrayList OutpatientFees(Register r)
        {
            ArrayList al = new ArrayList();
            Database db = new Database();
            // Only rows with cancel_flag '1' are read, ordered by recipe number and then sequence,
            // so the list order is stable. If the query fails, the empty list is returned.
            if (db.ExecQuery("select recipe_no, sequence_no, trans_type, item_code, item_name, drug_flag, specs, dose_model_code, fee_code, unit_price, qty, " +
                "price_unit, pack_qty, pub_cost + pay_cost + own_cost, doct_code, doct_dept, frequency_code, use_name, dose_unit, mo_order, oper_code, oper_date " +
                "from fin_opb_feedetail where clinic_code = '" + r.ID + "' and cancel_flag = '1' order by recipe_no, sequence_no") == -1) return al;
            using (var rd = db.Reader)
                while (rd.Read())
                {
                    // Every line points to the same Register r that was passed in.
                    OutFeeItemList f = new OutFeeItemList { Patient = r, RecipeNO = rd[0].ToString(), SequenceNO = NConvert.ToInt32(rd[1]) };
                    // trans_type '2' maps to Negative; any other value, including empty, maps to
                    // Positive.
                    f.TransType = rd[2].ToString() == "2" ? TransTypes.Negative : TransTypes.Positive;
                    // drug_flag '1' builds a pharmacy item, with its minimum unit taken from the
                    // price_unit column and its dose unit and dosage form also set. Any other flag
                    // gives a non-drug item.
                    if (rd[5].ToString() == "1")
                    {
                        var drug = new Neusoft.HISFC.Models.Pharmacy.Item { MinUnit = rd[11].ToString(), DoseUnit = rd[18].ToString() };
                        drug.DosageForm.ID = rd[7].ToString();
                        f.Item = drug;
                    }
                    else f.Item = new Neusoft.HISFC.Models.Fee.Item.Undrug();
                    f.Item.ID = rd[3].ToString(); f.Item.Name = rd[4].ToString(); f.Item.Specs = rd[6].ToString(); f.Item.MinFee.ID = rd[8].ToString();
                    f.Item.Price = NConvert.ToDecimal(rd[9]); f.Item.Qty = NConvert.ToDecimal(rd[10]); f.Item.PriceUnit = rd[11].ToString();
                    // Column 13 is pub_cost + pay_cost + own_cost, stored as both total and own
                    // cost. For example, 10 + 5 + 2 puts 17 in each.
                    f.Item.PackQty = NConvert.ToDecimal(rd[12]); f.FT.TotCost = f.FT.OwnCost = NConvert.ToDecimal(rd[13]);
                    f.RecipeOper.ID = rd[14].ToString(); f.RecipeOper.Dept.ID = rd[15].ToString();
                    // Column 18 was already used as the dose unit above; column 19 (mo_order)
                    // becomes the order ID.
                    f.Order.Frequency.ID = rd[16].ToString(); f.Order.Usage.Name = rd[17].ToString(); f.Order.ID = rd[19].ToString(); f.FeeOper.ID = rd[20].ToString(); f.FeeOper.OperTime = NConvert.ToDateTime(rd[21]);
                    al.Add(f);
                }
            return al;
        }
    }
}
