/*
 * Stand-in of the medicare centre (医保中心) and of its client library SiInterface.
 * Written from the plug-in's callers (SyleLor.Process.Interface.INIT / BUSINESS_HANDLE and
 * the code that builds the inputs and reads the outputs); not from any published build.
 *
 *   int INIT(char *err, char *a, char *b)        0 = data folder usable, else message in err
 *   int BUSINESS_HANDLE(char *in, char *out)     0 = "BizSeqNO^BizCyclyNO^Parameter^", else error text
 *
 * Input: code^hosp^oper^cycle^hisSeq^sysCode^f0|f1|...|[$rec...]^1   (strings are UTF-8 bytes)
 * State: plain tab-separated text files under $SI_DATA (default /tmp/SiCentre), seeded from the
 * shipped files in $SI_HOME (default: stubs/SiInterface/data at build time).  $SI_CARD names the
 * personal number whose card is in the reader (2100/2150/2110/2160).  While a file $SI_DATA/offline-<code>
 * exists, transaction <code> fails with an empty reply, as when the line to the centre drops.
 */
#include <errno.h>
#include <fcntl.h>
#include <iconv.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#ifndef SI_HOME_DEFAULT
#define SI_HOME_DEFAULT "data"
#endif
#define EXPORT __attribute__((visibility("default")))

/* ------------------------------------------------------------------ memory (freed per call) */
static void **g_mem;
static int g_nmem, g_capmem;

static void *amalloc(size_t n)
{
    void *p = calloc(1, n ? n : 1);
    if (!p) abort();
    if (g_nmem == g_capmem) {
        g_capmem = g_capmem ? g_capmem * 2 : 256;
        g_mem = realloc(g_mem, g_capmem * sizeof *g_mem);
        if (!g_mem) abort();
    }
    return g_mem[g_nmem++] = p;
}
static char *astr(const char *s)
{
    size_t n = strlen(s ? s : "");
    char *p = amalloc(n + 1);
    memcpy(p, s ? s : "", n);
    return p;
}
static char *afmt(const char *fmt, ...)
{
    va_list ap, aq;
    va_start(ap, fmt);
    va_copy(aq, ap);
    int n = vsnprintf(NULL, 0, fmt, ap);
    char *p = amalloc(n + 1);
    vsnprintf(p, n + 1, fmt, aq);
    va_end(aq);
    va_end(ap);
    return p;
}
static void afree_all(void)
{
    for (int i = 0; i < g_nmem; i++) free(g_mem[i]);
    g_nmem = 0;
}

/* ------------------------------------------------------------------ text buffer */
typedef struct { char *s; size_t n, cap; } Buf;
static void bput(Buf *b, const char *s)
{
    size_t k = strlen(s ? s : "");
    if (b->n + k + 1 > b->cap) {
        size_t cap = b->cap ? b->cap : 256;
        while (cap < b->n + k + 1) cap *= 2;
        char *p = amalloc(cap);
        if (b->s) memcpy(p, b->s, b->n);
        b->s = p;
        b->cap = cap;
    }
    memcpy(b->s + b->n, s ? s : "", k);
    b->n += k;
    b->s[b->n] = 0;
}
/* one output field: value followed by '|' */
static void fld(Buf *b, const char *s) { bput(b, s); bput(b, "|"); }

static int eq(const char *a, const char *b) { return strcmp(a ? a : "", b ? b : "") == 0; }
static int empty(const char *s) { return !s || !*s; }

/* ------------------------------------------------------------------ money (cents) */
static long long rnd(double x) { return (long long)(x >= 0 ? x + 0.5 : x - 0.5); }
static long long money(const char *s) { return s && *s ? rnd(strtod(s, NULL) * 100.0) : 0; }
static double num(const char *s) { return s && *s ? strtod(s, NULL) : 0.0; }
static int isnum(const char *s)
{
    char *e;
    if (empty(s)) return 0;
    strtod(s, &e);
    return *e == 0;
}
static char *m2s(long long c)
{
    long long a = c < 0 ? -c : c;
    return afmt("%s%lld.%02lld", c < 0 ? "-" : "", a / 100, a % 100);
}
static long long lmin(long long a, long long b) { return a < b ? a : b; }
static long long lmax(long long a, long long b) { return a > b ? a : b; }

/* ------------------------------------------------------------------ tables: tab-separated files */
typedef struct { char **f; } Row;
typedef struct { Row *r; int n, cap, nf; } Table;

static int split(char *s, char sep, char **out, int max)
{
    int n = 0;
    out[n++] = s;
    for (; *s && n < max; s++)
        if (*s == sep) { *s = 0; out[n++] = s + 1; }
    return n;
}

/* column layouts (the first six files are shipped in data/, the others are the centre's state) */
enum { P_NO, P_UNIT, P_IDCARD, P_NAME, P_SEX, P_NATION, P_BIRTH, P_CARD, P_IDENT, P_AREA, P_PTYPE,
       P_MEDCERT, P_STATE, P_REMOTE, P_FUND, P_SYSCODE, P_UNITNAME, P_BALANCE, P_FAMILY,
       P_PHONE, P_ADDR, P_JOIN, P_WORK, P_YEARS, P_RETIRED, P_BANK, P_N };
enum { K_KIND, K_CODE, K_NAME, K_SPELL, K_WUBI, K_FEECLASS, K_GRADE, K_RATIO, K_UNIT, K_SPECS,
       K_FORM, K_LIMIT, K_MAKER, K_APPROVAL, K_CHANGED, K_N };
enum { DI_CODE, DI_NAME, DI_SPELL, DI_WUBI, DI_KIND, DI_CLASS, DI_SPECIAL, DI_QUOTATYPE, DI_LIMIT, DI_N };
enum { Q_SPECIAL, Q_LEVEL, Q_TYPE, Q_AMOUNT, Q_AREA, Q_N };
enum { A_PERSON, A_BALANCE, A_PWDTIME, A_N };
/* (the tests read regs 0-2, 4, 6, 11, 12; settles 0, 1, 8-10, 17 = C_TOT; details 0, 1, 11, 20, 21; requests 1, 3) */
enum { R_ID, R_VISIT, R_PERSON, R_MEDTYPE, R_KIND, R_INTIME, R_INDIAG, R_INDIAGNAME, R_DEPT, R_HOSP, R_OUTTIME,
       R_STATUS, R_FEEID, R_OUTDIAGNAME, R_N };
enum { D_ID, D_REG, D_HISSEQ, D_BIZSEQ, D_KEY, D_TIME, D_HISITEM, D_CITEM, D_NAME, D_PRICE, D_QTY,
       D_AMT, D_OWNPAY, D_OWN, D_OVER, D_GRADE, D_FLAG, D_REASON, D_LIMIT, D_RATIO, D_STATUS,
       D_SETTLE, D_FEECODE, D_CAT, D_SPECS, D_UNIT, D_CNAME, D_UPTIME, D_N };
/* settlement figures (cents), stored after the S_ columns of settles.txt */
enum { C_TOT, C_ACCT, C_FUND, C_CASH, C_OWN, C_OWNPAY, C_OVER, C_BASE, C_BEGIN, C_INTO, C_FUNDSELF,
       C_OVERCAP, C_FUNDRAW, C_DRUG, C_UNDRUG, C_SERV, C_OWN_D, C_OWN_U, C_OWN_S, C_OP_D, C_OP_U,
       C_OP_S, C_OVER_S, C_GRADE1, C_BALANCE, C_YEARFUND, C_DEDUCT, C_CAP, C_N };
enum { S_ID, S_REG, S_PERSON, S_FREEZE, S_HISSEQ, S_BIZSEQ, S_CYCLE, S_TIME, S_STATUS, S_CONFIRM,
       S_INVOICE, S_KIND, S_CONFTIME, S_CONFOPER, S_RATIO, S_INTIMES, S_DAYS, S_CALC, S_N = S_CALC + C_N };
enum { G_REG, G_TYPE, G_NAME, G_N };        /* diags.txt: 2231 diagnoses */
enum { RQ_NO, RQ_REG, RQ_TOTAL, RQ_OPER, RQ_N };    /* requests.txt: 2450 requests */
enum { MAP_N = 15 };                                /* mappings.txt: the 3300 record as received */

