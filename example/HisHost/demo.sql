-- Demo rows of the example host (example/HisHost) and of the tests; loaded last by scripts/db.sh
-- (sql_mode ORACLE). They match the medicare centre stand-in's data (stubs/SiInterface/data):
-- insured persons P0001-P0006, centre items YP0001-YP0006, ZL0001-ZL0006, FW0001-FW0003,
-- fee classes 01-13, diseases J18.900, I10.x00, ...
--   operators   000001 收费员甲 (open sign-in with the centre), 000002 收费员乙 (no sign-in)
--   pacts       01 自费, 6666 医疗保险平台 (the medicare pact of the plug-in), 12 海口市医保 (市保)
--   outpatients MZ0001 张三 P0001, MZ0002 李四 P0002 (pact 6666), MZ0003 周小明 (自费)
--   inpatients  ZY0000000001 赵六 P0005, ZY0000000002 钱七 P0006 (pact 6666, in ward, unbalanced)
--   mappings    HIS drugs Y00001-Y00006 -> YP0001-YP0006, HIS items F00001-F00006 -> ZL0001-ZL0006,
--               F00007-F00009 -> FW0001-FW0003; Y00007 and F00010 are left unmapped

-- 科室
insert into com_department (dept_code, dept_name, dept_type, sort_id) values
('1001', '内科门诊', 'C', 1), ('1002', '外科门诊', 'C', 2),
('2001', '内科病房', 'I', 3), ('2002', '外科病房', 'I', 4),
('3001', '门诊收费处', 'F', 5), ('3002', '住院处', 'F', 6),
('4001', '西药房', 'P', 7), ('5001', '检验科', 'T', 8), ('5002', '放射科', 'T', 9);

-- 人员: 两个收费员, 两个医生
insert into com_employee (empl_code, empl_name, sex_code, empl_type, dept_code, oper_code, oper_date) values
('000001', '收费员甲', '2', 'C', '3001', '000001', sysdate),
('000002', '收费员乙', '1', 'C', '3002', '000001', sysdate),
('100001', '李医生', '1', 'D', '1001', '000001', sysdate),
('100002', '陈医生', '2', 'D', '2001', '000001', sysdate);

