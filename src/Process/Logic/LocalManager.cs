/*
 * Reads and writes the social-insurance interface tables through the inherited Database base
 * class: registration and settlement main records, settlement fee breakdowns, per-item fee
 * details, sign-in and sign-out records, imported center dictionaries and HIS-to-center item
 * mappings. Almost every method takes a SQL template from SQL.SQL, fills it with string.Format,
 * and runs it through ExecQuery, then walks this.Reader, or through ExecNoQuery. The inherited
 * Reader, Err and ErrCode are shared by every call, and most read methods close the Reader in a
 * finally block. Readers map columns by position, so indexes must stay in step with each
 * template's select list. Most methods return -1 for failure, 0 for not found and 1 for success,
 * with the message in Err.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Neusoft.FrameWork.Function;
using Neusoft.FrameWork.Management;
using Neusoft.FrameWork.Models;
using SyleLor.Process.Logic.Model;
using Neusoft.HISFC.Models.Base;
using Neusoft.HISFC.Models.Fee.Item;
using Neusoft.HISFC.Models.SIInterface;
using Neusoft.HISFC.Models.RADT;
using Neusoft.HISFC.Models.Registration;


namespace SyleLor.Process.Logic
{
    /// <summary>
    /// [功能描述: 公卫管理标准处理层操作管理类]
    /// </summary>
    public class LocalManager : Database
    {
        #region 住院医保接口

        /// <summary>
        /// 更新医保结算中间表
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        public int UpdateInpatientLogOutInfo(PatientInfo patientInfo)
        {
            // Writes discharge data back to the settlement main record. The template takes
            // nineteen placeholders, {0} to {18}, in this order: ID, pact ID, medical type,
            // department ID and name, bed, discharge time, discharge diagnosis ID and name, the
            // three Disease user codes and Disease.Memo, the three ApplyType user codes and
            // ApplyType.Memo, then Fund.Memo and InDiagnose.Memo.
            string sql = string.Empty;
            // Every nested object used below (Pact, SIMainInfo, PVisit and its location) is
            // dereferenced without a null check and with no try block, so a missing sub-object
            // throws NullReferenceException straight to the caller instead of returning -1.
            sql = SQL.SQL.UpdateInpatientLogOutInfoPlatForm;
            //患者ID
            sql = string.Format(sql, patientInfo.ID, patientInfo.Pact.ID, patientInfo.SIMainInfo.MedicalType.ID, patientInfo.PVisit.PatientLocation.Dept.ID, patientInfo.PVisit.PatientLocation.Dept.Name, patientInfo.PVisit.PatientLocation.Bed.ID, patientInfo.PVisit.OutTime.ToString("yyyyMMddHHmmss"), patientInfo.SIMainInfo.OutDiagnose.ID,
                patientInfo.SIMainInfo.OutDiagnose.Name, patientInfo.SIMainInfo.Disease.User01, patientInfo.SIMainInfo.Disease.User02, patientInfo.SIMainInfo.Disease.User03, patientInfo.SIMainInfo.Disease.Memo, patientInfo.SIMainInfo.ApplyType.User01, patientInfo.SIMainInfo.ApplyType.User02, patientInfo.SIMainInfo.ApplyType.User03, patientInfo.SIMainInfo.ApplyType.Memo, patientInfo.SIMainInfo.Fund.Memo, patientInfo.SIMainInfo.InDiagnose.Memo);
            // The discharge time above is formatted as yyyyMMddHHmmss, 14 digits with no
            // separators, unlike the yyyy-MM-dd HH:mm:ss used by the inserts further down.
            // ExecNoQuery's own return code is passed back unchanged.
            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 获取医保结算相关信息
        /// </summary>
        /// <param name="inpatientNO"></param>
        /// <param name="feeInfo"></param>
        /// <returns></returns>
        public int GetPatientFeeInfo(string inpatientNO, ref FT feeInfo)
        {
            // Loads four settlement amounts for one inpatient into the caller's FT object. feeInfo
            // must already be non-null because its properties are assigned directly; the ref
            // modifier is never used to replace the object itself.
            string sql = SQL.SQL.GetPatientFeeInfo;
            sql = string.Format(sql, inpatientNO);
            // A -1 from ExecQuery is returned before the try block, so the finally below does not
            // run on this path and Err holds whatever message the base class set.
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                // Each row overwrites the same four properties, so with several rows the last one
                // wins. With no rows feeInfo keeps the values the caller passed in and the method
                // still returns 1, so 1 alone does not prove a row was found.
                while (this.Reader.Read())
                {
                    // Columns are read by position: 0 total cost, 1 own cost, 2 pay cost, 3 public
                    // cost. NConvert converts the text form of each column, and database nulls
                    // reach it as empty strings because DBNull.ToString returns "".
                    feeInfo.TotCost = NConvert.ToDecimal(this.Reader[0].ToString());
                    feeInfo.OwnCost = NConvert.ToDecimal(this.Reader[1].ToString());
                    feeInfo.PayCost = NConvert.ToDecimal(this.Reader[2].ToString());
                    feeInfo.PubCost = NConvert.ToDecimal(this.Reader[3].ToString());
                }
            }
            catch (Exception e)
            {
                // Any conversion or reader exception becomes -1, with the exception message
                // appended to the fixed Chinese prefix in Err.
                this.Err = "查询数据过程中出错。" + e.Message;
                return -1;
            }
            finally
            {
                // The finally block runs on every exit from the try, including the -1 return in
                // the catch, so the shared Reader is closed before the next query on this
                // instance.
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }

            return 1;
        }

        /// <summary>
        /// 获取医保信息
        /// </summary>
        /// <param name="inpatientNO"></param>
        /// <param name="feeInfo"></param>
        /// <returns></returns>
        public int GetPatientInMainInfo(string inpatientNO, ref FT feeInfo)
        {
            // Same pattern as GetPatientFeeInfo, but only two amounts are filled and the other FT
            // properties are left as the caller passed them.
            string sql = SQL.SQL.myGetPatientInMainInfo;
            sql = string.Format(sql, inpatientNO);
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                // As above, the last row wins; zero rows leave both amounts untouched and still
                // return 1.
                while (this.Reader.Read())
                {
                    // Column order is reversed compared with the property order: column 1 goes to
                    // PayCost and column 0 goes to PubCost.
                    feeInfo.PayCost = NConvert.ToDecimal(this.Reader[1].ToString());
                    feeInfo.PubCost = NConvert.ToDecimal(this.Reader[0].ToString());
                }
            }
            catch (Exception e)
            {
                this.Err = "查询数据过程中出错" + e.Message;
                return -1;
            }
            finally
            {
                // The reader is closed on both the success path and the catch path.
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }

            return 1;
        }

        /// <summary>
        /// [功能描述: 根据住院流水号查询医保患者登记信息]
        /// </summary>
        /// <param name="inpatientNO">住院号</param>
        /// <param name="pactCode"></param>
        /// <param name="siPatient">医保患者登记信息</param>
        /// <returns>-1 : 失败 0 : 无匹配结果 1 : 成功 </returns>
        public int GetRegPatientInfo(string inpatientNO, string pactCode, ref PatientInfo siPatient)
        {
            // Builds the query from two templates: a shared base select and a where clause. The
            // where template takes the inpatient number as {0} and the pact code as {1}. The two
            // strings are joined with no separator added, so any space between them has to be part
            // of the templates themselves.
            string strSql = SQL.SQL.GetSIInmainInfoPlatForm;
            string strWhere = SQL.SQL.GetSIInmainInfoRegPlatForm;


            strWhere = string.Format(strWhere, inpatientNO, pactCode);
            List<PatientInfo> list = new List<PatientInfo>();
            // MyGetPatientInfo appends one PatientInfo per row to this fresh list and returns -1,
            // 0 or 1 on its own.
            int iRev = this.MyGetPatientInfo(strSql + strWhere, ref list);
            // Query or mapping failure is passed back as -1; Err was already set by the helper or
            // by the base class.
            if (iRev == -1)
            {
                return -1;
            }
            // Only the first row is handed back and any further matches are dropped. An empty list
            // turns the result into 0 and leaves siPatient exactly as the caller supplied it.
            if (list.Count > 0)
            {
                siPatient = list[0];
            }
            else
            {
                iRev = 0;
            }
            return iRev;
        }

        /// <summary>
        /// [功能描述: 根据住院流水号查询医保患者登记信息]
        /// </summary>
        /// <param name="inpatientNO">住院号</param>
        /// <param name="pactCode"></param>
        /// <param name="siPatient">医保患者登记信息</param>
        /// <returns>-1 : 失败 0 : 无匹配结果 1 : 成功 </returns>
        public int GetRegPatientInfoALL(string inpatientNO, string pactCode, ref PatientInfo siPatient)
        {
            // Identical to GetRegPatientInfo apart from the where template,
            // GetSIInmainInfoRegPlatFormALL, so the two methods differ only in which rows the
            // database selects; the mapping and the -1, 0, 1 results are the same.
            string strSql = SQL.SQL.GetSIInmainInfoPlatForm;
            string strWhere = SQL.SQL.GetSIInmainInfoRegPlatFormALL;


            strWhere = string.Format(strWhere, inpatientNO, pactCode);
            List<PatientInfo> list = new List<PatientInfo>();
            int iRev = this.MyGetPatientInfo(strSql + strWhere, ref list);
            if (iRev == -1)
            {
                return -1;
            }
            // First row only; an empty result returns 0 without touching siPatient.
            if (list.Count > 0)
            {
                siPatient = list[0];
            }
            else
            {
                iRev = 0;
            }
            return iRev;
        }

        /// <summary>
        /// 根据住院号，发票号获取医保结算基本信息
        /// </summary>
        /// <param name="inpatientNO"></param>
        /// <param name="InvoiceNO">发票号</param>
        /// <param name="patient">医保患者基本信息</param>
        /// <returns>-1 : 失败 0 : 未找到记录 1 : 成功</returns>
        public int GetSIInMainInfoByInvoiceNO(string inpatientNO, string InvoiceNO, ref PatientInfo patient)
        {
            // Looks up a main record by inpatient number {0} and invoice number {1}, using the
            // same base select and mapper as the registration lookups.
            string strSql = SQL.SQL.GetSIInmainInfoPlatForm;
            string strWhere = SQL.SQL.GetSIInMainInfoByInvoiceNO;
            strWhere = string.Format(strWhere, inpatientNO, InvoiceNO);
            List<PatientInfo> list = new List<PatientInfo>();
            int iRev = this.MyGetPatientInfo(strSql + strWhere, ref list);
            if (iRev == -1)
            {
                return -1;
            }
            // With several rows only list[0] is used; none gives 0 and patient stays as passed in.
            if (list.Count > 0)
            {
                patient = list[0];
            }
            else
            {
                iRev = 0;
            }
            return iRev;
        }

        /// <summary>
        /// 根据住院号查费用基本信息
        /// </summary>
        /// <param name="inpatientNO"></param>
        /// <param name="patient">医保患者基本信息</param>
        /// <returns>-1 : 失败 0 : 未找到记录 1 : 成功</returns>
        public int GetFeeInfoByInpatient(string inpatientNO, ref PatientInfo patient)
        {
            // Uses the fee-breakdown base select and MyGetFeePatientInfo, so the PatientInfo
            // returned has only ID, OperInfo, OperDate, Memo and the P-prefixed SIMainInfo amounts
            // filled, not the registration fields that MyGetPatientInfo sets.
            string strSql = SQL.SQL.GetFeeInfoPlatForm;
            string strWhere = SQL.SQL.GetFeeInfoByInpatient;
            strWhere = string.Format(strWhere, inpatientNO);
            List<PatientInfo> list = new List<PatientInfo>();
            // The inpatient number is the only value in the where clause, formatted into {0}.
            int iRev = this.MyGetFeePatientInfo(strSql + strWhere, ref list);
            if (iRev == -1)
            {
                return -1;
            }
            // First row wins; an empty result returns 0 and leaves patient unchanged.
            if (list.Count > 0)
            {
                patient = list[0];
            }
            else
            {
                iRev = 0;
            }
            return iRev;
        }

        /// <summary>
        /// Maps each row of the main-record select onto a new PatientInfo and appends it to
        /// patientList. The caller's list is not cleared first, so reusing a list mixes old and new
        /// rows. Returns -1 on query or read failure, 0 when the query ran but returned no row, and
        /// 1 otherwise.
        /// </summary>
        private int MyGetPatientInfo(string sql, ref List<PatientInfo> patientList)
        {
            // A failed ExecQuery returns -1 before the try, so the finally does not run on this
            // path.
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                // isFind tells an empty result (0) apart from success (1); without it an empty
                // query would look the same as a found record to the callers above.
                bool isFind = false;
                while (this.Reader.Read())
                {
                    isFind = true;
                    PatientInfo obj = new PatientInfo();

                    // Every index here is a fixed position in the select list. Adding, removing or
                    // reordering a column in the template shifts all later indexes, and a column
                    // that is short or misordered will silently load the wrong property rather
                    // than fail.
                    obj.ID = this.Reader[0].ToString();                                                                   //住院号
                    obj.SIMainInfo.RegNo = this.Reader[1].ToString();                                                     //医保登记信息
                    // Numeric and date columns are turned into text first and then converted by
                    // NConvert into int, decimal or DateTime.
                    obj.SIMainInfo.FeeTimes = NConvert.ToInt32(this.Reader[2].ToString());                                // 费用序列号
                    obj.SIMainInfo.BalNo = this.Reader[3].ToString();                                                     //结算次序
                    obj.SIMainInfo.InvoiceNo = this.Reader[4].ToString();                                                 //发票号
                    obj.SIMainInfo.MedicalType.ID = this.Reader[5].ToString();                                            //业务传输类型
                    obj.PID.PatientNO = this.Reader[6].ToString();                                                        //病历号
                    obj.PID.CardNO = this.Reader[7].ToString();                                                           //医疗证号
                    obj.SSN = this.Reader[8].ToString();                                                                  //社会保障号
                    obj.SIMainInfo.AppNo = NConvert.ToInt32(this.Reader[9].ToString());                                   //申请编号
                    obj.SIMainInfo.ProceatePcNo = this.Reader[10].ToString();                                             //出院证号
                    // Dates arrive through NConvert.ToDateTime from the column's string form, so
                    // the result depends on how the database value prints as text.
                    obj.SIMainInfo.SiBegionDate = NConvert.ToDateTime(this.Reader[11].ToString());                        //医保病人登记日期
                    obj.SIMainInfo.SiState = this.Reader[12].ToString();                                                  //参保状态
                    obj.Name = this.Reader[13].ToString();                                                                //病人姓名
                    obj.Sex.ID = this.Reader[14].ToString();                                                              //性别 
                    obj.IDCard = this.Reader[15].ToString();                                                              //身份证号
                    obj.SpellCode = this.Reader[16].ToString();                                                           //拼音助记码
                    obj.Birthday = NConvert.ToDateTime(this.Reader[17].ToString());                                       //出生日期
                    obj.SIMainInfo.EmplType = this.Reader[18].ToString();                                                 //职工分类
                    obj.SIMainInfo.Corporation.Name = this.Reader[19].ToString();                                         //工作单位
                    obj.SIMainInfo.ClinicDiagNose = this.Reader[20].ToString();                                           //门诊诊断
                    obj.PVisit.PatientLocation.Dept.ID = this.Reader[21].ToString();                                      //科室ID
                    obj.PVisit.PatientLocation.Dept.Name = this.Reader[22].ToString();                                    //科室名称
                    obj.Pact.PayKind.ID = this.Reader[23].ToString();                                                     //付款方式
                    obj.Pact.ID = this.Reader[24].ToString();                                                             //合同ID
                    obj.Pact.Name = this.Reader[25].ToString();                                                           //合同名称
                    obj.PVisit.PatientLocation.Bed.ID = this.Reader[26].ToString();                                       //床位号
                    obj.PVisit.InTime = NConvert.ToDateTime(this.Reader[27].ToString());                                  //入院日期
                    obj.SIMainInfo.InDiagnoseDate = NConvert.ToDateTime(this.Reader[28].ToString());                      //入院诊断日期
                    obj.SIMainInfo.InDiagnose.ID = this.Reader[29].ToString();                                            //入院诊断ID
                    obj.SIMainInfo.InDiagnose.Name = this.Reader[30].ToString();                                          //入院诊断名称
                    obj.PVisit.OutTime = NConvert.ToDateTime(this.Reader[31].ToString());                                 //出院日期
                    obj.SIMainInfo.OutDiagnose.ID = this.Reader[32].ToString();                                           //出院诊断ID
                    obj.SIMainInfo.OutDiagnose.Name = this.Reader[33].ToString();                                         //出院诊断名称
                    obj.SIMainInfo.BalanceDate = NConvert.ToDateTime(this.Reader[34].ToString());                         //结算日期
                    obj.SIMainInfo.TotCost = NConvert.ToDecimal(this.Reader[35].ToString());                              // 总金额
                    obj.SIMainInfo.PayCost = NConvert.ToDecimal(this.Reader[36].ToString());                              //实际支付
                    obj.SIMainInfo.PubCost = NConvert.ToDecimal(this.Reader[37].ToString());                              //统筹支付
                    obj.SIMainInfo.ItemPayCost = NConvert.ToDecimal(this.Reader[38].ToString());                          //个人项目支付
                    obj.SIMainInfo.BaseCost = NConvert.ToDecimal(this.Reader[39].ToString());                             //个人起付线
                    obj.SIMainInfo.PubOwnCost = NConvert.ToDecimal(this.Reader[40].ToString());                           //统筹自负
                    obj.SIMainInfo.ItemYLCost = NConvert.ToDecimal(this.Reader[41].ToString());                           //个人医疗账户支付
                    obj.SIMainInfo.OwnCost = NConvert.ToDecimal(this.Reader[42].ToString());                              //个人自负
                    obj.SIMainInfo.OverTakeOwnCost = NConvert.ToDecimal(this.Reader[43].ToString());                      //超限额自付
                    // After this column 44, column 45 is not read at all; mapping resumes at
                    // column 46 with the operator.
                    obj.SIMainInfo.HosCost = NConvert.ToDecimal(this.Reader[44].ToString());                              //医院补偿金额
                    //医保结算(O)
                    //会计结算(R)
                    obj.SIMainInfo.OperInfo.ID = this.Reader[46].ToString();                                              // 结算/登记 经办人
                    obj.SIMainInfo.OperDate = NConvert.ToDateTime(this.Reader[47].ToString());                            //结算/登记 经办日期
                    obj.SIMainInfo.YearCost = NConvert.ToDecimal(this.Reader[48].ToString());                             //年内统筹累计
                    // Both flags count as true only for the exact text "1"; "0", an empty string
                    // from a null column, or any other value gives false.
                    obj.SIMainInfo.IsValid = this.Reader[49].ToString() == "1" ? true : false;                            //费用传输是否有效
                    obj.SIMainInfo.IsBalanced = this.Reader[50].ToString() == "1" ? true : false;                         //0未结算 1已经结算 
                    obj.SIMainInfo.IndividualBalance = NConvert.ToDecimal(this.Reader[51].ToString());                    //个人帐户支付统筹支付部分金额
                    obj.SIMainInfo.FreezeMessage = this.Reader[52].ToString();                                            // 冻结信息
                    obj.SIMainInfo.ApplySequence = this.Reader[53].ToString();                                            //业务申请单号 
                    obj.SIMainInfo.ApplyType.ID = this.Reader[54].ToString();                                             //业务类型
                    obj.SIMainInfo.ApplyType.Name = this.Reader[55].ToString();                                           //业务类型名称
                    obj.SIMainInfo.Fund.ID = this.Reader[56].ToString();                                                  //基金类型
                    obj.SIMainInfo.Fund.Name = this.Reader[57].ToString();                                                //基金类型名称
                    // After this column 58, column 59 is skipped and mapping resumes at column 60.
                    obj.SIMainInfo.BusinessSequence = this.Reader[58].ToString();                                         //业务数据流水号

                    //超大额支付            
                    obj.SIMainInfo.OverCost = NConvert.ToDecimal(this.Reader[60].ToString());                             //超大额个人金额
                    obj.SIMainInfo.OfficalCost = NConvert.ToDecimal(this.Reader[61].ToString());                          //所有医院管理员统筹支付部分
                    // After the memo in column 62, columns 63 and 64 are not read; mapping resumes
                    // at column 65 with the person type.
                    obj.SIMainInfo.Memo = this.Reader[62].ToString();                                                     //备注
                    //报销类型            
                    obj.SIMainInfo.PersonType.ID = this.Reader[65].ToString();                                            //人员类别
                    obj.SIMainInfo.Corporation.ID = this.Reader[66].ToString();                                           //单位编码
                    obj.SIMainInfo.AnotherCity.Name = this.Reader[67].ToString();                                         //转往医院名称
                    obj.SIMainInfo.AnotherCity.ID = this.Reader[68].ToString();                                           //转往医院编码
                    obj.SIMainInfo.Disease.User01 = this.Reader[69].ToString();                                           //特殊病种编码
                    obj.SIMainInfo.Disease.User02 = this.Reader[70].ToString();                                           //慢性病种编码
                    obj.SIMainInfo.Disease.User03 = this.Reader[71].ToString();                                           //普通病种编码
                    obj.SIMainInfo.Disease.Memo = this.Reader[72].ToString();                                             //病种申请单号
                    obj.SIMainInfo.ApplyType.User01 = this.Reader[73].ToString();                                         //无手术审批 1有 0无
                    obj.SIMainInfo.ApplyType.User02 = this.Reader[74].ToString();                                         //限费申请
                    obj.SIMainInfo.ApplyType.User03 = this.Reader[75].ToString();                                         //重大疾病手术先行
                    obj.SIMainInfo.ApplyType.Memo = this.Reader[76].ToString();                                           //转院申请单号
                    obj.SIMainInfo.Fund.Memo = this.Reader[77].ToString();                                                //审批单号连接串
                    obj.SIMainInfo.InHosTimes = NConvert.ToInt32(this.Reader[78].ToString());                             //住院次数
                    obj.SIMainInfo.SiPubCost = NConvert.ToDecimal(this.Reader[79].ToString());                            //统筹支付金额
                    // PubOwnCost was already set from column 40 above; this later assignment from
                    // column 80 replaces it, so the value the caller sees always comes from column
                    // 80.
                    obj.SIMainInfo.PubOwnCost = NConvert.ToDecimal(this.Reader[80].ToString());                           //统筹自付总额
                    obj.SIMainInfo.PayAddCost = NConvert.ToDecimal(this.Reader[81].ToString());                           //补保统筹支付总额
                    obj.SIMainInfo.PayYear = this.Reader[82].ToString();                                                  //计算年月          
                    obj.SIMainInfo.InDiagnose.Memo = this.Reader[83].ToString();                                          //入院病情 1:危 2:急 3:一般 4:病危
                    // OverTakeOwnCost was first set from column 43; this assignment from column 84
                    // replaces it, so column 84 decides the final value.
                    obj.SIMainInfo.OverTakeOwnCost = NConvert.ToDecimal(this.Reader[84].ToString());                      //超统筹个人自负总额
                    obj.SIMainInfo.OwnAddCost = NConvert.ToDecimal(this.Reader[85].ToString());                           //补费个人帐户支付总额
                    obj.SIMainInfo.OwnCashAddCost = NConvert.ToDecimal(this.Reader[86].ToString());                       //补费个人自负总额
                    //[自定义] 上级机构岗位范围编码，格式###|###| 与UserCode一一对应，中间用'|'分割
                    obj.SIMainInfo.User03 = this.Reader[87].ToString();                                                   //自定义编码
                    // Column 87 is stored in SIMainInfo.User03 here, whereas the Register mapper
                    // further down puts the same column into AreaCode.
                    obj.SIMainInfo.User01 = this.Reader[88].ToString();                                                   //自定义
                    obj.SIMainInfo.SysCodeForSIPlat = this.Reader[89].ToString();                                         //中心编码Webservices
                    obj.SIMainInfo.RegisterID = this.Reader[90].ToString();                                               //医保登记检索号
                    obj.SIMainInfo.PFeeID = this.Reader[91].ToString();                                                   //医保结算检索号
                    // The object is added only after every column has been mapped, so an exception
                    // partway through a row leaves that row out, the catch returns -1, and rows
                    // mapped before it stay in the caller's list.
                    patientList.Add(obj);
                }
                if (!isFind)
                {
                    // Returning from inside the try still runs the finally block, so the reader is
                    // closed on this not-found path too.
                    return 0;
                }
            }
            catch (Exception e)
            {
                // The exception message is appended to the fixed prefix in Err and -1 is returned.
                this.Err = "查询数据中出错。" + e.Message;
                return -1;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }

            return 1;
        }


        #region 费用接口

        /// <summary>
        /// Maps the fee-breakdown select, columns 0 to 56, into PatientInfo objects whose
        /// SIMainInfo P-prefixed properties hold the settlement split. It follows the same contract
        /// as MyGetPatientInfo: rows are appended to the caller's list, -1 means failure, 0 no row,
        /// 1 success.
        /// </summary>
        private int MyGetFeePatientInfo(string sql, ref List<PatientInfo> patientList)
        {
            // As in the other mappers, a query failure returns before the try, so no finally runs
            // for it.
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                bool isFind = false;
                while (this.Reader.Read())
                {
                    isFind = true;
                    PatientInfo obj = new PatientInfo();
                    // Most amounts go through NConvert.ToDecimal; the in-hospital times (25), the
                    // three payment rates (43 to 45), bed days (49), medical pay type (50) and
                    // pool zone number (52) are kept as the raw column text.
                    obj.ID = this.Reader[0].ToString();                                                                   //住院号 
                    obj.SIMainInfo.PFeeID = this.Reader[1].ToString();//医保结算检索号
                    obj.SIMainInfo.PTotCost = NConvert.ToDecimal(this.Reader[2].ToString());//总费用
                    obj.SIMainInfo.PAccountCost = NConvert.ToDecimal(this.Reader[3].ToString());//个人账户
                    obj.SIMainInfo.PSIPubCost = NConvert.ToDecimal(this.Reader[4].ToString());//统筹支付
                    obj.SIMainInfo.PSeriousDiseaseCost = NConvert.ToDecimal(this.Reader[5].ToString());//特病支付
                    obj.SIMainInfo.PServantCostLv1 = NConvert.ToDecimal(this.Reader[6].ToString());//公务员补助一级
                    obj.SIMainInfo.PServantCostLv2 = NConvert.ToDecimal(this.Reader[7].ToString());//公务员补助二级
                    obj.SIMainInfo.PServantCost = NConvert.ToDecimal(this.Reader[8].ToString());//公务员补助
                    obj.SIMainInfo.PDisabilityCost = NConvert.ToDecimal(this.Reader[9].ToString());//残军补助
                    obj.SIMainInfo.PCashCost = NConvert.ToDecimal(this.Reader[10].ToString());//现金支付
                    obj.SIMainInfo.POwnCost = NConvert.ToDecimal(this.Reader[11].ToString());//自费
                    obj.SIMainInfo.PType2SelfCost = NConvert.ToDecimal(this.Reader[12].ToString());//自费2
                    obj.SIMainInfo.POverSelfPay = NConvert.ToDecimal(this.Reader[13].ToString());//超限价自费
                    obj.SIMainInfo.PBaseMedicalCost = NConvert.ToDecimal(this.Reader[14].ToString());//起付线
                    obj.SIMainInfo.PBeginPaySelfCost = NConvert.ToDecimal(this.Reader[15].ToString());//起付线自费
                    obj.SIMainInfo.PBeginSIPubCost = NConvert.ToDecimal(this.Reader[16].ToString());//起付线统筹支付
                    obj.SIMainInfo.PSIPubSelfCost = NConvert.ToDecimal(this.Reader[17].ToString());//统筹自负
                    obj.SIMainInfo.PBeginSeriousDiseaseCost = NConvert.ToDecimal(this.Reader[18].ToString());//特病起付线支付
                    obj.SIMainInfo.PBeginAllowanceCost = NConvert.ToDecimal(this.Reader[19].ToString());//补助起付线支付
                    obj.SIMainInfo.PSeriousDiseaseSelfCost = NConvert.ToDecimal(this.Reader[20].ToString());//特病自负
                    obj.SIMainInfo.PAllowanceSelfCostLv1 = NConvert.ToDecimal(this.Reader[21].ToString());//补助自负
                    obj.SIMainInfo.PAllowanceSelfCostLv2 = NConvert.ToDecimal(this.Reader[22].ToString());//补助自负
                    obj.SIMainInfo.PAllowanceSelfCost = NConvert.ToDecimal(this.Reader[23].ToString());//补助自负
                    obj.SIMainInfo.POverCostSelfPay = NConvert.ToDecimal(this.Reader[24].ToString());//超统筹自负
                    // PInTimes stays a string here, while the main-record mapper parses its
                    // in-hospital count into the int InHosTimes.
                    obj.SIMainInfo.PInTimes = this.Reader[25].ToString();//住院次数               
                    obj.SIMainInfo.PDrugCost = NConvert.ToDecimal(this.Reader[26].ToString());//药品费用
                    obj.SIMainInfo.PUndrugCost = NConvert.ToDecimal(this.Reader[27].ToString());//非药品费用
                    obj.SIMainInfo.PServiceCost = NConvert.ToDecimal(this.Reader[28].ToString());//服务项目费用
                    obj.SIMainInfo.POutOfPolicyDrugCost = NConvert.ToDecimal(this.Reader[29].ToString());//范围外药品费用
                    obj.SIMainInfo.POutOfPolicyUndrugCost = NConvert.ToDecimal(this.Reader[30].ToString());//范围外非药品费用
                    obj.SIMainInfo.POutOfPolicyServiceCost = NConvert.ToDecimal(this.Reader[31].ToString());//范围外服务项目
                    obj.SIMainInfo.PAntenatalCareCost = NConvert.ToDecimal(this.Reader[32].ToString());//产前检查费
                    // The memo in column 33 goes into SIMainInfo.Memo, the same property the
                    // main-record mapper fills.
                    obj.SIMainInfo.Memo = this.Reader[33].ToString();//备注
                    obj.SIMainInfo.PDrugSelfPay = NConvert.ToDecimal(this.Reader[34].ToString());//药品特殊门诊自费
                    obj.SIMainInfo.PSpecialCheckSelfPay = NConvert.ToDecimal(this.Reader[35].ToString());//检查特殊门诊自费
                    obj.SIMainInfo.PSpecialHealSelfPay = NConvert.ToDecimal(this.Reader[36].ToString());//治疗特殊门诊自费
                    obj.SIMainInfo.PDrugFeeSelfPay = NConvert.ToDecimal(this.Reader[37].ToString());//药费
                    obj.SIMainInfo.PCheckFeeSelfPay = NConvert.ToDecimal(this.Reader[38].ToString());//检查费
                    obj.SIMainInfo.PTreatFeeSelfPay = NConvert.ToDecimal(this.Reader[39].ToString());//治疗费
                    obj.SIMainInfo.PBedFeeOverCost = NConvert.ToDecimal(this.Reader[40].ToString());//床位费超标自付
                    obj.SIMainInfo.PAllowanceStandardLv1 = NConvert.ToDecimal(this.Reader[41].ToString());//补助标准一级
                    obj.SIMainInfo.PAllowanceStandardLv2 = NConvert.ToDecimal(this.Reader[42].ToString());//补助标准二级
                    // The pool payment rate is stored as text here; MyInsertSIBalanceFeeInfo
                    // converts it through NConvert.ToDecimal when it is written back.
                    obj.SIMainInfo.PSIPubPayRate = this.Reader[43].ToString();//统筹支付比例
                    obj.SIMainInfo.PAllowanceRateLv1 = this.Reader[44].ToString();//补助支付比例一级
                    obj.SIMainInfo.PAllowanceRateLv2 = this.Reader[45].ToString();//补助支付比例二级
                    obj.SIMainInfo.PSIPubUpLine = NConvert.ToDecimal(this.Reader[46].ToString());//统筹上限
                    obj.SIMainInfo.PSIPubCostTotal = NConvert.ToDecimal(this.Reader[47].ToString());//统筹费用总计
                    obj.SIMainInfo.PSIPubSelfPay = NConvert.ToDecimal(this.Reader[48].ToString());//统筹自付
                    obj.SIMainInfo.PBedDays = this.Reader[49].ToString();//住院床位费统筹支付天数       
                    obj.SIMainInfo.PMedicalPayType = this.Reader[50].ToString();//医疗支出类型
                    obj.SIMainInfo.PAccountRemain = NConvert.ToDecimal(this.Reader[51].ToString());//个人账户余额
                    obj.SIMainInfo.PSIPubZoneNo = this.Reader[52].ToString();//统筹区号
                    obj.SIMainInfo.POtherOwnCost = NConvert.ToDecimal(this.Reader[53].ToString());//其他自付
                    obj.SIMainInfo.POtherPayCost = NConvert.ToDecimal(this.Reader[54].ToString());//其他机构
                    // Operator and time are read from columns 55 and 56 into OperInfo.ID and
                    // OperDate.
                    obj.SIMainInfo.OperInfo.ID = this.Reader[55].ToString();//操作员
                    obj.SIMainInfo.OperDate = NConvert.ToDateTime(this.Reader[56].ToString());//操作时间              
                    // The object is appended only after all 57 columns are mapped, so a conversion
                    // failure drops the current row and returns -1.
                    patientList.Add(obj);
                }
                if (!isFind)
                {
                    // The finally below still runs on this return, closing the reader.
                    return 0;
                }
            }
            catch (Exception e)
            {
                this.Err = "查询数据中出错。" + e.Message;
                return -1;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }

            return 1;
        }

        #endregion



        /// <summary>
        /// [功能描述: 插入中间表信息]
        /// </summary>
        /// <param name="patient">医保患者登记信息</param>
        /// <param name="transType">传输类型</param>
        /// <returns>-1 : 失败 1 : 成功</returns>
        public int InsertSIInMainInfo(PatientInfo patient, string transType)
        {
            // Inserts one main record built from a PatientInfo. MyInsertInMainInfoParam produces
            // 94 values, and any exception while building or formatting them, such as a null
            // sub-object or a placeholder the array does not cover, becomes -1 with Err set.
            string strSql = SQL.SQL.InsertSIMainInfoPlatForm;
            try
            {
                // A string[] converts to object[] by array covariance, so string.Format takes the
                // array itself as its params argument and element N fills {N}. With a null patient
                // the array is empty and any placeholder in the template throws FormatException,
                // caught below.
                strSql = string.Format(strSql, this.MyInsertInMainInfoParam(patient, transType));
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
                return -1;
            }
            // Only the formatting is guarded; the statement itself runs outside the try and its
            // result is returned as is.
            return this.ExecNoQuery(strSql);
        }

        /// <summary>
        /// 向医保接口信息表插入数据
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        private string[] MyInsertInMainInfoParam(PatientInfo patient, string transType)
        {
            #region
            // A null patient yields an empty array; that makes string.Format in InsertSIInMainInfo
            // throw as soon as the template has a placeholder, and the caller turns that into -1.
            if (patient == null)
            {
                // Every other nested object (SIMainInfo, PVisit, Pact, PID, Sex) is dereferenced
                // without a check, so a missing one throws inside the caller's try and also ends
                // as -1.
                return new string[] { };
            }

            // The array has 94 entries, positions 0 to 93. Inline numbers are position plus one up
            // to the hospital compensation amount at position 44; from the empty ResultFlag at 45
            // onward the inline number equals the position, except that the literal "2" sits at 63
            // and transType at 64 whatever their labels say. Dates use yyyy-MM-dd HH:mm:ss,
            // booleans become "1" or "0", and an empty PayYear is written as "0". The Register
            // overload writes "1" at position 63 instead.
            return new string[]{
                patient.ID													/*病人ID，0住院号          1*/,
                patient.SIMainInfo.RegNo									/*医保登记信息             2*/,
                patient.SIMainInfo.FeeTimes.ToString()						/* 费用序列号               3*/,						
                patient.SIMainInfo.BalNo									/*结算次序                 4*/,
                patient.SIMainInfo.InvoiceNo								/*发票号                   5*/,
                patient.SIMainInfo.MedicalType.ID							/*业务传输类型             6*/,
                patient.PID.PatientNO										/*病历号                   7*/,
                patient.PID.CardNO											/*医疗证号                 8*/,
                patient.SSN													/*社会保障号               9*/,
                patient.SIMainInfo.AppNo.ToString()							/*申请编号                10*/,
                patient.SIMainInfo.ProceatePcNo								/*出院证号                11*/,
                patient.SIMainInfo.SiBegionDate.ToString("yyyy-MM-dd HH:mm:ss")/*医保病人登记日期           12*/,
                patient.SIMainInfo.SiState									/*参保状态                13*/,
                patient.Name												/*病人姓名                14*/,
                patient.Sex.ID.ToString()										/*性别                    15*/,
                patient.IDCard												/*身份证号                16*/,
                patient.SpellCode											/*拼音助记码              17*/,
                patient.Birthday.ToString("yyyy-MM-dd HH:mm:ss")			/*出生日期                18*/,
                patient.SIMainInfo.PersonType.ID							/*职工分类                19*/,
                patient.SIMainInfo.Corporation.Name							/*工作单位                20*/,
                patient.SIMainInfo.ClinicDiagNose							/*门诊诊断                21*/,
                patient.PVisit.PatientLocation.Dept.ID						/*科室ID                  22*/,
                patient.PVisit.PatientLocation.Dept.Name					/*科室名称                23*/,
                patient.Pact.PayKind.ID										/*付款方式                24*/,
                patient.Pact.ID												/*合同ID                  25*/,
                patient.Pact.Name											/*合同名称                26*/,
                patient.PVisit.PatientLocation.Bed.ID						/*床位号                  27*/,
                patient.PVisit.InTime.ToString("yyyy-MM-dd HH:mm:ss")		/*入院日期                28*/,
                patient.SIMainInfo.InDiagnoseDate.ToString("yyyy-MM-dd HH:mm:ss")/*入院诊断日期      29*/,
                patient.SIMainInfo.InDiagnose.ID							/*入院诊断ID              30*/,
                patient.SIMainInfo.InDiagnose.Name							/*入院诊断名称            31*/,
                patient.PVisit.OutTime.ToString("yyyy-MM-dd HH:mm:ss")		/*出院日期                32*/,
                patient.SIMainInfo.OutDiagnose.ID							/*出院诊断ID              33*/,
                patient.SIMainInfo.OutDiagnose.Name							/*出院诊断名称            34*/,
                patient.SIMainInfo.BalanceDate.ToString("yyyy-MM-dd HH:mm:ss")/*结算日期           35*/,
                patient.SIMainInfo.TotCost.ToString()						/*总金额                  36*/,
                patient.SIMainInfo.PayCost.ToString()						/*实际支付                37*/,
                patient.SIMainInfo.PubCost.ToString()						/*统筹支付                38*/,
                patient.SIMainInfo.ItemPayCost.ToString()					/*个人项目支付            39*/,
                patient.SIMainInfo.BaseCost.ToString()						/*个人起付线              40*/,
                patient.SIMainInfo.PubOwnCost.ToString()					/*统筹自负                41*/,
                patient.SIMainInfo.ItemYLCost.ToString()					/*个人医疗账户支付        42*/,
                patient.SIMainInfo.OwnCost.ToString()						/*个人自负                43*/,
                patient.SIMainInfo.OverTakeOwnCost.ToString()               /*超限额自付              44*/,
                patient.SIMainInfo.HosCost.ToString()						/*医院补偿金额            45*/,
                ""/*ResultFlag                1         医保结算(O)
                   会计结算(R) */,
                patient.SIMainInfo.OperInfo.ID							/* 结算/登记 经办人      46  */,
                patient.SIMainInfo.OperDate.ToString("yyyy-MM-dd HH:mm:ss")	/*结算/登记 经办日期  47  */,
                patient.SIMainInfo.YearCost.ToString()						/*年内统筹累计            48  */,
                patient.SIMainInfo.IsValid ? "1" : "0"						/*费用传输是否有效        49  */,
                patient.SIMainInfo.IsBalanced ? "1" : "0"					/*0未结算 1已经结算       50  */,
                patient.SIMainInfo.IndividualBalance.ToString()				/*个人帐户支付统筹支付部分金额  51  */,
                patient.SIMainInfo.FreezeMessage							/* 冻结信息                 52  */,
                patient.SIMainInfo.ApplySequence							/*业务申请单号             53  */, 
                patient.SIMainInfo.ApplyType.ID								/*业务类型                 54  */,
                patient.SIMainInfo.ApplyType.Name							/*业务类型名称             55  */,
                patient.SIMainInfo.Fund.ID									/*基金类型                 56  */,
                patient.SIMainInfo.Fund.Name								/*基金类型名称             57  */,
                patient.SIMainInfo.BusinessSequence							/*业务数据流水号           58  */,
                ""                                                         /*超大额支付              59  */,
                patient.SIMainInfo.OverCost.ToString()						/*超大额个人金额           60  */,
                patient.SIMainInfo.OfficalCost.ToString()					/*所有医院管理员统筹支付部分  61 */,
                patient.SIMainInfo.Memo										/*备注                     62 */,
                "2"/*医保类型                64  */,
                transType/*业务传输类型                  63     */,
                patient.SIMainInfo.PersonType.ID							/*人员类别  [打印人员参保类型]      65 */,
                patient.SIMainInfo.Corporation.ID							/*单位编码                 66  */,
                patient.SIMainInfo.AnotherCity.Name							/*转往医院名称             67  */,
                patient.SIMainInfo.AnotherCity.ID							/*转往医院编码             68  */,
                patient.SIMainInfo.Disease.User01							/*特殊病种编码             69  */,
                patient.SIMainInfo.Disease.User02							/*慢性病种编码             70  */,
                patient.SIMainInfo.Disease.User03							/*普通病种编码             71  */,
                patient.SIMainInfo.Disease.Memo								/*病种申请单号             72  */,
                patient.SIMainInfo.ApplyType.User01							/*无手术审批 1有 0无       73  */,
                patient.SIMainInfo.ApplyType.User02							/*限费申请                 74  */,
                patient.SIMainInfo.ApplyType.User03							/*重大疾病手术先行         75  */,
                patient.SIMainInfo.ApplyType.Memo							/*转院申请单号             76  */,
                patient.SIMainInfo.Fund.Memo								/*审批单号连接串           77  */,
                patient.SIMainInfo.InHosTimes.ToString()					/*住院次数                 78  */,
                patient.SIMainInfo.SiPubCost.ToString()						/*统筹支付金额             79  */,
                patient.SIMainInfo.PubOwnCost.ToString()					/*统筹自付总额             80  */,
                patient.SIMainInfo.PayAddCost.ToString()					/*补保统筹支付总额         81  */,
                string.IsNullOrEmpty(patient.SIMainInfo.PayYear) ? "0" : patient.SIMainInfo.PayYear/*计算年月  82  */,
                patient.SIMainInfo.InDiagnose.Memo							/*入院病情           83  */,
                patient.SIMainInfo.OverTakeOwnCost.ToString()               /*超统筹个人自负总额     84  */,
                patient.SIMainInfo.OwnAddCost.ToString()					/*补费个人帐户支付总额   85  */,
                patient.SIMainInfo.OwnCashAddCost.ToString()				/*补费个人自负总额       86  */,
                patient.SIMainInfo.AreaCode.ToString()						/*[自定义] 上级机构岗位范围编码，格式###|###| 与UserCode一一对应，中间用'|'分割   87  */,
                patient.SIMainInfo.User01.ToString()						/*自定义编码                   88   */,
                patient.SIMainInfo.Official_logo/* 公务员标志(是/否)    89   */,
                patient.SIMainInfo.SysCodeForSIPlat/* 中心编码Webservices  90   */,
                patient.SIMainInfo.RegisterID/* 医保登记检索号  91   */,
                patient.SIMainInfo.PFeeID/* 医保结算检索号  92   */,
                patient.SIMainInfo.User01.ToString()/* 病人类型  93   */};
            #endregion
        }

        /// <summary>
        /// [功能描述: 根据住院号和医保类型获取医保费用基本信息]
        /// </summary>
        /// <param name="patient">病人信息实体</param>
        /// <returns>-1 失败 1 成功</returns>
        public int InsertSIBalanceFeeInfo(PatientInfo patient)
        {
            // Writes one settlement fee-breakdown row: MyInsertSIBalanceFeeInfo supplies 56 values
            // for {0} to {55}, and any exception while building or formatting them becomes -1 with
            // Err set.
            string strSql = SQL.SQL.InsertSIBalanceFeeInfoPlatForm;
            try
            {
                // As with the main-record insert, the string array is passed as the whole params
                // array, so element N fills {N}.
                strSql = string.Format(strSql, this.MyInsertSIBalanceFeeInfo(patient));
            }
            catch (Exception ex)
            {
                this.Err = "格式【医保结算费用明细表】出错。" + ex.Message;
                return -1;
            }
            // The statement runs outside the try, and ExecNoQuery's result is returned unchanged.
            return this.ExecNoQuery(strSql);
        }

        /// <summary>
        /// 格式化参数
        /// </summary>
        /// <param name="patient"></param>
        /// <returns></returns>
        private string[] MyInsertSIBalanceFeeInfo(PatientInfo patient)
        {
            // A null patient gives an empty array, so string.Format in InsertSIBalanceFeeInfo
            // throws on the first placeholder and the insert returns -1.
            if (patient == null)
            {
                return new string[] { };
            }

            // Inline numbers equal the positions here, 0 to 55. Position 43 sends the pool payment
            // rate string through NConvert.ToDecimal and back to text, so it reaches the template
            // in decimal form, while the two allowance rates at 44 and 45 go through unchanged.
            // Position 55 is the Operator.ID of this manager instance, not the operator stored on
            // the patient, so whoever runs the insert is recorded. Decimal amounts use ToString
            // with the current culture.
            return new string[]{
                patient.ID                                              /*住院号0*/,
                patient.SIMainInfo.PFeeID								/*医保结算检索号1*/,
                patient.SIMainInfo.PTotCost.ToString()					/*总费用2*/,
                patient.SIMainInfo.PAccountCost.ToString()				/*个人账户3*/,
                patient.SIMainInfo.PSIPubCost.ToString()				/*统筹支付4*/,
                patient.SIMainInfo.PSeriousDiseaseCost.ToString()		/*特病支付5*/,
                patient.SIMainInfo.PServantCostLv1.ToString()			/*公务员补助一级6*/,
                patient.SIMainInfo.PServantCostLv2.ToString()			/*公务员补助二级7*/,
                patient.SIMainInfo.PServantCost.ToString()				/*公务员补助8*/,
                patient.SIMainInfo.PDisabilityCost.ToString()			/*残军补助9*/,
                patient.SIMainInfo.PCashCost.ToString()					/*现金支付10*/,
                patient.SIMainInfo.POwnCost.ToString()					/*自费11*/,
                patient.SIMainInfo.PType2SelfCost.ToString()			/*自费212*/,
                patient.SIMainInfo.POverSelfPay.ToString()				/*超限价自费13*/,
                patient.SIMainInfo.PBaseMedicalCost.ToString()			/*起付线14*/,
                patient.SIMainInfo.PBeginPaySelfCost.ToString()			/*起付线自费15*/,
                patient.SIMainInfo.PBeginSIPubCost.ToString()			/*起付线统筹支付16*/,
                patient.SIMainInfo.PSIPubSelfCost.ToString()			/*统筹自负17*/,
                patient.SIMainInfo.PBeginSeriousDiseaseCost.ToString()	/*特病起付线支付18*/,
                patient.SIMainInfo.PBeginAllowanceCost.ToString()		/*补助起付线支付19*/,
                patient.SIMainInfo.PSeriousDiseaseSelfCost.ToString()	/*特病自负20*/,
                patient.SIMainInfo.PAllowanceSelfCostLv1.ToString()		/*补助自负21*/,
                patient.SIMainInfo.PAllowanceSelfCostLv2.ToString()		/*补助自负22*/,
                patient.SIMainInfo.PAllowanceSelfCost.ToString()		/*补助自负23*/,
                patient.SIMainInfo.POverCostSelfPay.ToString()			/*超统筹自负24*/,
                patient.SIMainInfo.PInTimes								/*住院次数25*/,
                patient.SIMainInfo.PDrugCost.ToString()					/*药品费用26*/,
                patient.SIMainInfo.PUndrugCost.ToString()				/*非药品费用27*/,
                patient.SIMainInfo.PServiceCost.ToString()				/*服务项目费用28*/,
                patient.SIMainInfo.POutOfPolicyDrugCost.ToString()		/*范围外药品费用29*/,
                patient.SIMainInfo.POutOfPolicyUndrugCost.ToString()	/*范围外非药品费用30*/,
                patient.SIMainInfo.POutOfPolicyServiceCost.ToString()	/*范围外服务项目31*/,
                patient.SIMainInfo.PAntenatalCareCost.ToString()		/*产前检查费32*/,
                patient.SIMainInfo.PMemo								/*备注33*/,
                patient.SIMainInfo.PDrugSelfPay.ToString()				/*药品特殊门诊自费34*/,
                patient.SIMainInfo.PSpecialCheckSelfPay.ToString()		/*检查特殊门诊自费35*/,
                patient.SIMainInfo.PSpecialHealSelfPay.ToString()		/*治疗特殊门诊自费36*/,
                patient.SIMainInfo.PDrugFeeSelfPay.ToString()			/*药费37*/,
                patient.SIMainInfo.PCheckFeeSelfPay.ToString()			/*检查费38*/,
                patient.SIMainInfo.PTreatFeeSelfPay.ToString()			/*治疗费39*/,
                patient.SIMainInfo.PBedFeeOverCost.ToString()			/*床位费超标自付40*/,
                patient.SIMainInfo.PAllowanceStandardLv1.ToString()		/*补助标准一级41*/,
                patient.SIMainInfo.PAllowanceStandardLv2.ToString()		/*补助标准二级42*/,
                NConvert.ToDecimal(patient.SIMainInfo.PSIPubPayRate).ToString()		/*统筹支付比例43*/,
                patient.SIMainInfo.PAllowanceRateLv1			/*补助支付比例一级44*/,
                 patient.SIMainInfo.PAllowanceRateLv2			/*45  补助支付比例二级*/,
               patient.SIMainInfo.PSIPubUpLine.ToString()				/*46  统筹上限*/,
                patient.SIMainInfo.PSIPubCostTotal.ToString()			/*47  统筹费用总计*/,
                 patient.SIMainInfo.PSIPubSelfPay.ToString()				/*48  统筹自付*/,
                     patient.SIMainInfo.PBedDays					/*49  住院床位费统筹支付天数*/,
                      patient.SIMainInfo.PMedicalPayType			/*50  医疗支出类型*/,
               patient.SIMainInfo.PAccountRemain.ToString()			/*51  个人账户余额*/,
               patient.SIMainInfo.PSIPubZoneNo				/*52  统筹区号*/,
                patient.SIMainInfo.POtherOwnCost.ToString()				/*53  其他自付*/,
                 patient.SIMainInfo.POtherPayCost.ToString()				/*54  其他机构*/,
                  this.Operator.ID								/*55  操作员*/
             };
        }

        /// <summary>
        /// [功能描述: 插入中间表信息]
        /// </summary>
        /// <param name="patient">医保患者登记信息</param>
        /// <param name="transType">传输类型</param>
        /// <returns>-1 : 失败 1 : 成功</returns>
        public int InsertSIInMainInfo(Register patient, string transType)
        {
            // Outpatient overload of the main-record insert: the same template and error handling
            // as the PatientInfo version, with the values taken from a Register.
            string strSql = SQL.SQL.InsertSIMainInfoPlatForm;
            try
            {
                // Overload resolution picks the Register version of MyInsertInMainInfoParam
                // because patient is typed Register in this method.
                strSql = string.Format(strSql, this.MyInsertInMainInfoParam(patient, transType));
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
                return -1;
            }
            return this.ExecNoQuery(strSql);
        }

        /// <summary>
        /// 删除医保中间表注册信息[门诊撤號無法撤離註冊信息表中的數據，在再次註冊時作刪除操作]
        /// </summary>
        /// <param name="patientID">患者ID</param>
        public void DeleteSIInMainInfo(string patientID)
        {
            // Deletes the main-record rows for one patient ID, which the summary describes as
            // clearing a stale registration before registering again. The method returns nothing,
            // so callers cannot see ExecNoQuery's result; a formatting error is visible only
            // through Err.
            string strSql = SQL.SQL.DeleteSIMainInfo;
            try
            {
                // The patient ID is the only value, formatted into {0}.
                strSql = string.Format(strSql, patientID);
            }
            catch (Exception ex)
            {
                this.Err = "格式【删除医保中间表注册信息】出错。" + ex.Message;
            }
            this.ExecNoQuery(strSql);
        }

        /// <summary>
        /// [功能描述:将医保登记对象转为对应数组串]
        /// </summary>
        /// <param name="patient">医保登记对象</param>
        /// <returns>相应的字符串数组</returns>
        private string[] MyInsertInMainInfoParam(Register patient, string transType)
        {
            #region
            // A null Register gives an empty array, which makes the caller's string.Format throw
            // and return -1.
            if (patient == null)
            {
                return new string[] { };
            }

            // Same 94-position layout as the PatientInfo version, inline numbers being position
            // plus one up to 44 and equal to the position afterwards. It differs in only three
            // places: department ID and name at 21 and 22 come from DoctorInfo.Templet.Dept
            // instead of the visit location, position 63 is the literal "1" instead of "2", and
            // Official_logo at 89 goes through ToString().
            string[] strReturn ={
				patient.ID												/*病人ID，0住院号          1*/,
                patient.SIMainInfo.RegNo								/*医保登记信息             2*/,
                patient.SIMainInfo.FeeTimes.ToString()					/* 费用序列号              3*/,
                patient.SIMainInfo.BalNo								/*结算次序                 4*/,
                patient.SIMainInfo.InvoiceNo							/*发票号                   5*/,
                patient.SIMainInfo.MedicalType.ID						/*业务传输类型             6*/,
                patient.PID.PatientNO									/*病历号                   7*/,
                patient.PID.CardNO										/*医疗证号                 8*/,
                patient.SSN												/*社会保障号               9*/,
                patient.SIMainInfo.AppNo.ToString()						/*申请编号                10*/,
                patient.SIMainInfo.ProceatePcNo							/*出院证号                11*/,
                patient.SIMainInfo.SiBegionDate.ToString("yyyy-MM-dd HH:mm:ss")/*医保病人登记日期         12*/,
                patient.SIMainInfo.SiState								/*参保状态                13*/,
                patient.Name											/*病人姓名                14*/,
                patient.Sex.ID.ToString()								/*性别                    15*/,
                patient.IDCard											/*身份证号                16*/,
                patient.SpellCode										/*拼音助记码              17*/,
                patient.Birthday.ToString("yyyy-MM-dd HH:mm:ss")		/*出生日期                18*/,
                patient.SIMainInfo.PersonType.ID						/*职工分类                19*/,
                patient.SIMainInfo.Corporation.Name						/*工作单位                20*/,
                patient.SIMainInfo.ClinicDiagNose						/*门诊诊断                21*/,
                patient.DoctorInfo.Templet.Dept.ID  /*科室ID                  22*/,
                patient.DoctorInfo.Templet.Dept.Name    /*科室名称                23*/,
                patient.Pact.PayKind.ID									/*付款方式                24*/,
                patient.Pact.ID											/*合同ID                  25*/,
                patient.Pact.Name										/*合同名称                26*/,
                patient.PVisit.PatientLocation.Bed.ID					/*床位号                  27*/,
                patient.PVisit.InTime.ToString("yyyy-MM-dd HH:mm:ss")	/*入院日期                28*/,
                patient.SIMainInfo.InDiagnoseDate.ToString("yyyy-MM-dd HH:mm:ss")/*入院诊断日期   29*/,
                patient.SIMainInfo.InDiagnose.ID						/*入院诊断ID              30*/,
                patient.SIMainInfo.InDiagnose.Name						/*入院诊断名称            31*/,
                patient.PVisit.OutTime.ToString("yyyy-MM-dd HH:mm:ss")	/*出院日期                32*/,
                patient.SIMainInfo.OutDiagnose.ID						/*出院诊断ID              33*/,
                patient.SIMainInfo.OutDiagnose.Name						/*出院诊断名称            34*/,
                patient.SIMainInfo.BalanceDate.ToString("yyyy-MM-dd HH:mm:ss")/*结算日期       35*/,
                patient.SIMainInfo.TotCost.ToString()					/*总金额                  36*/,
                patient.SIMainInfo.PayCost.ToString()					/*实际支付                37*/,
                patient.SIMainInfo.PubCost.ToString()					/*统筹支付                38*/,
                patient.SIMainInfo.ItemPayCost.ToString()				/*个人项目支付            39*/,
                patient.SIMainInfo.BaseCost.ToString()					/*个人起付线              40*/,
                patient.SIMainInfo.PubOwnCost.ToString()				/*统筹自负                41*/,
                patient.SIMainInfo.ItemYLCost.ToString()				/*个人医疗账户支付        42*/,
                patient.SIMainInfo.OwnCost.ToString()					/*个人自负                43*/,
                patient.SIMainInfo.OverTakeOwnCost.ToString()           /*超限额自付              44*/,
                patient.SIMainInfo.HosCost.ToString()					/*医院补偿金额            45*/,
                ""/*ResultFlag                1         医保结算(O)
                   会计结算(R) */,
                patient.SIMainInfo.OperInfo.ID							/* 结算/登记 经办人     46   */,
                patient.SIMainInfo.OperDate.ToString("yyyy-MM-dd HH:mm:ss")	/*结算/登记 经办日期   47   */,
                patient.SIMainInfo.YearCost.ToString()					/*年内统筹累计         48   */,
                patient.SIMainInfo.IsValid ? "1" : "0"					/*费用传输是否有效     49   */,
                patient.SIMainInfo.IsBalanced ? "1" : "0"				/*0未结算 1已经结算    50   */,
                patient.SIMainInfo.IndividualBalance.ToString()			/*个人帐户支付统筹支付部分金额   51   */,
                patient.SIMainInfo.FreezeMessage						/* 冻结信息              52   */,
                patient.SIMainInfo.ApplySequence						/*业务申请单号          53   */, 
                patient.SIMainInfo.ApplyType.ID							/*业务类型              54   */,
                patient.SIMainInfo.ApplyType.Name						/*业务类型名称          55   */,
                patient.SIMainInfo.Fund.ID								/*基金类型              56   */,
                patient.SIMainInfo.Fund.Name							/*基金类型名称          57   */,
                patient.SIMainInfo.BusinessSequence						/*业务数据流水号        58   */,
                ""                                                     /*超大额支付          59   */,
                patient.SIMainInfo.OverCost.ToString()					/*超大额个人金额        60   */,
                patient.SIMainInfo.OfficalCost.ToString()				/*所有医院管理员统筹支付部分  61  */,
                patient.SIMainInfo.Memo									/*备注                 62  */,
                "1"/*医保类型                64  */,
                transType/*业务传输类型              63  */,
                patient.SIMainInfo.PersonType.ID						/*人员类别  [打印人员参保类型]   65  */,
                patient.SIMainInfo.Corporation.ID						/*单位编码              66  */,
                patient.SIMainInfo.AnotherCity.Name						/*转往医院名称          67  */,
                patient.SIMainInfo.AnotherCity.ID						/*转往医院编码          68  */,
                patient.SIMainInfo.Disease.User01						/*特殊病种编码          69  */,
                patient.SIMainInfo.Disease.User02						/*慢性病种编码          70  */,
                patient.SIMainInfo.Disease.User03						/*普通病种编码          71  */,
                patient.SIMainInfo.Disease.Memo							/*病种申请单号          72  */,
                patient.SIMainInfo.ApplyType.User01						/*无手术审批 1有 0无    73  */,
                patient.SIMainInfo.ApplyType.User02						/*限费申请              74  */,
                patient.SIMainInfo.ApplyType.User03						/*重大疾病手术先行      75  */,
                patient.SIMainInfo.ApplyType.Memo						/*转院申请单号          76  */,
                patient.SIMainInfo.Fund.Memo							/*审批单号连接串        77  */,
                patient.SIMainInfo.InHosTimes.ToString()				/*住院次数              78  */,
                patient.SIMainInfo.SiPubCost.ToString()					/*统筹支付金额          79  */,
                patient.SIMainInfo.PubOwnCost.ToString()				/*统筹自付总额          80  */,
                patient.SIMainInfo.PayAddCost.ToString()				/*补保统筹支付总额      81  */,
                string.IsNullOrEmpty(patient.SIMainInfo.PayYear) ? "0" : patient.SIMainInfo.PayYear/*计算年月    82    */,
                patient.SIMainInfo.InDiagnose.Memo						/*入院病情           83   */,
                patient.SIMainInfo.OverTakeOwnCost.ToString()           /*超统筹个人自负总额    84    */,
                patient.SIMainInfo.OwnAddCost.ToString()				/*补费个人帐户支付总额  85    */,
                patient.SIMainInfo.OwnCashAddCost.ToString()			/*补费个人自负总额      86    */,
                patient.SIMainInfo.AreaCode.ToString()					/*[自定义] 上级机构岗位范围编码，格式###|###| 与UserCode一一对应，中间用'|'分割  87  */,
                patient.SIMainInfo.User01.ToString()/*自定义编码  88  */,
                patient.SIMainInfo.Official_logo.ToString()/* 公务员标志(是/否)       89  */,
                patient.SIMainInfo.SysCodeForSIPlat/* 中心编码Webservices       90  */,
                patient.SIMainInfo.RegisterID/* 医保登记检索号       91  */,
                patient.SIMainInfo.PFeeID/* 医保结算检索号       92  */,
                patient.SIMainInfo.User01.ToString()/* 病人类型       93  */};

            return strReturn;
            #endregion
        }

        /// <summary>
        /// 根据病历号获取医保患者登记信息【门诊医保】
        /// </summary>
        /// <param name="clinicNO">病历号</param>
        /// <param name="pactCode">合同单位代码</param>
        /// <param name="siPatient">医保登记信息实体</param>
        /// <returns>SQL语句</returns>
        public int GetRegPatientInfo(string clinicNO, string pactCode, ref Register siPatient)
        {
            // Outpatient lookup with the same base select and registration where template as the
            // inpatient GetRegPatientInfo, filled with the clinic number and pact code, but mapped
            // into Register objects by the Register overload of MyGetPatientInfo.
            string strSql = SQL.SQL.GetSIInmainInfoPlatForm;
            string strWhere = SQL.SQL.GetSIInmainInfoRegPlatForm;


            strWhere = string.Format(strWhere, clinicNO, pactCode);
            List<Register> list = new List<Register>();
            // The list starts empty, so only rows from this query can be in it when the count is
            // checked.
            int iRev = this.MyGetPatientInfo(strSql + strWhere, ref list);
            if (iRev == -1)
            {
                return -1;
            }
            // First row only; no row returns 0 and leaves siPatient unchanged. Despite the
            // summary, the return value is this -1, 0 or 1 code, not SQL text.
            if (list.Count > 0)
            {
                siPatient = list[0];
            }
            else
            {
                iRev = 0;
            }
            return iRev;

        }

        /// <summary>
        /// 根据病历号获取医保患者登记信息【门诊医保】
        /// </summary>
        /// <param name="clinicNO">病历号</param>
        /// <param name="pactCode">合同单位代码</param>
        /// <param name="invoiceNo">临时发票号</param>
        /// <param name="siPatient">医保登记信息实体</param>
        /// <returns>SQL语句</returns>
        public int GetRegPatientInfoTemp(string clinicNO, string pactCode, string invoiceNo,ref Register siPatient)
        {
            // Adds the invoice number as {2} to the temporary-registration where template; apart
            // from that it is identical to the Register GetRegPatientInfo.
            string strSql = SQL.SQL.GetSIInmainInfoPlatForm;
            string strWhere = SQL.SQL.GetSIInmainInfoRegTempForPlat;


            strWhere = string.Format(strWhere, clinicNO, pactCode, invoiceNo);
            List<Register> list = new List<Register>();
            int iRev = this.MyGetPatientInfo(strSql + strWhere, ref list);
            if (iRev == -1)
            {
                return -1;
            }
            // As before, the first match is returned and an empty result gives 0.
            if (list.Count > 0)
            {
                siPatient = list[0];
            }
            else
            {
                iRev = 0;
            }
            return iRev;

        }

        /// <summary>
        /// 根据住院号，发票号获取医保结算基本信息
        /// </summary>
        /// <param name="inpatientNO"></param>
        /// <param name="InvoiceNO">发票号</param>
        /// <param name="patient">医保患者基本信息</param>
        /// <returns>-1 : 失败 0 : 未找到记录 1 : 成功</returns>
        public int GetSIInMainInfoByInvoiceNO(string inpatientNO, string InvoiceNO, ref Register patient)
        {
            // Register twin of the inpatient invoice lookup: same templates with {0} inpatient and
            // {1} invoice number, but rows map to Register.
            string strSql = SQL.SQL.GetSIInmainInfoPlatForm;
            string strWhere = SQL.SQL.GetSIInMainInfoByInvoiceNO;
            strWhere = string.Format(strWhere, inpatientNO, InvoiceNO);
            List<Register> list = new List<Register>();
            int iRev = this.MyGetPatientInfo(strSql + strWhere, ref list);
            if (iRev == -1)
            {
                return -1;
            }
            // First row wins, empty result gives 0 and leaves patient unchanged.
            if (list.Count > 0)
            {
                patient = list[0];
            }
            else
            {
                iRev = 0;
            }
            return iRev;
        }

        /// <summary>
        /// [功能描述: 根据业务类型查询要传入的SQL语句]
        /// </summary>
        /// <param name="sql">SQL列表</param>
        /// <param name="patientList">医保患者登记信息列表</param>
        /// <returns>-1 : 失败 0 : 无匹配结果 1 : 成功</returns>
        private int MyGetPatientInfo(string sql, ref List<Register> patientList)
        {

            // Register twin of the PatientInfo mapper: the same column positions 0 to 91, with 45,
            // 59, 63 and 64 skipped, and the same -1, 0, 1 contract and append-only use of the
            // caller's list.
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                bool isFind = false;
                // isFind is set on the first row read and is the only thing that decides between 0
                // and 1 below.
                while (this.Reader.Read())
                {
                    isFind = true;
                    Register obj = new Register();

                    obj.ID = this.Reader[0].ToString();                                                                   //住院号
                    obj.SIMainInfo.RegNo = this.Reader[1].ToString();                                                     //医保登记信息
                    obj.SIMainInfo.FeeTimes = NConvert.ToInt32(this.Reader[2].ToString());                                // 费用序列号
                    obj.SIMainInfo.BalNo = this.Reader[3].ToString();                                                     //结算次序
                    obj.SIMainInfo.InvoiceNo = this.Reader[4].ToString();                                                 //发票号
                    obj.SIMainInfo.MedicalType.ID = this.Reader[5].ToString();                                            //业务传输类型
                    obj.PID.PatientNO = this.Reader[6].ToString();                                                        //病历号
                    obj.PID.CardNO = this.Reader[7].ToString();                                                           //医疗证号
                    obj.SSN = this.Reader[8].ToString();                                                                  //社会保障号
                    obj.SIMainInfo.AppNo = NConvert.ToInt32(this.Reader[9].ToString());                                   //申请编号
                    obj.SIMainInfo.ProceatePcNo = this.Reader[10].ToString();                                             //出院证号
                    obj.SIMainInfo.SiBegionDate = NConvert.ToDateTime(this.Reader[11].ToString());                        //医保病人登记日期
                    obj.SIMainInfo.SiState = this.Reader[12].ToString();                                                  //参保状态
                    obj.Name = this.Reader[13].ToString();                                                                //病人姓名
                    obj.Sex.ID = this.Reader[14].ToString();                                                              //性别 
                    obj.IDCard = this.Reader[15].ToString();                                                              //身份证号
                    obj.SpellCode = this.Reader[16].ToString();                                                           //拼音助记码
                    obj.Birthday = NConvert.ToDateTime(this.Reader[17].ToString());                                       //出生日期
                    obj.SIMainInfo.EmplType = this.Reader[18].ToString();                                                 //职工分类
                    obj.SIMainInfo.Corporation.Name = this.Reader[19].ToString();                                         //工作单位
                    obj.SIMainInfo.ClinicDiagNose = this.Reader[20].ToString();                                           //门诊诊断
                    obj.PVisit.PatientLocation.Dept.ID = this.Reader[21].ToString();                                      //科室ID
                    obj.PVisit.PatientLocation.Dept.Name = this.Reader[22].ToString();                                    //科室名称
                    obj.Pact.PayKind.ID = this.Reader[23].ToString();                                                     //付款方式
                    obj.Pact.ID = this.Reader[24].ToString();                                                             //合同ID
                    obj.Pact.Name = this.Reader[25].ToString();                                                           //合同名称
                    obj.PVisit.PatientLocation.Bed.ID = this.Reader[26].ToString();                                       //床位号
                    obj.PVisit.InTime = NConvert.ToDateTime(this.Reader[27].ToString());                                  //入院日期
                    obj.SIMainInfo.InDiagnoseDate = NConvert.ToDateTime(this.Reader[28].ToString());                      //入院诊断日期
                    obj.SIMainInfo.InDiagnose.ID = this.Reader[29].ToString();                                            //入院诊断ID
                    obj.SIMainInfo.InDiagnose.Name = this.Reader[30].ToString();                                          //入院诊断名称
                    obj.PVisit.OutTime = NConvert.ToDateTime(this.Reader[31].ToString());                                 //出院日期
                    obj.SIMainInfo.OutDiagnose.ID = this.Reader[32].ToString();                                           //出院诊断ID
                    obj.SIMainInfo.OutDiagnose.Name = this.Reader[33].ToString();                                         //出院诊断名称
                    obj.SIMainInfo.BalanceDate = NConvert.ToDateTime(this.Reader[34].ToString());                         //结算日期
                    obj.SIMainInfo.TotCost = NConvert.ToDecimal(this.Reader[35].ToString());                              // 总金额
                    obj.SIMainInfo.PayCost = NConvert.ToDecimal(this.Reader[36].ToString());                              //实际支付
                    obj.SIMainInfo.PubCost = NConvert.ToDecimal(this.Reader[37].ToString());                              //统筹支付
                    obj.SIMainInfo.ItemPayCost = NConvert.ToDecimal(this.Reader[38].ToString());                          //个人项目支付
                    obj.SIMainInfo.BaseCost = NConvert.ToDecimal(this.Reader[39].ToString());                             //个人起付线
                    obj.SIMainInfo.PubOwnCost = NConvert.ToDecimal(this.Reader[40].ToString());                           //统筹自负
                    obj.SIMainInfo.ItemYLCost = NConvert.ToDecimal(this.Reader[41].ToString());                           //个人医疗账户支付
                    obj.SIMainInfo.OwnCost = NConvert.ToDecimal(this.Reader[42].ToString());                              //个人自负
                    obj.SIMainInfo.OverTakeOwnCost = NConvert.ToDecimal(this.Reader[43].ToString());                      //超限额自付
                    // Column 45 is skipped after this one, exactly as in the PatientInfo mapper.
                    obj.SIMainInfo.HosCost = NConvert.ToDecimal(this.Reader[44].ToString());                              //医院补偿金额
                    //医保结算(O)
                    //会计结算(R)
                    obj.SIMainInfo.OperInfo.ID = this.Reader[46].ToString();                                              // 结算/登记 经办人
                    obj.SIMainInfo.OperDate = NConvert.ToDateTime(this.Reader[47].ToString());                            //结算/登记 经办日期
                    obj.SIMainInfo.YearCost = NConvert.ToDecimal(this.Reader[48].ToString());                             //年内统筹累计
                    // Flags count as true only for the exact text "1".
                    obj.SIMainInfo.IsValid = this.Reader[49].ToString() == "1" ? true : false;                            //费用传输是否有效
                    obj.SIMainInfo.IsBalanced = this.Reader[50].ToString() == "1" ? true : false;                         //0未结算 1已经结算 
                    obj.SIMainInfo.IndividualBalance = NConvert.ToDecimal(this.Reader[51].ToString());                    //个人帐户支付统筹支付部分金额
                    obj.SIMainInfo.FreezeMessage = this.Reader[52].ToString();                                            // 冻结信息
                    obj.SIMainInfo.ApplySequence = this.Reader[53].ToString();                                            //业务申请单号 
                    obj.SIMainInfo.ApplyType.ID = this.Reader[54].ToString();                                             //业务类型
                    obj.SIMainInfo.ApplyType.Name = this.Reader[55].ToString();                                           //业务类型名称
                    obj.SIMainInfo.Fund.ID = this.Reader[56].ToString();                                                  //基金类型
                    obj.SIMainInfo.Fund.Name = this.Reader[57].ToString();                                                //基金类型名称
                    obj.SIMainInfo.BusinessSequence = this.Reader[58].ToString();                                         //业务数据流水号

                    //超大额支付            
                    obj.SIMainInfo.OverCost = NConvert.ToDecimal(this.Reader[60].ToString());                             //超大额个人金额
                    obj.SIMainInfo.OfficalCost = NConvert.ToDecimal(this.Reader[61].ToString());                          //所有医院管理员统筹支付部分
                    obj.SIMainInfo.Memo = this.Reader[62].ToString();                                                     //备注
                    //报销类型            
                    obj.SIMainInfo.PersonType.ID = this.Reader[65].ToString();                                            //人员类别
                    obj.SIMainInfo.Corporation.ID = this.Reader[66].ToString();                                           //单位编码
                    obj.SIMainInfo.AnotherCity.Name = this.Reader[67].ToString();                                         //转往医院名称
                    obj.SIMainInfo.AnotherCity.ID = this.Reader[68].ToString();                                           //转往医院编码
                    obj.SIMainInfo.Disease.User01 = this.Reader[69].ToString();                                           //特殊病种编码
                    obj.SIMainInfo.Disease.User02 = this.Reader[70].ToString();                                           //慢性病种编码
                    obj.SIMainInfo.Disease.User03 = this.Reader[71].ToString();                                           //普通病种编码
                    obj.SIMainInfo.Disease.Memo = this.Reader[72].ToString();                                             //病种申请单号
                    obj.SIMainInfo.ApplyType.User01 = this.Reader[73].ToString();                                         //无手术审批 1有 0无
                    obj.SIMainInfo.ApplyType.User02 = this.Reader[74].ToString();                                         //限费申请
                    obj.SIMainInfo.ApplyType.User03 = this.Reader[75].ToString();                                         //重大疾病手术先行
                    obj.SIMainInfo.ApplyType.Memo = this.Reader[76].ToString();                                           //转院申请单号
                    obj.SIMainInfo.Fund.Memo = this.Reader[77].ToString();                                                //审批单号连接串
                    obj.SIMainInfo.InHosTimes = NConvert.ToInt32(this.Reader[78].ToString());                             //住院次数
                    obj.SIMainInfo.SiPubCost = NConvert.ToDecimal(this.Reader[79].ToString());                            //统筹支付金额
                    // PubOwnCost read from column 40 above is replaced here by column 80.
                    obj.SIMainInfo.PubOwnCost = NConvert.ToDecimal(this.Reader[80].ToString());                           //统筹自付总额
                    obj.SIMainInfo.PayAddCost = NConvert.ToDecimal(this.Reader[81].ToString());                           //补保统筹支付总额
                    obj.SIMainInfo.PayYear = this.Reader[82].ToString();                                                  //计算年月          
                    obj.SIMainInfo.InDiagnose.Memo = this.Reader[83].ToString();                                          //入院病情 1:危 2:急 3:一般 4:病危
                    // OverTakeOwnCost read from column 43 is replaced here by column 84.
                    obj.SIMainInfo.OverTakeOwnCost = NConvert.ToDecimal(this.Reader[84].ToString());                      //超统筹个人自负总额
                    obj.SIMainInfo.OwnAddCost = NConvert.ToDecimal(this.Reader[85].ToString());                           //补费个人帐户支付总额
                    obj.SIMainInfo.OwnCashAddCost = NConvert.ToDecimal(this.Reader[86].ToString());                       //补费个人自负 总额
                    // Column 87 lands in AreaCode here, while the PatientInfo mapper stores the
                    // same position in User03.
                    obj.SIMainInfo.AreaCode = this.Reader[87].ToString();                                                 //统筹区号
                    obj.SIMainInfo.User01 = this.Reader[88].ToString();                                                   //自定义
                    obj.SIMainInfo.SysCodeForSIPlat = this.Reader[89].ToString();                                         //中心编码webservice
                    obj.SIMainInfo.RegisterID = this.Reader[90].ToString();                                               //医保登记检索号
                    obj.SIMainInfo.PFeeID = this.Reader[91].ToString();                                                   //医保结算检索号

                    // A row is appended only after all its columns map, so a failure on one row
                    // returns -1 with earlier rows already in the list.
                    patientList.Add(obj);
                }
                if (!isFind)
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                // Same error text and -1 result as the PatientInfo mapper; the finally still
                // closes the reader.
                this.Err = "查询数据中出错。" + e.Message;
                return -1;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
            return 1;
        }

        /// <summary>
        /// 获取结算医保交易流水号（已产生交易的HIS与中心端的统一的关联)
        /// </summary>
        /// <param name="businessSeqNO">产生的医保交易流水号</param>
        /// <returns>1 成功</returns>
        public int GetBusinessSeqNO(string hospitalNO, ref string businessSeqNO)
        {
            //医保交易流水号：年月日时分秒+医院编码+毫秒
            System.DateTime now = System.DateTime.Now;
            // Builds the business sequence number as 14 digits of local time (yyyyMMddHHmmss),
            // then hospitalNO, then the millisecond padded to four digits. DateTime.Now is read
            // once above, so the date part and the millisecond come from the same instant.
            // Example: hospitalNO "H01" at millisecond 7 gives the timestamp followed by "H01" and
            // "0007"; at millisecond 123 the tail is "H010123". Two calls in the same millisecond
            // for the same hospital give the same value, since nothing else varies.
            string nowStr = now.ToString("yyyyMMddHHmmss");
            string mlSecond = now.Millisecond.ToString();

            // Milliseconds run from 0 to 999, so the four-digit padding always adds at least one
            // leading zero.
            businessSeqNO = nowStr + hospitalNO + mlSecond.PadLeft(4, '0');
            // There is no failure path; the result is always 1.
            return 1;

        }
        /// <summary>
        /// 获取医保结算门诊发票号
        /// </summary>
        /// <param name="inpatientNo">门诊流水号</param>
        /// <returns></returns>
        public string GetMaxBalNo(string inpatientNo)
        {
            // Returns the value from the last row of GetMaxBalNoForPlat for the given number, or
            // an empty string when formatting, reading or closing throws. An empty result set also
            // gives an empty string, so callers cannot tell no row from an error by the return
            // value alone.
            string sql = "";

            string maxBalNo = "";
            try
            {
                sql = string.Format(SQL.SQL.GetMaxBalNoForPlat, inpatientNo);
            }
            catch (Exception e)
            {
                // Both ErrCode and Err receive the exception message on each error path of this
                // method.
                this.ErrCode = e.Message;
                this.Err = e.Message;

                return "";
            }
            this.ExecQuery(sql);
            try
            {
                // Each row overwrites maxBalNo, so only the last row's first column is returned.
                while (this.Reader.Read())
                {
                    maxBalNo = this.Reader[0].ToString();
                }
                // The reader is closed only on the success path; when Read throws, control goes
                // straight to the catch.
                this.Reader.Close();
                return maxBalNo;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return "";
            }
        }

        /// <summary>
        /// 获取住院结算序号,多条序列号以|分隔
        /// </summary>
        /// <param name="inpatientNO">住院流水号</param>
        /// <param name="balanceNO">结算序号</param>
        /// <returns>-1:失败 0 一条结算次序，1 多条结算次序</returns>
        public int GetBalNo(string inpatientNO, string invoiceNO, string transType, string typeCode, ref string balanceNO)
        {
            // This query text is inline rather than taken from SQL.SQL, and every value is passed
            // through EscapeSqlValue before being placed between the quotes of the template.
            string sql = @"Select s.Balance_No From FIN_IPR_SIINMAININFO_LOCAL s Where s.Inpatient_No = '{0}' And s.Invoice_No = '{1}' And s.Trans_Type = '{2}' And s.Type_Code = '{3}'  ";
            try
            {
                // Formatting failure returns -1 with a message of its own, before any query runs.
                sql = string.Format(sql, this.EscapeSqlValue(inpatientNO), this.EscapeSqlValue(invoiceNO), this.EscapeSqlValue(transType), this.EscapeSqlValue(typeCode));
            }
            catch (Exception e)
            {
                this.Err = "格式化获取医保患者结算序号出错!" + e.Message;
                return -1;
            }

            try
            {
                // A failed query returns -1 from inside the try with Err as the base class left
                // it.
                if (this.ExecQuery(sql) == -1)
                {
                    return -1;
                }
                // All balance numbers are gathered first so the count can decide between the
                // single and the joined form.
                List<string> balList = new List<string>();
                while (this.Reader.Read())
                {
                    balList.Add(this.Reader[0].ToString());
                }
                this.Reader.Close();
                string strbalanceNo = string.Empty;
                // Two or more rows are joined with '|': balance numbers 1, 2 and 3 build "1|2|3|",
                // the trailing bar is cut by the Substring below giving "1|2|3", and the method
                // returns 1.
                if (balList.Count > 1)
                {
                    foreach (string balance in balList)
                    {
                        strbalanceNo = strbalanceNo + balance + "|";
                    }
                    strbalanceNo = strbalanceNo.Substring(0, strbalanceNo.Length - 1);
                    balanceNO = strbalanceNo;
                    return 1;
                }
                // Exactly one row is returned as is with result 0. With no rows balList[0] throws
                // ArgumentOutOfRangeException, which the catch turns into -1 with Err set, leaving
                // balanceNO unchanged.
                balanceNO = balList[0];
                return 0;
            }
            catch (Exception e)
            {
                this.Err = "获取医保患者结算序号信息出错!" + e.Message;
                return -1;
            }
        }

        /// <summary>
        /// 根据身份证号查询医保
        /// </summary>
        /// <param name="idNO"></param>
        /// <param name="InpatientNO">住院流水号</param>
        /// <returns></returns>
        public int GetInpatientNO(string idNO, ref string InpatientNO)
        {
            // Finds the inpatient serial number for an ID card number among admissions whose
            // In_State is I, B or R. The ID card number is quote-escaped before formatting.
            string sql = @"select m.inpatient_no from fin_ipr_inmaininfo m where m.idenno ='{0}' and m.In_State in ('I','B','R')";
            try
            {
                sql = string.Format(sql, this.EscapeSqlValue(idNO));
            }
            catch (Exception e)
            {
                this.Err = "格式化根据身份证号获取住院流水号出错!" + e.Message;
                return -1;
            }

            try
            {
                if (this.ExecQuery(sql) == -1)
                {
                    return -1;
                }
                // When several admissions match, the last row read is kept; with none, InpatientNO
                // keeps its incoming value and the method still returns 1.
                while (this.Reader.Read())
                {
                    InpatientNO = this.Reader[0].ToString();

                }
                this.Reader.Close();

            }
            catch (Exception e)
            {
                this.Err = "根据身份证号获取住院流水号出错!" + e.Message;
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 根据身份证号查询医保
        /// </summary>
        /// <param name="idNO"></param>
        /// <param name="registerNO">门诊卡号</param>
        /// <returns></returns>
        public int GetRegisterNO(string idNO, ref string registerNO)
        {
            // Takes the highest card number registered for the ID card, ignoring card numbers
            // whose first character is '9'. An aggregate max returns one row even when nothing
            // matches, and its null value prints as an empty string, so registerNO becomes "" in
            // that case.
            string sql = @"select max(c.card_no) from fin_opr_register c where c.idenno = '{0}' and substr(c.card_no,0,1) <>'9'";
            try
            {
                sql = string.Format(sql, this.EscapeSqlValue(idNO));
            }
            catch (Exception e)
            {
                this.Err = "格式化根据身份证号获取住院流水号出错!" + e.Message;
                return -1;
            }

            try
            {
                if (this.ExecQuery(sql) == -1)
                {
                    return -1;
                }
                // The last row wins, though the aggregate query yields at most one.
                while (this.Reader.Read())
                {
                    registerNO = this.Reader[0].ToString();

                }
                this.Reader.Close();

            }
            catch (Exception e)
            {
                this.Err = "根据身份证号获取住院流水号出错!" + e.Message;
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private string EscapeSqlValue(string value)
        {
            // Doubles every single quote so a value can sit inside a quoted SQL literal: a'b
            // becomes a''b. null stays null, and string.Format then inserts it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 创建医保序列发票流水号
        /// </summary>
        /// <param name="siInvoiceNO"></param>
        /// <returns></returns>
        public int CreateSIInvoiceNO(ref string siInvoiceNO)
        {
            // Draws the next value of the database sequence SEQ_SI_INVOICENO through
            // ExecSqlReturnOne.
            string sql = "select SEQ_SI_INVOICENO.Nextval from dual";
            string siInvoiceSeqNo = this.ExecSqlReturnOne(sql);
            // An empty result or the text "-1" counts as failure; siInvoiceNO is then left
            // unchanged.
            if (string.IsNullOrEmpty(siInvoiceSeqNo) || siInvoiceSeqNo == "-1")
            {
                return -1;
            }
            siInvoiceNO = siInvoiceSeqNo;
            return 1;
        }

        /// <summary>
        /// 创建医保门诊患者ID
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int CreateSIPID(ref string pid)
        {
            // Draws the next value of SEQ_SI_CLINICNO; the same empty-or-"-1" failure rule
            // applies.
            string sql = "select SEQ_SI_CLINICNO.Nextval from dual";
            string pidSeqNo = this.ExecSqlReturnOne(sql);
            if (string.IsNullOrEmpty(pidSeqNo) || pidSeqNo == "-1")
            {
                return -1;
            }
            pid = pidSeqNo;
            // Pads the sequence value with leading zeros to 12 characters and prefixes the literal
            // HYMZ: sequence value 345 becomes HYMZ000000000345, 16 characters in all. A value
            // longer than 12 digits is kept whole, since PadLeft never truncates.
            pid = "HYMZ" + pid.PadLeft(12, '0');
            return 1;

        }

        /// <summary>
        /// 根据病历号查询该病人在医保系统是否有登记（多家医保需传合同单位）
        /// </summary>
        /// <param name="pid">门诊号</param>
        /// <param name="pactCode">合同单位</param>
        /// <returns></returns>
        public int GetBalanceCount(string pid, string pactCode)
        {
            // Returns the scalar count from GetBalanceCountPlatForm for the patient ID {0} and
            // pact code {1}.
            string sqlBalcount = SQL.SQL.GetBalanceCountPlatForm;
            sqlBalcount = string.Format(sqlBalcount, pid, pactCode);
            string strBalcount = this.ExecSqlReturnOne(sqlBalcount);

            // An empty scalar or the text "-1" returns -1; a real count of zero comes back as 0,
            // so 0 here means no record rather than failure.
            if (string.IsNullOrEmpty(strBalcount) || strBalcount == "-1")
            {
                return -1;
            }
            int balcount = NConvert.ToInt32(strBalcount);
            return balcount;
        }

        /// <summary>
        /// 插入取消结算时的成本数据
        /// </summary>
        /// <param name="inpatientNO">住院号</param>
        /// <param name="invoiceNO">发票号</param>
        /// <param name="balanceNO">结算序号</param>
        /// <param name="operDate">操作日期</param>
        /// <param name="operCode">操作员</param>
        /// <param name="HISBizSeqNO">His交易流水号</param>
        /// <param name="CenterBizSeqNO">医保中心交易流水号</param>
        /// <param name="BizCycleNO">该次与医保中心的交易操作周期</param>
        /// <returns>成功 返回>0失败 返回-1</returns>
        public int InsertCancelBalanceSIMainInfo(string inpatientNO, string invoiceNO, string balanceNO, DateTime operDate, string operCode, string HISBizSeqNO, string CenterBizSeqNO, string BizCycleNO)
        {
            string sql = SQL.SQL.InsertCancelBalanceSIMainInfoPlatForm;

            // Placeholder order differs from parameter order: {5} receives CenterBizSeqNO and {6}
            // receives HISBizSeqNO, although HISBizSeqNO comes first in the signature. The
            // operation date goes into {3} as yyyy-MM-dd HH:mm:ss and the cycle number into {7}.
            sql = string.Format(sql, inpatientNO, invoiceNO, balanceNO, operDate.ToString("yyyy-MM-dd HH:mm:ss"), operCode, CenterBizSeqNO, HISBizSeqNO, BizCycleNO);
             
            // There is no try here, so a formatting exception propagates to the caller.
            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 获取疾病诊断列表
        /// </summary>
        /// <returns>疾病诊断列表</returns>
        public System.Collections.ArrayList GetDiagnoseList(string pactCode)
        {
            // Lists diagnoses for a pact. Returns null on failure and an ArrayList of Const
            // objects, possibly empty, otherwise.
            string sql = SQL.SQL.GetDiagnosebyPactForPlatForm;
            ArrayList al = new ArrayList();
            Const info = null;
            try
            {
                // pactCode is handed to the ExecQuery overload that takes extra arguments instead
                // of being formatted in here; a failed query returns null straight away.
                if (this.ExecQuery(sql, pactCode) == -1) return null;

                while (this.Reader.Read())
                {
                    info = new Const();
                    // Column 0 is not read; ID, name and spell code come from columns 1 to 3.
                    info.ID = this.Reader[1].ToString();
                    info.Name = this.Reader[2].ToString();
                    info.SpellCode = this.Reader[3].ToString();
                    al.Add(info);
                }
            }
            catch (Exception e)
            {
                // Only Err is set on a read failure; ErrCode is untouched in this method.
                this.Err = e.Message;
                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    Reader.Close();
                }
            }
            return al;
        }

        /// <summary>
        /// 通过院内编码查中心端诊断
        /// </summary>
        /// <returns>疾病诊断列表</returns>
        public NeuObject GetCenterDiagnoseListByHiscode(string pactCode, string hiscode)
        {
            // Returns the center diagnosis mapped to one HIS code for a pact, both passed as
            // ExecQuery arguments.
            string sql = SQL.SQL.GetCenterDiagnoseForPlatForm;
            NeuObject info = null;
            try
            {
                if (this.ExecQuery(sql, pactCode, hiscode) == -1) return null;

                // Each row replaces info, so only the last match survives. When no row matches the
                // result is null, which is also what every failure returns, so null alone does not
                // tell a miss from an error.
                while (this.Reader.Read())
                {
                    info = new NeuObject();
                    info.ID = this.Reader[0].ToString();
                    info.Name = this.Reader[1].ToString();
                }

            }
            catch (Exception e)
            {
                this.Err = e.Message;
                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    Reader.Close();
                }
            }
            return info;
        }

        #region 定点医疗机构，审批病种接口方法
        /// <summary>
        /// 业务方法
        /// </summary>
        /// <param name="pactCode">pactCode</param>
        /// <returns></returns>
        public System.Collections.ArrayList GetDiagnoseListApprove(string pactCode)
        {
            // Same as GetDiagnoseList but uses the GetDiagnosebyPactApprove template, again
            // skipping column 0.
            string sql = SQL.SQL.GetDiagnosebyPactApprove;
            ArrayList al = new ArrayList();
            Const info = null;
            try
            {
                // pactCode goes through the argument-taking ExecQuery overload.
                if (this.ExecQuery(sql, pactCode) == -1) return null;

                while (this.Reader.Read())
                {
                    info = new Const();
                    info.ID = this.Reader[1].ToString();
                    info.Name = this.Reader[2].ToString();
                    info.SpellCode = this.Reader[3].ToString();
                    al.Add(info);
                }
            }
            catch (Exception e)
            {
                this.Err = e.Message;
                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    Reader.Close();
                }
            }
            return al;
        }
        /// <summary>
        /// 业务方法
        /// </summary>
        /// <param name="InpatientNo">InpatientNo</param>
        /// <param name="PactID">PactID</param>
        /// <returns></returns>
        public Const GetDiagnoseByInpatient(string InpatientNo, string PactID)
        {
            // Returns the diagnosis for one inpatient and pact, both passed as ExecQuery
            // arguments; the last row wins and null means either no row or failure.
            string sql = SQL.SQL.GetDiagnoseByInpatientZY;
            Const info = null;
            try
            {
                if (this.ExecQuery(sql, InpatientNo, PactID) == -1) return null;

                while (this.Reader.Read())
                {
                    info = new Const();
                    // Four columns are read: ID, name, memo and User01.
                    info.ID = this.Reader[0].ToString();
                    info.Name = this.Reader[1].ToString();
                    info.Memo = this.Reader[2].ToString();
                    info.User01 = this.Reader[3].ToString();
                }

            }
            catch (Exception e)
            {
                this.Err = e.Message;
                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    Reader.Close();
                }
            }
            return info;
        }

        /// <summary>
        /// 业务方法
        /// </summary>
        /// <param name="InpatientNo">InpatientNo</param>
        /// <param name="PactID">PactID</param>
        /// <returns></returns>
        public ArrayList GetDiagnoseByInpatientList(string InpatientNo, string PactID)
        {
            // List version of GetDiagnoseByInpatient with its own template; each row becomes a
            // Const with seven columns.
            string sql = SQL.SQL.GetDiagnoseByInpatientALL;
            ArrayList al = new ArrayList();
            Const info = null;
            try
            {
                if (this.ExecQuery(sql, InpatientNo, PactID) == -1) return null;

                while (this.Reader.Read())
                {
                    info = new Const();
                    // Columns 0 to 6 map to ID, Name, Memo, User01, User02, User03 and UserCode.
                    info.ID = this.Reader[0].ToString();
                    info.Name = this.Reader[1].ToString();
                    info.Memo = this.Reader[2].ToString();
                    info.User01 = this.Reader[3].ToString();
                    info.User02 = this.Reader[4].ToString();
                    info.User03 = this.Reader[5].ToString();
                    info.UserCode = this.Reader[6].ToString();
                    al.Add(info);
                }
            }
            catch (Exception e)
            {
                this.Err = e.Message;
                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    Reader.Close();
                }
            }

            return al;

        }

        #endregion

        #region 医保接口签到签退信息维护

        /// <summary>
        /// 获取未签退的签到交易信息
        /// </summary>
        /// <param name="sign">医保签到实体</param>
        /// <returns>1成功</returns>
        public int GetSignInfo(ref Sign sign)
        {
            // Returns the current operator's sign-in record: GetSignInfo with isSignIn true, first
            // row copied out with result 1, no row 0, failure -1.
            List<Sign> signList = new List<Sign>();

            // The operator code comes from this.Operator, set on the base class, not from a
            // parameter.
            int res = this.GetSignInfo(this.Operator.ID, true, ref signList);

            if (res == -1)
            {
                return -1;
            }
            // Only the first row is used even when the operator has several open sign-ins.
            if (signList.Count > 0)
            {
                sign = signList[0];
                res = 1;
            }
            else
            {
                res = 0;
            }

            return res;
        }

        /// <summary>
        /// 获取未签退的签到交易信息
        /// </summary>
        /// <param name="OperatorID">操作员编号</param>
        /// <param name="sign">医保签到实体</param>
        /// <returns>1成功</returns>
        public int GetSignInfo(string OperatorID, ref Sign sign)
        {
            // Same as the overload above but for an explicitly given operator.
            List<Sign> signList = new List<Sign>();

            int res = this.GetSignInfo(OperatorID, true, ref signList);

            if (res == -1)
            {
                return -1;
            }
            // First row with 1, none with 0; sign keeps its incoming value when nothing matches.
            if (signList.Count > 0)
            {
                sign = signList[0];
                res = 1;
            }
            else
            {
                res = 0;
            }

            return res;
        }

        /// <summary>
        /// 查询未签退的签到明细和诉合明细
        /// </summary>
        /// <param name="list">医保签到实体列表</param>
        /// <returns>1成功</returns>
        public int GetSignInfo(ref List<Sign> list)
        {
            //查询会诉合数据

            List<Sign> signInList = new List<Sign>();
            // Collects the current operator's rows with the sign-in flag "1" first and then those
            // with flag "0" into one list.
            int res = this.GetSignInfo(this.Operator.ID, true, ref signInList);
            if (res == -1)
            {
                return -1;
            }

            //查询诉合明细数据
            List<Sign> signOutList = new List<Sign>();
            // Because MyGetSignInfo returns only -1 or 1, the final result is 1 whenever neither
            // query failed, even if both came back empty.
            res = this.GetSignInfo(this.Operator.ID, false, ref signOutList);
            if (res == -1)
            {
                return -1;
            }

            // AddRange puts the flag-0 rows after the flag-1 rows, and list is replaced by this
            // combined list rather than appended to.
            signInList.AddRange(signOutList);
            list = signInList;
            return res;
        }

        /// <summary>
        /// 查询签到签退交易信息
        /// </summary>
        /// <param name="operCode">操作员</param>
        /// <param name="isSignIn">签到还是签退信息 True为签到转入信息表中的数据 false为签退转入信息表中的数据</param>
        /// <param name="signList">医保签到实体列表</param>
        /// <returns>1成功</returns>
        public int GetSignInfo(string operCode, bool isSignIn, ref List<Sign> signList)
        {
            // The where template gets the operator as {0} and the flag as {1}: "1" for true, "0"
            // for false. Results are appended to signList, which is not cleared.
            string sql = SQL.SQL.GetSignInfoMain;

            string where = SQL.SQL.GetSignInfoByOperAndSigninFlag;

            where = string.Format(where, operCode, (isSignIn ? "1" : "0"));
            return this.MyGetSignInfo(sql + where, ref signList);
        }

        /// <summary>
        /// 获取未签退的签到交易信息 按签到日期
        /// </summary>
        /// <param name="beginDate">医保登记起始时间</param>
        /// <param name="endDate">医保登记截止时间</param>
        /// <param name="sign">医保签到实体</param>
        /// <returns>1成功</returns>
        public int GetSignInfo(DateTime beginDate, DateTime endDate, ref Sign sign)
        {
            // Date-bounded version of GetSignInfo(ref Sign): the current operator, flag "1", and
            // the given sign-in date range.
            List<Sign> signList = new List<Sign>();

            int res = this.GetSignInfo(this.Operator.ID, true, beginDate, endDate, ref signList);

            if (res == -1)
            {
                return -1;
            }
            // First row gives 1, none gives 0, failure -1.
            if (signList.Count > 0)
            {
                sign = signList[0];
                res = 1;
            }
            else
            {
                res = 0;
            }

            return res;
        }

        /// <summary>
        /// 查询未签退的签到明细和诉合明细 按签到日期
        /// </summary>
        ///  <param name="beginDate">医保登记起始时间</param>
        /// <param name="endDate">医保登记截止时间</param>
        /// <param name="list">医保签到实体列表</param>
        /// <returns>1成功</returns>
        public int GetSignInfo(DateTime beginDate, DateTime endDate, ref List<Sign> list)
        {
            //查询会诉合数据

            List<Sign> signInList = new List<Sign>();
            // Date-bounded version of the combining overload: flag-1 rows first, then flag-0 rows,
            // both for the current operator and range.
            int res = this.GetSignInfo(this.Operator.ID, true, beginDate, endDate, ref signInList);
            if (res == -1)
            {
                return -1;
            }

            //查询诉合明细数据
            List<Sign> signOutList = new List<Sign>();
            // The result is that of this second query, so it is 1 unless a query failed.
            res = this.GetSignInfo(this.Operator.ID, false, beginDate, endDate, ref signOutList);
            if (res == -1)
            {
                return -1;
            }

            signInList.AddRange(signOutList);
            list = signInList;
            return res;
        }

        /// <summary>
        /// 查询签到签退交易信息 按签到日期
        /// </summary>
        /// <param name="operCode">操作员</param>
        /// <param name="isSignIn">签到还是签退信息 True为签到转入信息表中的数据 false为签退转入信息表中的数据</param>
        /// <param name="beginDate">签到日期开始</param>
        /// <param name="endDate">签到日期截止</param>
        /// <param name="signList">医保签到实体列表</param>
        /// <returns>1成功</returns>
        public int GetSignInfo(string operCode, bool isSignIn, DateTime beginDate, DateTime endDate, ref List<Sign> signList)
        {

            string sql = SQL.SQL.GetSignInfoMain;


            // Dates go into {2} and {3} as yyyy-MM-dd HH:mm:ss after operator {0} and flag {1}.
            string where = SQL.SQL.GetSignInfoByOperAndSigninFlagAndSignDate;

            where = string.Format(where, operCode, (isSignIn ? "1" : "0"), beginDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.ToString("yyyy-MM-dd HH:mm:ss"));
            return this.MyGetSignInfo(sql + where, ref signList);
        }

        /// <summary>
        /// 根据SQL语句读取数据
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="signList">医保签到实体列表</param>
        /// <returns>1成功</returns>
        private int MyGetSignInfo(string sql, ref List<Sign> signList)
        {
            // Unlike the patient mappers there is no not-found code: an empty result returns 1
            // with nothing appended.
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                while (this.Reader.Read())
                {
                    Sign sign = new Sign();

                    // Thirteen columns, 0 to 12, in the same field order that MyGetInsertSignParam
                    // writes.
                    sign.Oper.ID = this.Reader[0].ToString();
                    sign.SigninBizSeqNO = this.Reader[1].ToString();
                    sign.SigninBizCycleNO = this.Reader[2].ToString();
                    // Online and sign-in flags count as true only for the exact text "1".
                    sign.IsOnline = this.Reader[3].ToString() == "1" ? true : false;
                    sign.IsSignIn = this.Reader[4].ToString() == "1" ? true : false;
                    sign.SignInOper.OperTime = NConvert.ToDateTime(this.Reader[5].ToString());
                    sign.SignOutOper.OperTime = NConvert.ToDateTime(this.Reader[6].ToString());
                    sign.SignoutBizSeqNO = this.Reader[7].ToString();
                    sign.SignoutBizCycleNO = this.Reader[8].ToString();
                    sign.SigninHISBizSeqNO = this.Reader[9].ToString();
                    sign.SignoutHISBizSeqNO = this.Reader[10].ToString();
                    sign.MacAddress = this.Reader[11].ToString();
                    sign.Users = this.Reader[12].ToString();

                    signList.Add(sign);
                }
            }
            catch (Exception e)
            {
                this.Err = "读取签到数据出错！" + e.Message;
                return -1;
            }
            finally
            {
                // The finally closes the reader after both normal completion and the -1 return in
                // the catch.
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
            return 1;
        }

        /// <summary>
        /// 插入签到交易信息
        /// </summary>
        /// <param name="signin">医保签到实体</param>
        /// <returns>1成功</returns>
        public int InsertSignInfo(Sign signin)
        {
            // Formats the sign-in insert with the 13 values from MyGetInsertSignParam. Unlike most
            // inserts here there is no try around string.Format, so a formatting exception or a
            // null Sign propagates to the caller.
            string sql = SQL.SQL.InsertSignInfo;
            sql = string.Format(sql, this.MyGetInsertSignParam(signin));

            // ExecNoQuery's result is returned as is.
            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 获取签到签退的交易信息的参数
        /// </summary>
        /// <param name="signin">医保签到实体</param>
        /// <returns>成功 返回sql组成的数组</returns>
        private string[] MyGetInsertSignParam(Sign signin)
        {
            // Booleans become "1" or "0" and both times use yyyy-MM-dd HH:mm:ss, so a record
            // inserted at sign-in also writes whatever SignOutOper.OperTime holds at that moment.
            string[] sqlArr = {
                                  signin.Oper.ID,                                                   //操作员
                                  signin.SigninBizSeqNO,                                            //签到交易流水号
                                  signin.SigninBizCycleNO,                                          //签到业务周期号
                                  signin.IsOnline ? "1" : "0",                                      //是否联网
                                  signin.IsSignIn ? "1" : "0",                                      //是否已经签到
                                  signin.SignInOper.OperTime.ToString("yyyy-MM-dd HH:mm:ss"),       //签到时间
                                  signin.SignOutOper.OperTime.ToString("yyyy-MM-dd HH:mm:ss"),      //签退时间
                                  signin.SignoutBizSeqNO,                                           //签退交易流水号
                                  signin.SignoutBizCycleNO,                                         //签退业务周期号
                                  signin.SigninHISBizSeqNO,                                         //签到HIS交易流水号
                                  signin.SignoutHISBizSeqNO,                                        //签退HIS交易流水号
                                  signin.MacAddress,                                                //Mac地址
                                  signin.Users                                                      //签到数据包
                              };
            return sqlArr;
        }

        /// <summary>
        /// 更改签退交易信息
        /// </summary>
        /// <param name="signin">医保签退实体</param>
        /// <returns>1成功</returns>
        public int UpdateSingOutInfo(Sign signin)
        {
            // Seven placeholders: {0} operator, {1} sign-in cycle number, {2} the sign-in flag as
            // "1" or "0", {3} sign-out time, {4} sign-out sequence, {5} sign-out cycle number and
            // {6} the HIS sign-out sequence.
            string sql = SQL.SQL.UpdateSignOutInfo;


            sql = string.Format(
                sql,
                signin.Oper.ID,//操作员
                signin.SigninBizCycleNO,//签到交易周期号
                (signin.IsSignIn ? "1" : "0"),//是否已经签到
                signin.SignOutOper.OperTime.ToString("yyyy-MM-dd HH:mm:ss"),//签退时间
                signin.SignoutBizSeqNO,//签退交易流水号
                signin.SignoutBizCycleNO,//签退业务周期号
                signin.SignoutHISBizSeqNO//签退HIS交易流水号
                );

            // No try surrounds the formatting, so errors there propagate; the update's own result
            // is returned.
            return this.ExecNoQuery(sql);
        }

        #endregion

        #region 日结
        /// <summary>
        ///查询签退财务信息
        /// </summary>
        /// <param name="operCode">操作员编码 ，如果为 null或者为 空 则全院查询</param>
        /// <param name="bizCycleNO">签退交易周期号</param>
        /// <param name="feeInfo"> 费用基本信息实体</param>
        /// <returns>1成功</returns>
        public int GetSignCheckAccountInfo(string operCode, string bizCycleNO, ref FT feeInfo)
        {
            // {2} is the literal ALL here, where the other overload passes "1" for outpatient or
            // "2" otherwise; operator {0} and cycle number {1} come first.
            string sql = SQL.SQL.GetSignCheckAccountFeeInfo;
            sql = string.Format(sql, operCode, bizCycleNO, "ALL");

            return this.MyGetSignCheckAccountInfo(sql, ref feeInfo);

        }

        /// <summary>
        ///查询签退财务信息
        /// </summary>
        /// <param name="operCode">操作员编码 ，如果为 null或者为 空 则全院查询</param>
        /// <param name="bizCycleNO">签退交易周期号</param>
        /// <param name="isOutpatient">是否是门诊日结</param>
        /// <param name="feeInfo"> 费用基本信息实体</param>
        /// <returns>1成功</returns>
        public int GetSignCheckAccountInfo(string operCode, string bizCycleNO, bool isOutpatient, ref FT feeInfo)
        {
            string sql = SQL.SQL.GetSignCheckAccountFeeInfo;
            // isOutpatient true sends "1", false sends "2", into the third placeholder.
            sql = string.Format(sql, operCode, bizCycleNO, isOutpatient ? "1" : "2");

            return this.MyGetSignCheckAccountInfo(sql, ref feeInfo);

        }

        /// <summary>
        /// 根据SQL获取相关数据
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="feeInfo">费用基本信息实体</param>
        /// <returns>1成功</returns>
        private int MyGetSignCheckAccountInfo(string sql, ref FT feeInfo)
        {
            // Fills seven FT properties from columns 0 to 6: ID, then total, own, pay, public,
            // rebate and derate amounts.
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                // The last row wins; an empty result leaves feeInfo untouched and still returns 1.
                while (this.Reader.Read())
                {
                    feeInfo.ID = this.Reader[0].ToString();
                    feeInfo.TotCost = NConvert.ToDecimal(this.Reader[1].ToString());
                    feeInfo.OwnCost = NConvert.ToDecimal(this.Reader[2].ToString());
                    feeInfo.PayCost = NConvert.ToDecimal(this.Reader[3].ToString());
                    feeInfo.PubCost = NConvert.ToDecimal(this.Reader[4].ToString());
                    feeInfo.RebateCost = NConvert.ToDecimal(this.Reader[5].ToString());
                    feeInfo.DerateCost = NConvert.ToDecimal(this.Reader[6].ToString());
                }
            }
            catch (Exception e)
            {
                this.Err = "读取数据出错！" + e.Message;
                return -1;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
            return 1;
        }

        #endregion

        /// <summary>
        /// 获取统计大类的名称
        /// </summary>
        /// <param name="reportCode">报表编码</param>
        /// <param name="feeCode">费用代码</param>
        /// <returns>统计大类名称</returns>
        public string GetCenterStat(string reportCode, string feeCode)
        {
            // Looks up a statistic class name for report code {0} and fee code {1} and returns the
            // single value from ExecSqlReturnOne.
            string sql = SQL.SQL.GetCenterStat;
            try
            {
                sql = string.Format(sql, reportCode, feeCode);
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
            }
            return ExecSqlReturnOne(sql);
        }

        /// <summary>
        /// 创建查询简码
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="nameColumnName">名称列</param>
        /// <param name="SpellColumnName">拼音码列</param>
        /// <param name="WbColumnName">五笔码列</param>
        /// <param name="length">长度</param>
        /// <returns></returns>
        public int CreateQueryCode(string tableName, string nameColumnName, string SpellColumnName, string WbColumnName, int length)
        {
            // Template choice: a non-empty spell column selects CreateQuerySpellCode; otherwise a
            // non-empty WB column selects CreateQueryWBCode; when both are empty the spell
            // template assigned at declaration stays.
            string sql = SQL.SQL.CreateQuerySpellCode;
            if (!string.IsNullOrEmpty(SpellColumnName))
            {
                sql = SQL.SQL.CreateQuerySpellCode;
            }
            else if (!string.IsNullOrEmpty(WbColumnName))
            {
                sql = SQL.SQL.CreateQueryWBCode;
            }

            try
            {
                // Whichever template is chosen gets the same five values: table {0}, name column
                // {1}, spell column {2}, WB column {3} and length {4} as text.
                sql = string.Format(sql, tableName, nameColumnName, SpellColumnName, WbColumnName, length.ToString());
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
            }
            // The statement's result is returned directly.
            return ExecNoQuery(sql);

        }

        #region 中心端字典导入

        /// <summary>
        /// 插入药品价格内容管理
        /// </summary>
        /// <param name="pactCode">pactCode</param>
        /// <param name="drugList">药品目录库对象</param>
        /// <returns>>=0成功 -1 失败</returns>
        public int InsertDrugItems(string pactCode, List<SIDrugItem> drugList)
        {
            // Replaces the whole drug dictionary: DeleteSIDrugItem runs first with no parameters,
            // then one insert per item.
            string sql = SQL.SQL.DeleteSIDrugItem;

            // If the delete fails nothing is inserted and -1 is returned.
            if (this.ExecNoQuery(sql) == -1)
            {
                return -1;
            }

            sql = SQL.SQL.InsertSIDrugItem;
            string executeStr = "";
            foreach (SIDrugItem drug in drugList)
            {
                // The Chinese and English names swap ' for a full-width quote, - for a full-width
                // hyphen and / for 、. The producer name is XML-entity escaped with & handled
                // first, so the ampersands added by later replacements are not escaped again. The
                // other 43 fields go in as they are, 46 placeholders in all. A null name field
                // throws NullReferenceException, which nothing in this method catches.
                executeStr = string.Format(sql, drug.P_药品编码0,
                                            drug.P_中文名称1.Replace("'", "’").Replace("-", "－").Replace("/", "、"),
                                            drug.P_英文名称2.Replace("'", "’").Replace("-", "－").Replace("/", "、"),
                                            drug.P_拼音助记码3,
                                            drug.P_五笔助记码4,
                                            drug.P_收费类别5,
                                            drug.P_收费项目等级6,
                                            drug.P_处方药标志7,
                                            drug.P_药品剂量单位8,
                                            drug.P_剂型9,
                                            drug.P_每次用量10,
                                            drug.P_使用频次11,
                                            drug.P_单位12,
                                            drug.P_规格13,
                                            drug.P_院内制剂标志14,
                                            drug.P_定点医疗机构编号15,
                                            drug.P_用法16,
                                            drug.P_限定天数17,
                                            drug.P_药厂名称18.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                            drug.P_国药准字19,
                                            drug.P_限制使用范围20,
                                            drug.P_是否需要审批标志21,
                                            drug.P_限制用药标志22,
                                            drug.P_最小医院等级23,
                                            drug.P_最小医师等级24,
                                            drug.P_工伤使用标志25,
                                            drug.P_生育使用标志26,
                                            drug.P_开始时间27,
                                            drug.P_终止时间28,
                                            drug.P_有效标志29,
                                            drug.P_备注30,
                                            drug.P_经办人31,
                                            drug.P_经办日期32,
                                            drug.P_基本医疗使用标志33,
                                            drug.P_国家目录编码34,
                                            drug.P_医保自付比例35,
                                            drug.P_中草药管理办法36,
                                            drug.P_草药单复方标志37,
                                            drug.P_单处方限制数量38,
                                            drug.P_一级医院限价39,
                                            drug.P_二级医院限价40,
                                            drug.P_三级医院限价41,
                                            drug.P_工伤收费项目等级42,
                                            drug.P_生育收费项目等级43,
                                            drug.P_工伤自付比例44,
                                            drug.P_生育自付比例45);
                // A failed insert stops the loop with -1; the delete and any earlier inserts have
                // already been executed by then and are not undone here.
                if (this.ExecNoQuery(executeStr) == -1)
                {
                    return -1;
                }
            }
            return 1;

        }

        /// <summary>
        /// 插入非药品项目内容管理
        /// </summary>
        /// <param name="pactCode">pact编码</param>
        /// <param name="undrugList">非药品项目</param>
        /// <returns>>=0成功 -1 失败</returns>
        public int InsertUndrugItems(string pactCode, List<SIUndrugItem> undrugList)
        {
            // Replaces the whole non-drug dictionary the same way: delete without parameters, then
            // one insert per item.
            string sql = SQL.SQL.DeleteSIUndrugItem;

            if (this.ExecNoQuery(sql) == -1)
            {
                return -1;
            }

            sql = SQL.SQL.InsertSIUndrugItem;
            string executeStr = "";
            foreach (SIUndrugItem undrug in undrugList)
            {
                // 37 placeholders, {0} to {36}. The item name and both mnemonic codes are
                // XML-entity escaped, and empty or null self-pay rates at 24, 25 and 26 are
                // written as "0".
                executeStr = string.Format(sql, undrug.P_诊疗项目编码0,
                                              undrug.P_项目名称1.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                              undrug.P_拼音助记码2.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                              undrug.P_五笔助记码3.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                              undrug.P_是否需要审批标志4,
                                              undrug.P_最小医院等级5,
                                              undrug.P_最小医师等级6,
                                              undrug.P_工伤使用标志7,
                                              undrug.P_生育使用标志8,
                                              undrug.P_开始日期9,
                                              undrug.P_终止日期10,
                                              undrug.P_有效标志11,
                                              undrug.P_备注12,
                                              undrug.P_收费类别13,
                                              undrug.P_收费项目等级14,
                                              undrug.P_最高限价15,
                                              undrug.P_单位16,
                                              undrug.P_生产厂家17,
                                              undrug.P_限制使用范围18,
                                              undrug.P_规格19,
                                              undrug.P_价格20,
                                              undrug.P_使用单位21,
                                              undrug.P_经办人22,
                                              undrug.P_经办日期23,
                                              string.IsNullOrEmpty(undrug.P_医保自付比例24) ? "0" : undrug.P_医保自付比例24.ToString(),
                                              string.IsNullOrEmpty(undrug.P_工伤自付比例25) ? "0" : undrug.P_工伤自付比例25.ToString(),
                                              string.IsNullOrEmpty(undrug.P_生育自付比例26) ? "0" : undrug.P_生育自付比例26.ToString(),
                                              undrug.P_一级医院限价27,
                                              undrug.P_二级医院限价28,
                                              undrug.P_三级医院限价29,
                                              undrug.P_门诊限价上浮比例30,
                                              undrug.P_国家目录编码31,
                                              undrug.P_住院限价上浮比例32,
                                              undrug.P_工伤收费项目等级33,
                                              undrug.P_生育收费项目等级34,
                                              undrug.P_特检特制标志35,
                                              undrug.P_居民使用标志36
                                              );
                // The first failing insert ends the method with -1, leaving earlier work in place.
                if (this.ExecNoQuery(executeStr) == -1)
                {
                    return -1;
                }

            }
            return 1;

        }

        /// <summary>
        /// 插入医疗服务项目内容
        /// </summary>
        /// <param name="pactCode">pact编码</param>
        /// <param name="serviceList">医疗服务设施列表</param>
        /// <returns>>=0成功 -1 失败</returns>
        public int InsertServiceItems(string pactCode, List<SIServiceItem> serviceList)
        {
            // Service items are written by InsertMedicalServiceItems with the same arguments.
            return this.InsertMedicalServiceItems(pactCode, serviceList);
        }

        /// <summary>
        /// 插入病种内容管理
        /// </summary>
        /// <param name="pactCode">pact编码</param>
        /// <param name="diagnoseList">疾病目录列表</param>
        /// <returns>>=0成功 -1 失败</returns>
        public int InsertDiagnoseItems(string pactCode, List<SIDiagnose> diagnoseList)
        {
            // Deletes the diagnosis table without parameters before inserting the new list.
            string sql = SQL.SQL.DeleteSIDiagnoseItem;

            if (this.ExecNoQuery(sql) == -1)
            {
                return -1;
            }

            sql = SQL.SQL.InsertSIDiagnoseItem;
            string executeStr = "";
            foreach (SIDiagnose diagnoeItem in diagnoseList)
            {
                // Each insert gets 23 item fields, {0} to {22}, with pactCode appended as {23};
                // the name and both mnemonic codes are XML-entity escaped.
                executeStr = string.Format(sql,
                                diagnoeItem.P_疾病编码0,
                                diagnoeItem.P_疾病名称1.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                diagnoeItem.P_开始时间2,
                                diagnoeItem.P_终止时间3,
                                diagnoeItem.P_拼音助记码4.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                diagnoeItem.P_五笔助记码5.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                diagnoeItem.P_有效标志6,
                                diagnoeItem.P_工伤使用标志7,
                                diagnoeItem.P_生育使用标志8,
                                diagnoeItem.P_疾病种类9,
                                diagnoeItem.P_病种类别10,
                                diagnoeItem.P_特病分类11,
                                diagnoeItem.P_日间病床病种分类12,
                                diagnoeItem.P_经办人13,
                                diagnoeItem.P_经办时间14,
                                diagnoeItem.P_备注15,
                                diagnoeItem.P_是否使用治疗方案16,
                                diagnoeItem.P_绑定起付标准标识17,
                                diagnoeItem.P_离休人员使用标志18,
                                diagnoeItem.P_是否允许先住院再特病19,
                                diagnoeItem.P_限额类型20,
                                diagnoeItem.P_限价金额21,
                                diagnoeItem.P_是否扣起付金额22,
                                pactCode);
                // Stops at the first failed insert with -1.
                if (this.ExecNoQuery(executeStr) == -1)
                {
                    return -1;
                }
            }
            return 1;

        }

        /// <summary>
        /// 插入医疗机构目录
        /// </summary>
        /// <param name="serviceItems">医疗机构目录列表</param>
        /// <param name="pactCode">pact编码</param>
        /// <returns>>=0成功 -1 失败</returns>
        public int InsertMedicalServiceItems(string pactCode, List<SIServiceItem> serviceItems)
        {
            string sql = SQL.SQL.DeleteSIServiceItem;
            // Unlike the drug tables, the delete here is scoped by pactCode {0} and the literal
            // "1" {1}.
            sql = string.Format(sql, pactCode, "1");
            if (this.ExecNoQuery(sql) == -1)
            {
                return -1;
            }

            sql = SQL.SQL.InsertSIServiceItem;
            string executeStr = "";
            foreach (SIServiceItem service in serviceItems)
            {
                // 23 item fields, {0} to {22}, plus pactCode as {23}; name and mnemonic codes are
                // XML-entity escaped.
                executeStr = string.Format(sql,
                                                  service.P_医疗服务设施编码0,
                                                  service.P_服务设施名称1.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                                  service.P_拼音助记码2.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                                  service.P_五笔助记码3.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                                  service.P_是否需要审批标志4,
                                                  service.P_最小医院等级5,
                                                  service.P_最小医师等级6,
                                                  service.P_工伤使用标志7,
                                                  service.P_生育使用标志8,
                                                  service.P_备注9,
                                                  service.P_开始时间10,
                                                  service.P_终止时间11,
                                                  service.P_有效标志12,
                                                  service.P_收费类别13,
                                                  service.P_收费项目等级14,
                                                  service.P_病床等级15,
                                                  service.P_支付标准16,
                                                  service.P_最高限价17,
                                                  service.P_经办人18,
                                                  service.P_经办时间19,
                                                  service.P_限制使用范围20,
                                                  service.P_国家目录编码21,
                                                  service.P_基本医疗使用标志22,
                                                  pactCode
                                                  );
                // A failed insert ends the loop with -1 after the scoped delete and earlier
                // inserts have run.
                if (this.ExecNoQuery(executeStr) == -1)
                {
                    return -1;
                }

            }
            return 1;

        }

        /// <summary>
        /// 插入病种目录
        /// </summary>
        /// <param name="diagnoseSetItems">病种目录列表</param>
        /// <param name="pactCode">pact编码</param>
        /// <returns>>=0成功 -1 失败</returns>
        public int InsertDiagnoseSetItems(string pactCode, List<SIDiagnoseSet> diagnoseSetItems)
        {
            string sql = SQL.SQL.DeleteSIDiagSetItem;
            // The delete is scoped by pactCode {0} and the literal "1" {1}, as for service items.
            sql = string.Format(sql, pactCode, "1");
            if (this.ExecNoQuery(sql) == -1)
            {
                return -1;
            }

            sql = SQL.SQL.InsertSIDiagSetItem;
            string executeStr = "";
            foreach (SIDiagnoseSet diagnoseSet in diagnoseSetItems)
            {
                // Nine fields, {0} to {8}, with only the special-disease class escaped, and
                // pactCode as {9}.
                executeStr = string.Format(sql,
                                                  diagnoseSet.P_特病分类0.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;"),
                                                   diagnoseSet.P_医院等级1,
                                                   diagnoseSet.P_限额类型2,
                                                   diagnoseSet.P_病种限价金额3,
                                                   diagnoseSet.P_开始时间4,
                                                   diagnoseSet.P_终止时间5,
                                                   diagnoseSet.P_经办日期6,
                                                   diagnoseSet.P_经办人7,
                                                   diagnoseSet.P_统筹区号8,
                                                   pactCode
                                                  );
                // First failure ends the method with -1.
                if (this.ExecNoQuery(executeStr) == -1)
                {
                    return -1;
                }


            }
            return 1;

        }
        #endregion

        #region 医保接口中间表信息维护

        /// <summary>
        /// 修改医保登记信息业务流水号
        /// </summary>
        /// <param name="inpatientNO">门诊号</param>
        /// <param name="pactCode">医保类型</param>
        /// <param name="regBizSeqNO">医保登记中心交易流水号</param>
        /// <param name="cycleNO">该次与医保中心的交易操作周期 </param>
        /// <param name="hisBizSeqNO">医保登记HIS交易流水号</param>
        /// <returns>></returns>
        public int UpdateSIMainInfoRegBizSeqNO(string inpatientNO, string pactCode, string regBizSeqNO, string cycleNO, string hisBizSeqNO)
        {
            // Five placeholders in signature order: inpatient number, pact code, center sequence,
            // cycle number and HIS sequence.
            string sql = SQL.SQL.UpdateSIMainInfoRegBizSeqNO;



            sql = string.Format(
                    sql,
                    inpatientNO,
                    pactCode,
                    regBizSeqNO,
                    cycleNO,
                    hisBizSeqNO
                    );

            // No try here; a formatting error propagates and the update's own result is returned.
            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 修改医保结算信息业务流水号
        /// </summary>
        /// <param name="inpatientNO">门诊号</param>
        /// <param name="pactCode">医保类型</param>
        /// <param name="invoiceNO">发票号</param>
        /// <param name="siInvoiceNO">发票流水号</param>
        /// <param name="hisBizSeqNO">医保登记HIS交易流水号</param>
        /// <param name="balanceBizSeqNO">医保结算中心交易流水号</param>
        /// <param name="balanceCycleNO">该次与医保中心的交易操作周期 </param>
        /// <returns>></returns>
        public int UpdateSIMainInfoBalanceBizSeqNO(string inpatientNO,
            string pactCode,
            string invoiceNO,
            string siInvoiceNO,
            string hisBizSeqNO,
            string balanceBizSeqNO,
            string balanceCycleNO)
        {
            // Seven placeholders in signature order, from inpatient number {0} to the balance
            // cycle number {6}.
            string sql = SQL.SQL.UpdateSIMainInfoBalanceBizSeqNO;


            sql = string.Format(
                    sql,
                    inpatientNO,
                    pactCode,
                    invoiceNO,
                    siInvoiceNO,
                    hisBizSeqNO,
                    balanceBizSeqNO,
                    balanceCycleNO
                    );

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 修改医保登记信息有效性
        /// </summary>
        /// <param name="inpatientNO">门诊号</param>
        /// <param name="pactCode">医保类型</param>
        /// <param name="value">值</param>
        /// <returns>></returns>
        public int UpdateSIMainInfoRegvalid(string inpatientNO, string pactCode, string value)
        {
            // Three placeholders: inpatient number {0}, pact code {1} and the new value {2} as
            // given.
            string sql = SQL.SQL.UpdateSIMainInfoRegvalid;

            sql = string.Format(
                    sql,
                    inpatientNO,
                    pactCode,
                    value
                    );

            return this.ExecNoQuery(sql);
        }



        #region 上传接口

        /// <summary>
        /// [功能描述: 插入费用明细信息（InsertSIFeedetail）]
        /// </summary>
        /// <param name="patient">病人个人基本信息</param>
        /// <returns>-1 失败 1 成功</returns>
        public int InsertFeeDetail(PatientInfo patient, SIFeeDetail feeDetail)
        {
            // Formats the fee-detail insert with the 61 values from GetInsertFeeDetailParam; any
            // exception while building or formatting becomes -1 with Err set.
            string sql = SQL.SQL.InsertSIFeedetailPlatForm;

            try
            {
                sql = string.Format(
                    sql, this.GetInsertFeeDetailParam(feeDetail));
            }
            catch (Exception ex)
            {
                this.Err = "格式【插入费用明细信息（InsertSIFeedetail）】出错！" + ex.Message;
                return -1;
            }
            return this.ExecNoQuery(sql);
        }
        /// <summary>
        /// [功能描述: 插入费用明细信息（InsertSIFeedetail）]
        /// </summary>
        /// <param name="patient">病人个人基本信息</param>
        /// <returns>-1 失败 1 成功</returns>
        public int InsertFeeDetail(Register patient, SIFeeDetail feeDetail)
        {
            // Register overload that builds the identical statement from feeDetail.
            string sql = SQL.SQL.InsertSIFeedetailPlatForm;

            try
            {
                sql = string.Format(
                    sql, this.GetInsertFeeDetailParam(feeDetail));
            }
            catch (Exception ex)
            {
                this.Err = "格式【插入费用明细信息（InsertSIFeedetail）】出错！" + ex.Message;
                return -1;
            }
            return this.ExecNoQuery(sql);
        }
        /// <summary>
        /// 获取费用明细信息
        /// </summary>
        /// <param name="inpatientNO">住院号</param>
        /// <param name="feeDetailList">费用明细列表</param>
        /// <returns>-1 失败 1 成功</returns>
        public int GetFeeDetail(string inpatientNO, ref List<SIFeeDetail> feeDetailList)
        {
            // Selects all fee details for an inpatient by joining the platform base select with
            // the inpatient where clause and mapping rows through myGetFeeDetail.
            string sql = SQL.SQL.GetFeeDetailMainPlatForm;

            string strWhere = SQL.SQL.GetFeeDetailByInpatientNO;


            strWhere = string.Format(strWhere, inpatientNO);

            // The helper appends to the caller's list and returns -1 or 1; an empty result is 1
            // here.
            return this.myGetFeeDetail(sql + strWhere, ref feeDetailList);
        }

        /// <summary>
        /// 获取费用明细信息
        /// </summary>
        /// <param name="inpatientNO">住院号</param>
        /// <param name="feeDetailList">费用明细列表</param>
        /// <returns>-1 失败 1 成功</returns>
        public int GetFeeDetail(string inpatientNO, bool isUploaded, ref List<SIFeeDetail> feeDetailList)
        {
            string sql = SQL.SQL.GetFeeDetailMainPlatForm;

            string strWhere = SQL.SQL.GetFeeDetailByInpatientNOAndUploadFlag;


            // {1} is "1" for uploaded details and "0" otherwise.
            strWhere = string.Format(strWhere, inpatientNO, isUploaded ? "1" : "0");

            return this.myGetFeeDetail(sql + strWhere, ref feeDetailList);
        }

        /// <summary>
        /// 根据住院号，结算发票号获取费用明细信息[结算时必须保证该费用明细已经上传,发票号通过查询fin_ipr_siinmaininfo-InvoiceNO]
        /// </summary>
        /// <param name="inpatientNO">住院号</param>
        /// <param name="feeDetailList">费用明细列表</param>
        /// <returns>-1 失败 1 成功</returns>
        public int GetFeeDetail(string inpatientNO, string invoiceNO, ref List<SIFeeDetail> feeDetailList)
        {
            // Uses GetFeeDetailMain rather than the platform base select used by the two overloads
            // above, with inpatient {0} and invoice {1}.
            string sql = SQL.SQL.GetFeeDetailMain;

            string strWhere = SQL.SQL.GetFeeDetailByInpatientNOAndInvoiceNO;


            strWhere = string.Format(strWhere, inpatientNO, invoiceNO);

            return this.myGetFeeDetail(sql + strWhere, ref feeDetailList);
        }

        /// <summary>
        /// 获取单个费用明细信息
        /// </summary>
        /// <param name="inpatientNO">住院号</param>
        /// <param name="reciptNO">处方号</param>
        /// <param name="sequenceNO">流水号码</param>
        /// <param name="feeDetail">费用明细对象</param>
        /// <returns>-1 失败 1 成功</returns>
        public int GetFeeDetail(string inpatientNO, string reciptNO, string sequenceNO, ref SIFeeDetail feeDetail)
        {
            // Single-detail lookup keyed by inpatient {0}, recipe {1} and sequence {2}, again on
            // GetFeeDetailMain.
            string sql = SQL.SQL.GetFeeDetailMain;

            string strWhere = SQL.SQL.GetFeeDetailByInpatientNOAndReciptInfo;


            strWhere = string.Format(strWhere, inpatientNO, reciptNO, sequenceNO);
            List<SIFeeDetail> feeDetailList = new List<SIFeeDetail>();
            int returnValue = this.myGetFeeDetail(sql + strWhere, ref feeDetailList);

            // Here an empty result is an error: Err gets a not-found message and -1 is returned,
            // unlike the 0 used by the patient lookups. Several matches still return only the
            // first.
            if (returnValue > 0)
            {
                if (feeDetailList.Count > 0)
                {
                    feeDetail = feeDetailList[0];
                }
                else
                {
                    this.Err = "未找到数据！";
                    returnValue = -1;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 获取患者自付总费用信息
        /// </summary>
        /// <param name="InpatientNO">住院流水号</param>
        /// <returns></returns>
        public decimal getTotCostByInpatientNO(string InpatientNO)
        {
            // Converts the single value of myGetTotCostByInPatientNO to decimal, passing "0" as
            // the second argument to ExecSqlReturnOne.
            string strSql = SQL.SQL.myGetTotCostByInPatientNO;
            strSql = string.Format(strSql, InpatientNO);
            return NConvert.ToDecimal(this.ExecSqlReturnOne(strSql, "0"));

        }

        /// <summary>
        /// 获取医保检索项目再院内是否限价
        /// </summary>
        /// <param name="RecipeNO"></param>
        /// <param name="SequenceNO"></param>
        /// <param name="TransType"></param>
        /// <param name="isZF"></param>
        /// <returns></returns>
        public int GetYBExamInfo(string RecipeNO, string SequenceNO, string TransType, string ClinicNO, string mo_order, string repiceNOFeeseq, ref bool isZF)
        {
            // Six placeholders in order: recipe number, sequence number, trans type, clinic
            // number, mo_order and the recipe-fee sequence.
            string strSql = string.Empty;
            strSql = SQL.SQL.myYBExamInfo;
            try
            {
                strSql = string.Format(strSql, RecipeNO, SequenceNO, TransType, ClinicNO, mo_order, repiceNOFeeseq);
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                // Every failure path in this method sets isZF to false before returning -1.
                isZF = false;
                return -1;
            }
            // A -1 from the query sets both Err and ErrCode to the same fixed message.
            int resultValue = this.ExecQuery(strSql);
            if (resultValue == -1)
            {
                this.ErrCode = "读取院内限价出错";
                this.Err = "读取院内限价出错";
                isZF = false;
                return -1;
            }
            try
            {
                // isZF takes column 0 of the last row through NConvert.ToBoolean; with no rows it
                // keeps the caller's value and the method returns 1.
                while (this.Reader.Read())
                {
                    isZF = NConvert.ToBoolean(this.Reader[0].ToString());
                }
                this.Reader.Close();

            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                isZF = false;
                return -1;
            }
            return 1;
        }

        /// <summary> 
        /// 更新费用明细上传信息表
        /// </summary>
        /// <param name="feeDetail">费用明细实体</param>
        /// <returns>-1 失败 1 成功</returns>
        public int UpdateFeeDetailUploadInfo(SIFeeDetail feeDetail)
        {
            // Seventeen placeholders, {0} to {16}: inpatient, receipt, sequence, trans type,
            // receipt sequence, upload flag, upload date, HIS sequence, cycle, item grade, own-fee
            // flag, four amounts, detail ID and over-limit self pay.
            string sql = SQL.SQL.UpdateFeeDetailUploadInfoPlatForm;

            try
            {
                sql = string.Format(
                    sql, feeDetail.InpatientNo, feeDetail.ReceiptNo, feeDetail.SequenceNo.ToString(), feeDetail.TransType, feeDetail.ReceiptSeuqence, feeDetail.UploadFlag, feeDetail.UploadDate.ToString("yyyy-MM-dd HH:mm:ss"), feeDetail.His_bizseqno, feeDetail.Si_cycleno, feeDetail.Si_itemgrade, feeDetail.Si_ownfeeflag, feeDetail.Si_hos_cost.ToString(), feeDetail.Si_ownpaycost.ToString(), feeDetail.Si_owncost.ToString(), feeDetail.Si_cost.ToString(), feeDetail.DetailID.ToString(), feeDetail.OverSelfPay);
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
                return -1;
            }
            // Formatting errors return -1 above; the update result is returned from here.
            return this.ExecNoQuery(sql);
        }


        /// <summary>
        /// 更改住院结算信息
        /// </summary>
        /// <param name="inpatientNO">住院流水号</param>
        /// <param name="balanceOper">经办人</param>
        /// <param name="balanceDate">经办时间</param>
        /// <param name="invoiceNO">发票号</param>
        /// <param name="isBalanced">是否已经结算</param>
        /// <returns>-1 失败 1 成功</returns>
        public int UpdateFeeDetailBalance(string inpatientNO, string balanceOper, DateTime balanceDate, string invoiceNO, bool isBalanced)
        {
            // Picks UpdateFeeDetailBalancePlatForm when isBalanced is true and
            // UpdateFeeDetailUnBalancePlatForm otherwise; both receive inpatient {0}, invoice {1},
            // operator {2} and time {3}.
            string sql = SQL.SQL.UpdateFeeDetailBalancePlatForm;
            if (!isBalanced)
            {
                sql = SQL.SQL.UpdateFeeDetailUnBalancePlatForm;
            }

            try
            {
                sql = string.Format(
                    sql, inpatientNO, invoiceNO, balanceOper, balanceDate.ToString("yyyy-MM-dd HH:mm:ss")
                    );
            }
            catch (Exception ex)
            {
                this.Err = "格式【更新结算信息】出错。" + ex.Message;
            }

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 更改住院结算信息
        /// </summary>
        /// <param name="inpatientNO">住院流水号</param>
        /// <param name="balanceOper">经办人</param>
        /// <param name="balanceDate">经办时间</param>
        /// <param name="invoiceNO">发票号</param>
        /// <param name="isBalanced">是否已经结算</param>
        /// <returns>-1 失败 1 成功</returns>
        public int UpdateFeeDetailBalance(string inpatientNO, string balanceOper, DateTime balanceDate, string invoiceNO, bool isBalanced, string feeBalanceID, string inBizCycleNO)
        {
            // The same choice with a different balanced template, adding feeBalanceID {4} and
            // inBizCycleNO {5}; when isBalanced is false the shared un-balance template is used,
            // and string.Format ignores arguments the template does not reference.
            string sql = SQL.SQL.UpdateFeeDetailBalancePlatForm2;
            if (!isBalanced)
            {
                sql = SQL.SQL.UpdateFeeDetailUnBalancePlatForm;
            }

            try
            {
                sql = string.Format(
                    sql, inpatientNO, invoiceNO, balanceOper, balanceDate.ToString("yyyy-MM-dd HH:mm:ss"), feeBalanceID, inBizCycleNO
                    );
            }
            catch (Exception ex)
            {
                this.Err = "格式【更新结算信息】出错。" + ex.Message;
            }

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 更改医保当前结算单据信息
        /// </summary>
        /// <param name="detailID">明细ID</param>
        /// <returns>-1 失败 1 成功</returns>
        public int UpdateSIUploadFlagto2(string detailID)
        {
            // The detail ID is the only value, formatted into {0}.
            string sql = SQL.SQL.UpdateSIUploadFlagto2;

            try
            {
                sql = string.Format(
                    sql, detailID
                    );
            }
            catch (Exception ex)
            {
                this.Err = "格式【更新上传标记信息】出错。" + ex.Message;
            }

            return this.ExecNoQuery(sql);
        }


        /// <summary>
        /// 重置费用明细信息中的是否上传的标志
        /// </summary>
        /// <param name="inpatientNO">住院流水号</param>
        /// <returns>-1 失败 1 成功</returns>
        public int ResetFeeDetailUploadInfo(string inpatientNO)
        {
            // The inpatient number is the only value, formatted into {0}.
            string sql = SQL.SQL.ResetFeeDetailUploadInfoForPlat;
            try
            {
                sql = string.Format(
                    sql, inpatientNO
                    );
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
            }

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 根据查询语句获取医保费用明细信息
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <param name="feeDetailList">费用明细列表</param>
        /// <returns>-1 失败 1 成功</returns>
        private int myGetFeeDetail(string sql, ref List<SIFeeDetail> feeDetailList)
        {
            // Maps 60 columns, 0 to 59, into SIFeeDetail objects appended to the caller's list.
            // The list is not cleared, zero rows return 1, and any error returns -1 after the
            // finally closes the reader.
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                SIFeeDetail feeDetail;
                while (this.Reader.Read())
                {
                    feeDetail = new SIFeeDetail();

                    feeDetail.InpatientNo = this.Reader[0].ToString();
                    feeDetail.PatientNo = this.Reader[1].ToString();
                    feeDetail.CardNo = this.Reader[2].ToString();
                    feeDetail.Name = this.Reader[3].ToString();
                    feeDetail.PactCode = this.Reader[4].ToString();
                    feeDetail.PactName = this.Reader[5].ToString();
                    feeDetail.PaykindCode = this.Reader[6].ToString();
                    feeDetail.InhosDeptCode = this.Reader[7].ToString();
                    feeDetail.InhosDeptName = this.Reader[8].ToString();
                    feeDetail.ReceiptDoctCode = this.Reader[9].ToString();
                    feeDetail.ReceiptDoctName = this.Reader[10].ToString();
                    feeDetail.ReceiptDoctDeptcode = this.Reader[11].ToString();
                    feeDetail.ReceiptDoctDeptname = this.Reader[12].ToString();
                    feeDetail.ReceiptSeuqence = this.Reader[13].ToString();
                    feeDetail.ReceiptNo = this.Reader[14].ToString();
                    // Integer, decimal and date columns go through NConvert on their text form;
                    // the rest stay as strings.
                    feeDetail.SequenceNo = NConvert.ToInt32(this.Reader[15].ToString());
                    feeDetail.TransType = this.Reader[16].ToString();
                    feeDetail.ItemType = this.Reader[17].ToString();
                    feeDetail.ItemCode = this.Reader[18].ToString();
                    feeDetail.ItemName = this.Reader[19].ToString();
                    feeDetail.Specs = this.Reader[20].ToString();
                    feeDetail.PackQty = NConvert.ToDecimal(this.Reader[21].ToString());
                    feeDetail.PackUnit = this.Reader[22].ToString();
                    feeDetail.MinUnit = this.Reader[23].ToString();
                    feeDetail.DoseFormCode = this.Reader[24].ToString();
                    feeDetail.DoseFormName = this.Reader[25].ToString();
                    feeDetail.DrugType = this.Reader[26].ToString();
                    feeDetail.DrugQuality = this.Reader[27].ToString();
                    feeDetail.FeeCode = this.Reader[28].ToString();
                    feeDetail.FeeName = this.Reader[29].ToString();
                    feeDetail.RetailPrice = NConvert.ToDecimal(this.Reader[30].ToString());
                    feeDetail.Qty = NConvert.ToDecimal(this.Reader[31].ToString());
                    feeDetail.PriceUnit = this.Reader[32].ToString();
                    feeDetail.UnitPrice = NConvert.ToDecimal(this.Reader[33].ToString());
                    feeDetail.TotCost = NConvert.ToDecimal(this.Reader[34].ToString());
                    feeDetail.OwnCost = NConvert.ToDecimal(this.Reader[35].ToString());
                    feeDetail.PayCost = NConvert.ToDecimal(this.Reader[36].ToString());
                    feeDetail.PubCost = NConvert.ToDecimal(this.Reader[37].ToString());
                    feeDetail.RebCost = NConvert.ToDecimal(this.Reader[38].ToString());
                    feeDetail.DetCost = NConvert.ToDecimal(this.Reader[39].ToString());
                    feeDetail.FeeOper = this.Reader[40].ToString();
                    feeDetail.FeeDate = NConvert.ToDateTime(this.Reader[41].ToString());
                    feeDetail.ReceiptDate = NConvert.ToDateTime(this.Reader[42].ToString());
                    feeDetail.CancelReceiptNo = this.Reader[43].ToString();
                    feeDetail.CancelSequenceNo = NConvert.ToInt32(this.Reader[44].ToString());
                    feeDetail.UploadFlag = this.Reader[45].ToString();
                    feeDetail.UploadDate = NConvert.ToDateTime(this.Reader[46].ToString());
                    feeDetail.InvoiceNO = this.Reader[47].ToString();
                    feeDetail.BalanceFlag = this.Reader[48].ToString();
                    feeDetail.BalanceOper = this.Reader[49].ToString();
                    feeDetail.BalanceDate = NConvert.ToDateTime(this.Reader[50].ToString());
                    feeDetail.His_bizseqno = this.Reader[51].ToString();
                    feeDetail.Si_cycleno = this.Reader[52].ToString();
                    feeDetail.Si_itemgrade = this.Reader[53].ToString();
                    feeDetail.Si_ownfeeflag = this.Reader[54].ToString();
                    feeDetail.Si_hos_cost = NConvert.ToDecimal(this.Reader[55].ToString());
                    feeDetail.Si_ownpaycost = NConvert.ToDecimal(this.Reader[56].ToString());
                    feeDetail.Si_owncost = NConvert.ToDecimal(this.Reader[57].ToString());
                    feeDetail.Si_cost = NConvert.ToDecimal(this.Reader[58].ToString());
                    feeDetail.OverSelfPay = NConvert.ToDecimal(this.Reader[59].ToString());

                    // A row is appended only once all 60 columns are mapped, so a failing row is
                    // left out.
                    feeDetailList.Add(feeDetail);
                }
            }
            catch (Exception e)
            {
                this.Err = "获取费用明细出错！" + e.Message;
                return -1;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }

            return 1;
        }

        /// <summary>
        /// 将费用明细对象转换成相验证的参数数组
        /// </summary>
        /// <param name="feeDetail">费用明细</param>
        /// <returns>参数数组</returns>
        private string[] GetInsertFeeDetailParam(SIFeeDetail feeDetail)
        {
            // Produces 61 values for {0} to {60}. The inline numbers run 1 to 21 and then jump to
            // 25, so they are not placeholder numbers: PackQty is {21}, UnitPrice {33}, TotCost
            // {34}, DetailID {59} and OverSelfPay {60}. All four dates use yyyy-MM-dd HH:mm:ss and
            // decimals use ToString with the current culture.
            string[] param ={
								  feeDetail.InpatientNo	,							/* 住院号                             1 */               
                                feeDetail.PatientNo	,							/* 病历号                             2 */             
                                feeDetail.CardNo	,							/* 医疗证号                           3 */             
                                feeDetail.Name	,							    /* 病人姓名                           4 */             
                                feeDetail.PactCode	,							/* 合同单位编码                       5 */             
                                feeDetail.PactName	,							/* 合同单位名称                       6 */             
                                feeDetail.PaykindCode	,					    /* 付款方式编码                       7 */             
                                feeDetail.InhosDeptCode	,						/* 在院科室内码                       8 */             
                                feeDetail.InhosDeptName	,						/* 在院科室名称                       9 */             
                                feeDetail.ReceiptDoctCode	,				    /* 开单医师                           10 */            
                                feeDetail.ReceiptDoctName	,					/* 开单医师名称                       11 */            
                                feeDetail.ReceiptDoctDeptcode	,			    /* 开单科室                           12 */            
                                feeDetail.ReceiptDoctDeptname	,			    /* 开单科室名称                       13 */            
                                feeDetail.ReceiptSeuqence	,				    /* 本次处方顺序号                     14 */            
                                feeDetail.ReceiptNo	,						    /* 处方单号                           15 */            
                                feeDetail.SequenceNo.ToString()	,			    /* 流水号码                           16 */            
                                feeDetail.TransType	,						    /* 医保传输类型                       17 */            
                                feeDetail.ItemType	,						    /* 处方等级 1甲类 2乙类 3丙类         18 */            
                                feeDetail.ItemCode	,						    /* 项目编码                           19 */            
                                feeDetail.ItemName	,						    /* 项目名称                           20 */            
                                feeDetail.Specs	,						        /* 规格                               21 */            
                                feeDetail.PackQty.ToString()	,				    /* 包装数量                           25 */            
                                feeDetail.PackUnit	,						    /* 包装单位                           26 */             
                                feeDetail.MinUnit	,						    /* 最小单位                           27 */             
                                feeDetail.DoseFormCode	,					    /* 计量单位医保中心代码               28 */            
                                feeDetail.DoseFormName	,					    /* 计量单位名称                       29 */            
                                feeDetail.DrugType	,						    /* 药品分类2          甲2  乙1  丙0    30 */            
                                feeDetail.DrugQuality	,					    /* 药品性质           处方药1  非2    31 */            
                                feeDetail.FeeCode	,						    /* 统筹费分类代码                     32 */            
                                feeDetail.FeeName	,						    /* 统筹费用分类名称                   33 */            
                                feeDetail.RetailPrice.ToString()	,			/* 零售价格                           34 */            
                                feeDetail.Qty.ToString()	,			        /* 数量                               35 */            
                                feeDetail.PriceUnit	,						    /* 计价单位                           36 */            
                                feeDetail.UnitPrice.ToString()	,			    /* 单价                               37 */            
                                feeDetail.TotCost.ToString()	,			    /* 总费用                               */            
                                feeDetail.OwnCost.ToString()	,			    /* 自负金额                             */            
                                feeDetail.PayCost.ToString()	,			    /* 自付金额                             */            
                                feeDetail.PubCost.ToString()	,			    /* 统筹支付金额                         */            
                                feeDetail.RebCost.ToString()	,			    /* 优惠金额                             */            
                                feeDetail.DetCost.ToString()	,			    /* 起付线抵扣费用                       */            
                                feeDetail.FeeOper	,						    /* 划费人工号                           */            
                                feeDetail.FeeDate.ToString("yyyy-MM-dd HH:mm:ss")	,				/* 划费日期                             */            
                                feeDetail.ReceiptDate.ToString("yyyy-MM-dd HH:mm:ss")	,			/* 处方日期                             */            
                                feeDetail.CancelReceiptNo	,					/* 退单处方号                           */            
                                feeDetail.CancelSequenceNo.ToString()	,		/* 退单流水号                           */            
                                feeDetail.UploadFlag	,					    /* 上传标志[>2不上传医保服务器]         */            
                                feeDetail.UploadDate.ToString("yyyy-MM-dd HH:mm:ss")	,			/* 上传时间                             */            
                                feeDetail.InvoiceNO	,					        /* 发票流水号                           */            
                                feeDetail.BalanceFlag	,				        /* 是否已经结算                         */            
                                feeDetail.BalanceOper	,					    /* 操作员                               */            
                                feeDetail.BalanceDate.ToString("yyyy-MM-dd HH:mm:ss")	,			/* 操作时间                             */      
                                feeDetail.His_bizseqno	,				        /*医保结算HIS交易流水号                 */            
                                feeDetail.Si_cycleno	,					    /*该次与医保中心的交易操作周期          */            
                                feeDetail.Si_itemgrade	,					    /*医院项目等级                          */            
                                feeDetail.Si_ownfeeflag	,					    /*自费标记                              */            
                                feeDetail.Si_hos_cost.ToString()	,			/*医院补偿金额                          */            
                                feeDetail.Si_ownpaycost.ToString()	,			/*本次自费                              */            
                                feeDetail.Si_owncost.ToString()	,			    /*共计金额                              */            
                                feeDetail.Si_cost.ToString()	,				/*统筹包含金额（预留）                  */
                                feeDetail.DetailID	,
                                feeDetail.OverSelfPay.ToString()
                            };
            return param;
        }

        /// <summary>
        /// 获取交易流水号
        /// </summary>
        /// <param name="pid">病人ID</param>
        /// <param name="receiptNO">处方单号</param>
        /// <param name="sequenceNO">流水号</param>
        /// <param name="transType">交易明细</param>
        /// <param name="bussinessNO">交易流水号返回</param>
        /// <returns></returns>
        public int GetReceiptSeq(string pid, string receiptNO, string sequenceNO, string transType, ref string bussinessNO)
        {
            // Reads the business sequence stored for one pid, receipt, sequence and trans type.
            string sql = "";
            try
            {
                sql = string.Format(SQL.SQL.GetReceiptBizNO, pid, receiptNO, sequenceNO, transType);
            }
            catch (Exception e)
            {
                // A formatting failure returns -1 with a message ending in a newline and the
                // exception text.
                this.Err = "格式化获取交易流水号SQL出错！\n" + e.Message;
                return -1;
            }
            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                // The last matching row wins. No row is an error: Err lists the four keys as
                // pid|receipt|sequence|trans inside brackets and -1 is returned, while bussinessNO
                // keeps its incoming value.
                bool isFind = false;
                while (this.Reader.Read())
                {
                    isFind = true;
                    bussinessNO = this.Reader[0].ToString();

                }
                this.Reader.Close();
                if (isFind)
                {
                    return 1;
                }
                this.Err = "未找到原记录信息。［" + pid + "|" + receiptNO + "|" + sequenceNO + "|" + transType + "］";
                return -1;
            }
            catch (Exception e)
            {
                this.Err = "读取数据时出错！\n" + e.Message;
                return -1;
            }

        }

        /// <summary>
        /// 获取需要进行费用分解的患者列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int GetUnuploadPatientList(ref List<NeuObject> list)
        {
            // Each row becomes a NeuObject with ID, Name, User01 and Memo from columns 0 to 3,
            // appended to the caller's list; an empty result still returns 1.
            string sql = SQL.SQL.GetUnuploadPatientList;

            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                while (this.Reader.Read())
                {
                    NeuObject item = new NeuObject();
                    item.ID = this.Reader[0].ToString();
                    item.Name = this.Reader[1].ToString();
                    item.User01 = this.Reader[2].ToString();
                    item.Memo = this.Reader[3].ToString();
                    list.Add(item);
                }
            }
            catch (Exception e)
            {
                this.Err = "读取数据时出错！\n" + e.Message;
                return -1;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }

            return 1;
        }

        /// <summary>
        /// 根据发票号，获取门诊发票序列号
        /// </summary>
        /// <param name="InvoiceNo">发票号</param>
        /// <param name="InvoiceClinicNo">门诊发票序列号</param>
        /// <returns></returns>
        public int GetInvoiceClinic(string InvoiceNo, ref string InvoiceClinicNo)
        {
            // Maps an invoice number to its clinic invoice serial number through
            // myGetInvoiceClinic.
            string strSql = string.Empty;
            try
            {
                strSql = SQL.SQL.myGetInvoiceClinic;
                strSql = string.Format(strSql, InvoiceNo);
                int resultValue = this.ExecQuery(strSql);
                if (resultValue == -1)
                {
                    this.Err = "查询发票流水号失败！";
                    return -1;
                }
                // ExecQuery returning 0 is treated as no matching invoice and ends with -1, as
                // does -1, each with its own message.
                if (resultValue == 0)
                {
                    this.Err = "没有查到该发票号相关信息！";
                    return -1;
                }
                while (this.Reader.Read())
                {
                    // The last row's column 0 is kept.
                    InvoiceClinicNo = this.Reader[0].ToString();
                }
                this.Reader.Close();
            }
            catch (Exception ex)
            {
                // The full exception text, stack included, goes into Err.
                this.Err = "查询发票流水号失败！" + ex.ToString();
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 删除医保费用明细信息明细信息
        /// </summary>
        /// <param name="inpatientNO">住院流水号</param>
        /// <returns>-1 失败 1 成功</returns>
        public int DeleteFeeDetail(string inpatientNO)
        {
            // Deletes fee details for one inpatient number {0}; the statement's result is
            // returned.
            string sql = SQL.SQL.DeleteFeeDetailForPlat;
            try
            {
                sql = string.Format(
                    sql, inpatientNO
                    );
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
            }

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 删除医保结算明细信息
        /// </summary>
        /// <param name="inpatientNO">住院流水号</param>
        /// <returns>-1 失败 1 成功</returns>
        public int DeleteSIBalanceFeeInfoPlatForm(string inpatientNO)
        {
            // Unlike DeleteFeeDetail, a formatting failure here returns -1 before anything is
            // executed.
            string sql = SQL.SQL.DeleteSIBalanceFeeInfoPlatForm;
            try
            {
                sql = string.Format(sql, inpatientNO);
            }
            catch (Exception ex)
            {
                this.Err = "格式【删除医保结算明细信息】出错。" + ex.Message;
                return -1;
            }

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 创建药品费用明细信息
        /// </summary>
        /// <param name="inpatientNO">住院流水号</param>
        /// <returns>-1 失败 1 成功</returns>
        public int CreateDrugFeeDetail(string inpatientNO, bool isRetUpload)
        {
            // isRetUpload picks which insert-from-drug-fee template copies rows: true uses
            // InsertSIFeeDetailFromDrugFeeItemForPlat, false the InsertUnUpload variant. Both take
            // only the inpatient number as {0}.
            string sql = string.Empty;
            if (isRetUpload)
            {
                sql = SQL.SQL.InsertSIFeeDetailFromDrugFeeItemForPlat;
            }
            else
            {
                sql = SQL.SQL.InsertUnUploadSIFeeDetailFromDrugFeeItemForPlat;
            }
            try
            {
                sql = string.Format(
                sql, inpatientNO);
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
            }

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 创建非药品费用明细信息
        /// </summary>
        /// <param name="inpatientNO">住院流水号</param>
        /// <returns>-1 失败 1 成功</returns>
        public int CreateUndrugFeeDetail(string inpatientNO, bool isRetUpload)
        {
            // Same choice for non-drug fees: InsertSIFeeDetailFromUndrugFeeItemForPlat when true,
            // the InsertUnUpload variant when false.
            string sql = string.Empty;
            if (isRetUpload)
            {
                sql = SQL.SQL.InsertSIFeeDetailFromUndrugFeeItemForPlat;
            }
            else
            {
                sql = SQL.SQL.InsertUnUploadSIFeeDetailFromUndrugFeeItemForPlat;
            }
            try
            {
                sql = string.Format(
                sql, inpatientNO);
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
            }

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 更改费用明细信息中的零售价
        /// </summary>
        /// <param name="inpatientNO"></param>
        /// <param name="ReceiptNo"></param>
        /// <param name="SequenceNo"></param>
        /// <param name="transType"></param>
        /// <param name="RetailPrice"></param>
        /// <returns></returns>
        public int UpdateUndrugSingFeePrice(string inpatientNO, string ReceiptNo, string SequenceNo, string transType, decimal RetailPrice)
        {
            // Four key values and the retail price fill {0} to {4}; RetailPrice is a decimal
            // formatted by string.Format, which uses the current culture's decimal separator.
            string sql = string.Empty;
            sql = SQL.SQL.UpdateUndrugSingFeePrice;

            try
            {
                sql = string.Format(sql, inpatientNO, ReceiptNo, SequenceNo, transType, RetailPrice);
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
            }

            return this.ExecNoQuery(sql);

        }

        /// <summary>
        /// 生成有效费用明细信息
        /// </summary>
        /// <param name="currentPatientInfo"></param>
        /// <param name="isRetUpload"></param>
        /// <param name="ceCost"></param>
        /// <returns></returns>
        public int CreateValidFeeDetail(PatientInfo currentPatientInfo, bool isRetUpload, decimal ceCost)
        {
            // Inserts one synthetic fee-detail line that carries the cost difference ceCost, using
            // the 47 values built by GetItemParams.
            string sql = string.Empty;
            sql = SQL.SQL.InsertSIValidFeeDetail;
            string[] param;
            try
            {
                // Any exception here, including a zero ceCost in GetItemParams, becomes -1 with
                // Err set.
                param = GetItemParams(currentPatientInfo, ceCost);
                sql = string.Format(
                sql, param);
            }
            catch (Exception ex)
            {
                this.Err = "格式【住院插入医保登记、结算主表】出错。" + ex.Message;
                return -1;
            }

            // The insert's own result is returned.
            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// Builds the synthetic line. The quantity is ceCost divided by its absolute value, so it
        /// is 1 or -1: ceCost = -12.5 gives price and unit price 12.5, quantity -1, and total and
        /// own cost -12.5. ceCost = 0 throws DivideByZeroException, which CreateValidFeeDetail
        /// catches.
        /// </summary>
        private string[] GetItemParams(PatientInfo currentPatientInfo, decimal ceCost)
        {
            // A separate inpatient fee manager is created only to draw a non-drug recipe number
            // for this line.
            Neusoft.HISFC.BizLogic.Fee.InPatient InpatientManager = new Neusoft.HISFC.BizLogic.Fee.InPatient();
            string RecipeNo = InpatientManager.GetUndrugRecipeNO();

            // 47 values, {0} to {46}. Department ID and name fill both the in-hospital slots (7,
            // 8) and the ordering-department slots (11, 12). Item code, name, units, fee class and
            // the refund recipe number are fixed literals. The three timestamps use
            // DateTime.ToString() with no format, so their text follows the current culture rather
            // than the yyyy-MM-dd HH:mm:ss pattern used elsewhere.
            string[] returnValue ={
								  currentPatientInfo.ID, //	/* 住院号                             1 */    
									currentPatientInfo.PID.PatientNO, //	/* 病历号                             2 */             
									currentPatientInfo.PID.CardNO, //	/* 医疗证号                           3 */             
									currentPatientInfo.Name, //	/* 病人姓名                           4 */             
									currentPatientInfo.Pact.ID, //	/* 合同单位编码                       5 */             
									currentPatientInfo.Pact.Name, //	/* 合同单位名称                       6 */             
									currentPatientInfo.PayKind.ID, //	/* 付款方式编码                       7 */             
									currentPatientInfo.PVisit.PatientLocation.Dept.ID, //	/* 在院科室内码                       8 */             
									currentPatientInfo.PVisit.PatientLocation.Dept.Name, //	/* 在院科室名称                       9 */             
									currentPatientInfo.DoctorReceiver.ID, //	/* 开单医师                           10 */            
									currentPatientInfo.DoctorReceiver.Name, //	/* 开单医师名称                       11 */            
									currentPatientInfo.PVisit.PatientLocation.Dept.ID, //	/* 开单科室                           12 */            
									currentPatientInfo.PVisit.PatientLocation.Dept.Name, //	/* 开单科室名称                       13 */            
									"", //	/* 本次处方顺序号                     14 */            
									RecipeNo, //	/* 处方单号                           15 */            
									"1", //	/* 流水号码                           16 */            
									"1", //	/* 医保传输类型                       17 */            
									"1", //	/* 处方等级 1甲类 2乙类 3丙类         18 */            
									"F00000050567", //	/* 项目编码                           19 */            
									"金保差额", //	/* 项目名称                           20 */            
									"次", //	/* 规格                               21 */            
									"1", //	/* 包装数量                           25 */            
									"次", //	/* 包装单位                           26 */             
									"次", //	/* 最小单位                           27 */             
									"", //	/* 计量单位医保中心代码               28 */            
									"", //	/* 计量单位名称                       29 */            
									"", //	/* 药品分类2          甲2  乙1  丙0    30 */            
									"", //	/* 药品性质           处方药1  非2    31 */            
									"060", //	/* 统筹费分类代码                     32 */            
									"060", //	/* 统筹费用分类名称                   33 */            
									System.Math.Abs(ceCost).ToString(), //	/* 零售价格                           34 */            
									(ceCost / System.Math.Abs(ceCost)).ToString(), //	/* 数量                               35 */    
									"次", //	/* 计价单位                           36 */            
									System.Math.Abs(ceCost).ToString(), //	/* 单价                               37 */            
									ceCost.ToString(), // /* 总费用                            */            
									ceCost.ToString(), //	/* 自负金额                             */            
									"0", //	/* 自付金额                             */            
									"0", //	/* 统筹支付金额                         */            
									"0", //	/* 优惠金额                             */            
									"0", //	/* 起付线抵扣费用                       */            
									"000000", //	/* 划费人工号                           */            
									this.GetSysDateTime().ToString(), ///* 划费日期                             */            
									this.GetSysDateTime().ToString(), //	/* 处方日期                             */            
									"F0000004510440", //	/* 退单处方号                           */            
									"0", //	/* 退单流水号                           */            
									"0", //	/* 上传标志[>2不上传医保服务器]         */            
									this.GetSysDateTime().ToString() //	/* 上传时间                             */            
                            };
            return returnValue;
        }

        /// <summary>
        /// Writes pre-settlement totals: the patient ID and the four FT amounts fill {0} to {4}.
        /// </summary>
        public int UpdateInmainInfo(PatientInfo patient)
        {
            int rev = -1;

            try
            {
                string sql = SQL.SQL.UpdatePreBalanceInfoSQL;
                // The string array is passed as the params array, element N filling {N}.
                sql = string.Format(sql, new string[] {
                                        patient.ID,
                                        patient.FT.TotCost.ToString(),
                                        patient.FT.OwnCost.ToString(),
                                        patient.FT.PayCost.ToString(),
                                        patient.FT.PubCost.ToString()
                                         });
                // Any exception, including from formatting or a null FT, returns -1 without
                // setting Err.
                rev = this.ExecNoQuery(sql);
            }
            catch (Exception)
            {
                return -1;
            }
            return rev;
        }

        #endregion

        #endregion

        #region 医保接口字典导入维护
        /// <summary>
        /// Deletes the constants of one type, the type filling {0}; no try, so a formatting error
        /// propagates.
        /// </summary>
        public int DeleteConstant(string type)
        {
            string sql = SQL.SQL.DeleteConstant;
            sql = string.Format(sql, type);
            return this.ExecNoQuery(sql);

        }

        /// <summary>
        /// 获取对照相关列表
        /// </summary>
        /// <param name="list">对照项目列表</param>
        /// <param name="pactCode">医保编码</param>
        /// <param name="isOnlyUnupload">是否只查询未上传的项目</param>
        /// <param name="kind">项目种类</param>
        public int GetUploadCompareList(ref List<SICompare> list, string pactCode, bool isOnlyUnupload, string kind)
        {
            // Lists mapping items for a pact. {2} is "0" to restrict to items not yet uploaded or
            // "ALL" for every item, after pact code {0} and kind {1}.
            string sql = SQL.SQL.GetUploadCompareListForPlat;
            try
            {
                sql = string.Format(sql, pactCode, kind, isOnlyUnupload ? "0" : "ALL");
            }
            catch (Exception e)
            {
                this.Err = "格式字符串出错！" + e.Message;
                return -1;
            }

            if (this.ExecQuery(sql) == -1)
            {
                return -1;
            }

            try
            {
                // Fifteen columns map onto SICompare; items are appended to the caller's list, so
                // a null list throws inside the try and returns -1.
                while (this.Reader.Read())
                {
                    SICompare sICompareItem = new SICompare();
                    sICompareItem.P_收费项目种类0 = this.Reader[0].ToString();
                    sICompareItem.P_中心编码1 = this.Reader[1].ToString();
                    sICompareItem.P_医院项目内码2 = this.Reader[2].ToString();
                    sICompareItem.P_医院项目名称3 = this.Reader[3].ToString();
                    sICompareItem.P_定点医疗机构药品剂型4 = this.Reader[4].ToString();
                    sICompareItem.P_规格5 = this.Reader[5].ToString();
                    sICompareItem.P_医院端价格6 = this.Reader[6].ToString();
                    sICompareItem.P_医院端产地7 = this.Reader[7].ToString();
                    sICompareItem.P_对照经办人8 = this.Reader[8].ToString();
                    sICompareItem.P_对照操作时间9 = this.Reader[9].ToString();
                    sICompareItem.P_开始日期10 = this.Reader[10].ToString();
                    sICompareItem.P_终止日期11 = this.Reader[11].ToString();
                    sICompareItem.P_收费类别12 = this.Reader[12].ToString();
                    sICompareItem.P_药厂名称13 = this.Reader[13].ToString();
                    sICompareItem.P_国药准字14 = this.Reader[14].ToString();
                    list.Add(sICompareItem);
                }

            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return -1;
            }
            finally
            {
                // The finally closes the reader after success and after the catch.
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
            return 1;
        }

        /// <summary>
        /// 更新对照上传标志
        /// </summary>
        /// <param name="pactCode">合同单位</param>
        /// <param name="hisCode">医院内部项目编码</param>
        /// <param name="isUpload">是否已经上传</param>
        /// <returns></returns>
        public int UpdateCompareUpload(string pactCode, string hisCode, string centerCode, bool isUpload)
        {
            // Four placeholders: pact {0}, HIS code {1}, center code {2} and "1" or "0" for
            // isUpload {3}.
            string sql = SQL.SQL.UpdateCompareUploadForPlat;
            try
            {
                sql = string.Format(sql, pactCode, hisCode, centerCode, isUpload ? "1" : "0");
            }
            catch (Exception e)
            {
                this.Err = "格式字符串出错！" + e.Message;
                return -1;
            }

            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 查找未对照的药品
        /// </summary>
        /// <param name="pactCode">合同单位</param>
        /// <param name="drugType">药品类型</param>
        /// <returns></returns>
        public ArrayList GetNoCompareDrugItem(string pactCode, string drugType)
        {
            // Lists unmapped drugs for a pact; pactCode {0} and drugType {1} are formatted in
            // exactly as passed.
            string sql = SQL.SQL.GetNoCompareDrugItem;
            string strSql = "";
            if (drugType == "P")
            {
                strSql = "X";
            }
            else
            {
                strSql = "Z";
            }
            if (drugType == "ALL" || drugType == "DrugAndUndrug")
            {
                strSql = "ALL";
            }
            try
            {
                sql = string.Format(sql, pactCode, drugType);
            }
            catch (Exception e)
            {
                this.Err = "格式字符串出错！" + e.Message;
                return null;
            }
            try
            {
                ArrayList alList = new ArrayList();

                this.ExecQuery(sql);

                while (this.Reader.Read())
                {
                    // Seventeen columns, 0 to 16, fill a pharmacy Item including its name
                    // collection, price, type, dosage form, producer and ExtendData1.
                    Neusoft.HISFC.Models.Pharmacy.Item cpi = new Neusoft.HISFC.Models.Pharmacy.Item();
                    cpi.ID = this.Reader[0].ToString();
                    cpi.Name = this.Reader[1].ToString();
                    cpi.SpellCode = this.Reader[2].ToString();
                    cpi.WBCode = this.Reader[3].ToString();
                    cpi.UserCode = this.Reader[4].ToString();
                    cpi.Specs = this.Reader[5].ToString();
                    cpi.NameCollection.RegularName = this.Reader[6].ToString();
                    cpi.NameCollection.RegularSpell.SpellCode = this.Reader[7].ToString();
                    cpi.NameCollection.RegularSpell.WBCode = this.Reader[8].ToString();
                    cpi.NameCollection.InternationalCode = this.Reader[9].ToString();
                    cpi.GBCode = this.Reader[10].ToString();
                    cpi.PriceCollection.RetailPrice = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[11].ToString());
                    cpi.Type.ID = this.Reader[12].ToString();
                    cpi.DosageForm.ID = this.Reader[13].ToString();
                    cpi.Product.Producer.Name = this.Reader[14].ToString();
                    cpi.Oper.OperTime = Neusoft.FrameWork.Function.NConvert.ToDateTime(this.Reader[15].ToString());
                    cpi.ExtendData1 = this.Reader[16].ToString();

                    alList.Add(cpi);
                }
                // The finally closes the reader after the list is handed back; any read error
                // returns null with Err and ErrCode set.
                return alList;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
        }

        /// <summary>
        /// 获取诉合信息
        /// </summary>
        /// <param name="pactCode">合同单位</param>
        /// <param name="hisCode">HIS项目编码</param>
        /// <param name="compare">诉合实体</param>
        /// <returns>-1 失败 1 成功</returns>
        public int GetItemCompare(string pactCode, string hisCode, ref Compare compare)
        {
            // Returns 1 with the first mapped compare, 0 when the list is empty, and -1 on
            // formatting or query failure.
            string sql = SQL.SQL.GetItemCompare;
            try
            {
                sql = string.Format(sql, pactCode, hisCode);
            }
            catch (Exception e)
            {
                this.Err = "格式SQL列表出错！" + e.Message;
                // A formatting failure is also written out through WriteErr, which no other method
                // here calls.
                WriteErr();
                return -1;
            }

            // MyGetCompareItems returns null on any failure, which maps to -1 below.
            ArrayList list = MyGetCompareItems(sql);

            if (list == null)
            {
                return -1;
            }

            if (list.Count == 0)
            {
                return 0;
            }

            // The as cast cannot give null here because MyGetCompareItems adds only Compare
            // objects.
            compare = list[0] as Compare;

            return 1;
        }

        /// <summary>
        /// 获取对照信息
        /// </summary>
        /// <param name="pactCode">合同单位</param>
        /// <param name="sysClass">项目种类</param>
        /// <returns>对照诉合列表</returns>
        public ArrayList GetCompareItem(string pactCode, string sysClass)
        {
            // Translates sysClass into two grade filters: P, Z, C and DrugAndUndrug all give "1"
            // and "1"; Undrug gives "2" and "3"; ALL gives "ALL" with the second left empty; any
            // other value leaves both empty. They fill {1} and {2} after pactCode {0}.
            string druggrade = "";
            string undruggrade = "";
            switch (sysClass)
            {
                case "P":
                    druggrade = "1";
                    undruggrade = "1";
                    break;
                case "Z":
                    druggrade = "1";
                    undruggrade = "1";
                    break;
                case "C":
                    druggrade = "1";
                    undruggrade = "1";
                    break;
                case "DrugAndUndrug":
                    druggrade = "1";
                    undruggrade = "1";
                    break;
                case "Undrug":
                    druggrade = "2";
                    undruggrade = "3";
                    break;
                case "ALL":
                    druggrade = "ALL";
                    break;
            }


            string sql = SQL.SQL.GetCompareItem;
            try
            {
                sql = string.Format(sql, pactCode, druggrade, undruggrade);
            }
            catch (Exception e)
            {
                this.Err = "格式字符串出错！" + e.Message;
                return null;
            }
            // The mapped list is returned directly, null on failure.
            return MyGetCompareItems(sql);
        }

        #region 内部方法
        /// <summary>
        /// 读取对照字符串
        /// </summary>
        /// <param name="strSql">sql字符串</param>
        /// <returns>对账诉合列表</returns>
        private ArrayList MyGetCompareItems(string strSql)
        {
            // Shared mapper for compare rows: 28 columns, 0 to 27, onto Compare and its
            // CenterItem. Returns null on query or read failure and the list, possibly empty,
            // otherwise.
            try
            {
                ArrayList al = new ArrayList();

                if (this.ExecQuery(strSql) == -1)
                {
                    return null;
                }

                while (this.Reader.Read())
                {
                    Compare compare = new Compare();
                    compare.CenterItem.PactCode = this.Reader[0].ToString();
                    compare.HisCode = this.Reader[1].ToString();
                    compare.CenterItem.ID = this.Reader[2].ToString();
                    compare.CenterItem.SysClass = this.Reader[3].ToString();
                    compare.CenterItem.Name = this.Reader[4].ToString();
                    compare.CenterItem.EnglishName = this.Reader[5].ToString();
                    compare.CenterItem.Specs = this.Reader[6].ToString();
                    compare.CenterItem.DoseCode = this.Reader[7].ToString();
                    // Spell codes live on nested objects: CenterItem.SpellCode for the center side
                    // and SpellCode for the HIS side.
                    compare.CenterItem.SpellCode.SpellCode = this.Reader[8].ToString();
                    compare.CenterItem.FeeCode = this.Reader[9].ToString();
                    compare.CenterItem.ItemType = this.Reader[10].ToString();
                    compare.CenterItem.ItemGrade = this.Reader[11].ToString();
                    compare.CenterItem.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[12].ToString());
                    compare.CenterItem.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[13].ToString());
                    compare.CenterItem.Memo = this.Reader[14].ToString();
                    compare.SpellCode.SpellCode = this.Reader[15].ToString();
                    compare.SpellCode.WBCode = this.Reader[16].ToString();
                    compare.SpellCode.UserCode = this.Reader[17].ToString();
                    compare.Specs = this.Reader[18].ToString();
                    compare.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[19].ToString());
                    compare.DoseCode = this.Reader[20].ToString();
                    compare.CenterItem.OperCode = this.Reader[21].ToString();
                    compare.CenterItem.OperDate = Neusoft.FrameWork.Function.NConvert.ToDateTime(this.Reader[22].ToString());
                    compare.Name = this.Reader[23].ToString();
                    compare.RegularName = this.Reader[24].ToString();
                    compare.Practicablesymptom.ID = this.Reader[25].ToString();
                    compare.Practicablesymptom.Name = this.Reader[26].ToString();
                    compare.User03 = this.Reader[27].ToString();
                    al.Add(compare);
                }
                // The reader is closed on the success path here and again in the catch, since
                // there is no finally.
                this.Reader.Close();
                return al;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                this.Reader.Close();
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 通过中心项目编码获取诉合项目实体
        /// </summary>
        /// <param name="pactCode">医保单位</param>
        /// <param name="itemCode">中心项目编码</param>
        /// <returns>0成功获得数据 -2查询无数据 -1 失败</returns>
        public int GetCompareSingleItem(string pactCode, string itemCode, ref Compare objCompare)
        {
            // Returns 0 with the first match, -2 when nothing matches and -1 on error; success is
            // 0 here, not 1 as elsewhere.
            string strSql = SQL.SQL.GetCompareSingleItemPlatForm;

            try
            {
                strSql = string.Format(strSql, pactCode, itemCode);
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return -1;
            }
            try
            {
                ArrayList al = new ArrayList();

                if (this.ExecQuery(strSql) == -1)
                {
                    return -1;
                }

                // Only columns 0 to 24 are mapped; unlike MyGetCompareItems the indication fields
                // and User03 are not read.
                while (this.Reader.Read())
                {
                    Compare compare = new Compare();
                    compare.CenterItem.PactCode = this.Reader[0].ToString();
                    compare.HisCode = this.Reader[1].ToString();
                    compare.CenterItem.ID = this.Reader[2].ToString();
                    compare.CenterItem.SysClass = this.Reader[3].ToString();
                    compare.CenterItem.Name = this.Reader[4].ToString();
                    compare.CenterItem.EnglishName = this.Reader[5].ToString();
                    compare.CenterItem.Specs = this.Reader[6].ToString();
                    compare.CenterItem.DoseCode = this.Reader[7].ToString();
                    compare.CenterItem.SpellCode.SpellCode = this.Reader[8].ToString();
                    compare.CenterItem.FeeCode = this.Reader[9].ToString();
                    compare.CenterItem.ItemType = this.Reader[10].ToString();
                    compare.CenterItem.ItemGrade = this.Reader[11].ToString();
                    compare.CenterItem.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[12].ToString());
                    compare.CenterItem.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[13].ToString());
                    compare.CenterItem.Memo = this.Reader[14].ToString();
                    compare.SpellCode.SpellCode = this.Reader[15].ToString();
                    compare.SpellCode.WBCode = this.Reader[16].ToString();
                    compare.SpellCode.UserCode = this.Reader[17].ToString();
                    compare.Specs = this.Reader[18].ToString();
                    compare.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[19].ToString());
                    compare.DoseCode = this.Reader[20].ToString();
                    compare.CenterItem.OperCode = this.Reader[21].ToString();
                    compare.CenterItem.OperDate = Neusoft.FrameWork.Function.NConvert.ToDateTime(this.Reader[22].ToString());
                    compare.Name = this.Reader[23].ToString();
                    compare.RegularName = this.Reader[24].ToString();
                    al.Add(compare);
                }
                // The reader is closed before the count check, so both the 0 and -2 returns leave
                // it closed.
                this.Reader.Close();

                if (al.Count > 0)
                {
                    objCompare = (Compare)al[0];
                    return 0;
                }
                return -2;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return -1;
            }
        }

        /// <summary>
        /// 插入项目对照
        /// </summary>
        /// <param name="compare">医保项目诉合实体</param>
        /// <returns>-1 失败 1 成功 医保目录与诉合的项目编码是唯一关联码，每个唯一编码对应多个对照信息</returns>
        public int InsertCompareItem(Compare compare)
        {
            // Formats the mapping insert with the 32 values from MyInsertCompareItem; formatting
            // failure returns -1.
            string sql = SQL.SQL.InsertCompareItem;
            try
            {
                sql = string.Format(sql,
                                this.MyInsertCompareItem(compare)
                                );
            }
            catch (Exception e)
            {
                this.Err = "格式SQL列表出错！" + e.Message;
                return -1;
            }
            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// 删除项目对照
        /// </summary>
        /// <param name="pactCode">医保</param>
        /// <param name="hisCode">院内项目编码</param>
        /// <returns>医保目录与诉合的项目编码是唯一关联码，每个唯一编码对应多个对照信息</returns>
        public int DeleteCompareItem(string pactCode, string hisCode)
        {
            // Deletes mappings by pact {0} and HIS code {1}.
            string sql = SQL.SQL.DeleteCompareItem;
            try
            {
                sql = string.Format(sql, pactCode, hisCode);
            }
            catch (Exception e)
            {
                this.Err = "格式SQL列表出错！" + e.Message;
                return -1;
            }
            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// Produces 32 values for {0} to {31}: positions 0 to 26 carry the center and HIS sides,
        /// with the operation date as yyyyMMddHHmmss at 24; position 27 is the upload flag, always
        /// "0" on insert; 28 to 30 are empty diagnosis fields and 31 is User03.
        /// </summary>
        private string[] MyInsertCompareItem(Compare compare)
        {
            return new string[]{
										  compare.CenterItem.PactCode                     /*0  医保编码*/
										 ,compare.HisCode                                /*1  项目编码*/
										 ,compare.Name                                   /*2  名称*/
										 ,compare.RegularName							 /*3  通用名（不用）*/
										 ,compare.CenterItem.ID                          /*4  自定义码*/ 
										 ,compare.CenterItem.SysClass                    /*5  项目类别  */
										 ,compare.CenterItem.Name                        /*6  项目名称  */
										 ,compare.CenterItem.EnglishName                 /*7  英文名称  */
										 ,compare.CenterItem.Specs                       /*8  规格      */
										 ,compare.CenterItem.DoseCode                    /*9  剂型      */
										 ,compare.CenterItem.SpellCode.SpellCode         /*10 拼音助记码*/
										 ,compare.CenterItem.FeeCode                     /*11 费用分类  */
										 ,compare.CenterItem.ItemType                    /*12 甲乙        1甲类 2乙类 3丙类 4其他      */
										 ,compare.CenterItem.ItemGrade                   /*13 限制等级 1不限 2 0.3 3 0.5   */     
										 ,compare.CenterItem.Rate.ToString()             /*14 报销比例  */
										 ,compare.CenterItem.Price.ToString()            /*15 价格      */
										 ,compare.CenterItem.Memo                        /*16 备注      */
										 ,compare.SpellCode.SpellCode                    /*17 his拼音码 */
										 ,compare.SpellCode.WBCode                       /*18 his五笔码 */
										 ,compare.SpellCode.UserCode                     /*19 his自定义码*/
										 ,compare.Specs                                  /*20 his规格 */
										 ,compare.Price.ToString()                       /*21 his价格*/
										 ,compare.DoseCode                               /*22 his剂型*/
										 ,compare.CenterItem.OperCode                    /*23 经办人 */
                                         ,compare.CenterItem.OperDate.ToString("yyyyMMddHHmmss")/*24 时间*/
                                         ,compare.Practicablesymptom.ID                          /*25 适应症编码*/
                                         ,compare.Practicablesymptom.Name                        /*26 适应症名称*/
                                         ,"0"                                                    /*27 是否上传 0 未上传 1已上传 */
                                         ,"" //主诊断
                                         ,""                                                 //次诊断
                                         ,""                                                 //门诊诊断
                                         ,compare.User03 //医保项目定义
            };
        }

        /// <summary>
        /// 查找未对照的非药品
        /// </summary>
        /// <param name="pactCode">合同单位</param>
        /// <returns></returns>
        public ArrayList GetNoCompareUndrugItem(string pactCode)
        {
            // Lists non-drug items not yet mapped for a pact, pactCode filling {0}.
            string sql = SQL.SQL.GetNoCompareUndrugItem;
            try
            {
                sql = string.Format(sql, pactCode);
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }

            try
            {
                System.Collections.ArrayList alList = new System.Collections.ArrayList();

                if (this.ExecQuery(sql) == -1)
                {
                    return null;
                }

                while (this.Reader.Read())
                {
                    // Twelve columns, 0 to 11, fill an Undrug, including price, price unit,
                    // operation time and valid state.
                    Undrug info = new Undrug();
                    info.ID = this.Reader[0].ToString();
                    info.Name = this.Reader[1].ToString();
                    info.SpellCode = this.Reader[2].ToString();
                    info.WBCode = this.Reader[3].ToString();
                    info.UserCode = this.Reader[4].ToString();
                    info.Specs = this.Reader[5].ToString();
                    info.NationCode = this.Reader[6].ToString();
                    info.GBCode = this.Reader[7].ToString();
                    info.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[8].ToString());
                    info.PriceUnit = this.Reader[9].ToString();
                    info.Oper.OperTime = Neusoft.FrameWork.Function.NConvert.ToDateTime(this.Reader[10].ToString());
                    info.ValidState = this.Reader[11].ToString();
                    alList.Add(info);
                }
                // The reader is closed on the success path only; errors return null with ErrCode
                // and Err set.
                this.Reader.Close();
                return alList;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }
        }

        /// <summary>
        /// 获取未关联HIS编码的中心药目项目
        /// </summary>
        /// <param name="pactCode">合同单位</param>
        /// <param name="sysClass">项目种类</param>
        /// <returns>中心项目列表</returns>
        public ArrayList GetCenterItem(string pactCode, string sysClass)
        {
            // The same sysClass is passed as both the drug {1} and non-drug {2} class filter.
            string drugSysClass = sysClass;
            string undrugSysClass = sysClass;


            string sql = "";
            try
            {
                sql = string.Format(SQL.SQL.GetCenterItem, pactCode, drugSysClass, undrugSysClass);
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }

            try
            {
                System.Collections.ArrayList alList = new System.Collections.ArrayList();

                if (this.ExecQuery(sql) == -1)
                {
                    return null;
                }

                while (this.Reader.Read())
                {
                    // Eighteen columns, 0 to 17, fill a center Item including rate, price,
                    // operator and two user fields.
                    Neusoft.HISFC.Models.SIInterface.Item cpi = new Neusoft.HISFC.Models.SIInterface.Item();
                    cpi.PactCode = this.Reader[0].ToString();
                    cpi.ID = this.Reader[1].ToString();
                    cpi.SysClass = this.Reader[2].ToString();
                    cpi.Name = this.Reader[3].ToString();
                    cpi.EnglishName = this.Reader[4].ToString();
                    cpi.Specs = this.Reader[5].ToString();
                    cpi.DoseCode = this.Reader[6].ToString();
                    cpi.SpellCode.SpellCode = this.Reader[7].ToString();
                    cpi.FeeCode = this.Reader[8].ToString();
                    cpi.ItemType = this.Reader[9].ToString();
                    cpi.ItemGrade = this.Reader[10].ToString();
                    cpi.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[11].ToString());
                    cpi.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[12].ToString());
                    cpi.Memo = this.Reader[13].ToString();
                    cpi.OperCode = this.Reader[14].ToString();
                    cpi.OperDate = Neusoft.FrameWork.Function.NConvert.ToDateTime(this.Reader[15].ToString());
                    cpi.User01 = this.Reader[16].ToString();
                    cpi.User02 = this.Reader[17].ToString();
                    alList.Add(cpi);
                }

                return alList;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;

                return null;
            }
            finally
            {
                // The finally closes the reader whether the list or null is returned.
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
        }



        /// <summary>
        /// [功能描述: 取简易医保药目所有列表]
        /// </summary>
        /// <returns>药品简要数组</returns>
        public ArrayList GetCenterDrugItem()
        {
            // The template is used as is, with no placeholders filled.
            string sql = "";
            try
            {
                sql = SQL.SQL.GetCenterDrugItem;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }

            try
            {
                System.Collections.ArrayList alList = new System.Collections.ArrayList();

                if (this.ExecQuery(sql) == -1)
                {
                    return null;
                }

                while (this.Reader.Read())
                {
                    // Nineteen columns, 0 to 18, including User03, which GetCenterItem does not
                    // read.
                    Neusoft.HISFC.Models.SIInterface.Item info = new Neusoft.HISFC.Models.SIInterface.Item();
                    info.PactCode = this.Reader[0].ToString();
                    info.ID = this.Reader[1].ToString();
                    info.SysClass = this.Reader[2].ToString();
                    info.Name = this.Reader[3].ToString();
                    info.EnglishName = this.Reader[4].ToString();
                    info.Specs = this.Reader[5].ToString();
                    info.DoseCode = this.Reader[6].ToString();
                    info.SpellCode.SpellCode = this.Reader[7].ToString();
                    info.FeeCode = this.Reader[8].ToString();
                    info.ItemType = this.Reader[9].ToString();
                    info.ItemGrade = this.Reader[10].ToString();
                    info.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[11].ToString());
                    info.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[12].ToString());
                    info.Memo = this.Reader[13].ToString();
                    info.OperCode = this.Reader[14].ToString();
                    info.OperDate = Neusoft.FrameWork.Function.NConvert.ToDateTime(this.Reader[15].ToString());
                    info.User01 = this.Reader[16].ToString();
                    info.User02 = this.Reader[17].ToString();
                    info.User03 = this.Reader[18].ToString();
                    alList.Add(info);
                }
                return alList;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;

                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
        }

        /// <summary>
        /// Same mapping as GetCenterDrugItem, but the spell code is passed as the named parameter
        /// "pycode" through the dictionary overload of ExecQuery instead of being formatted into
        /// the text.
        /// </summary>
        public ArrayList GetCenterDrugItembyPY(string pycode)
        {
            string sql = "";
            try
            {
                sql = SQL.SQL.GetCenterDrugItembyPY;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }

            try
            {
                System.Collections.ArrayList alList = new System.Collections.ArrayList();

                // A failed query returns null; the finally still closes the reader.
                if (this.ExecQuery(sql, new Dictionary<string, object> { { "pycode", pycode } }) == -1)
                {
                    return null;
                }

                while (this.Reader.Read())
                {
                    Neusoft.HISFC.Models.SIInterface.Item info = new Neusoft.HISFC.Models.SIInterface.Item();
                    info.PactCode = this.Reader[0].ToString();
                    info.ID = this.Reader[1].ToString();
                    info.SysClass = this.Reader[2].ToString();
                    info.Name = this.Reader[3].ToString();
                    info.EnglishName = this.Reader[4].ToString();
                    info.Specs = this.Reader[5].ToString();
                    info.DoseCode = this.Reader[6].ToString();
                    info.SpellCode.SpellCode = this.Reader[7].ToString();
                    info.FeeCode = this.Reader[8].ToString();
                    info.ItemType = this.Reader[9].ToString();
                    info.ItemGrade = this.Reader[10].ToString();
                    info.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[11].ToString());
                    info.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[12].ToString());
                    info.Memo = this.Reader[13].ToString();
                    info.OperCode = this.Reader[14].ToString();
                    info.OperDate = Neusoft.FrameWork.Function.NConvert.ToDateTime(this.Reader[15].ToString());
                    info.User01 = this.Reader[16].ToString();
                    info.User02 = this.Reader[17].ToString();
                    info.User03 = this.Reader[18].ToString();
                    alList.Add(info);
                }
                return alList;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;

                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
        }

        /// <summary>
        /// [功能描述: 取简易医保非药目所有列表]
        /// </summary>
        /// <returns>简易非药</returns>
        public ArrayList GetCenterUndrugItem()
        {
            // Non-drug counterpart of GetCenterDrugItem with the same 19-column mapping and
            // null-on-failure result.
            string sql = "";
            try
            {
                sql = SQL.SQL.GetCenterUndrugItem;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }

            try
            {
                System.Collections.ArrayList alList = new System.Collections.ArrayList();

                if (this.ExecQuery(sql) == -1)
                {
                    return null;
                }

                while (this.Reader.Read())
                {
                    Neusoft.HISFC.Models.SIInterface.Item info = new Neusoft.HISFC.Models.SIInterface.Item();
                    info.PactCode = this.Reader[0].ToString();
                    info.ID = this.Reader[1].ToString();
                    info.SysClass = this.Reader[2].ToString();
                    info.Name = this.Reader[3].ToString();
                    info.EnglishName = this.Reader[4].ToString();
                    info.Specs = this.Reader[5].ToString();
                    info.DoseCode = this.Reader[6].ToString();
                    info.SpellCode.SpellCode = this.Reader[7].ToString();
                    info.FeeCode = this.Reader[8].ToString();
                    info.ItemType = this.Reader[9].ToString();
                    info.ItemGrade = this.Reader[10].ToString();
                    info.Rate = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[11].ToString());
                    info.Price = Neusoft.FrameWork.Function.NConvert.ToDecimal(this.Reader[12].ToString());
                    info.Memo = this.Reader[13].ToString();
                    info.OperCode = this.Reader[14].ToString();
                    info.OperDate = Neusoft.FrameWork.Function.NConvert.ToDateTime(this.Reader[15].ToString());
                    info.User01 = this.Reader[16].ToString();
                    info.User02 = this.Reader[17].ToString();
                    info.User03 = this.Reader[18].ToString();
                    alList.Add(info);
                }
                return alList;
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;

                return null;
            }
            finally
            {
                if (this.Reader != null)
                {
                    this.Reader.Close();
                }
            }
        }
        /// <summary>
        /// 查询是否下载上次信息[同一天只下载一次数据]
        /// </summary>
        /// <param name="datacode">数据类型DICTIONARY</param>
        /// <returns>上次下载数据上次下载日期</returns>
        public string QueryDownloadTime(string datacode)
        {
            // Returns the scalar from QueryDownloadTime for the data code, or null when formatting
            // or execution throws.
            string downloadTime = "";
            string querySQL = SQL.SQL.QueryDownloadTime;

            try
            {
                querySQL = string.Format(querySQL, datacode);
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }
            try
            {
                // What comes back when there is no row is whatever ExecSqlReturnOne returns; only
                // an exception yields null here.
                downloadTime = this.ExecSqlReturnOne(querySQL);
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return null;
            }
            return downloadTime;
        }


        /// <summary>
        /// 插入下载信息
        /// </summary>
        /// <param name="datacode">下载数据类型</param>
        /// <param name="downloadDate">下载数据日期</param>
        /// <param name="memo">备注</param>
        /// <returns>-1失败</returns>
        public int InsertDownloadInfo(string datacode, string downloadDate, string memo, string operCode)
        {
            // Four placeholders: data code, download date, memo and operator; formatting failure
            // returns -1.
            string sql = SQL.SQL.InsertDownloadInfo;
            try
            {
                sql = string.Format(sql, datacode, downloadDate, memo, operCode);
            }
            catch (Exception e)
            {
                this.ErrCode = e.Message;
                this.Err = e.Message;
                return -1;
            }
            return this.ExecNoQuery(sql);
        }

        /// <summary>
        /// Bumps the version for one cache key, the key filling {0}; formatting failure returns -1.
        /// </summary>
        public int UpdateCacheVersion(string cacheKey)
        {
            string sql = SQL.SQL.UpdateCacheVersion;
            try
            {
                sql = string.Format(sql, cacheKey);
            }
            catch (Exception e)
            {
                this.Err = "格式SQL列表出错！" + e.Message;
                return -1;
            }


            return this.ExecNoQuery(sql);
        }

        #endregion

        #region 医保数据传输(汉字)

        /// <summary>
        /// 查询信息列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int QueryPersonInfoList(ref System.Collections.ArrayList list)
        {
            // Lists rows of the person query as Const objects with ID, name and spell code,
            // appended to the caller's list.
            try
            {
                string sql = string.Empty;
                sql = SQL.SQL.GetPersonInfoSQL;

                Const obj = null;
                try
                {
                    // A failed query returns -1 before the reading try, so that path does not
                    // reach the finally.
                    if (this.ExecQuery(sql) == -1) return -1;
                }
                catch (Exception e)
                {
                    this.Err = e.Message;
                    return -1;
                }
                try
                {
                    while (this.Reader.Read())
                    {
                        obj = new Const();
                        obj.ID = this.Reader[0].ToString();
                        obj.Name = this.Reader[1].ToString();
                        obj.SpellCode = this.Reader[2].ToString();
                        list.Add(obj);
                    }
                }
                catch (Exception e)
                {
                    this.Err = e.Message;
                    return -1;
                }
                finally
                {
                    if (this.Reader != null)
                    {
                        Reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch stores the full exception text for anything the inner handlers
                // did not catch.
                this.Err = ex.ToString();
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// 读取已传数据的方法
        /// </summary>
        /// <param name="dsBalanceInfo"></param>
        /// <returns></returns>
        public int QueryBalanceInfoList(string OperType, string pactCode, string medicalType, DateTime dtBeginDate, DateTime dtEndDate, string isCommit, string syscode, ref System.Data.DataSet dsBalanceInfo)
        {
            // Fills the caller's DataSet with transferred-settlement rows, choosing template and
            // filters from the Chinese option texts passed in.
            try
            {
                string sql = string.Empty;
                string sqlwhere = string.Empty;
                sql = SQL.SQL.GetBalnceInfoSQL;
                string inpatientFilter = string.Empty;
                string outpatientFilter = string.Empty;
                string pactFilter = string.Empty;
                string medicalTypeFilter = string.Empty;
                string commitFilter = string.Empty;
                string sysCodeFilter = string.Empty;

                // The literal 全部 for pact turns both the pact and system-code filters into "all";
                // any other value uses pactCode and syscode as given.
                if (pactCode == "全部")
                {
                    pactFilter = "all";
                    sysCodeFilter = "all";
                }
                else
                {
                    pactFilter = pactCode;
                    sysCodeFilter = syscode;
                }
                // medicalType maps to three filters: 住院 opens medical type and inpatient, 门诊
                // medical type and outpatient, 全部 all three. Codes 21, 64 and 65 keep the code as
                // the medical filter and open the inpatient side; any other value keeps the code
                // and opens the outpatient side. A filter not set stays empty.
                if (medicalType == "住院")
                {
                    medicalTypeFilter = "all";
                    inpatientFilter = "all";
                }
                else if (medicalType == "门诊")
                {
                    medicalTypeFilter = "all";
                    outpatientFilter = "all";
                }
                else if (medicalType == "全部")
                {
                    medicalTypeFilter = "all";
                    inpatientFilter = "all";
                    outpatientFilter = "all";
                }
                else if (medicalType == "21" || medicalType == "64" || medicalType == "65")
                {
                    medicalTypeFilter = medicalType;
                    inpatientFilter = "all";
                }
                else
                {
                    medicalTypeFilter = medicalType;
                    outpatientFilter = "all";
                }

                // 全部 opens the commit filter; anything else is passed through.
                if (isCommit == "全部")
                {
                    commitFilter = "all";
                }
                else
                {
                    commitFilter = isCommit;
                }
                if (sqlwhere.Trim() != "")
                {
                    sql += sqlwhere;
                }
                int ireturn = -1;
                // OperType "1" uses the eight-placeholder balance template: outpatient filter,
                // inpatient filter, begin date, end date, pact, medical type, commit and system
                // code. Any other value switches to GetYDSendInfo with only the dates, pact,
                // commit and system code.
                if (OperType == "1")
                {
                    // The end date is moved one day forward and both dates are formatted as
                    // yyyy-MM-dd, so a range ending on day 10 is sent as ending on day 11.
                    sql = string.Format(sql, new string[] { outpatientFilter, inpatientFilter, dtBeginDate.ToString("yyyy-MM-dd"), dtEndDate.AddDays(1).ToString("yyyy-MM-dd"), pactFilter, medicalTypeFilter, commitFilter, sysCodeFilter });
                }
                else
                {
                    sql = SQL.SQL.GetYDSendInfo;
                    sql = string.Format(sql, new string[] { dtBeginDate.ToString("yyyy-MM-dd"), dtEndDate.AddDays(1).ToString("yyyy-MM-dd"), pactFilter, commitFilter, sysCodeFilter });


                }
                // The DataSet is filled through the ref overload of ExecQuery; only -1 counts as
                // failure.
                ireturn = ExecQuery(sql, ref dsBalanceInfo);
                if (ireturn == -1)
                {
                    return -1;
                }

            }
            catch (Exception ex)
            {
                // Any exception, including from formatting, stores the full exception text and
                // returns -1.
                this.Err = ex.ToString();
                return -1;
            }
            return 1;

        }

        /// <summary>
        /// 更新状态的方法
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int InserUpdateInfo(DataView dt, string operCode, string operName, int iPact, string opertype)
        {
            // Walks the rows of the view's table, updates each ticked unconfirmed entry and, for
            // opertype "1", inserts a commit record with the next balance number.
            try
            {
                string sql = string.Empty;
                string pactCode = string.Empty;
                string pactName = string.Empty;
                int iReturn = -1;
                // iPact 0 selects pact code 6666 with its name, any other value pact code 12 with
                // its name; both fill {8} and {9} of the commit insert.
                if (iPact == 0)
                {
                    pactCode = "6666";
                    pactName = "医疗平台";
                }
                else
                {
                    pactCode = "12";
                    pactName = "市保";
                }
                // Iterates dt.Table.Rows, the underlying table, not the view itself, so any row
                // filter or sort set on the DataView does not apply here.
                for (int i = 0; i < dt.Table.Rows.Count; i++)
                {
                    // A row is handled only when column 1 reads 未确认 and column 0, lower-cased, is
                    // "true".
                    if (dt.Table.Rows[i][1].ToString() == "未确认")
                    {
                        if (dt.Table.Rows[i][0].ToString().ToLower() == "true")
                        {
                            // Columns 16, 17 and 19 supply the type, the card number and the
                            // balance number.
                            string type = dt.Table.Rows[i][16].ToString();
                            string CardNO = dt.Table.Rows[i][17].ToString();
                            string balno = dt.Table.Rows[i][19].ToString();
                            string updateSql = string.Empty;
                            string OperDate = string.Empty;
                            // The timestamp comes from GetDateTimeFromSysDateTime as yyyy-MM-dd
                            // HH:mm:ss.
                            OperDate = GetDateTimeFromSysDateTime().ToString("yyyy-MM-dd HH:mm:ss");
                            if (opertype == "1")
                            {
                                // A type containing ZY updates through UpdateBalanceBedInfoSQL,
                                // any other through UpdateInvoiceInfoSQL, both with operName, time
                                // and balance number.
                                if (type.Contains("ZY"))
                                {
                                    updateSql = SQL.SQL.UpdateBalanceBedInfoSQL;
                                    updateSql = string.Format(updateSql, new string[] { operName, OperDate, balno });
                                    iReturn = this.ExecNoQuery(updateSql);
                                }
                                else
                                {
                                    updateSql = SQL.SQL.UpdateInvoiceInfoSQL;
                                    updateSql = string.Format(updateSql, new string[] { operName, OperDate, balno });
                                    iReturn = this.ExecNoQuery(updateSql);
                                }
                                // A failure stops the whole loop with -1; statements already run
                                // for earlier rows are not undone by this method.
                                if (iReturn == -1)
                                {
                                    this.Err = "更新发票表信息失败！";
                                    return -1;
                                }
                                // The next balance number is GetMaxBalNo(type) plus one, starting
                                // from 0 when the max is empty: max "4" gives "5", no row gives
                                // "1".
                                string banlanceno = GetMaxBalNo(type);
                                if (banlanceno == string.Empty) { banlanceno = "0"; }
                                banlanceno = (NConvert.ToInt32(banlanceno) + 1).ToString();
                                sql = SQL.SQL.myInsertCommitSQL;
                                // A second timestamp fills {5}, {6} and {7}; operCode goes into
                                // {4}, while the update above used operName.
                                string _operdate = GetDateTimeFromSysDateTime().ToString("yyyy-MM-dd HH:mm:ss");
                                sql = string.Format(sql, new string[]{
                                        type,
                                        CardNO,
                                        balno,
                                        banlanceno,
                                        operCode,
                                        _operdate,
                                        _operdate,
                                        _operdate,
                                        pactCode,
                                        pactName});

                                iReturn = this.ExecNoQuery(sql);
                                if (iReturn == -1)
                                {
                                    // A failed commit insert also ends the loop with -1.
                                    this.Err = "插入医保中间表失败！";
                                    return -1;
                                }
                            }
                            else
                            {
                                // For any opertype other than "1" only the send record keyed by
                                // type is updated, with operCode and time.
                                updateSql = SQL.SQL.sqlUpdateYDSendInfo;
                                updateSql = string.Format(updateSql, new string[] { operCode, OperDate, type });
                                iReturn = this.ExecNoQuery(updateSql);
                                if (iReturn == -1)
                                {
                                    this.Err = "更新请求结算表信息失败！";
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Err = ex.ToString();
                return -1;
            }
            // 1 is returned once every row has been checked, even if no row qualified.
            return 1;
        }
        #endregion

        #endregion

    }

}