enum { T_PERSONS, T_CATALOG, T_FEECLASS, T_DISEASE, T_QUOTA, T_SETTINGS,
       T_ACCOUNTS, T_REGS, T_DETAILS, T_SETTLES, T_MAPS, T_DIAGS, T_REQS, T_SEQ, T_COUNT, T_SHIPPED = T_ACCOUNTS };
static const struct { const char *file; int nf; } tdef[T_COUNT] = {
    {"persons.txt", P_N}, {"catalog.txt", K_N}, {"feeclass.txt", 4}, {"disease.txt", DI_N},
    {"quota.txt", Q_N}, {"settings.txt", 2}, {"accounts.txt", A_N}, {"regs.txt", R_N},
    {"details.txt", D_N}, {"settles.txt", S_N}, {"mappings.txt", MAP_N}, {"diags.txt", G_N},
    {"requests.txt", RQ_N}, {"seq.txt", 2}};
static Table g_t[T_COUNT];
static int g_loaded[T_COUNT], g_dirty[T_COUNT];
static char g_data[600], g_home[600];
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER; /* one call at a time in a process */

static Row *addrow(Table *t)
{
    if (t->n == t->cap) {
        t->cap = t->cap ? t->cap * 2 : 64;
        Row *r = amalloc(t->cap * sizeof *r);
        if (t->r) memcpy(r, t->r, t->n * sizeof *r);
        t->r = r;
    }
    Row *r = &t->r[t->n++];
    r->f = amalloc(t->nf * sizeof(char *));
    for (int i = 0; i < t->nf; i++) r->f[i] = "";
    return r;
}
static void set(Row *r, int i, const char *v)
{
    char *p = astr(v);
    for (char *q = p; *q; q++)
        if (*q == '\t' || *q == '\n' || *q == '\r') *q = ' ';
    r->f[i] = p;
}

static Table *tab(int id)
{
    Table *t = &g_t[id];
    if (g_loaded[id]) return t;
    memset(t, 0, sizeof *t);
    t->nf = tdef[id].nf;
    g_loaded[id] = 1;
    FILE *fp = fopen(afmt("%s/%s", g_data, tdef[id].file), "r");
    if (!fp) return t;
    char line[8192];
    char *parts[64];
    while (fgets(line, sizeof line, fp)) {
        line[strcspn(line, "\r\n")] = 0;
        if (!line[0] || line[0] == '#') continue;
        int n = split(line, id == T_SETTINGS ? '=' : '\t', parts, id == T_SETTINGS ? 2 : 64);
        Row *r = addrow(t);
        for (int i = 0; i < n && i < t->nf; i++) r->f[i] = astr(parts[i]);
    }
    fclose(fp);
    return t;
}
static int save(int id, char *err)
{
    Table *t = &g_t[id];
    const char *path = afmt("%s/%s", g_data, tdef[id].file), *tmp = afmt("%s.tmp", path);
    FILE *fp = fopen(tmp, "w");
    if (!fp) { snprintf(err, 512, "医保中心数据写入失败：%s %s", tmp, strerror(errno)); return -1; }
    for (int i = 0; i < t->n; i++) {
        for (int j = 0; j < t->nf; j++) fprintf(fp, "%s%s", j ? "\t" : "", t->r[i].f[j]);
        fputc('\n', fp);
    }
    if (fclose(fp) != 0 || rename(tmp, path) != 0) {
        snprintf(err, 512, "医保中心数据写入失败：%s %s", path, strerror(errno));
        return -1;
    }
    return 0;
}
static Row *find(int id, int col, const char *v)
{
    Table *t = tab(id);
    if (empty(v)) return NULL;
    for (int i = 0; i < t->n; i++)
        if (eq(t->r[i].f[col], v)) return &t->r[i];
    return NULL;
}
static const char *setting(const char *key, const char *def)
{
    Table *t = tab(T_SETTINGS);
    for (int i = 0; i < t->n; i++)
        if (eq(t->r[i].f[0], key)) return t->r[i].f[1];
    return def;
}

/* ------------------------------------------------------------------ call context */
typedef struct {
    char *code, *hosp, *cycle, *hisseq;   /* envelope: code^hosp^oper^cycle^hisSeq^sysCode^parameter^... */
    int nrec;
    char **rec[2000];
    int recn[2000];
    Buf out;
    char err[1024];
    char now[16];
    char biz[24];
} Ctx;
static Ctx *C;

static int fail(int rc, const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(C->err, sizeof C->err, fmt, ap);
    va_end(ap);
    return rc;
}
/* field i of input record r ("" when absent) */
static const char *in(int r, int i) { return r < C->nrec && i < C->recn[r] ? C->rec[r][i] : ""; }
static int year_of(const char *t) { return strlen(t) >= 4 ? atoi(afmt("%.4s", t)) : 0; }

static char *next_id(const char *name, const char *prefix, int width)
{
    Row *r = find(T_SEQ, 0, name);
    if (!r) { r = addrow(tab(T_SEQ)); set(r, 0, name); }
    long n = atol(r->f[1]) + 1;
    set(r, 1, afmt("%ld", n));
    g_dirty[T_SEQ] = 1;
    return afmt("%s%0*ld", prefix, width, n);
}

/* ------------------------------------------------------------------ lookups */
/* an insured person by personal no., medical certificate no. or card no. */
static Row *person_by(const char *key)
{
    Row *p = find(T_PERSONS, P_NO, key);
    return p ? p : (p = find(T_PERSONS, P_MEDCERT, key)) ? p : find(T_PERSONS, P_CARD, key);
}
static Row *account(Row *p)
{
    Row *a = find(T_ACCOUNTS, A_PERSON, p->f[P_NO]);
    if (!a) {
        a = addrow(tab(T_ACCOUNTS));
        set(a, A_PERSON, p->f[P_NO]);
        set(a, A_BALANCE, m2s(money(p->f[P_BALANCE])));
        g_dirty[T_ACCOUNTS] = 1;
    }
    return a;
}
/* a registration by its id or its visit number (门诊/住院流水号); the newest match wins */
static Row *reg_by(const char *k1, const char *k2)
{
    Table *t = tab(T_REGS);
    const char *keys[2] = {k1, k2};
    for (int k = 0; k < 2; k++) {
        if (empty(keys[k])) continue;
        for (int i = t->n - 1; i >= 0; i--)
            if (eq(t->r[i].f[R_ID], keys[k]) || eq(t->r[i].f[R_VISIT], keys[k])) return &t->r[i];
    }
    return NULL;
}
static Row *valid_settle(const char *regid)
{
    Table *t = tab(T_SETTLES);
    for (int i = t->n - 1; i >= 0; i--)
        if (eq(t->r[i].f[S_REG], regid) && eq(t->r[i].f[S_STATUS], "1")) return &t->r[i];
    return NULL;
}
static Row *item(const char *code) { return find(T_CATALOG, K_CODE, code); }
static int inpatient(const char *medtype) { return medtype[0] == '2' || eq(medtype, "64") || eq(medtype, "84"); }

/* year figures of a person from the valid settlements */
typedef struct { long long tot, acct, fund, into, begin; int intimes, outtimes; } Year;
static Year year_stat(const char *person)
{
    Year y = {0, 0, 0, 0, 0, 0, 0};
    Table *t = tab(T_SETTLES);
    for (int i = 0; i < t->n; i++) {
        char **f = t->r[i].f;
        if (!eq(f[S_PERSON], person) || !eq(f[S_STATUS], "1") || year_of(f[S_TIME]) != year_of(C->now)) continue;
        y.tot += money(f[S_CALC + C_TOT]);
        y.acct += money(f[S_CALC + C_ACCT]);
        y.fund += money(f[S_CALC + C_FUND]);
        y.into += money(f[S_CALC + C_INTO]);
        y.begin += money(f[S_CALC + C_BEGIN]);
        if (eq(f[S_KIND], "2")) y.intimes++; else y.outtimes++;
    }
    return y;
}
static int in_hospital(const char *person)
{
    Table *t = tab(T_REGS);
    for (int i = 0; i < t->n; i++)
        if (eq(t->r[i].f[R_PERSON], person) && eq(t->r[i].f[R_KIND], "2") && eq(t->r[i].f[R_STATUS], "1") &&
            !valid_settle(t->r[i].f[R_ID]))
            return 1;
    return 0;
}