-- 合同单位 (6666: the pact of the plug-in's catalogue, mapping and statistics screens)
insert into fin_com_pactunitinfo (pact_code, pact_name, spell_code, wb_code, paykind_code, pub_ratio, pay_ratio, own_ratio, sort_id) values
('01', '自费', 'ZF', 'TX', '01', 0, 0, 1, 1),
('6666', '医疗保险平台', 'YLBXPT', 'AUWR', '02', 0, 0, 1, 2),
('12', '海口市医保', 'HKSYB', 'IKYA', '02', 0, 0, 1, 3);

-- 常数字典
-- DOSAGEFORM 剂型 (pha_com_baseinfo.dose_model_code)
insert into com_dictionary (type, code, name, spell_code, sort_id, oper_code, oper_date) values
('DOSAGEFORM', '01', '片剂', 'PJ', 1, '000001', sysdate),
('DOSAGEFORM', '02', '胶囊剂', 'JNJ', 2, '000001', sysdate),
('DOSAGEFORM', '03', '注射剂', 'ZSJ', 3, '000001', sysdate),
('DOSAGEFORM', '04', '颗粒剂', 'KLJ', 4, '000001', sysdate),
('DOSAGEFORM', '05', '块', 'K', 5, '000001', sysdate);
-- PLATYBLB 医疗类别 (统计界面的医疗类别; codes as Enum医疗类别_门诊/_住院).
insert into com_dictionary (type, code, name, spell_code, mark, sort_id, oper_code, oper_date) values
('PLATYBLB', '11', '普通门诊', 'PTMZ', '门诊', 1, '000001', sysdate),
('PLATYBLB', '13', '门诊慢性病', 'MZMXB', '门诊', 2, '000001', sysdate),
('PLATYBLB', '14', '急诊抢救', 'JZQJ', '门诊', 3, '000001', sysdate),
('PLATYBLB', '16', '异地特定病种门诊', 'YDTDBZMZ', '门诊', 4, '000001', sysdate),
('PLATYBLB', '61', '生育普通门诊', 'SYPTMZ', '门诊', 5, '000001', sysdate),
('PLATYBLB', '81', '工伤普通门诊', 'GSPTMZ', '门诊', 6, '000001', sysdate),
('PLATYBLB', '21', '普通住院', 'PTZY', '住院', 7, '000001', sysdate),
('PLATYBLB', '22', '日间病床', 'RJBC', '住院', 8, '000001', sysdate),
('PLATYBLB', '23', '转省外住院', 'ZSWZY', '住院', 9, '000001', sysdate),
('PLATYBLB', '24', '精神病住院', 'JSBZY', '住院', 10, '000001', sysdate),
('PLATYBLB', '25', '异地就医', 'YDJY', '住院', 11, '000001', sysdate),
('PLATYBLB', '64', '生育普通住院', 'SYPTZY', '住院', 12, '000001', sysdate),
('PLATYBLB', '84', '工伤普通住院', 'GSPTZY', '住院', 13, '000001', sysdate);
-- PLATBXLB 报销类别 (险种, persons.txt)
insert into com_dictionary (type, code, name, spell_code, mark, sort_id, oper_code, oper_date) values
('PLATBXLB', '310', '城镇职工基本医疗保险', 'CZZGJBYLBX', '职工', 1, '000001', sysdate),
('PLATBXLB', '391', '城镇居民基本医疗保险', 'CZJMJBYLBX', '居民', 2, '000001', sysdate),
('PLATBXLB', '410', '工伤保险', 'GSBX', '工伤', 3, '000001', sysdate),
('PLATBXLB', '510', '生育保险', 'SYBX', '生育', 4, '000001', sysdate);
-- HaiNanSICityAreaCode 统筹区 (persons.txt: 460100)
insert into com_dictionary (type, code, name, spell_code, sort_id, oper_code, oper_date) values
('HaiNanSICityAreaCode', '460100', '海口市', 'HKS', 1, '000001', sysdate),
('HaiNanSICityAreaCode', '460200', '三亚市', 'SYS', 2, '000001', sysdate),
('HaiNanSICityAreaCode', '469000', '省直辖县', 'SZXX', 3, '000001', sysdate);
-- CENTERFEECODE 医保中心收费类别 (feeclass.txt; frmBaseItemImport rewrites it on import)
insert into com_dictionary (type, code, name, spell_code, mark, sort_id, oper_code, oper_date) values
('CENTERFEECODE', '01', '西药费', 'XYF', '药品', 1, '000001', sysdate),
('CENTERFEECODE', '02', '中成药费', 'ZCYF', '药品', 2, '000001', sysdate),
('CENTERFEECODE', '03', '中草药费', 'ZCYF', '药品', 3, '000001', sysdate),
('CENTERFEECODE', '04', '检查费', 'JCF', '诊疗', 4, '000001', sysdate),
('CENTERFEECODE', '05', '治疗费', 'ZLF', '诊疗', 5, '000001', sysdate),
('CENTERFEECODE', '06', '床位费', 'CWF', '服务设施', 6, '000001', sysdate),
('CENTERFEECODE', '07', '护理费', 'HLF', '服务设施', 7, '000001', sysdate),
('CENTERFEECODE', '08', '化验费', 'HYF', '诊疗', 8, '000001', sysdate),
('CENTERFEECODE', '09', '放射费', 'FSF', '诊疗', 9, '000001', sysdate),
('CENTERFEECODE', '10', '手术费', 'SSF', '诊疗', 10, '000001', sysdate),
('CENTERFEECODE', '11', '材料费', 'CLF', '诊疗', 11, '000001', sysdate),
('CENTERFEECODE', '12', '诊查费', 'ZCF', '诊疗', 12, '000001', sysdate),
('CENTERFEECODE', '13', '外检费', 'WJF', '外送检查', 13, '000001', sysdate);

-- 统计大类: HIS 最小费用 001-013 -> 医保中心收费类别 01-13 (ZY01 住院, MZ01 门诊 the same)
insert into fin_com_feecodestat (report_code, report_name, report_type, fee_code, fee_stat_cate, fee_stat_name, print_order, oper_code, oper_date) values
('ZY01', '住院医保费用类别', '2', '001', '01', '西药费', 1, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '002', '02', '中成药费', 2, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '003', '03', '中草药费', 3, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '004', '04', '检查费', 4, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '005', '05', '治疗费', 5, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '006', '06', '床位费', 6, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '007', '07', '护理费', 7, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '008', '08', '化验费', 8, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '009', '09', '放射费', 9, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '010', '10', '手术费', 10, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '011', '11', '材料费', 11, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '012', '12', '诊查费', 12, '000001', sysdate),
('ZY01', '住院医保费用类别', '2', '013', '13', '外检费', 13, '000001', sysdate);
insert into fin_com_feecodestat (report_code, report_name, report_type, fee_code, fee_stat_cate, fee_stat_name, print_order, oper_code, oper_date)
select 'MZ01', '门诊医保费用类别', '1', fee_code, fee_stat_cate, fee_stat_name, print_order, oper_code, oper_date
  from fin_com_feecodestat where report_code = 'ZY01';

-- 操作员 000001 的签到 (未签退); 000002 没有签到
insert into fin_com_sisigninfo_platform (oper_code, signin_bizseqno, signin_bizcycleno, online_flag, signin_flag,
       signin_date, signin_hisbizseqno, mac_address, users) values
('000001', 'QD0000000001', 'ZQ0000000001', '1', '1', sysdate - interval 1 hour, 'HIS000000000001', '00-16-3E-00-00-01', '000001');

-- HIS 药品 (price per pack unit, pack_qty 1; Y00007 is not mapped)
insert into pha_com_baseinfo (drug_code, trade_name, custom_code, regular_name, gb_code, drug_type, drug_quality, fee_code,
       dose_model_code, specs, pack_unit, pack_qty, min_unit, retail_price, producer_name, approve_info, oper_code, oper_date) values
('Y00001', '阿莫西林胶囊', 'AMXL', '阿莫西林胶囊', '', 'P', 'P', '001', '02', '0.25g*24粒', '粒', 1, '粒', 0.50, '海南制药厂', '国药准字H46020001', '000001', sysdate),
('Y00002', '头孢克肟片', 'TBKW', '头孢克肟片', '', 'P', 'P', '001', '01', '0.1g*6片', '片', 1, '片', 3.20, '海口制药厂', '国药准字H46020002', '000001', sysdate),
('Y00003', '复方甘草片', 'FFGC', '复方甘草片', '', 'C', 'P', '002', '01', '100片', '片', 1, '片', 0.08, '海南制药厂', '国药准字H46020003', '000001', sysdate),
('Y00004', '注射用头孢曲松钠', 'TBQS', '注射用头孢曲松钠', '', 'P', 'P', '001', '03', '1g', '支', 1, '支', 28.00, '海口制药厂', '国药准字H46020004', '000001', sysdate),
('Y00005', '阿胶', 'EJ', '阿胶', '', 'Z', 'P', '003', '05', '250g', '盒', 1, '盒', 198.00, '山东阿胶厂', '国药准字Z37020005', '000001', sysdate),
('Y00006', '0.9%氯化钠注射液', 'LHN', '氯化钠注射液', '', 'P', 'P', '001', '03', '250ml', '瓶', 1, '瓶', 2.50, '海南制药厂', '国药准字H46020006', '000001', sysdate),
('Y00007', '维生素C片', 'WSSC', '维生素C片', '', 'P', 'P', '001', '01', '0.1g*100片', '片', 1, '片', 0.05, '海南制药厂', '国药准字H46020007', '000001', sysdate);
update pha_com_baseinfo set spell_code = substr(fun_get_querycode(trade_name, 0), 1, 10), wb_code = substr(fun_get_querycode(trade_name, 1), 1, 10),
       regular_spell = substr(fun_get_querycode(regular_name, 0), 1, 10), regular_wb = substr(fun_get_querycode(regular_name, 1), 1, 10);

-- HIS 非药品 (F00010 is not mapped)
insert into fin_com_undruginfo (item_code, item_name, sys_class, fee_code, input_code, unit_price, stock_unit, specs, exec_dept, oper_code, oper_date) values
('F00001', '普通门诊诊查费', 'UZ', '012', 'ZCF', 10.00, '次', '', '1001', '000001', sysdate),
('F00002', '血常规', 'UL', '008', 'XCG', 20.00, '次', '', '5001', '000001', sysdate),
('F00003', '胸部正位片', 'UC', '009', 'XP', 50.00, '次', '', '5002', '000001', sysdate),
('F00004', 'CT检查', 'UC', '004', 'CT', 260.00, '次', '', '5002', '000001', sysdate),
('F00005', '静脉输液', 'UZ', '005', 'JMSY', 8.00, '次', '', '2001', '000001', sysdate),
('F00006', '双眼皮成形术', 'UO', '010', 'SYP', 1500.00, '次', '', '2002', '000001', sysdate),
('F00007', '普通病房床位费', 'UB', '006', 'CWF', 40.00, '日', '', '2001', '000001', sysdate),
('F00008', '单人病房床位费', 'UB', '006', 'DRCW', 80.00, '日', '', '2002', '000001', sysdate),
('F00009', '一级护理', 'UN', '007', 'YJHL', 15.00, '日', '', '2001', '000001', sysdate),
('F00010', '心理咨询', 'UZ', '005', 'XLZX', 30.00, '次', '', '1001', '000001', sysdate);
update fin_com_undruginfo set spell_code = substr(fun_get_querycode(item_name, 0), 1, 10), wb_code = substr(fun_get_querycode(item_name, 1), 1, 10);

-- 项目对照 (pact 6666; centre fields as catalog.txt: sys class 1 药品 2 诊疗 3 服务设施, item type and
-- grade = 收费项目等级 1甲 2乙 3丙, rate = 自付比例, price = 限价; not yet uploaded)
insert into fin_com_compare (pact_code, his_code, his_name, regular_name, center_code, center_sys_class, center_name, center_ename,
       center_specs, center_dose, center_spell, center_fee_code, center_item_type, center_item_grade, center_rate, center_price,
       center_memo, his_spell, his_wb_code, his_user_code, his_specs, his_price, his_dose, oper_code, oper_date, upload_flag)
select '6666', b.drug_code, b.trade_name, b.regular_name, m.code, '1', m.name, '', m.specs, m.dose, m.spell, m.fee, m.grade, m.grade,
       m.rate, m.price, '', b.spell_code, b.wb_code, b.custom_code, b.specs, b.retail_price, b.dose_model_code, '000001', sysdate, '0'
  from pha_com_baseinfo b
  join (select 'Y00001' his, 'YP0001' code, '阿莫西林胶囊' name, '0.25g*24粒' specs, '胶囊剂' dose, 'AMXLJN' spell, '01' fee, '1' grade, 0 rate, 0 price from dual
        union all select 'Y00002', 'YP0002', '头孢克肟片', '0.1g*6片', '片剂', 'TBKWP', '01', '2', 0.10, 0 from dual
        union all select 'Y00003', 'YP0003', '复方甘草片', '100片', '片剂', 'FFGCP', '02', '1', 0, 0 from dual
        union all select 'Y00004', 'YP0004', '注射用头孢曲松钠', '1g', '注射剂', 'ZSYTBQSN', '01', '2', 0.15, 30.00 from dual
        union all select 'Y00005', 'YP0005', '阿胶', '250g', '块', 'EJ', '03', '3', 1, 0 from dual
        union all select 'Y00006', 'YP0006', '0.9%氯化钠注射液', '250ml', '注射剂', 'LHNZSY', '01', '1', 0, 0 from dual) m
    on m.his = b.drug_code;
insert into fin_com_compare (pact_code, his_code, his_name, regular_name, center_code, center_sys_class, center_name, center_ename,
       center_specs, center_dose, center_spell, center_fee_code, center_item_type, center_item_grade, center_rate, center_price,
       center_memo, his_spell, his_wb_code, his_user_code, his_specs, his_price, his_dose, oper_code, oper_date, upload_flag)
select '6666', u.item_code, u.item_name, u.item_name, m.code, m.sys, m.name, '', '', '', m.spell, m.fee, m.grade, m.grade,
       m.rate, m.price, '', u.spell_code, u.wb_code, u.input_code, u.specs, u.unit_price, '', '000001', sysdate, '0'
  from fin_com_undruginfo u
  join (select 'F00001' his, 'ZL0001' code, '2' sys, '普通门诊诊查费' name, 'PTMZZCF' spell, '12' fee, '1' grade, 0 rate, 0 price from dual
        union all select 'F00002', 'ZL0002', '2', '血常规检查', 'XCGJC', '08', '1', 0, 0 from dual
        union all select 'F00003', 'ZL0003', '2', '胸部X线摄影', 'XBXXSY', '09', '1', 0, 0 from dual
        union all select 'F00004', 'ZL0004', '2', 'CT检查', 'CTJC', '04', '2', 0.20, 0 from dual
        union all select 'F00005', 'ZL0005', '2', '静脉输液', 'JMSY', '05', '1', 0, 0 from dual
        union all select 'F00006', 'ZL0006', '2', '双眼皮成形术', 'SYPCXS', '10', '3', 1, 0 from dual
        union all select 'F00007', 'FW0001', '3', '普通病房床位费', 'PTBFCWF', '06', '1', 0, 50.00 from dual
        union all select 'F00008', 'FW0002', '3', '单人病房床位费', 'DRBFCWF', '06', '2', 0.30, 80.00 from dual
        union all select 'F00009', 'FW0003', '3', '一级护理', 'YJHL', '07', '1', 0, 0 from dual) m
    on m.his = u.item_code;

-- 门诊挂号: two insured (pact 6666, mcard_no = centre personal number) and one self-pay
insert into fin_opr_register (clinic_code, card_no, reg_date, noon_code, name, idenno, sex_code, birthday, rel_phone, address,
       paykind_code, pact_code, pact_name, mcard_no, reglevl_code, reglevl_name, dept_code, dept_name, doct_code, doct_name,
       reg_fee, diag_fee, own_cost, oper_code, oper_date) values
('MZ0001', '0000000001', sysdate - interval 1 hour, '1', '张三', '460100196805120011', '1', to_date('19680512', 'yyyymmdd'), '13800000001', '海口市龙华区滨海大道1号',
 '02', '6666', '医疗保险平台', 'P0001', '01', '普通号', '1001', '内科门诊', '100001', '李医生', 1, 0, 1, '000001', sysdate - interval 1 hour),
('MZ0002', '0000000002', sysdate - interval 1 hour, '1', '李四', '460100195203040022', '2', to_date('19520304', 'yyyymmdd'), '13800000002', '海口市美兰区海府路2号',
 '02', '6666', '医疗保险平台', 'P0002', '01', '普通号', '1001', '内科门诊', '100001', '李医生', 1, 0, 1, '000001', sysdate - interval 1 hour),
('MZ0003', '0000000003', sysdate - interval 1 hour, '1', '周小明', '460100199901010099', '1', to_date('19990101', 'yyyymmdd'), '13900000003', '海口市琼山区府城镇9号',
 '01', '01', '自费', '', '01', '普通号', '1002', '外科门诊', '100001', '李医生', 1, 0, 1, '000001', sysdate - interval 1 hour);

-- 门诊划价明细 (not yet charged: pay_flag 0, no invoice; own_cost = unit_price * qty)
insert into fin_opb_feedetail (recipe_no, sequence_no, trans_type, clinic_code, card_no, reg_date, reg_dpcd, doct_code, doct_dept,
       item_code, item_name, drug_flag, specs, drug_quality, dose_model_code, fee_code, class_code, unit_price, qty, days,
       frequency_code, usage_code, use_name, once_dose, dose_unit, price_unit, pack_qty, own_cost, exec_dpcd, oper_code, oper_date,
       pay_flag, cancel_flag, mo_order, recipe_seq) values
('DM0000000001', 1, '1', 'MZ0001', '0000000001', sysdate - interval 1 hour, '1001', '100001', '1001', 'F00001', '普通门诊诊查费', '0', '', '', '', '012', 'UZ', 10.00, 1, 1, '', '', '', 0, '', '次', 1, 10.00, '1001', '000001', sysdate, '0', '1', '', ''),
('DM0000000001', 2, '1', 'MZ0001', '0000000001', sysdate - interval 1 hour, '1001', '100001', '1001', 'Y00001', '阿莫西林胶囊', '1', '0.25g*24粒', 'P', '02', '001', 'P', 0.50, 24, 4, 'TID', '01', '口服', 0.5, 'g', '粒', 1, 12.00, '4001', '000001', sysdate, '0', '1', '', ''),
('DM0000000001', 3, '1', 'MZ0001', '0000000001', sysdate - interval 1 hour, '1001', '100001', '1001', 'F00002', '血常规', '0', '', '', '', '008', 'UL', 20.00, 1, 1, '', '', '', 0, '', '次', 1, 20.00, '5001', '000001', sysdate, '0', '1', '', ''),
('DM0000000002', 1, '1', 'MZ0002', '0000000002', sysdate - interval 1 hour, '1001', '100001', '1001', 'F00001', '普通门诊诊查费', '0', '', '', '', '012', 'UZ', 10.00, 1, 1, '', '', '', 0, '', '次', 1, 10.00, '1001', '000001', sysdate, '0', '1', '', ''),
('DM0000000002', 2, '1', 'MZ0002', '0000000002', sysdate - interval 1 hour, '1001', '100001', '1001', 'Y00002', '头孢克肟片', '1', '0.1g*6片', 'P', '01', '001', 'P', 3.20, 12, 6, 'BID', '01', '口服', 0.1, 'g', '片', 1, 38.40, '4001', '000001', sysdate, '0', '1', '', ''),
('DM0000000002', 3, '1', 'MZ0002', '0000000002', sysdate - interval 1 hour, '1001', '100001', '1001', 'Y00003', '复方甘草片', '1', '100片', 'P', '01', '002', 'C', 0.08, 30, 5, 'TID', '01', '口服', 2, '片', '片', 1, 2.40, '4001', '000001', sysdate, '0', '1', '', ''),
('DM0000000003', 1, '1', 'MZ0003', '0000000003', sysdate - interval 1 hour, '1002', '100001', '1002', 'F00003', '胸部正位片', '0', '', '', '', '009', 'UC', 50.00, 1, 1, '', '', '', 0, '', '次', 1, 50.00, '5002', '000001', sysdate, '0', '1', '', '');

-- 在院患者 (in_state I, admitted three and two days ago; HIS totals = sum of the fee lines below)
insert into fin_ipr_inmaininfo (inpatient_no, patient_no, card_no, mcard_no, name, sex_code, idenno, birthday, work_name, home, home_tel,
       pact_code, pact_name, paykind_code, dept_code, dept_name, nurse_cell_code, nurse_cell_name, bed_no, in_date, in_state,
       in_source, in_circs, in_times, main_diagnose, house_doc_code, house_doc_name, charge_doc_code, charge_doc_name,
       tot_cost, own_cost, prepay_cost, oper_code, oper_date) values
('ZY0000000001', '0000000001', '0000000005', 'P0005', '赵六', '1', '460100197507070055', to_date('19750707', 'yyyymmdd'), '海口市第一机械厂',
 '海口市龙华区金贸路5号', '13800000005', '6666', '医疗保险平台', '02', '2001', '内科病房', '2001', '内科病房', '01',
 curdate() - interval 3 day + interval 9 hour, 'I', '1', '2', 1, '肺炎', '100002', '陈医生', '100002', '陈医生', 466.00, 466.00, 2000.00, '000001', curdate() - interval 3 day + interval 9 hour),
('ZY0000000002', '0000000002', '0000000006', 'P0006', '钱七', '2', '460100196002020066', to_date('19600202', 'yyyymmdd'), '海南航运公司',
 '海口市美兰区人民大道6号', '13800000006', '6666', '医疗保险平台', '02', '2002', '外科病房', '2002', '外科病房', '05',
 curdate() - interval 2 day + interval 10 hour, 'I', '1', '2', 1, '急性阑尾炎', '100002', '陈医生', '100002', '陈医生', 728.40, 728.40, 3000.00, '000001', curdate() - interval 2 day + interval 10 hour);

-- 住院药品明细 (unbalanced; tot_cost = own_cost = unit_price * qty)
insert into fin_ipb_medicinelist (recipe_no, sequence_no, trans_type, inpatient_no, name, paykind_code, pact_code, inhos_deptcode,
       recipe_deptcode, execute_deptcode, recipe_doccode, drug_code, fee_code, drug_name, specs, drug_type, drug_quality, dose_model_code,
       unit_price, current_unit, pack_qty, pack_unit, qty, days, tot_cost, own_cost, fee_opercode, fee_date, balance_state) values
('DY0000000001', 1, '1', 'ZY0000000001', '赵六', '02', '6666', '2001', '2001', '4001', '100002', 'Y00004', '001', '注射用头孢曲松钠', '1g', 'P', 'P', '03', 28.00, '支', 1, '支', 6, 3, 168.00, 168.00, '000001', curdate() - interval 3 day + interval 10 hour, '0'),
('DY0000000001', 2, '1', 'ZY0000000001', '赵六', '02', '6666', '2001', '2001', '4001', '100002', 'Y00006', '001', '0.9%氯化钠注射液', '250ml', 'P', 'P', '03', 2.50, '瓶', 1, '瓶', 6, 3, 15.00, 15.00, '000001', curdate() - interval 3 day + interval 10 hour, '0'),
('DY0000000002', 1, '1', 'ZY0000000002', '钱七', '02', '6666', '2002', '2002', '4001', '100002', 'Y00002', '001', '头孢克肟片', '0.1g*6片', 'P', 'P', '01', 3.20, '片', 1, '片', 12, 3, 38.40, 38.40, '000001', curdate() - interval 2 day + interval 11 hour, '0'),
('DY0000000002', 2, '1', 'ZY0000000002', '钱七', '02', '6666', '2002', '2002', '4001', '100002', 'Y00005', '003', '阿胶', '250g', 'Z', 'P', '05', 198.00, '盒', 1, '盒', 1, 1, 198.00, 198.00, '000001', curdate() - interval 2 day + interval 11 hour, '0'),
('DY0000000002', 3, '1', 'ZY0000000002', '钱七', '02', '6666', '2002', '2002', '4001', '100002', 'Y00006', '001', '0.9%氯化钠注射液', '250ml', 'P', 'P', '03', 2.50, '瓶', 1, '瓶', 4, 2, 10.00, 10.00, '000001', curdate() - interval 2 day + interval 11 hour, '0');

-- 住院非药品明细 (unbalanced)
insert into fin_ipb_itemlist (recipe_no, sequence_no, trans_type, inpatient_no, name, paykind_code, pact_code, inhos_deptcode,
       recipe_deptcode, execute_deptcode, recipe_doccode, item_code, fee_code, item_name, specs, unit_price, current_unit, pack_qty,
       qty, tot_cost, own_cost, fee_opercode, fee_date, balance_state) values
('DF0000000001', 1, '1', 'ZY0000000001', '赵六', '02', '6666', '2001', '2001', '2001', '100002', 'F00007', '006', '普通病房床位费', '', 40.00, '日', 1, 3, 120.00, 120.00, '000001', curdate() - interval 1 day, '0'),
('DF0000000001', 2, '1', 'ZY0000000001', '赵六', '02', '6666', '2001', '2001', '2001', '100002', 'F00009', '007', '一级护理', '', 15.00, '日', 1, 3, 45.00, 45.00, '000001', curdate() - interval 1 day, '0'),
('DF0000000001', 3, '1', 'ZY0000000001', '赵六', '02', '6666', '2001', '2001', '2001', '100002', 'F00005', '005', '静脉输液', '', 8.00, '次', 1, 6, 48.00, 48.00, '000001', curdate() - interval 1 day, '0'),
('DF0000000001', 4, '1', 'ZY0000000001', '赵六', '02', '6666', '2001', '2001', '5002', '100002', 'F00003', '009', '胸部正位片', '', 50.00, '次', 1, 1, 50.00, 50.00, '000001', curdate() - interval 1 day, '0'),
('DF0000000001', 5, '1', 'ZY0000000001', '赵六', '02', '6666', '2001', '2001', '5001', '100002', 'F00002', '008', '血常规', '', 20.00, '次', 1, 1, 20.00, 20.00, '000001', curdate() - interval 1 day, '0'),
('DF0000000002', 1, '1', 'ZY0000000002', '钱七', '02', '6666', '2002', '2002', '2002', '100002', 'F00008', '006', '单人病房床位费', '', 80.00, '日', 1, 2, 160.00, 160.00, '000001', curdate() - interval 1 day, '0'),
('DF0000000002', 2, '1', 'ZY0000000002', '钱七', '02', '6666', '2002', '2002', '2002', '100002', 'F00009', '007', '一级护理', '', 15.00, '日', 1, 2, 30.00, 30.00, '000001', curdate() - interval 1 day, '0'),
('DF0000000002', 3, '1', 'ZY0000000002', '钱七', '02', '6666', '2002', '2002', '5002', '100002', 'F00004', '004', 'CT检查', '', 260.00, '次', 1, 1, 260.00, 260.00, '000001', curdate() - interval 1 day, '0'),
('DF0000000002', 4, '1', 'ZY0000000002', '钱七', '02', '6666', '2002', '2002', '2002', '100002', 'F00005', '005', '静脉输液', '', 8.00, '次', 1, 4, 32.00, 32.00, '000001', curdate() - interval 1 day, '0');

-- 诊断 (codes of disease.txt; card_type 1 住院 2 门诊; main_flag 1 主诊断)
insert into met_com_diagnose (inpatient_no, happen_no, card_type, patient_no, diag_kind, icd_code, diag_name, diag_date,
       doct_code, doct_name, main_flag, oper_code, oper_date) values
('ZY0000000001', 1, '1', '0000000001', '1', 'J18.900', '肺炎', curdate() - interval 3 day + interval 9 hour, '100002', '陈医生', '1', '100002', sysdate),
('ZY0000000001', 2, '1', '0000000001', '1', 'I10.x00', '原发性高血压', curdate() - interval 3 day + interval 9 hour, '100002', '陈医生', '0', '100002', sysdate),
('ZY0000000002', 1, '1', '0000000002', '1', 'K35.900', '急性阑尾炎', curdate() - interval 2 day + interval 10 hour, '100002', '陈医生', '1', '100002', sysdate),
('ZY0000000002', 2, '1', '0000000002', '1', 'E11.900', '2型糖尿病', curdate() - interval 2 day + interval 10 hour, '100002', '陈医生', '0', '100002', sysdate),
('MZ0001', 1, '2', '0000000001', '1', 'J00', '急性鼻咽炎', sysdate - interval 1 hour, '100001', '李医生', '1', '100001', sysdate),
('MZ0002', 1, '2', '0000000002', '1', 'I10.x00', '原发性高血压', sysdate - interval 1 hour, '100001', '李医生', '1', '100001', sysdate);

-- 已从医保中心下载的疾病目录（1300 类别 05），住院登记窗口的入院诊断取自这里
insert into fin_com_sidiagonse_platform (icd_code, icd_name, icd_spell, icd_wb, valid_flag, disease_kind, disease_class, special_class, pact_code) values ('J00', '急性鼻咽炎', 'JXBYY', 'QNKK', '1', '1', '普通', '', '6666');
insert into fin_com_sidiagonse_platform (icd_code, icd_name, icd_spell, icd_wb, valid_flag, disease_kind, disease_class, special_class, pact_code) values ('J18.900', '肺炎', 'FY', 'EEOO', '1', '1', '普通', '', '6666');
insert into fin_com_sidiagonse_platform (icd_code, icd_name, icd_spell, icd_wb, valid_flag, disease_kind, disease_class, special_class, pact_code) values ('I10.x00', '原发性高血压', 'YFXGXY', 'DNNY', '1', '2', '慢性病', 'M01', '6666');
insert into fin_com_sidiagonse_platform (icd_code, icd_name, icd_spell, icd_wb, valid_flag, disease_kind, disease_class, special_class, pact_code) values ('E11.900', '2型糖尿病', '2XTNB', 'GKUN', '1', '2', '慢性病', 'M02', '6666');
insert into fin_com_sidiagonse_platform (icd_code, icd_name, icd_spell, icd_wb, valid_flag, disease_kind, disease_class, special_class, pact_code) values ('K35.900', '急性阑尾炎', 'JXLWY', 'QNUU', '1', '1', '普通', '', '6666');
insert into fin_com_sidiagonse_platform (icd_code, icd_name, icd_spell, icd_wb, valid_flag, disease_kind, disease_class, special_class, pact_code) values ('N18.500', '慢性肾脏病5期', 'MXSZB5Q', 'NNEE', '1', '3', '特殊病', 'T01', '6666');
insert into fin_com_sidiagonse_platform (icd_code, icd_name, icd_spell, icd_wb, valid_flag, disease_kind, disease_class, special_class, pact_code) values ('C34.900', '肺恶性肿瘤', 'FEXZL', 'EGNE', '1', '3', '特殊病', 'T02', '6666');
