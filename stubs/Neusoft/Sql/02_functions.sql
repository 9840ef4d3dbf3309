-- Stand-in of the Oracle functions that the HIS database offers and the SQL of SyleLor uses,
-- written for MariaDB in sql_mode=ORACLE. Loaded by scripts/db.sh after 01_his_tables.sql.
--   to_date(str, fmt)               Oracle TO_DATE for the masks the code uses
--                                   (yyyy mm dd hh24 hh mi ss); '' or null gives null
--   fun_get_querycode(name, type)   query code of a name: type 0 = 拼音首字母, 1 = 五笔首码;
--                                   letters and digits are kept (upper-cased), other signs dropped.
--                                   Chinese characters are looked up in com_spellwb; for 拼音 the
--                                   first-level GB2312 characters not in that table are found by
--                                   their GBK code (they are ordered by pinyin).

-- 汉字查询码 (a small table: common characters of drug, item and diagnosis names)
create table com_spellwb (
  word        varchar2(2) character set utf8mb4 collate utf8mb4_bin not null,
  spell_code  varchar2(1),
  wb_code     varchar2(1),
  constraint pk_com_spellwb primary key (word)
);
insert into com_spellwb (word, spell_code, wb_code) values
('药','Y','A'),('品','P','K'),('片','P','T'),('注','Z','I'),('射','S','T'),('液','Y','I'),
('胶','J','E'),('囊','N','G'),('颗','K','J'),('粒','L','O'),('丸','W','V'),('膏','G','Y'),
('散','S','A'),('剂','J','Y'),('溶','R','I'),('口','K','K'),('服','F','E'),('针','Z','Q'),
('素','S','G'),('霉','M','F'),('青','Q','G'),('头','T','U'),('孢','B','B'),('阿','A','B'),
('莫','M','A'),('西','X','S'),('林','L','S'),('葡','P','A'),('萄','T','A'),('糖','T','O'),
('氯','L','R'),('化','H','W'),('钠','N','Q'),('钾','J','Q'),('钙','G','Q'),('水','S','I'),
('维','W','X'),('生','S','T'),('甲','J','L'),('乙','Y','N'),('丙','B','G'),('硝','X','D'),
('唑','Z','K'),('酸','S','S'),('盐','Y','F'),('氢','Q','R'),('氧','Y','R'),('布','B','D'),
('洛','L','I'),('芬','F','A'),('缓','H','X'),('释','S','T'),('感','G','D'),('冒','M','J'),
('灵','L','V'),('清','Q','I'),('热','R','R'),('肺','F','E'),('炎','Y','O'),('心','X','N'),
('脏','Z','E'),('胃','W','L'),('肝','G','E'),('肾','S','J'),('高','G','Y'),('血','X','T'),
('压','Y','D'),('尿','N','N'),('病','B','U'),('急','J','Q'),('性','X','N'),('慢','M','N'),
('支','Z','F'),('气','Q','R'),('管','G','T'),('骨','G','M'),('折','Z','R'),('手','S','R'),
('术','S','S'),('麻','M','Y'),('醉','Z','S'),('床','C','Y'),('位','W','W'),('费','F','X'),
('检','J','S'),('查','C','S'),('诊','Z','Y'),('疗','L','U'),('护','H','R'),('理','L','G'),
('挂','G','R'),('号','H','K'),('治','Z','I'),('换','H','R'),('常','C','I'),('规','G','F'),
('超','C','F'),('声','S','F'),('电','D','J'),('图','T','L'),('彩','C','E'),('输','S','L'),
('吸','X','K'),('入','R','T'),('中','Z','K'),('医','Y','A'),('普','P','U'),('通','T','C'),
('门','M','U'),('住','Z','W'),('院','Y','B'),('级','J','X'),('一','Y','G'),('二','E','F'),
('三','S','D'),('次','C','U'),('天','T','G'),('日','R','J'),('小','X','I'),('大','D','D'),
('儿','E','Q'),('童','T','U'),('人','R','W'),('参','S','C'),('黄','H','A'),('芪','Q','A'),
('当','D','I'),('归','G','J'),('草','C','A'),('甘','G','A'),('蛋','D','N'),('白','B','R'),
('合','H','W'),('重','Z','T'),('长','C','T'),('行','X','T'),('单','D','U'),('创','C','W'),
('伤','S','W'),('敷','F','G'),('料','L','O'),('纱','S','X'),('材','C','S'),('消','X','I'),
('毒','D','G'),('菌','J','A'),('棉','M','S'),('签','Q','T'),('碘','D','D'),('伏','F','W'),
('酒','J','I'),('精','J','O'),('静','J','G'),('脉','M','E'),('肌','J','E'),('肉','R','M'),
('皮','P','H'),('下','X','G'),('内','N','M'),('外','W','Q'),('科','K','T'),('房','F','Y'),
('体','T','W'),('温','W','I'),('计','J','Y'),('导','D','N'),('雾','W','F'),('灸','J','Q'),
('推','T','R'),('拿','N','W'),('按','A','R'),('摩','M','Y'),('拔','B','R'),('罐','G','R'),
('板','B','S'),('蓝','L','A'),('根','G','S'),('银','Y','Q'),('翘','Q','A'),('连','L','L'),
('双','S','C'),('复','F','T'),('方','F','Y'),('丹','D','M'),('染','R','I'),
('型','X','G'),('症','Z','U'),('结','J','X'),('核','H','S'),('癌','A','U'),
('瘤','L','U'),('梗','G','S'),('死','S','G'),('塞','S','P'),('冠','G','P'),('脑','N','E'),
('风','F','M'),('腰','Y','E'),('椎','Z','S'),('颈','J','C'),('间','J','U'),('盘','P','T'),
('突','T','P'),('出','C','B'),('腹','F','E'),('泻','X','I'),('痛','T','U'),('阑','L','U'),
('尾','W','N'),('胆','D','E'),('石','S','D'),('孕','Y','E'),('产','C','U'),('分','F','W'),
('娩','M','V'),('剖','P','U'),('宫','G','P');