/* ------------------------------------------------------------------ person record (1400/2100/2140/2150), 42 fields */
static void person_rec(Buf *b, Row *p)
{
    char **f = p->f;
    Year y = year_stat(f[P_NO]);
    Row *a = account(p);
    const char *v[42] = {
        f[P_NO], f[P_UNIT], f[P_IDCARD], f[P_NAME], f[P_SEX], f[P_NATION], f[P_BIRTH], f[P_CARD],
        f[P_IDENT], f[P_AREA], f[P_PTYPE], f[P_MEDCERT], f[P_STATE], f[P_REMOTE], f[P_FUND],
        afmt("%d", year_of(C->now)), in_hospital(f[P_NO]) ? "1" : "0", a->f[A_BALANCE], m2s(y.tot),
        m2s(y.acct), m2s(y.fund), "0.00", "0.00", m2s(y.into), "0.00", "0.00", m2s(y.begin),
        afmt("%d", y.intimes), "0.00", f[P_SYSCODE], f[P_UNITNAME], f[P_FAMILY], f[P_PHONE], f[P_ADDR],
        f[P_JOIN], f[P_WORK], f[P_YEARS], f[P_RETIRED], afmt("%d", y.outtimes), "1", a->f[A_PWDTIME],
        eq(f[P_STATE], "1") ? "参保缴费" : "暂停参保"};
    for (int i = 0; i < 42; i++) fld(b, v[i]);
}

/* the person whose card is in the reader ($SI_CARD), NULL with the message set */
static Row *card_person(void)
{
    const char *card = getenv("SI_CARD");
    Row *p;
    if (empty(card)) { fail(-1, "读卡失败：读卡器中没有社会保障卡（SI_CARD 未设置）"); return NULL; }
    if (!(p = person_by(card))) fail(-1, "读卡失败：卡 %s 不是有效的社会保障卡", card);
    return p;
}

/* 2100 / 2150: the card in the reader */
static int tx_read_card(void)
{
    Row *p = card_person();
    if (!p) return -1;
    person_rec(&C->out, p);
    return 0;
}

/* 1400 / 2140: [0] personal no. [1] ID card no. [2] family no. [3] insurance type; records joined by '$' */
static int tx_person_query(void)
{
    Table *t = tab(T_PERSONS);
    const char *no = in(0, 0), *id = in(0, 1), *fam = in(0, 2), *xz = in(0, 3);
    int n = 0;
    if (empty(no) && empty(id) && empty(fam)) return fail(-1, "查询条件为空：个人编号、身份证号至少填一项");
    for (int i = 0; i < t->n; i++) {
        char **f = t->r[i].f;
        if (!empty(no) && !eq(f[P_NO], no) && !eq(f[P_MEDCERT], no) && !eq(f[P_CARD], no)) continue;
        if (!empty(id) && !eq(f[P_IDCARD], id)) continue;
        if (empty(no) && empty(id) && !eq(f[P_FAMILY], fam)) continue;
        if (!empty(xz) && !eq(f[P_FUND], xz)) continue;
        if (n++) bput(&C->out, "$");
        person_rec(&C->out, &t->r[i]);
    }
    if (!n) return fail(-1, "未找到参保人员：个人编号[%s] 身份证号[%s] 险种[%s]", no, id, xz);
    return 0;
}

/* 2110 / 2160: the holder of the card in the reader changes its password (on the reader's keypad, so no
   parameters): the time of the change is recorded */
static int tx_password(void)
{
    Row *p = card_person();
    if (!p) return -1;
    Row *a = account(p);
    set(a, A_PWDTIME, C->now);
    g_dirty[T_ACCOUNTS] = 1;
    fld(&C->out, p->f[P_NO]);
    fld(&C->out, C->now);
    return 0;
}

/* ------------------------------------------------------------------ 2210 register */
static int tx_register(void)
{
    const char *visit = in(0, 0), *medtype = in(0, 1), *pkey = in(0, 21);
    Row *p = person_by(pkey);
    if (!p) return fail(-1, "参保人员不存在：[%s]", pkey);
    if (!eq(p->f[P_STATE], "1")) return fail(-1, "参保人员 %s %s 参保状态为暂停，不能登记", p->f[P_NO], p->f[P_NAME]);
    if (empty(visit)) return fail(-1, "门诊住院流水号不能为空");
    if (!isnum(medtype)) return fail(-1, "医疗类别错误：[%s]", medtype);
    int inp = inpatient(medtype);
    /* a cancelled registration of the same visit and person is taken up again under its own id */
    Row *r = NULL;
    Table *regs = tab(T_REGS);
    for (int i = 0; i < regs->n && !r; i++)
        if (eq(regs->r[i].f[R_VISIT], visit) && eq(regs->r[i].f[R_PERSON], p->f[P_NO]) && eq(regs->r[i].f[R_STATUS], "0"))
            r = &regs->r[i];
    if (!r) {
        r = addrow(regs);
        set(r, R_ID, next_id("reg", inp ? "ZY" : "MZ", 8));
    }
    g_dirty[T_REGS] = 1;
    set(r, R_VISIT, visit);
    set(r, R_PERSON, p->f[P_NO]);
    set(r, R_MEDTYPE, medtype);
    set(r, R_KIND, inp ? "2" : "1");
    set(r, R_INTIME, strlen(in(0, 2)) >= 8 ? in(0, 2) : C->now);
    Row *d = find(T_DISEASE, DI_CODE, in(0, 3));
    set(r, R_INDIAG, in(0, 3));
    set(r, R_INDIAGNAME, d ? d->f[DI_NAME] : in(0, 4));
    set(r, R_DEPT, in(0, 6));
    set(r, R_HOSP, C->hosp);
    set(r, R_STATUS, "1");
    if (empty(r->f[R_FEEID])) set(r, R_FEEID, next_id("settle", "JS", 8));
    fld(&C->out, r->f[R_ID]);
    fld(&C->out, r->f[R_FEEID]);
    fld(&C->out, p->f[P_PTYPE]);
    fld(&C->out, r->f[R_INDIAG]);
    fld(&C->out, r->f[R_INDIAGNAME]);
    return 0;
}

static Row *open_reg(const char *k1, const char *k2)
{
    Row *r = reg_by(k1, k2);
    if (!r) { fail(-1, "未找到就诊登记：[%s][%s]", k1, k2); return NULL; }
    if (eq(r->f[R_STATUS], "0")) { fail(-1, "就诊登记 %s 已撤销", r->f[R_ID]); return NULL; }
    return r;
}

/* 2220 discharge: [0] visit no. [6] discharge time [8]/[9] discharge diagnosis code/name */
static int tx_discharge(void)
{
    Row *r = open_reg(in(0, 0), "");
    if (!r) return -1;
    if (!eq(r->f[R_KIND], "2")) return fail(-1, "就诊登记 %s 不是住院登记，不能出院", r->f[R_ID]);
    set(r, R_STATUS, "2");
    set(r, R_OUTTIME, strlen(in(0, 6)) >= 8 ? in(0, 6) : C->now);
    if (!empty(in(0, 8))) set(r, R_OUTDIAGNAME, in(0, 9));
    g_dirty[T_REGS] = 1;
    fld(&C->out, r->f[R_ID]);
    fld(&C->out, r->f[R_OUTTIME]);
    return 0;
}
/* 2230 update registration: [0] reg [1] visit [3] ward */
static int tx_update_reg(void)
{
    Row *r = open_reg(in(0, 0), in(0, 1));
    if (!r) return -1;
    if (!empty(in(0, 3))) set(r, R_DEPT, in(0, 3));
    if (!empty(in(0, 28))) set(r, R_OUTDIAGNAME, in(0, 29));        /* [28]/[29] discharge diagnosis code/name */
    else if (!empty(in(0, 8))) set(r, R_OUTDIAGNAME, in(0, 9));     /* [8]/[9] main diagnosis code/name */
    g_dirty[T_REGS] = 1;
    fld(&C->out, r->f[R_ID]);
    return 0;
}
/* 2231 diagnoses: records [0] reg [1] visit [2] class [3] type (3 = discharge) [4] code [5] name; replaces the list */
static int tx_diagnoses(void)
{
    Row *r = open_reg(in(0, 0), in(0, 1));
    if (!r) return -1;
    Table *t = tab(T_DIAGS);
    int k = 0;
    for (int i = 0; i < t->n; i++)
        if (!eq(t->r[i].f[G_REG], r->f[R_ID])) t->r[k++] = t->r[i];
    t->n = k;
    for (int i = 0; i < C->nrec; i++) {
        if (empty(in(i, 4))) return fail(-1, "第%d条诊断编码为空", i + 1);
        Row *d = addrow(t);
        set(d, G_REG, r->f[R_ID]);
        set(d, G_TYPE, in(i, 3));
        set(d, G_NAME, in(i, 5));
    }
    g_dirty[T_DIAGS] = 1;
    fld(&C->out, r->f[R_ID]);
    fld(&C->out, afmt("%d", C->nrec));
    return 0;
}

