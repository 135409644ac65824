/*
 * kernel32.c - stand-in for the Windows kernel32.dll functions
 * WritePrivateProfileStringW and GetPrivateProfileString(W), so that
 * NorleVio can run under Mono on Linux (see src/Helpers/FilesHelper.cs).
 *
 * Build: gcc -shared -fPIC -O2 -Wall -o libnorlevio_kernel32.so stubs/kernel32/kernel32.c
 * Mono maps "kernel32"/"kernel32.dll" to it through a <dllmap> in the exe's .config.
 *
 * Strings arrive as UTF-16 (CharSet.Unicode). The INI file is read and written as
 * UTF-8 text; '\' in the file name is read as '/'. Windows semantics kept:
 * section and key names compared case-insensitively (ASCII letters) after trimming
 * blanks, values trimmed and one pair of surrounding quotes removed on read;
 * write creates file/section/key or replaces the value, a NULL value deletes the key,
 * a NULL key deletes the whole section; other lines of the file are kept as they are.
 * Not supported: enumeration (NULL section or key on read) - the default is returned.
 */
#include <ctype.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;

/* ---------- UTF-16 <-> UTF-8 ---------- */

static char *utf16_to_utf8(const WCHAR *w)
{
    size_t n = 0, i, o = 0;
    char *s;
    if (!w)
        return NULL;
    while (w[n])
        n++;
    s = malloc(n * 3 + 1);
    if (!s)
        return NULL;
    for (i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) {
            s[o++] = (char)c;
        } else if (c < 0x800) {
            s[o++] = (char)(0xC0 | (c >> 6));
            s[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            s[o++] = (char)(0xE0 | (c >> 12));
            s[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            s[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            s[o++] = (char)(0xF0 | (c >> 18));
            s[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            s[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            s[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    s[o] = 0;
    return s;
}

/* Decodes len bytes of UTF-8 into out (room for max units); returns units written. */
static size_t utf8_to_utf16(const char *s, size_t len, WCHAR *out, size_t max)
{
    const unsigned char *p = (const unsigned char *)s, *end = p + len;
    size_t o = 0;
    while (p < end && o < max) {
        uint32_t c = *p++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra)
            c &= 0x3F >> extra;
        while (extra-- > 0 && p < end && (*p & 0xC0) == 0x80)
            c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) {
            if (o + 2 > max)
                break;
            c -= 0x10000;
            out[o++] = (WCHAR)(0xD800 + (c >> 10));
            out[o++] = (WCHAR)(0xDC00 + (c & 0x3FF));
        } else {
            out[o++] = (WCHAR)c;
        }
    }
    return o;
}

/* ---------- the INI file as an array of lines ---------- */

typedef struct {
    char *text;        /* whole file */
    size_t len;
    size_t *start;     /* offset of each line */
    size_t *end;       /* offset just past the line's content (before \r\n) */
    size_t *next;      /* offset of the following line */
    size_t count;
} Ini;

static char *path_from_w(const WCHAR *file)
{
    char *p = utf16_to_utf8(file), *q;
    if (p)
        for (q = p; *q; q++)
            if (*q == '\\')
                *q = '/';
    return p;
}

/* Loads the file; returns 0 if missing/unreadable (ini stays empty). */
static int ini_load(Ini *ini, const char *path)
{
    FILE *f = fopen(path, "rb");
    size_t cap = 0, pos = 0;
    memset(ini, 0, sizeof *ini);
    if (!f)
        return 0;
    ini->text = malloc(4096);
    cap = 4096;
    for (;;) {
        size_t r;
        if (ini->len == cap)
            ini->text = realloc(ini->text, cap *= 2);
        r = fread(ini->text + ini->len, 1, cap - ini->len, f);
        if (r == 0)
            break;
        ini->len += r;
    }
    fclose(f);
    while (pos < ini->len) {
        size_t e = pos, nx;
        while (e < ini->len && ini->text[e] != '\n')
            e++;
        nx = e < ini->len ? e + 1 : e;
        if (e > pos && ini->text[e - 1] == '\r')
            e--;
        ini->start = realloc(ini->start, (ini->count + 1) * sizeof(size_t));
        ini->end = realloc(ini->end, (ini->count + 1) * sizeof(size_t));
        ini->next = realloc(ini->next, (ini->count + 1) * sizeof(size_t));
        ini->start[ini->count] = pos;
        ini->end[ini->count] = e;
        ini->next[ini->count] = nx;
        ini->count++;
        pos = nx;
    }
    return 1;
}

static void ini_free(Ini *ini)
{
    free(ini->text);
    free(ini->start);
    free(ini->end);
    free(ini->next);
}

/* Trims blanks of [*b, *e). */
static void trim(const char *t, size_t *b, size_t *e)
{
    while (*b < *e && isspace((unsigned char)t[*b]))
        (*b)++;
    while (*e > *b && isspace((unsigned char)t[*e - 1]))
        (*e)--;
}

static int same_name(const char *t, size_t b, size_t e, const char *name)
{
    size_t n = strlen(name), i;
    size_t nb = 0, ne = n;
    trim(name, &nb, &ne);
    if (e - b != ne - nb)
        return 0;
    for (i = 0; i < e - b; i++)
        if (tolower((unsigned char)t[b + i]) != tolower((unsigned char)name[nb + i]))
            return 0;
    return 1;
}

/* Content bounds of line i without blanks (and without a UTF-8 BOM on line 0). */
static void line_bounds(const Ini *ini, size_t i, size_t *b, size_t *e)
{
    *b = ini->start[i];
    *e = ini->end[i];
    if (i == 0 && *e - *b >= 3 && memcmp(ini->text + *b, "\xEF\xBB\xBF", 3) == 0)
        *b += 3;
    trim(ini->text, b, e);
}

/* If line i is "[name]", sets the bounds of name and returns 1. */
static int is_section(const Ini *ini, size_t i, size_t *nb, size_t *ne)
{
    size_t b, e, c;
    line_bounds(ini, i, &b, &e);
    if (b >= e || ini->text[b] != '[')
        return 0;
    for (c = b + 1; c < e && ini->text[c] != ']'; c++)
        ;
    *nb = b + 1;
    *ne = c;
    trim(ini->text, nb, ne);
    return 1;
}

/* Finds section: returns the index of its header line, or -1. */
static long find_section(const Ini *ini, const char *section)
{
    size_t i, nb, ne;
    for (i = 0; i < ini->count; i++)
        if (is_section(ini, i, &nb, &ne) && same_name(ini->text, nb, ne, section))
            return (long)i;
    return -1;
}

/* Index of the first line after section header h that starts another section. */
static size_t section_end(const Ini *ini, size_t h)
{
    size_t i, nb, ne;
    for (i = h + 1; i < ini->count; i++)
        if (is_section(ini, i, &nb, &ne))
            break;
    return i;
}

/* Finds key in section header h: returns line index or -1; sets value bounds. */
static long find_key(const Ini *ini, size_t h, const char *key, size_t *vb, size_t *ve)
{
    size_t i, end = section_end(ini, h);
    for (i = h + 1; i < end; i++) {
        size_t b, e, eq;
        line_bounds(ini, i, &b, &e);
        if (b >= e || ini->text[b] == ';')
            continue;
        for (eq = b; eq < e && ini->text[eq] != '='; eq++)
            ;
        if (eq == e)
            continue;
        if (same_name(ini->text, b, eq, key)) {
            *vb = eq + 1;
            *ve = e;
            trim(ini->text, vb, ve);
            return (long)i;
        }
    }
    return -1;
}

/* ---------- GetPrivateProfileString ---------- */

static uint32_t get_profile_string(const WCHAR *app, const WCHAR *key, const WCHAR *def,
                                   WCHAR *ret, uint32_t size, const WCHAR *file)
{
    char *section = utf16_to_utf8(app), *k = utf16_to_utf8(key), *path = path_from_w(file);
    const WCHAR *copy_w = NULL;
    const char *copy_s = NULL;
    size_t copy_len = 0, n = 0;
    Ini ini;

    if (!ret || size == 0) {
        free(section); free(k); free(path);
        return 0;
    }
    memset(&ini, 0, sizeof ini);
    if (section && k && path && ini_load(&ini, path)) {
        long h = find_section(&ini, section);
        size_t vb, ve;
        if (h >= 0 && find_key(&ini, (size_t)h, k, &vb, &ve) >= 0) {
            if (ve - vb >= 2 && (ini.text[vb] == '"' || ini.text[vb] == '\'') &&
                ini.text[ve - 1] == ini.text[vb]) {
                vb++;
                ve--;
            }
            copy_s = ini.text + vb;
            copy_len = ve - vb;
        }
    }
    if (copy_s) {
        n = utf8_to_utf16(copy_s, copy_len, ret, size - 1);
    } else {
        /* default, trailing blanks removed as Windows does */
        copy_w = def;
        if (copy_w) {
            size_t dl = 0;
            while (copy_w[dl])
                dl++;
            while (dl > 0 && (copy_w[dl - 1] == ' ' || copy_w[dl - 1] == '\t'))
                dl--;
            for (n = 0; n < dl && n < size - 1; n++)
                ret[n] = copy_w[n];
        }
    }
    ret[n] = 0;
    ini_free(&ini);
    free(section); free(k); free(path);
    return (uint32_t)n;
}

uint32_t GetPrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *def,
                                  WCHAR *ret, uint32_t size, const WCHAR *file)
{
    return get_profile_string(app, key, def, ret, size, file);
}

uint32_t GetPrivateProfileString(const WCHAR *app, const WCHAR *key, const WCHAR *def,
                                 WCHAR *ret, uint32_t size, const WCHAR *file)
{
    return get_profile_string(app, key, def, ret, size, file);
}

/* ---------- WritePrivateProfileStringW ---------- */

static int put(FILE *f, const char *s, size_t n)
{
    return fwrite(s, 1, n, f) == n;
}

int WritePrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *value,
                               const WCHAR *file)
{
    char *section = utf16_to_utf8(app), *k = utf16_to_utf8(key);
    char *v = utf16_to_utf8(value), *path = path_from_w(file);
    size_t cut_from = 0, cut_to = 0;  /* byte range of the old text to drop */
    char *insert = NULL;               /* new text put at cut_from */
    const char *nl = "\r\n";
    int ok = 0;
    Ini ini;

    if (!section || !path) {
        errno = EINVAL;
        goto out;
    }
    ini_load(&ini, path);
    if (ini.count > 0 && ini.end[0] == ini.next[0] - 1)
        nl = "\n";                     /* keep the file's own line ending */

    {
        long h = find_section(&ini, section);
        size_t vb, ve;
        if (!k) {                      /* delete the section */
            size_t se;
            if (h < 0) { ok = 1; goto done; }
            se = section_end(&ini, (size_t)h);
            cut_from = ini.start[h];
            cut_to = se < ini.count ? ini.start[se] : ini.len;
        } else if (!v) {               /* delete the key */
            long l = h >= 0 ? find_key(&ini, (size_t)h, k, &vb, &ve) : -1;
            if (l < 0) { ok = 1; goto done; }
            cut_from = ini.start[l];
            cut_to = ini.next[l];
        } else {
            long l = h >= 0 ? find_key(&ini, (size_t)h, k, &vb, &ve) : -1;
            size_t kl = strlen(k), vl = strlen(v);
            insert = malloc(strlen(section) + kl + vl + 16);
            if (l >= 0) {              /* replace the value, keep the key's spelling */
                cut_from = vb;
                cut_to = ve;
                strcpy(insert, v);
            } else if (h >= 0) {       /* new key after the section's last non-blank line */
                size_t last = (size_t)h, i, b, e, end = section_end(&ini, (size_t)h);
                for (i = h + 1; i < end; i++) {
                    line_bounds(&ini, i, &b, &e);
                    if (b < e)
                        last = i;
                }
                cut_from = cut_to = ini.next[last];
                sprintf(insert, "%s%s=%s%s", ini.next[last] == ini.end[last] ? nl : "", k, v, nl);
            } else {                   /* new section at the end of the file */
                int need_nl = ini.len > 0 && ini.text[ini.len - 1] != '\n';
                cut_from = cut_to = ini.len;
                sprintf(insert, "%s[%s]%s%s=%s%s", need_nl ? nl : "", section, nl, k, v, nl);
            }
        }
    }
    {
        FILE *f = fopen(path, "wb");
        if (!f)
            goto done;
        ok = put(f, ini.text, cut_from) && (!insert || put(f, insert, strlen(insert))) &&
             put(f, ini.text + cut_to, ini.len - cut_to);
        if (fclose(f) != 0)
            ok = 0;
    }
done:
    ini_free(&ini);
out:
    free(insert); free(section); free(k); free(v); free(path);
    return ok;
}
