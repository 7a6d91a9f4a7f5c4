/* Stand-in for the Windows API functions the program P/Invokes (kernel32, user32, wininet), built by the
 * project build as libwin32.so and mapped to those DLL names with <dllmap> in App.config.
 * kernel32: the INI-file functions read and write real INI files (sections "[name]", lines "key=value").
 * user32: no windows exist here: FindWindow answers 0, the other window and menu calls change nothing.
 * wininet: InternetGetConnectedState answers whether the machine has a network interface other than loopback
 * that is up. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <ctype.h>
#include <ifaddrs.h>
#include <net/if.h>

/* ---- INI files ---- */

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *s = malloc(n + 1);
    n = (long)fread(s, 1, n, f);
    s[n] = 0;
    fclose(f);
    return s;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Copies src into dst (size chars with the terminating zero), as the Windows functions do. */
static int copy_out(char *dst, int size, const char *src)
{
    if (size <= 0) return 0;
    int n = (int)strlen(src);
    if (n > size - 1) n = size - 1;
    memcpy(dst, src, n);
    dst[n] = 0;
    return n;
}

/* Calls fn for each "key=value" line of the section; stops when fn returns nonzero. */
static void each_entry(char *text, const char *section, int (*fn)(char *key, char *value, void *arg), void *arg)
{
    int in = 0;
    for (char *line = strtok(text, "\n"); line; line = strtok(NULL, "\n"))
    {
        char *l = trim(line);
        if (*l == '[') { char *e = strchr(l, ']'); if (e) *e = 0; in = strcasecmp(trim(l + 1), section) == 0; continue; }
        if (!in || *l == ';' || *l == 0) continue;
        char *eq = strchr(l, '=');
        if (!eq) continue;
        *eq = 0;
        if (fn(trim(l), trim(eq + 1), arg)) return;
    }
}

struct find { const char *key; const char *value; };
static int find_key(char *key, char *value, void *arg)
{
    struct find *f = arg;
    if (strcasecmp(key, f->key) == 0) { f->value = value; return 1; }
    return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    char *text = read_all(file);
    struct find f = { key, NULL };
    if (text && section && key) each_entry(text, section, find_key, &f);
    int n = copy_out(ret, size, f.value ? f.value : (def ? def : ""));
    free(text);
    return n;
}

struct list { char *out; int size, used; };
static int add_entry(char *key, char *value, void *arg)
{
    struct list *l = arg;
    int need = (int)(strlen(key) + 1 + strlen(value) + 1);
    if (l->used + need + 1 > l->size) return 1;
    l->used += sprintf(l->out + l->used, "%s=%s", key, value) + 1;
    return 0;
}

/* Fills the buffer with "key=value\0" entries and a final "\0"; answers the length without the final zero. */
int GetPrivateProfileSection(const char *section, char *buffer, int size, const char *file)
{
    struct list l = { buffer, size, 0 };
    char *text = read_all(file);
    if (text && section) each_entry(text, section, add_entry, &l);
    free(text);
    if (size > 0) buffer[l.used < size ? l.used : size - 1] = 0;
    return l.used;
}

/* Sets key=value in the section (creating both as needed); a NULL value removes the key, a NULL key the
 * whole section. */
long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    if (!section) return 0;
    char *text = read_all(file);
    if (!text) text = calloc(1, 1);
    size_t cap = strlen(text) + (key ? strlen(key) : 0) + (value ? strlen(value) : 0) + strlen(section) + 16;
    char *out = malloc(cap), *p = out;
    int in = 0, seen = 0, done = 0;
    for (char *line = text, *next; line && *line; line = next)
    {
        next = strchr(line, '\n');
        if (next) *next++ = 0;
        char copy[4096];
        snprintf(copy, sizeof copy, "%s", line);
        char *l = trim(copy);
        if (*l == '[')
        {
            if (in && !done && key && value) { p += sprintf(p, "%s=%s\n", key, value); done = 1; }
            char *e = strchr(l, ']'); if (e) *e = 0;
            in = strcasecmp(trim(l + 1), section) == 0;
            seen |= in;
            if (in && !key) continue;
        }
        else if (in)
        {
            if (!key) continue;
            char *eq = strchr(l, '=');
            if (eq) { *eq = 0; if (strcasecmp(trim(l), key) == 0) { if (value && !done) p += sprintf(p, "%s=%s\n", key, value); done = 1; continue; } }
        }
        p += sprintf(p, "%s\n", line);
    }
    if (key && value && !done) p += sprintf(p, seen ? "%s=%s\n" : "[%s]\n%s=%s\n", seen ? key : section, seen ? value : key, value);
    FILE *f = fopen(file, "wb");
    if (f) { fwrite(out, 1, p - out, f); fclose(f); }
    free(text);
    free(out);
    return f != NULL;
}

/* ---- user32: there are no windows ---- */

int FindWindow(const char *className, const char *windowName) { return 0; }
int SetParent(int child, int parent) { return 0; }
int SetWindowPos(int wnd, int after, int x, int y, int cx, int cy, unsigned flags) { return 0; }
int MoveWindow(int wnd, int x, int y, int w, int h, int repaint) { return 0; }
int DrawMenuBar(int wnd) { return 0; }
int GetMenuItemCount(intptr_t menu) { return -1; }
intptr_t GetSystemMenu(intptr_t wnd, int revert) { return 0; }
int RemoveMenu(intptr_t menu, int position, int flags) { return 0; }
intptr_t SendMessage(intptr_t wnd, unsigned msg, intptr_t wparam, intptr_t lparam) { return 0; }
int ShowWindow(intptr_t wnd, int cmd) { return 0; }
int MessageBox(intptr_t wnd, const char *text, const char *caption, int options) { return 0; }
unsigned GetWindowThreadProcessId(intptr_t wnd, int *pid) { if (pid) *pid = 0; return 0; }

/* ---- wininet ---- */

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *all, *a;
    int up = 0;
    if (getifaddrs(&all) == 0)
    {
        for (a = all; a; a = a->ifa_next)
            if (a->ifa_addr && (a->ifa_flags & IFF_UP) && (a->ifa_flags & IFF_RUNNING) && !(a->ifa_flags & IFF_LOOPBACK)) up = 1;
        freeifaddrs(all);
    }
    if (flags) *flags = up ? 0x02 /* INTERNET_CONNECTION_LAN */ : 0;
    return up;
}