/* ------------------------------------------------------------------ 2310 fee upload, 2320 cancel */
static int tx_upload(void)
{
    if (C->nrec == 0) return fail(-1, "没有费用明细");
    for (int i = 0; i < C->nrec; i++) {
        Row *r = open_reg(in(i, 0), in(i, 1));
        if (!r) return fail(-1, "第%d条明细：%s", i + 1, afmt("%s", C->err));
        if (valid_settle(r->f[R_ID])) return fail(-1, "第%d条明细：就诊登记 %s 已结算，不能上报费用", i + 1, r->f[R_ID]);
        long long amt = isnum(in(i, 26)) ? money(in(i, 26)) : rnd(num(in(i, 9)) * num(in(i, 10)) * 100.0);
        double price = num(in(i, 9)), qty = num(in(i, 10));
        Row *k = item(in(i, 7));
        const char *grade = "3", *flag = "1", *reason = "目录外项目", *cat = "X", *ratio = "1";
        long long over = 0, ownpay = 0, own = 0, limit = 0;
        if (k) {
            grade = k->f[K_GRADE];
            cat = eq(k->f[K_KIND], "01") ? "D" : eq(k->f[K_KIND], "03") ? "S" : "U";
            limit = money(k->f[K_LIMIT]);
            if (limit > 0 && rnd(price * 100) > limit) {
                over = rnd((price * 100 - limit) * (qty < 0 ? -qty : qty));
                if (amt < 0) over = -over;
                if ((over > 0 && over > amt) || (over < 0 && over < amt)) over = amt;
            }
            if (eq(grade, "3")) { reason = "丙类项目"; ratio = "1"; }
            else if (eq(grade, "2")) { flag = "0"; reason = ""; ratio = k->f[K_RATIO]; ownpay = rnd((amt - over) * num(ratio)); }
            else { flag = "0"; reason = ""; ratio = "0"; }
        }
        if (eq(flag, "1")) { own = amt; over = 0; }
        Table *t = tab(T_DETAILS);  /* the visit's line uploaded again replaces its valid, unsettled row (a refund line keeps its key) */
        for (int j = 0; j < t->n; j++) {
            char **f = t->r[j].f;
            if (eq(f[D_REG], r->f[R_ID]) && eq(f[D_KEY], in(i, 4)) && eq(f[D_STATUS], "1") && empty(f[D_SETTLE]) &&
                (money(f[D_AMT]) < 0) == (amt < 0)) set(&t->r[j], D_STATUS, "0");
        }
        Row *d = addrow(t);
        set(d, D_ID, next_id("detail", "MX", 8));
        set(d, D_REG, r->f[R_ID]);
        set(d, D_HISSEQ, C->hisseq);
        set(d, D_BIZSEQ, C->biz);
        set(d, D_KEY, in(i, 4));
        set(d, D_TIME, in(i, 5));
        set(d, D_HISITEM, in(i, 6));
        set(d, D_CITEM, in(i, 7));
        set(d, D_NAME, in(i, 8));
        set(d, D_PRICE, afmt("%.4f", price));
        set(d, D_QTY, afmt("%.2f", qty));
        set(d, D_AMT, m2s(amt));
        set(d, D_OWNPAY, m2s(ownpay));
        set(d, D_OWN, m2s(own));
        set(d, D_OVER, m2s(over));
        set(d, D_GRADE, grade);
        set(d, D_FLAG, flag);
        set(d, D_REASON, reason);
        set(d, D_LIMIT, limit > 0 ? m2s(limit) : "");
        set(d, D_RATIO, afmt("%.4f", num(ratio)));
        set(d, D_STATUS, "1");
        set(d, D_FEECODE, in(i, 3));
        set(d, D_CAT, cat);
        set(d, D_SPECS, in(i, 12));
        set(d, D_UNIT, in(i, 18));
        set(d, D_CNAME, k ? k->f[K_NAME] : in(i, 8));
        set(d, D_UPTIME, C->now);
        if (i) bput(&C->out, "$");
        const char *o[10] = {d->f[D_ID], d->f[D_AMT], d->f[D_OWNPAY], d->f[D_OWN], d->f[D_OVER], grade, flag,
                             reason, d->f[D_LIMIT], afmt("%g", num(ratio))};
        for (int j = 0; j < 10; j++) fld(&C->out, o[j]);
    }
    g_dirty[T_DETAILS] = 1;
    return 0;
}
/* 2320: [0] reg [1] visit [2] HIS serial of the 2310 [3] detail id ("" = all) [4] operator */
static int tx_cancel_detail(void)
{
    Row *r = open_reg(in(0, 0), in(0, 1));
    if (!r) return -1;
    if (valid_settle(r->f[R_ID])) return fail(-1, "就诊登记 %s 已结算，不能撤销费用明细", r->f[R_ID]);
    Table *t = tab(T_DETAILS);
    const char *id = in(0, 3), *seq = in(0, 2);
    int n = 0;
    if (!empty(id)) {
        Row *d = find(T_DETAILS, D_ID, id);
        if (!d || !eq(d->f[D_REG], r->f[R_ID])) return fail(-1, "未找到费用明细 %s", id);
        if (!eq(d->f[D_STATUS], "1")) return fail(-1, "费用明细 %s 已撤销", id);
        set(d, D_STATUS, "0");
        n = 1;
    } else {
        for (int i = 0; i < t->n; i++) {
            char **f = t->r[i].f;
            if (eq(f[D_REG], r->f[R_ID]) && eq(f[D_STATUS], "1") && (empty(seq) || eq(f[D_HISSEQ], seq))) {
                set(&t->r[i], D_STATUS, "0");
                n++;
            }
        }
    }
    g_dirty[T_DETAILS] = 1;
    fld(&C->out, r->f[R_ID]);
    fld(&C->out, afmt("%d", n));
    return 0;
}

/* ------------------------------------------------------------------ settlement arithmetic */
typedef struct { long long v[C_N]; double ratio; int intimes, days, nfees; } Calc;

static int days_between(const char *a, const char *b)
{
    struct tm ta = {0}, tb = {0};
    if (strlen(a) < 8 || strlen(b) < 8) return 0;
    sscanf(a, "%4d%2d%2d", &ta.tm_year, &ta.tm_mon, &ta.tm_mday);
    sscanf(b, "%4d%2d%2d", &tb.tm_year, &tb.tm_mon, &tb.tm_mday);
    ta.tm_year -= 1900; tb.tm_year -= 1900; ta.tm_mon--; tb.tm_mon--;
    ta.tm_hour = tb.tm_hour = 12;
    return (int)((mktime(&tb) - mktime(&ta)) / 86400);
}

