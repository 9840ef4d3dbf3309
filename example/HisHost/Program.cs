// 示例宿主：做 HIS 在医保业务中的那一部分——打开数据库、设置登录操作员、创建医保插件，
// 并按 HIS 的方式调用插件（在 PublicTrans 事务内，之后 Commit/Rollback 与 Disconnect），打印结果。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Neusoft.FrameWork.Management;
using Neusoft.HISFC.Models.RADT;
using SyleLor;

namespace HisHost
{
    public static partial class Program
    {
        /// <summary>
        /// 动词：名称、参数与说明、处理过程
        /// </summary>
        static readonly List<Tuple<string, string, Func<string[], int>>> verbs = new List<Tuple<string, string, Func<string[], int>>>();

        /// <summary>
        /// 加 --rollback 时，业务成功后 HIS 也回滚（模拟 HIS 后续步骤失败）
        /// </summary>
        static bool rollback;

        /// <summary>
        /// Registers a verb; Main looks verbs up by name in registration order, so with duplicate
        /// names only the first one registered can be run.
        /// </summary>
        static void Verb(string name, string help, Func<string[], int> run)
        {
            verbs.Add(Tuple.Create(name, help, run));
        }

        /// <summary>
        /// 一项业务：在 HIS 的框架中调用插件（参数缺的补空串），之后打印该患者的医保本地记录
        /// </summary>
        static void Job(string name, string help, Func<MedicareAchieve, string[], int> call)
        {
            Verb(name, help, a =>
            {
                // Pads the arguments with three empty strings so that calls can read a[0] to a[2]
                // without bounds checks; for example ["Z1"] becomes ["Z1","","",""].
                a = a.Concat(new[] { "", "", "" }).ToArray();
                int ret = Run(m => call(m, a));
                // Runs after Run whether it committed or rolled back, so the printed local records
                // show what actually stayed in the database; a[0] is taken as the inpatient
                // number.
                Dump("select inpatient_no, balance_no, trans_type, balance_state, valid_flag, register_id, procreate_pcno, invoice_no, tot_cost, pub_cost, pay_cost, own_cost from fin_ipr_siinmaininfo_local where inpatient_no = '" + a[0] + "' order by balance_no");
                Dump("select receipt_no, sequence_no, item_code, item_name, tot_cost, si_cost, detail_id, upload_flag, balance_flag, invoice_no from fin_ipb_sifeedetail_platform where inpatient_no = '" + a[0] + "'");
                return ret;
            });
        }

        /// <summary>
        /// WinForms dialogs opened by the screen verb need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            SetEnvironment();
            // The help text lists every screen key, sorted, so the usage output names each valid
            // argument for screen.
            Verb("screen", "<name>: 在窗口中打开插件的界面（" + string.Join(" ", Screens().Select(g => g.Key).OrderBy(n => n)) + "）", Screen);
            OutpatientJobs();
            InpatientJobs();
            // The flag may appear anywhere on the command line, so it is read and removed before
            // args[0] is taken as the verb name.
            rollback = args.Contains("--rollback");
            args = args.Where(a => a != "--rollback").ToArray();
            var verb = verbs.FirstOrDefault(v => args.Length > 0 && v.Item1 == args[0]);
            if (verb == null)
            {
                Console.WriteLine("HisHost <verb> [args] [--rollback]  (operator " + Connection.Operator.ID + ")");
                foreach (var v in verbs) Console.WriteLine("  " + v.Item1.PadRight(28) + v.Item2);
                // With no arguments the usage text is printed and the exit code is 0; with an
                // unknown verb the exit code is 2.
                return args.Length == 0 ? 0 : 2;
            }
            return verb.Item3(args.Skip(1).ToArray());
        }

        /// <summary>
        /// 宿主环境：登录操作员来自设置 HIS_OPER，姓名与科室取自人员表
        /// </summary>
        static void SetEnvironment()
        {
            string oper = Environment.GetEnvironmentVariable("HIS_OPER");
            // An unset or empty HIS_OPER falls back to the default operator code.
            Connection.Operator.ID = string.IsNullOrEmpty(oper) ? "000001" : oper;
            Database db = new Database();
            // If the query fails or finds no employee, only the operator ID is set, and the name
            // and department keep their previous values.
            if (db.ExecQuery("select empl_name, dept_code from com_employee where empl_code = '" + Connection.Operator.ID + "'") == -1) return;
            if (db.Reader.Read())
            {
                Connection.Operator.Name = db.Reader[0].ToString();
                Connection.Operator.Dept.ID = db.Reader[1].ToString();
            }
            db.Reader.Close();
        }

