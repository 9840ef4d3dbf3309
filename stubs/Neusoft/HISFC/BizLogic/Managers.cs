// 东软 HIS 业务层管理类的替身（常数、合同单位、医保对照、患者、门诊收费）：
// 只含 src/ 调用的成员，在 stubs/Neusoft/Sql 的 HIS 表上真实读写。
using System;
using System.Collections;
using Neusoft.FrameWork.Models;
using Neusoft.HISFC.Models.Base;

namespace Neusoft.HISFC.BizLogic.Manager
{
    /// <summary>
    /// 常数（字典）管理
    /// </summary>
    public class Constant : Neusoft.FrameWork.Management.Database
    {
        /// <summary>
        /// 取某类别的全部有效常数（编码、名称、备注），出错返回 null
        /// </summary>
        public ArrayList GetAllList(string type)
        {
            string sql = "select code, name, mark from com_dictionary where type = '{0}' and valid_state = '1' order by sort_id, code";
            if (this.ExecQuery(string.Format(sql, type)) == -1) return null;
            ArrayList al = new ArrayList();
            try
            {
                while (this.Reader.Read())
                {
                    Const c = new Const();
                    c.ID = this.Reader[0].ToString();
                    c.Name = this.Reader[1].ToString();
                    c.Memo = this.Reader[2].ToString();
                    al.Add(c);
                }
            }
            finally
            {
                this.Reader.Close();
            }
            return al;
        }

        /// <summary>
        /// 插入一条常数（已有则更新），返回 1 或 -1
        /// </summary>
        public int InsertItem(string type, Const con)
        {
            string sql = "delete from com_dictionary where type = '{0}' and code = '{1}'";
            if (this.ExecNoQuery(string.Format(sql, type, con.ID)) == -1) return -1;
            sql = "insert into com_dictionary (type, code, name, mark, spell_code, wb_code, input_code, valid_state, oper_code, oper_date) " +
                  "values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', sysdate)";
            return this.ExecNoQuery(string.Format(sql, type, con.ID, con.Name, con.Memo, con.SpellCode, con.WBCode, con.UserCode,
                con.IsValid ? "1" : "0", this.Operator.ID)) == -1 ? -1 : 1;
        }
    }
}

namespace Neusoft.HISFC.BizLogic.Fee
{
    /// <summary>
    /// 合同单位管理
    /// </summary>
    public class PactUnitInfo : Neusoft.FrameWork.Management.Database
    {
        /// <summary>
        /// 全部有效合同单位（编码、名称），出错返回 null
        /// </summary>
        public ArrayList QueryPactUnitAll()
        {
            if (this.ExecQuery("select pact_code, pact_name from fin_com_pactunitinfo where valid_state = '1' order by sort_id, pact_code") == -1)
            {
                return null;
            }
            ArrayList al = new ArrayList();
            try
            {
                while (this.Reader.Read())
                {
                    PactInfo p = new PactInfo();
                    p.ID = this.Reader[0].ToString();
                    p.Name = this.Reader[1].ToString();
                    al.Add(p);
                }
            }
            finally
            {
                this.Reader.Close();
            }
            return al;
        }
    }

    /// <summary>
    /// 医保对照管理（fin_com_compare）
    /// </summary>
    public class Interface : Neusoft.FrameWork.Management.Database
    {
        /// <summary>
        /// 插入一条 HIS 项目与中心项目的对照，返回 1 或 -1
        /// </summary>
        public int InsertCompareItem(Neusoft.HISFC.Models.SIInterface.Compare c)
        {
            string sql = "insert into fin_com_compare (pact_code, his_code, his_name, regular_name, center_code, center_sys_class, center_name, " +
                "center_ename, center_specs, center_dose, center_spell, center_fee_code, center_item_type, center_item_grade, center_rate, " +
                "center_price, center_memo, his_spell, his_wb_code, his_user_code, his_specs, his_price, his_dose, oper_code, oper_date, " +
                "symptom_code, symptom_name, upload_flag, center_define) values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', " +
                "'{9}', '{10}', '{11}', '{12}', '{13}', {14}, {15}, '{16}', '{17}', '{18}', '{19}', '{20}', {21}, '{22}', '{23}', sysdate, " +
                "'{24}', '{25}', '0', '{26}')";
            string[] args = {
                c.CenterItem.PactCode, c.HisCode, c.Name, c.RegularName, c.CenterItem.ID, c.CenterItem.SysClass, c.CenterItem.Name,
                c.CenterItem.EnglishName, c.CenterItem.Specs, c.CenterItem.DoseCode, c.CenterItem.SpellCode.SpellCode, c.CenterItem.FeeCode,
                c.CenterItem.ItemType, c.CenterItem.ItemGrade, c.CenterItem.Rate.ToString(), c.CenterItem.Price.ToString(), c.CenterItem.Memo,
                c.SpellCode.SpellCode, c.SpellCode.WBCode, c.SpellCode.UserCode, c.Specs, c.Price.ToString(), c.DoseCode,
                c.CenterItem.OperCode == "" ? this.Operator.ID : c.CenterItem.OperCode, c.Practicablesymptom.ID, c.Practicablesymptom.Name, c.User03 };
            for (int i = 0; i < args.Length; i++) args[i] = (args[i] ?? "").Replace("'", "''");
            return this.ExecNoQuery(string.Format(sql, args)) == -1 ? -1 : 1;
        }

        /// <summary>
        /// 删除一条对照，返回 1 或 -1
        /// </summary>
        public int DeleteCompareItem(string pactCode, string hisCode)
        {
            string sql = "delete from fin_com_compare where pact_code = '{0}' and his_code = '{1}'";
            return this.ExecNoQuery(string.Format(sql, pactCode, hisCode)) == -1 ? -1 : 1;
        }
    }
}