static void compute(Row *r, Row *p, Calc *c)
{
    memset(c, 0, sizeof *c);
    long long *v = c->v;
    Table *t = tab(T_DETAILS);
    for (int i = 0; i < t->n; i++) {
        char **f = t->r[i].f;
        if (!eq(f[D_REG], r->f[R_ID]) || !eq(f[D_STATUS], "1") || !empty(f[D_SETTLE])) continue;
        long long amt = money(f[D_AMT]), own = money(f[D_OWN]), op = money(f[D_OWNPAY]), ov = money(f[D_OVER]);
        c->nfees++;
        v[C_TOT] += amt; v[C_OWN] += own; v[C_OWNPAY] += op; v[C_OVER] += ov;
        if (eq(f[D_GRADE], "1")) v[C_GRADE1] += amt;
        if (eq(f[D_CAT], "D")) { v[C_DRUG] += amt; v[C_OWN_D] += own; v[C_OP_D] += op; }
        else if (eq(f[D_CAT], "S")) { v[C_SERV] += amt; v[C_OWN_S] += own; v[C_OP_S] += op; v[C_OVER_S] += ov; }
        else { v[C_UNDRUG] += amt; v[C_OWN_U] += own; v[C_OP_U] += op; }
    }
    int inp = eq(r->f[R_KIND], "2");
    Year y = year_stat(p->f[P_NO]);
    double ratio = num(setting(inp ? "in_fund_ratio" : "out_fund_ratio", "0"));
    if (eq(p->f[P_RETIRED], "1")) ratio += num(setting("retired_ratio_add", "0"));
    if (ratio > 1) ratio = 1;
    c->ratio = ratio;
    v[C_DEDUCT] = money(setting(inp ? "in_deductible" : "out_deductible", "0"));
    v[C_CAP] = money(setting("fund_cap", "0"));
    v[C_BASE] = v[C_TOT] - v[C_OWN] - v[C_OWNPAY] - v[C_OVER];
    v[C_BEGIN] = v[C_BASE] > 0 ? lmin(v[C_BASE], v[C_DEDUCT]) : v[C_BASE];
    v[C_INTO] = v[C_BASE] - v[C_BEGIN];
    v[C_FUNDRAW] = rnd(v[C_INTO] * ratio);
    v[C_FUNDSELF] = v[C_INTO] - v[C_FUNDRAW];
    v[C_FUND] = lmin(v[C_FUNDRAW], lmax(0, v[C_CAP] - y.fund));
    v[C_OVERCAP] = v[C_FUNDRAW] - v[C_FUND];
    long long self = v[C_TOT] - v[C_FUND], before = money(account(p)->f[A_BALANCE]);
    v[C_ACCT] = lmax(0, lmin(before, self));  /* the account pays the person's part first, up to its balance */
    v[C_CASH] = self - v[C_ACCT];
    v[C_BALANCE] = before - v[C_ACCT];
    v[C_YEARFUND] = y.fund + v[C_FUND];
    c->intimes = y.intimes + (inp ? 1 : 0);
    c->days = inp ? lmax(1, days_between(r->f[R_INTIME], empty(r->f[R_OUTTIME]) ? C->now : r->f[R_OUTTIME])) : 0;
}

/* the 54 fields of 2410/2420 (also answered for 2710, which the plug-in reads with this layout) */
static void out54(Buf *b, const char *feeid, Calc *c, const char *memo, Row *p)
{
    long long *v = c->v;
    const char *o[54] = {
        feeid, m2s(v[C_TOT]), m2s(v[C_ACCT]), m2s(v[C_FUND]), "0.00", "0.00", "0.00", "0.00", "0.00",
        m2s(v[C_CASH]), m2s(v[C_OWN]), m2s(v[C_OWNPAY]), m2s(v[C_OVER]), m2s(v[C_BASE]), m2s(v[C_BEGIN]),
        m2s(v[C_INTO]), m2s(v[C_FUNDSELF]), "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", m2s(v[C_OVERCAP]),
        afmt("%d", c->intimes), m2s(v[C_DRUG]), m2s(v[C_UNDRUG]), m2s(v[C_SERV]), m2s(v[C_OWN_D]),
        m2s(v[C_OWN_U]), m2s(v[C_OWN_S]), "0.00", memo, m2s(v[C_OP_D]), m2s(v[C_OP_U]), m2s(v[C_OP_S]),
        m2s(v[C_OWN_D]), m2s(v[C_OWN_U]), m2s(v[C_OWN_S]), m2s(v[C_OVER_S]), "0.00", "0.00",
        afmt("%.2f", c->ratio), "0", "0", m2s(v[C_CAP]), m2s(v[C_YEARFUND]), m2s(v[C_FUNDSELF]),
        afmt("%d", c->days), p->f[P_PTYPE], m2s(v[C_BALANCE]), p->f[P_AREA], "0.00", "0.00"};
    for (int i = 0; i < 54; i++) fld(b, o[i]);
}

static Row *person_of(const char *no)
{
    Row *p = find(T_PERSONS, P_NO, no);
    if (!p) fail(-1, "参保人员 %s 不存在", no);
    return p;
}

/* 2410 / 2420 / 2710: [0] reg [1] visit [2] cycle no. (FreezeMessage) ...; the open registration, its person
   and the figures of its unsettled fees */
static int settle_calc(Row **rr, Row **pp, Calc *c)
{
    Row *r = open_reg(in(0, 0), in(0, 1)), *s, *p;
    if (!r) return -1;
    if ((s = valid_settle(r->f[R_ID]))) return fail(-1, "就诊登记 %s 已结算（%s），请先撤销结算", r->f[R_ID], s->f[S_ID]);
    if (!(p = person_of(r->f[R_PERSON]))) return -1;
    compute(r, p, c);
    if (!c->nfees) return fail(-2, "就诊登记 %s 没有可结算的费用明细", r->f[R_ID]);
    if (c->v[C_TOT] < 0) return fail(-1, "就诊登记 %s 的费用合计为负（%s），不能结算", r->f[R_ID], m2s(c->v[C_TOT]));
    *rr = r;
    *pp = p;
    return 0;
}

/* 2420 / 2710 pre-settle: nothing is stored */
static int tx_presettle(void)
{
    Row *r, *p;
    Calc c;
    int rc = settle_calc(&r, &p, &c);
    if (rc) return rc;
    out54(&C->out, r->f[R_FEEID], &c, "预结算", p);
    return 0;
}

/* 2410 settle */
static int tx_settle(void)
{
    Row *r, *p, *s;
    Calc c;
    int rc = settle_calc(&r, &p, &c);
    if (rc) return rc;
    s = addrow(tab(T_SETTLES));
    set(s, S_ID, r->f[R_FEEID]);
    set(s, S_REG, r->f[R_ID]);
    set(s, S_PERSON, p->f[P_NO]);
    set(s, S_FREEZE, in(0, 2));
    set(s, S_HISSEQ, C->hisseq);
    set(s, S_BIZSEQ, C->biz);
    set(s, S_CYCLE, C->cycle);
    set(s, S_TIME, C->now);
    set(s, S_STATUS, "1");
    set(s, S_CONFIRM, "0");
    set(s, S_KIND, r->f[R_KIND]);
    set(s, S_RATIO, afmt("%.2f", c.ratio));
    set(s, S_INTIMES, afmt("%d", c.intimes));
    set(s, S_DAYS, afmt("%d", c.days));
    for (int i = 0; i < C_N; i++) set(s, S_CALC + i, m2s(c.v[i]));
    Table *t = tab(T_DETAILS);
    for (int i = 0; i < t->n; i++)
        if (eq(t->r[i].f[D_REG], r->f[R_ID]) && eq(t->r[i].f[D_STATUS], "1") && empty(t->r[i].f[D_SETTLE]))
            set(&t->r[i], D_SETTLE, s->f[S_ID]);
    set(account(p), A_BALANCE, m2s(c.v[C_BALANCE]));
    g_dirty[T_SETTLES] = g_dirty[T_DETAILS] = g_dirty[T_ACCOUNTS] = 1;
    out54(&C->out, s->f[S_ID], &c, "结算", p);
    return 0;
}

/* the newest settlement whose column col is key */
static Row *settle_by(int col, const char *key)
{
    Table *t = tab(T_SETTLES);
    for (int i = t->n - 1; i >= 0 && !empty(key); i--)
        if (eq(t->r[i].f[col], key)) return &t->r[i];
    return NULL;
}

