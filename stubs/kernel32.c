/* Stand-in for the Windows kernel32 functions that RomCopy imports, for running under Mono on Linux:
 * GetPrivateProfileStringW / WritePrivateProfileStringW on the settings file (UTF-16 arguments,
 * the file kept as UTF-8 text, '\' taken as a folder separator as on Windows) and GetCurrentThreadId.
 * Loaded with LD_PRELOAD (see README.md). */
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <unistd.h>
#include <sys/syscall.h>

static char *to_utf8(const uint16_t *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    size_t inleft = n * 2, outleft = n * 3 + 1;
    char *out = calloc(outleft, 1), *in = (char *)s, *o = out;
    iconv_t cd = iconv_open("UTF-8", "UTF-16LE");
    iconv(cd, &in, &inleft, &o, &outleft);
    iconv_close(cd);
    return out;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static char *file_path(const uint16_t *name)
{
    char *p = to_utf8(name);
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

/* Reads the file as lines; returns the count, or 0 for a missing file. */
static int read_lines(const char *path, char ***lines)
{
    FILE *f = fopen(path, "r");
    int n = 0;
    *lines = NULL;
    if (!f) return 0;
    char *line = NULL;
    size_t cap = 0;
    while (getline(&line, &cap, f) >= 0) {
        line[strcspn(line, "\r\n")] = 0;
        *lines = realloc(*lines, sizeof(char *) * (n + 1));
        (*lines)[n++] = strdup(line);
    }
    free(line);
    fclose(f);
    return n;
}

static int is_section(const char *line, const char *section)
{
    char *copy = strdup(line), *t = trim(copy);
    size_t len = strlen(t);
    int hit = len >= 2 && t[0] == '[' && t[len - 1] == ']';
    if (hit) {
        t[len - 1] = 0;
        hit = section ? strcasecmp(trim(t + 1), section) == 0 : 1;
    }
    free(copy);
    return hit;
}

/* The value of "key=value" when line holds that key, else NULL. */
static char *key_value(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (!eq) return NULL;
    char *k = strndup(line, eq - line);
    int hit = strcasecmp(trim(k), key) == 0;
    free(k);
    return hit ? trim(eq + 1) : NULL;
}

uint32_t GetPrivateProfileStringW(const uint16_t *app, const uint16_t *key, const uint16_t *def,
                                  uint16_t *ret, uint32_t size, const uint16_t *file)
{
    char *section = to_utf8(app), *name = to_utf8(key), *path = file_path(file), **lines;
    char *value = def ? to_utf8(def) : strdup("");
    int n = read_lines(path, &lines), in_section = 0;
    for (int i = 0; i < n; i++) {
        char *found;
        if (is_section(lines[i], NULL))
            in_section = is_section(lines[i], section);
        else if (in_section && (found = key_value(lines[i], name))) {
            free(value);
            value = strdup(found);
            break;
        }
    }
    uint32_t count = 0;
    if (size > 0) {
        char *in = value, *out = (char *)ret;
        size_t inleft = strlen(value), outleft = (size - 1) * 2;
        iconv_t cd = iconv_open("UTF-16LE", "UTF-8");
        iconv(cd, &in, &inleft, &out, &outleft);
        iconv_close(cd);
        count = (uint32_t)((out - (char *)ret) / 2);
        ret[count] = 0;
    }
    for (int i = 0; i < n; i++) free(lines[i]);
    free(lines); free(section); free(name); free(path); free(value);
    return count;
}

int WritePrivateProfileStringW(const uint16_t *app, const uint16_t *key, const uint16_t *value,
                               const uint16_t *file)
{
    char *section = to_utf8(app), *name = to_utf8(key), *text = to_utf8(value), *path = file_path(file);
    char **lines;
    int n = read_lines(path, &lines), in_section = 0, last = -1, replaced = -1;
    for (int i = 0; i < n; i++) {
        if (is_section(lines[i], NULL))
            in_section = is_section(lines[i], section);
        if (in_section) {
            last = i;
            if (replaced < 0 && key_value(lines[i], name)) replaced = i;
        }
    }
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    for (int i = 0; i < n; i++) {
        if (i != replaced) fprintf(f, "%s\n", lines[i]);
        if (i == (replaced >= 0 ? replaced : last)) fprintf(f, "%s=%s\n", name, text ? text : "");
        free(lines[i]);
    }
    if (last < 0) fprintf(f, "[%s]\n%s=%s\n", section, name, text ? text : "");
    fclose(f);
    free(lines); free(section); free(name); free(text); free(path);
    return 1;
}

uint32_t GetCurrentThreadId(void)
{
    return (uint32_t)syscall(SYS_gettid);
}