        /// <summary>
        /// 插件的窗体与控件，按名称（门诊、住院的同名窗体前加 Outpatient./Inpatient.）
        /// </summary>
        static ILookup<string, Type> Screens()
        {
            // Keys for types whose namespace ends in "patient" are prefixed with the last
            // namespace segment, so Controls.Inpatient.frmRegInfo and
            // Controls.Outpatient.frmRegInfo become "Inpatient.frmRegInfo" and
            // "Outpatient.frmRegInfo". A lookup is used because several types can still share a
            // key.
            return typeof(SyleLor.Process.Interface).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t)))
                .ToLookup(t => t.Namespace.EndsWith("patient") ? t.Namespace.Substring(t.Namespace.LastIndexOf('.') + 1) + "." + t.Name : t.Name);
        }

        /// <summary>
        /// 在窗口中打开插件的窗体或控件
        /// </summary>
        static int Screen(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "";
            // A lookup returns an empty sequence for a missing key, so an unknown name gives null
            // here instead of throwing.
            Type type = Screens()[name].FirstOrDefault();
            if (type == null)
            {
                Console.WriteLine("没有界面 " + name);
                return 2;
            }
            Application.EnableVisualStyles();
            // The type needs a public parameterless constructor; the cast holds because Screens
            // keeps only forms and user controls.
            Form form = Window((Control)Activator.CreateInstance(type));
            Console.WriteLine(type.Name + " 关闭：" + form.ShowDialog());
            return 0;
        }

        /// <summary>
        /// 窗体本身，或放着控件（及 HIS 为 ucBaseControl 做的工具栏）的窗口
        /// </summary>
        public static Form Window(Control c)
        {
            Form form = c as Form;
            if (form != null) return form;
            form = new Form { Text = c.GetType().Name, Width = 1100, Height = 700 };
            c.Dock = DockStyle.Fill;
            form.Controls.Add(c);
            Neusoft.FrameWork.WinForms.Controls.ucBaseControl uc = c as Neusoft.FrameWork.WinForms.Controls.ucBaseControl;
            if (uc != null)
            {
                // The toolbar is created against the host form, so it is only added when the
                // control is a ucBaseControl.
                ToolStrip bar = uc.CreateToolBar(form, null, null);
                bar.Dock = DockStyle.Top;
                form.Controls.Add(bar);
                // Bringing the fill control to the front makes the top-docked toolbar take its
                // space first, so the control fills the area below the toolbar instead of lying
                // under it.
                c.BringToFront();
            }
            return form;
        }

        /// <summary>
        /// HIS 的业务框架：连接、事务、调用、提交或回滚、断开
        /// </summary>
        static int Run(Func<MedicareAchieve, int> call)
        {
            MedicareAchieve medcare = new MedicareAchieve();
            // The HIS transaction is opened and handed to the plugin before Connect, so the
            // plugin's database work runs in the same transaction.
            PublicTrans.BeginTransaction();
            medcare.SetTrans(PublicTrans.Trans);
            long conn = medcare.Connect();
            Console.WriteLine("Connect = " + conn + (conn < 0 ? "  " + medcare.ErrMsg : ""));
            // When Connect fails, only the HIS side is rolled back and the method returns 1;
            // Disconnect is not called on this path.
            if (conn < 0)
            {
                PublicTrans.RollBack();
                return 1;
            }
            medcare.BeginTranscation();
            // The initial -1 is what lets the finally block treat an exception from call as a
            // failure.
            int ret = -1;
            try
            {
                ret = call(medcare);
                Console.WriteLine("返回值 = " + ret + "  ErrMsg = " + medcare.ErrMsg);
            }
            finally
            {
                // 插件抛出异常时也回滚两边并断开
                if (ret == -1 || rollback)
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
            }
            // Only -1 counts as failure, so a plugin result of -2 is still committed and gives
            // exit code 0.
            return ret == -1 ? 1 : 0;
        }

        /// <summary>
        /// 打印患者的医保信息与 HIS 费用，返回 ret
        /// </summary>
        static int Show(int ret, PatientInfo p)
        {
            var si = p.SIMainInfo;
            Console.WriteLine("患者 " + p.ID + " " + p.Name + " 医保号 " + p.SSN + " 合同 " + p.Pact.ID);
            Console.WriteLine("  登记号 " + si.RegisterID + " 就诊流水号 " + si.ProceatePcNo + " 医疗类别 " + si.MedicalType.ID + " 诊断 " + si.InDiagnose.ID + " " + si.InDiagnose.Name);
            Console.WriteLine("  总费用 " + si.TotCost + " 统筹等 " + si.PubCost + " 账户 " + si.PayCost + " 自付 " + si.OwnCost + " 账户余额 " + si.IndividualBalance);
            Console.WriteLine("  HIS 费用 总 " + p.FT.TotCost + " 统筹 " + p.FT.PubCost + " 账户 " + p.FT.PayCost + " 自付 " + p.FT.OwnCost);
            // Passes ret through unchanged, so a call's result can be printed and returned in one
            // expression.
            return ret;
        }

        /// <summary>
        /// 打印一条查询的结果
        /// </summary>
        static void Dump(string sql)
        {
            Database db = new Database();
            if (db.ExecQuery(sql) == -1)
            {
                Console.WriteLine(db.Err);
                return;
            }
            while (db.Reader.Read())
            {
                // Each row prints as one line, with its column values joined by " | ".
                string[] cells = new string[db.Reader.FieldCount];
                for (int i = 0; i < cells.Length; i++) cells[i] = db.Reader[i].ToString();
                Console.WriteLine("  | " + string.Join(" | ", cells));
            }
            db.Reader.Close();
        }

        /// <summary>
        /// HIS 为本次结算分配的发票号：命令行给出的，或按时间生成
        /// </summary>
        static string Invoice(string given)
        {
            // The generated number is "FP" followed by ten digits: two each for month, day, hour,
            // minute and second. Two calls within the same second therefore get the same number.
            return given != "" ? given : "FP" + DateTime.Now.ToString("MMddHHmmss");
        }
    }
}