/* undo a valid settlement: account back, details free again, a new settlement id for the registration */
static int undo_settle(Row *s, const char *status)
{
    if (!eq(s->f[S_STATUS], "1")) return fail(-1, "结算 %s 已撤销或冲正", s->f[S_ID]);
    if (eq(s->f[S_CONFIRM], "1")) return fail(-1, "结算 %s 已确认，不能撤销", s->f[S_ID]);
    Row *p = find(T_PERSONS, P_NO, s->f[S_PERSON]), *r = reg_by(s->f[S_REG], "");
    if (!p || !r) return fail(-1, "结算 %s 的参保人员或就诊登记不存在", s->f[S_ID]);
    Row *a = account(p);
    long long acct = money(s->f[S_CALC + C_ACCT]);
    set(a, A_BALANCE, m2s(money(a->f[A_BALANCE]) + acct));
    set(s, S_STATUS, status);
    Table *t = tab(T_DETAILS);
    for (int i = 0; i < t->n; i++)
        if (eq(t->r[i].f[D_SETTLE], s->f[S_ID])) set(&t->r[i], D_SETTLE, "");
    set(r, R_FEEID, next_id("settle", "JS", 8));
    g_dirty[T_SETTLES] = g_dirty[T_DETAILS] = g_dirty[T_ACCOUNTS] = g_dirty[T_REGS] = 1;
    fld(&C->out, s->f[S_ID]);
    fld(&C->out, m2s(acct));
    fld(&C->out, a->f[A_BALANCE]);
    return 0;
}
/* 2430: [0] settlement id (PFeeID) [1] visit no. [2] cycle no. (FreezeMessage) [4] operator */
static int tx_cancel_settle(void)
{
    Row *s = settle_by(S_ID, in(0, 0));
    if (!s) s = settle_by(S_FREEZE, in(0, 2));
    if (!s) return fail(-1, "未找到结算记录：结算ID[%s] 结算流水号[%s]", in(0, 0), in(0, 2));
    return undo_settle(s, "0");
}
/* 2421: [0] code of the transaction to reverse (2410) [1] its HIS serial */
static int tx_reverse(void)
{
    if (!eq(in(0, 0), "2410")) return fail(-1, "不支持冲正交易 [%s]", in(0, 0));
    Row *s = settle_by(S_HISSEQ, in(0, 1));
    if (!s) return fail(-1, "未找到需冲正的结算：HIS流水号[%s]", in(0, 1));
    return undo_settle(s, "2");
}

/* 2440 confirm: [0] settlement id [1] inpatient no. [2] invoice no. [3] operator [4] flag */
static int tx_confirm(void)
{
    Row *s = settle_by(S_ID, in(0, 0));
    if (!s) return fail(-1, "未找到结算记录 [%s]", in(0, 0));
    if (!eq(s->f[S_STATUS], "1")) return fail(-1, "结算 %s 已撤销，不能确认", s->f[S_ID]);
    if (eq(s->f[S_CONFIRM], "1")) return fail(-1, "结算 %s 已于 %s 确认，不能重复确认", s->f[S_ID], s->f[S_CONFTIME]);
    set(s, S_CONFIRM, "1");
    set(s, S_INVOICE, in(0, 2));
    set(s, S_CONFTIME, C->now);
    set(s, S_CONFOPER, in(0, 3));
    g_dirty[T_SETTLES] = 1;
    fld(&C->out, s->f[S_ID]);
    fld(&C->out, s->f[S_INVOICE]);
    fld(&C->out, C->now);
    return 0;
}
/* 2450 request settlement: [0] inpatient no. (visit no. = inpatient no. + 2 digits) [1] request no. [2] time [3] operator */
static int tx_request(void)
{
    const char *k = in(0, 0);
    Row *r = reg_by(k, ""), *p;
    Table *t = tab(T_REGS);
    Calc c;
    for (int i = t->n - 1; i >= 0 && !r && !empty(k); i--)
        if (strlen(t->r[i].f[R_VISIT]) == strlen(k) + 2 && !strncmp(t->r[i].f[R_VISIT], k, strlen(k))) r = &t->r[i];
    if (!r || eq(r->f[R_STATUS], "0")) return fail(-1, "未找到有效的就诊登记 [%s]", k);
    if (!(p = person_of(r->f[R_PERSON]))) return -1;
    compute(r, p, &c);
    Row *q = addrow(tab(T_REQS));
    set(q, RQ_NO, empty(in(0, 1)) ? C->biz : in(0, 1));
    set(q, RQ_REG, r->f[R_ID]);
    set(q, RQ_TOTAL, m2s(c.v[C_TOT]));
    set(q, RQ_OPER, in(0, 3));
    g_dirty[T_REQS] = 1;
    fld(&C->out, r->f[R_ID]);
    fld(&C->out, q->f[RQ_NO]);
    fld(&C->out, q->f[RQ_TOTAL]);
    return 0;
}

/* 2540 settlement query: [0] visit no. [1] cycle no. (FreezeMessage); 95 fields */
static int tx_settle_query(void)
{
    Row *s = settle_by(S_FREEZE, in(0, 1)), *r, *p;
    if (!s && (r = reg_by(in(0, 0), ""))) s = valid_settle(r->f[R_ID]);
    if (!s) return fail(-1, "未找到结算记录：就诊流水号[%s] 结算流水号[%s]", in(0, 0), in(0, 1));
    r = reg_by(s->f[S_REG], "");
    p = find(T_PERSONS, P_NO, s->f[S_PERSON]);
    if (!r || !p) return fail(-1, "结算 %s 的参保人员或就诊登记不存在", s->f[S_ID]);
    long long v[C_N];
    for (int i = 0; i < C_N; i++) v[i] = money(s->f[S_CALC + i]);
    double ratio = num(s->f[S_RATIO]);
    int age = year_of(s->f[S_TIME]) - year_of(p->f[P_BIRTH]);
    if (strlen(p->f[P_BIRTH]) >= 8 && strncmp(s->f[S_TIME] + 4, p->f[P_BIRTH] + 4, 4) < 0) age--;
    const char *diag = empty(r->f[R_OUTDIAGNAME]) ? r->f[R_INDIAGNAME] : r->f[R_OUTDIAGNAME];
    const char *o[95] = {
        m2s(v[C_TOT]), m2s(v[C_TOT] - v[C_OWN]), m2s(v[C_OWN]), m2s(v[C_BASE]),
        m2s(v[C_OWNPAY] + v[C_OVER] + v[C_BEGIN] + v[C_FUNDSELF] + v[C_OVERCAP]), m2s(v[C_OWN]), m2s(v[C_GRADE1]),
        m2s(v[C_OP_D]), m2s(v[C_OWN_D]), "0.00", "0.00", m2s(v[C_OP_U]), m2s(v[C_OWN_U]), "0.00", m2s(v[C_BEGIN]),
        "0.00", m2s(v[C_OP_S]), m2s(v[C_OWN_S]), "0.00", "0.00", m2s(v[C_OVER_S]), "0.00", m2s(v[C_FUND]), "0.00",
        "0.00", "0.00", m2s(v[C_FUNDSELF]), "0.00", "0.00", "0.00", m2s(v[C_CASH]), m2s(v[C_ACCT]), p->f[P_YEARS],
        afmt("%.2f", 1 - ratio), afmt("%.2f", ratio), diag, "0.00", m2s(v[C_OVERCAP]), m2s(v[C_CASH] + v[C_ACCT]),
        m2s(v[C_FUND]), r->f[R_HOSP], setting("hospital_name", ""), afmt("%.6s", s->f[S_TIME]), s->f[S_TIME],
        p->f[P_NAME], p->f[P_SEX], afmt("%d", age), p->f[P_UNITNAME], p->f[P_NO], p->f[P_UNIT], p->f[P_CARD],
        p->f[P_STATE], p->f[P_IDCARD], p->f[P_BANK], r->f[R_MEDTYPE], setting("hospital_level", ""), r->f[R_DEPT],
        r->f[R_INTIME], empty(r->f[R_OUTTIME]) ? s->f[S_TIME] : r->f[R_OUTTIME], s->f[S_DAYS], s->f[S_INTIMES],
        m2s(v[C_YEARFUND]), m2s(v[C_DEDUCT]), m2s(v[C_OVER]), "0.00", "0.00", "0", "0", "0.00", "0.00", "0", "0",
        "0.00", "0.00", "0", "0", "", "", "", "", "0.00", m2s(v[C_OP_D]), "0", "0", "0.00", "0.00", "0", "0",
        "0.00", "0.00", "0.00", "0", "0", m2s(v[C_FUNDRAW]), m2s(v[C_TOT] - v[C_FUNDRAW])};
    /* 76..79: secondary discharge diagnoses from 2231 */
    Table *dg = tab(T_DIAGS);
    for (int i = 0, k = 76; i < dg->n && k < 80; i++)
        if (eq(dg->r[i].f[G_REG], r->f[R_ID]) && eq(dg->r[i].f[G_TYPE], "3")) o[k++] = dg->r[i].f[G_NAME];
    for (int i = 0; i < 95; i++) fld(&C->out, o[i]);
    return 0;
}

