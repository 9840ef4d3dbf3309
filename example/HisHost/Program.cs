// 示例宿主：做 HIS 在医保业务中的那一部分——打开数据库、设置登录操作员、创建医保插件，
// 并按 HIS 的方式调用插件（在 PublicTrans 事务内，之后 Commit/Rollback 与 Disconnect），打印结果。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Neusoft.FrameWork.Management;

namespace HisHost
{
    public static partial class Program
    {
        /// <summary>
        /// 动词及其说明、处理过程
        /// </summary>
        static readonly List<Tuple<string, string, Func<string[], int>>> verbs = new List<Tuple<string, string, Func<string[], int>>>();

        static void Verb(string name, string help, Func<string[], int> run)
        {
            verbs.Add(Tuple.Create(name, help, run));
        }

        [STAThread]
        public static int Main(string[] args)
        {
            SetEnvironment();
            Verb("screen", "screen <name>: 在窗口中打开插件的界面（" + string.Join(" ", ScreenNames()) + "）", Screen);
            RegisterJobs();
            if (args.Length == 0 || verbs.All(v => v.Item1 != args[0]))
            {
                Console.WriteLine("HisHost <verb> [args]  (operator " + Connection.Operator.ID + ")");
                foreach (var v in verbs) Console.WriteLine("  " + v.Item1.PadRight(28) + v.Item2);
                return args.Length == 0 ? 0 : 2;
            }
            return verbs.First(v => v.Item1 == args[0]).Item3(args.Skip(1).ToArray());
        }

        /// <summary>
        /// 宿主环境：登录操作员来自设置 HIS_OPER，姓名与科室取自人员表
        /// </summary>
        public static void SetEnvironment()
        {
            string oper = Environment.GetEnvironmentVariable("HIS_OPER");
            Connection.Operator.ID = string.IsNullOrEmpty(oper) ? "000001" : oper;
            Database db = new Database();
            if (db.ExecQuery("select empl_name, dept_code from com_employee where empl_code = '" + Connection.Operator.ID + "'") == -1) return;
            if (db.Reader.Read())
            {
                Connection.Operator.Name = db.Reader[0].ToString();
                Connection.Operator.Dept.ID = db.Reader[1].ToString();
            }
            db.Reader.Close();
        }

        static IEnumerable<string> ScreenNames()
        {
            return typeof(SyleLor.Process.Interface).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t)))
                .Select(t => t.Namespace.EndsWith("patient") ? t.Namespace.Substring(t.Namespace.LastIndexOf('.') + 1) + "." + t.Name : t.Name)
                .OrderBy(n => n);
        }

        /// <summary>
        /// 在窗口中打开插件的窗体或控件
        /// </summary>
        static int Screen(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "";
            Type type = typeof(SyleLor.Process.Interface).Assembly.GetTypes().FirstOrDefault(t =>
                t.Name == name || (t.Namespace != null && t.Namespace.EndsWith("." + name.Split('.')[0]) && t.Name == name.Split('.').Last()));
            if (type == null)
            {
                Console.WriteLine("没有界面 " + name + "；可用：" + string.Join(" ", ScreenNames()));
                return 2;
            }
            Application.EnableVisualStyles();
            Control c = (Control)Activator.CreateInstance(type);
            Form form = c as Form;
            if (form == null)
            {
                form = new Form { Text = type.Name, Width = 1100, Height = 700 };
                c.Dock = DockStyle.Fill;
                form.Controls.Add(c);
                Neusoft.FrameWork.WinForms.Controls.ucBaseControl uc = c as Neusoft.FrameWork.WinForms.Controls.ucBaseControl;
                if (uc != null)
                {
                    ToolStrip bar = uc.CreateToolBar(form, null, null);
                    bar.Dock = DockStyle.Top;
                    form.Controls.Add(bar);
                    c.BringToFront();
                }
            }
            DialogResult r = form.ShowDialog();
            Console.WriteLine(type.Name + " 关闭：" + r);
            return 0;
        }

        static partial void RegisterJobsPart();

        static void RegisterJobs()
        {
            RegisterJobsPart();
            RegisterInpatientJobs();
        }
    }
}