DELIMITER //
create or replace function to_date(p_str varchar2, p_fmt varchar2) return date
as
  v_fmt varchar2(100);
begin
  if p_str is null or p_str = '' then
    return null;
  end if;
  v_fmt := lower(p_fmt);
  v_fmt := replace(v_fmt, 'yyyy', '%Y');
  v_fmt := replace(v_fmt, 'hh24', '%H');
  v_fmt := replace(v_fmt, 'hh12', '%h');
  v_fmt := replace(v_fmt, 'hh', '%h');
  v_fmt := replace(v_fmt, 'mi', '%i');
  v_fmt := replace(v_fmt, 'mm', '%m');
  v_fmt := replace(v_fmt, 'dd', '%d');
  v_fmt := replace(v_fmt, 'ss', '%s');
  return str_to_date(p_str, v_fmt);
end;
//

create or replace function fun_get_querycode(p_name varchar2, p_type number) return varchar2
as
  v_result varchar2(2000) := '';
  v_ch     varchar2(4);
  v_code   varchar2(4);
  v_gbk    number(10);
  v_len    number(10);
  i        number(10) := 1;
begin
  if p_name is null then
    return '';
  end if;
  v_len := char_length(p_name);
  while i <= v_len loop
    v_ch := substr(p_name, i, 1);
    v_code := null;
    if v_ch regexp '^[A-Za-z0-9]$' then
      v_code := upper(v_ch);
    else
      select max(decode(p_type, 1, wb_code, spell_code)) into v_code
        from com_spellwb where word = v_ch;
      if v_code is null and p_type = 0 then
        v_gbk := ord(convert(v_ch using gbk));
        v_code := case
          when v_gbk between 45217 and 45252 then 'A'
          when v_gbk between 45253 and 45760 then 'B'
          when v_gbk between 45761 and 46317 then 'C'
          when v_gbk between 46318 and 46825 then 'D'
          when v_gbk between 46826 and 47009 then 'E'
          when v_gbk between 47010 and 47296 then 'F'
          when v_gbk between 47297 and 47613 then 'G'
          when v_gbk between 47614 and 48118 then 'H'
          when v_gbk between 48119 and 49061 then 'J'
          when v_gbk between 49062 and 49323 then 'K'
          when v_gbk between 49324 and 49895 then 'L'
          when v_gbk between 49896 and 50370 then 'M'
          when v_gbk between 50371 and 50613 then 'N'
          when v_gbk between 50614 and 50621 then 'O'
          when v_gbk between 50622 and 50905 then 'P'
          when v_gbk between 50906 and 51386 then 'Q'
          when v_gbk between 51387 and 51445 then 'R'
          when v_gbk between 51446 and 52217 then 'S'
          when v_gbk between 52218 and 52697 then 'T'
          when v_gbk between 52698 and 52979 then 'W'
          when v_gbk between 52980 and 53688 then 'X'
          when v_gbk between 53689 and 54480 then 'Y'
          when v_gbk between 54481 and 55289 then 'Z'
          else null
        end;
      end if;
    end if;
    if v_code is not null then
      v_result := v_result || v_code;
    end if;
    i := i + 1;
  end loop;
  return v_result;
end;
//
DELIMITER ;