/* 2240 cancel a registration: [0] reg id [1] visit no. [2] operator [3] medical type [4] HIS serial */
static int tx_cancel_reg(void)
{
    Row *r = open_reg(in(0, 0), in(0, 1)), *s;
    if (!r) return -1;
    if ((s = valid_settle(r->f[R_ID]))) return fail(-1, "就诊登记 %s 已结算（%s），不能撤销", r->f[R_ID], s->f[S_ID]);
    set(r, R_STATUS, "0");
    Table *t = tab(T_DETAILS);
    for (int i = 0; i < t->n; i++)
        if (eq(t->r[i].f[D_REG], r->f[R_ID]) && eq(t->r[i].f[D_STATUS], "1")) set(&t->r[i], D_STATUS, "0");
    g_dirty[T_REGS] = g_dirty[T_DETAILS] = 1;
    fld(&C->out, r->f[R_ID]);
    return 0;
}

/* 3300 mapping upload: 15 fields [0] kind [1] centre code [2] HIS code [3] HIS name ... */
static int tx_mapping(void)
{
    if (empty(in(0, 2))) return fail(-1, "医院项目内码为空");
    if (!item(in(0, 1))) return fail(-1, "中心编码 [%s] 不在医保目录中（%s）", in(0, 1), in(0, 3));
    Row *m = find(T_MAPS, 2, in(0, 2));
    if (!m) m = addrow(tab(T_MAPS));
    for (int i = 0; i < MAP_N; i++) set(m, i, in(0, i));
    g_dirty[T_MAPS] = 1;
    fld(&C->out, in(0, 2));
    fld(&C->out, in(0, 1));
    return 0;
}

/* ------------------------------------------------------------------ files in GB2312 (1200, 1300) */
static int write_gb(const char *path, Buf *b)
{
    iconv_t cd = iconv_open("GB2312//TRANSLIT", "UTF-8");
    if (cd == (iconv_t)-1) return fail(-1, "iconv 不支持 GB2312：%s", strerror(errno));
    size_t inl = b->n, outcap = b->n * 2 + 16, outl = outcap;
    char *src = b->s ? b->s : "", *dst = amalloc(outcap), *o = dst;
    size_t rc = iconv(cd, &src, &inl, &o, &outl);
    iconv_close(cd);
    if (rc == (size_t)-1) return fail(-1, "转换 GB2312 失败：%s", strerror(errno));
    FILE *fp = fopen(path, "wb");
    if (!fp) return fail(-1, "写文件失败：%s %s", path, strerror(errno));
    fwrite(dst, 1, outcap - outl, fp);
    if (fclose(fp)) return fail(-1, "写文件失败：%s", path);
    return 0;
}
static void line(Buf *b, const char **v, int n)
{
    for (int i = 0; i < n; i++) { if (i) bput(b, "\t"); bput(b, v[i]); }
    bput(b, "\r\n");
}

/* 1300 download: [0] data code 01 drugs, 02 items, 03 service facilities, 04 fee classes, 05 diseases,
   08 disease quotas; [1] only catalogue items changed since (yyyyMMddHHmmss) */
static int tx_download(void)
{
    const char *code = in(0, 0), *since = in(0, 1);
    if (strlen(code) != 2 || !strstr(" 01 02 03 04 05 08 ", afmt(" %s ", code))) return fail(-1, "下载数据类别错误（应为 01 02 03 04 05 08）");
    const char *stamp = afmt("%.8s", C->now);
    Buf b = {0};
    int n = 0;
    if (eq(code, "01") || eq(code, "02") || eq(code, "03")) {
        Table *t = tab(T_CATALOG);
        for (int i = 0; i < t->n; i++) {
            char **f = t->r[i].f;
            if (!eq(f[K_KIND], code) || (!empty(since) && strncmp(f[K_CHANGED], since, 8) < 0)) continue;
            const char *r = f[K_RATIO], *g = f[K_GRADE], *lim = empty(f[K_LIMIT]) ? "0" : f[K_LIMIT];
            n++;
            if (eq(code, "01")) {
                const char *v[46] = {f[K_CODE], f[K_NAME], "", f[K_SPELL], f[K_WUBI], f[K_FEECLASS], g, "1",
                    f[K_UNIT], f[K_FORM], "", "", f[K_UNIT], f[K_SPECS], "0", "", "", "", f[K_MAKER],
                    f[K_APPROVAL], "", "0", "0", "1", "1", "1", "1", f[K_CHANGED], "20991231", "1", "",
                    "centre", f[K_CHANGED], "1", f[K_CODE], r, "", "", "", lim, lim, lim, g, g, r, r};
                line(&b, v, 46);
            } else if (eq(code, "02")) {
                const char *v[37] = {f[K_CODE], f[K_NAME], f[K_SPELL], f[K_WUBI], "0", "1", "1", "1", "1",
                    f[K_CHANGED], "20991231", "1", "", f[K_FEECLASS], g, lim, f[K_UNIT], f[K_MAKER], "",
                    f[K_SPECS], lim, f[K_UNIT], "centre", f[K_CHANGED], r, r, r, lim, lim, lim, "0", f[K_CODE],
                    "0", g, g, "0", "1"};
                line(&b, v, 37);
            } else {
                const char *v[23] = {f[K_CODE], f[K_NAME], f[K_SPELL], f[K_WUBI], "0", "1", "1", "1", "1", "",
                    f[K_CHANGED], "20991231", "1", f[K_FEECLASS], g, "", lim, lim, "centre", f[K_CHANGED], "",
                    f[K_CODE], "1"};
                line(&b, v, 23);
            }
        }
    } else if (eq(code, "04")) {
        Table *t = tab(T_FEECLASS);
        for (int i = 0; i < t->n; i++, n++) line(&b, (const char **)t->r[i].f, 4);
    } else if (eq(code, "05")) {
        Table *t = tab(T_DISEASE);
        for (int i = 0; i < t->n; i++, n++) {
            char **f = t->r[i].f;
            const char *v[23] = {f[DI_CODE], f[DI_NAME], "20000101", "20991231", f[DI_SPELL], f[DI_WUBI], "1", "1",
                "1", f[DI_KIND], f[DI_CLASS], f[DI_SPECIAL], "", "centre", stamp, "", "0", "0", "1", "0",
                f[DI_QUOTATYPE], empty(f[DI_LIMIT]) ? "0" : f[DI_LIMIT], "1"};
            line(&b, v, 23);
        }
    } else {
        Table *t = tab(T_QUOTA);
        for (int i = 0; i < t->n; i++, n++) {
            char **f = t->r[i].f;
            const char *v[9] = {f[Q_SPECIAL], f[Q_LEVEL], f[Q_TYPE], f[Q_AMOUNT], "20000101", "20991231", stamp,
                "centre", f[Q_AREA]};
            line(&b, v, 9);
        }
    }
    const char *path = afmt("%s/files/1300_%s.txt", g_data, code);
    if (write_gb(path, &b)) return -1;
    fld(&C->out, path);
    fld(&C->out, afmt("%d", n));
    return 0;
}

/* 1200 fee details of a registration: [0] visit no. (or registration id); 28 tab fields a line */
static int tx_detail_query(void)
{
    Row *r = reg_by(in(0, 0), "");
    if (!r) return fail(-1, "未找到就诊登记 [%s]", in(0, 0));
    Table *t = tab(T_DETAILS);
    Buf b = {0};
    int n = 0;
    for (int i = 0; i < t->n; i++) {
        char **f = t->r[i].f;
        if (!eq(f[D_REG], r->f[R_ID]) || !eq(f[D_STATUS], "1")) continue;
        const char *v[28] = {f[D_ID], r->f[R_ID], r->f[R_VISIT], f[D_KEY], f[D_FEECODE], f[D_TIME], f[D_HISITEM],
            f[D_CITEM], f[D_NAME], f[D_UNIT], f[D_UPTIME], f[D_SPECS], f[D_CAT], f[D_GRADE], f[D_LIMIT],
            f[D_PRICE], f[D_QTY], f[D_AMT], f[D_OWNPAY], f[D_OVER], f[D_OWN], f[D_RATIO], f[D_FLAG],
            f[D_REASON], f[D_HISSEQ], f[D_BIZSEQ], f[D_CNAME], empty(f[D_SETTLE]) ? "0" : f[D_SETTLE]};
        line(&b, v, 28);
        n++;
    }
    const char *path = afmt("%s/files/1200_%s.txt", g_data, r->f[R_ID]);
    if (write_gb(path, &b)) return -1;
    fld(&C->out, path);
    fld(&C->out, afmt("%d", n));
    return 0;
}

/* ------------------------------------------------------------------ data folder */
static int mkdirs(const char *path)
{
    char *p = astr(path);
    for (char *s = p + 1; *s; s++)
        if (*s == '/') { *s = 0; mkdir(p, 0777); *s = '/'; }
    return mkdir(p, 0777) == 0 || errno == EEXIST ? 0 : -1;
}
static int copy_file(const char *from, const char *to)
{
    FILE *a = fopen(from, "rb"), *b;
    char buf[8192];
    size_t n;
    if (!a) return -1;
    if (!(b = fopen(to, "wb"))) { fclose(a); return -1; }
    while ((n = fread(buf, 1, sizeof buf, a)) > 0) fwrite(buf, 1, n, b);
    fclose(a);
    return fclose(b);
}
static void paths(void)
{
    const char *d = getenv("SI_DATA"), *h = getenv("SI_HOME");
    snprintf(g_data, sizeof g_data, "%s", empty(d) ? "/tmp/SiCentre" : d);
    snprintf(g_home, sizeof g_home, "%s", empty(h) ? SI_HOME_DEFAULT : h);
}
/* create the folder, seed the shipped files that are missing, take the lock; returns the lock fd */
static int open_data(char *err, size_t errn)
{
    struct stat st;
    paths();
    if (mkdirs(afmt("%s/files", g_data)) != 0) {
        snprintf(err, errn, "医保中心数据目录不可用：%s（%s）", g_data, strerror(errno));
        return -1;
    }
    for (int i = 0; i < T_COUNT; i++) {
        const char *to = afmt("%s/%s", g_data, tdef[i].file);
        if (i >= T_SHIPPED || stat(to, &st) == 0) continue;
        if (copy_file(afmt("%s/%s", g_home, tdef[i].file), to) != 0) {
            snprintf(err, errn, "医保中心初始化失败：不能从 %s 复制 %s（%s）", g_home, tdef[i].file, strerror(errno));
            return -1;
        }
    }
    int fd = open(afmt("%s/.lock", g_data), O_RDWR | O_CREAT, 0666);
    if (fd < 0 || flock(fd, LOCK_EX) != 0) {
        snprintf(err, errn, "医保中心数据目录不可写：%s（%s）", g_data, strerror(errno));
        if (fd >= 0) close(fd);
        return -1;
    }
    return fd;
}
static void reset_tables(void)
{
    memset(g_loaded, 0, sizeof g_loaded);
    memset(g_dirty, 0, sizeof g_dirty);
}

EXPORT int INIT(char *err, char *a, char *b)
{
    (void)a; (void)b;
    char msg[1024];
    pthread_mutex_lock(&g_lock);
    int fd = open_data(msg, sizeof msg), rc = -1;
    if (fd >= 0) {
        reset_tables();
        Table *t = tab(T_PERSONS);
        if (t->n == 0) snprintf(msg, sizeof msg, "医保中心初始化失败：%s/persons.txt 没有参保人员", g_data);
        else { snprintf(msg, sizeof msg, "医保中心连接成功：%s", g_data); rc = 0; }
        close(fd);
    }
    afree_all();
    if (err) {  /* the caller's buffer size is unknown: write the message only, at most 255 bytes of whole characters */
        size_t n = strlen(msg);
        if (n > 255) for (n = 255; n > 0 && (msg[n] & 0xC0) == 0x80; n--) ;
        memcpy(err, msg, n);
        err[n] = 0;
    }
    pthread_mutex_unlock(&g_lock);
    return rc;
}

/* the largest output each caller's StringBuilder takes (bytes, less the terminating zero) */
static size_t out_limit(int code) { return code == 2310 ? 30000 : code == 3300 ? 4000 : 2000; }

EXPORT int BUSINESS_HANDLE(char *inStr, char *outStr)
{
    Ctx ctx;
    char *fields[16];
    int rc, code, fd, offline = 0;
    if (!outStr) return -1;
    pthread_mutex_lock(&g_lock);
    memset(&ctx, 0, sizeof ctx);
    C = &ctx;
    fd = open_data(ctx.err, sizeof ctx.err);
    if (fd < 0) { rc = -1; goto done; }
    reset_tables();
    time_t now = time(NULL);
    struct tm tm;
    localtime_r(&now, &tm);
    strftime(ctx.now, sizeof ctx.now, "%Y%m%d%H%M%S", &tm);

    int nf = split(astr(inStr ? inStr : ""), '^', fields, 16);
    for (int i = nf; i < 16; i++) fields[i] = "";
    ctx.code = fields[0]; ctx.hosp = fields[1]; ctx.cycle = fields[3]; ctx.hisseq = fields[4];
    if (!empty(fields[6])) {
        char *recs[2000];
        ctx.nrec = split(fields[6], '$', recs, 2000);
        for (int i = 0; i < ctx.nrec; i++) {
            ctx.rec[i] = amalloc(64 * sizeof(char *));
            ctx.recn[i] = split(recs[i], '|', ctx.rec[i], 64);
            if (ctx.recn[i] > 1 && !*ctx.rec[i][ctx.recn[i] - 1]) ctx.recn[i]--;  /* trailing '|' */
        }
    }
    code = isnum(ctx.code) ? atoi(ctx.code) : 0;
    if ((offline = access(afmt("%s/offline-%s", g_data, ctx.code), F_OK) == 0)) { rc = -1; close(fd); goto done; }
    snprintf(ctx.biz, sizeof ctx.biz, "%s", next_id(afmt("biz%.8s", ctx.now), afmt("%.8s", ctx.now), 6));
    switch (code) {
    case 1200: rc = tx_detail_query(); break;
    case 1300: rc = tx_download(); break;
    case 1400: case 2140: rc = tx_person_query(); break;
    case 2100: case 2150: rc = tx_read_card(); break;
    case 2110: case 2160: rc = tx_password(); break;
    case 2210: rc = tx_register(); break;
    case 2220: rc = tx_discharge(); break;
    case 2230: rc = tx_update_reg(); break;
    case 2231: rc = tx_diagnoses(); break;
    case 2240: rc = tx_cancel_reg(); break;
    case 2310: rc = tx_upload(); break;
    case 2320: rc = tx_cancel_detail(); break;
    case 2410: rc = tx_settle(); break;
    case 2420: case 2710: rc = tx_presettle(); break;
    case 2421: rc = tx_reverse(); break;
    case 2430: rc = tx_cancel_settle(); break;
    case 2440: rc = tx_confirm(); break;
    case 2450: rc = tx_request(); break;
    case 2540: rc = tx_settle_query(); break;
    case 3300: rc = tx_mapping(); break;
    default: rc = fail(-1, "医保中心不支持交易编码 [%s]", ctx.code);
    }
    if (rc == 0 && ctx.out.n + strlen(ctx.biz) + strlen(ctx.cycle) + 16 > out_limit(code))
        rc = fail(-1, "交易 %d 的返回数据过长（%zu 字节），请分批处理", code, ctx.out.n);
    if (rc == 0)
        for (int i = 0; i < T_COUNT && rc == 0; i++)
            if (g_dirty[i] && save(i, ctx.err) != 0) rc = -1;
    close(fd);
done:
    if (offline) *outStr = 0;  /* a test's state file offline-<code>: the line drops, the reply buffer stays empty */
    else if (rc == 0) {
        const char *cycle = empty(ctx.cycle) ? afmt("C%.8s", ctx.now) : ctx.cycle;
        sprintf(outStr, "%s^%s^%s^", ctx.biz, cycle, ctx.out.s ? ctx.out.s : "");
    } else {
        if (!ctx.err[0]) snprintf(ctx.err, sizeof ctx.err, "医保中心处理失败");
        size_t n = strlen(ctx.err);
        if (n > 999) for (n = 999; n > 0 && (ctx.err[n] & 0xC0) == 0x80; n--) ;  /* whole UTF-8 chars */
        memcpy(outStr, ctx.err, n);
        outStr[n] = 0;
    }
    afree_all();
    C = NULL;
    pthread_mutex_unlock(&g_lock);
    return rc;
}
