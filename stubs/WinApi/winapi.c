/*
 * Stand-in for the Windows host: the kernel32, shell32, user32 and uxtheme functions that this
 * program calls through DllImport, for running under Mono on Linux (mapped with <dllmap>).
 * Each does what its caller needs here:
 *   GetLongPathName          the long form of a path is the path itself
 *   SHGetFolderPath          a special folder is a directory under the user's home
 *   LoadLibrary, GetProcAddress, FreeLibrary   hand on to dlopen, dlsym, dlclose
 *   Get/WritePrivateProfileString              read and write the INI file named
 *   EnumWindows, GetWindowThreadProcessId      the X11 top-level windows that name this process
 *                                              as their owner (_NET_WM_PID), found through libX11
 *                                              if it loads (Mono's own forms do not set it)
 *   SendMessage              there is no Windows message queue: nothing is delivered, 0 is returned
 *   FindWindow, GetWindow    there are no Windows window classes: no window is found
 *   ReleaseCapture           Mono grabs and lets go of the mouse itself, on its own X11
 *                            connection, as the button goes down and up: nothing is held here
 *   RegisterApplicationRestart, SetWindowTheme, activation contexts: nothing to do; success
 * Strings come as UTF-8 (Mono marshals ANSI and TSTR strings so), SetWindowTheme's as UTF-16.
 */
#include <ctype.h>
#include <dlfcn.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef int BOOL;

/* ---- kernel32: paths, restart, libraries, activation contexts ---- */

/* Returns the length copied, or the buffer size needed (with the terminator) when it is too small. */
int GetLongPathName(const char *path, char *longPath, int longPathLength)
{
    int length = (int)strlen(path);
    if (length >= longPathLength)
        return length + 1;
    memcpy(longPath, path, length + 1);
    return length;
}

int RegisterApplicationRestart(const char *commandLine, int flags)
{
    return 0; /* S_OK: nothing restarts a program here */
}

void *LoadLibrary(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW);
}

intptr_t FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}

void *GetProcAddress(void *module, const char *procName)
{
    return dlsym(module, procName);
}

/* There is no side-by-side assembly loading here: an activation context is a token that does nothing. */
static int activationContext;

void *CreateActCtx(void *actCtx)
{
    return &activationContext;
}

BOOL ActivateActCtx(void *actCtx, intptr_t *cookie)
{
    *cookie = 1;
    return 1;
}

BOOL DeactivateActCtx(unsigned int flags, intptr_t cookie)
{
    return 1;
}

void ReleaseActCtx(void *actCtx)
{
}

/* ---- kernel32: INI files ---- */

#define INI_MAX_LINES 4096

static int ini_read(const char *file, char **lines)
{
    char buffer[4096];
    int count = 0;
    FILE *f = fopen(file, "r");
    if (!f)
        return 0;
    while (count < INI_MAX_LINES && fgets(buffer, sizeof buffer, f)) {
        buffer[strcspn(buffer, "\r\n")] = 0;
        lines[count++] = strdup(buffer);
    }
    fclose(f);
    return count;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = 0;
    return s;
}

/* The section name of a "[name]" line (trimmed, in place of a copy), or NULL. */
static char *ini_section(const char *line, char *name, size_t size)
{
    char copy[4096], *s, *close;
    snprintf(copy, sizeof copy, "%s", line);
    s = trim(copy);
    if (*s != '[' || !(close = strchr(s, ']')))
        return NULL;
    *close = 0;
    snprintf(name, size, "%s", trim(s + 1));
    return name;
}

/* The key of a "key=value" line and its value, or 0. */
static int ini_pair(const char *line, char *key, size_t keySize, char *value, size_t valueSize)
{
    char copy[4096], *equals, *v;
    snprintf(copy, sizeof copy, "%s", line);
    if (*trim(copy) == ';' || !(equals = strchr(copy, '=')))
        return 0;
    *equals = 0;
    snprintf(key, keySize, "%s", trim(copy));
    v = trim(equals + 1);
    /* A value in matching quotes loses them. */
    if (strlen(v) >= 2 && (v[0] == '"' || v[0] == '\'') && v[strlen(v) - 1] == v[0]) {
        v[strlen(v) - 1] = 0;
        v++;
    }
    snprintf(value, valueSize, "%s", v);
    return 1;
}

/* Appends a string and its terminator to a list of strings; returns 0 when it no longer fits. */
static int ini_list_add(char *buffer, int size, int *used, const char *s)
{
    int length = (int)strlen(s);
    if (*used + length + 2 > size)
        return 0;
    memcpy(buffer + *used, s, length + 1);
    *used += length + 1;
    return 1;
}

/*
 * With a section and key: the value, or the default. With no key: the section's keys; with no
 * section: the section names; each list is of strings ended by a terminator, and ends with another.
 * Returns the number of characters copied, the list's final terminator excluded.
 */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *returned, int size, const char *file)
{
    char *lines[INI_MAX_LINES], name[4096], k[4096], v[4096], value[4096];
    const char *result = def ? def : "";
    int count = ini_read(file, lines), i, inSection = 0, used = 0, found = 0;

    if (size <= 0)
        return 0;
    for (i = 0; i < count; i++) {
        if (ini_section(lines[i], name, sizeof name)) {
            inSection = section && strcasecmp(name, section) == 0;
            if (!section)
                ini_list_add(returned, size, &used, name);
        } else if (inSection && ini_pair(lines[i], k, sizeof k, v, sizeof v)) {
            if (!key)
                ini_list_add(returned, size, &used, k);
            else if (!found && strcasecmp(k, key) == 0) {
                snprintf(value, sizeof value, "%s", v);
                result = value;
                found = 1;
            }
        }
    }
    if (!section || !key) {
        returned[used] = 0;
        for (i = 0; i < count; i++)
            free(lines[i]);
        return used;
    }
    snprintf(returned, size, "%s", result);
    for (i = 0; i < count; i++)
        free(lines[i]);
    return (int)strlen(returned);
}

/*
 * Sets a key, or with no value deletes the key, or with no key deletes the section; with no section
 * there is nothing to flush. A missing section is added at the end of the file.
 */
long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char *lines[INI_MAX_LINES], name[4096], k[4096], v[4096];
    int count, i, inSection = 0, found = 0;
    FILE *f;

    if (!section)
        return 1;
    count = ini_read(file, lines);
    if (!(f = fopen(file, "w"))) {
        for (i = 0; i < count; i++)
            free(lines[i]);
        return 0;
    }
    for (i = 0; i < count; i++) {
        if (ini_section(lines[i], name, sizeof name)) {
            if (inSection && key && value && !found) {
                fprintf(f, "%s=%s\n", key, value);
                found = 1;
            }
            inSection = strcasecmp(name, section) == 0;
            if (inSection && !key)
                continue;
        } else if (inSection && !key) {
            continue;
        } else if (inSection && ini_pair(lines[i], k, sizeof k, v, sizeof v) && strcasecmp(k, key) == 0) {
            if (value && !found)
                fprintf(f, "%s=%s\n", key, value);
            found = 1;
            continue;
        }
        fprintf(f, "%s\n", lines[i]);
    }
    if (key && value && !found) {
        if (!inSection)
            fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, value);
    }
    fclose(f);
    for (i = 0; i < count; i++)
        free(lines[i]);
    return 1;
}

/* ---- shell32 ---- */

static void make_directories(const char *path)
{
    char partial[4096];
    char *p;
    snprintf(partial, sizeof partial, "%s", path);
    for (p = partial + 1; *p; p++) {
        if (*p == '/') {
            *p = 0;
            mkdir(partial, 0755);
            *p = '/';
        }
    }
    mkdir(partial, 0755);
}

/* CSIDL numbers of the folders Windows keeps per user or per machine, mapped under the home. */
int SHGetFolderPath(void *owner, int folder, void *token, unsigned int flags, char *path)
{
    const char *home = getenv("HOME"), *below;
    switch (folder & 0xff) {
    case 5:  /* CSIDL_PERSONAL */
    case 46: /* CSIDL_COMMON_DOCUMENTS */
        below = "/Documents";
        break;
    case 26: /* CSIDL_APPDATA */
        below = "/.config";
        break;
    case 28: /* CSIDL_LOCAL_APPDATA */
    case 35: /* CSIDL_COMMON_APPDATA */
        below = "/.local/share";
        break;
    case 16: /* CSIDL_DESKTOPDIRECTORY */
        below = "/Desktop";
        break;
    default:
        below = "";
        break;
    }
    snprintf(path, 260, "%s%s", home ? home : "/tmp", below);
    make_directories(path);
    return 0; /* S_OK */
}

/* ---- user32: windows, through libX11 loaded at run time ---- */

typedef unsigned long XWindow;
typedef unsigned long XAtom;
typedef BOOL (*WindowCallback)(intptr_t window, intptr_t extraData);

static struct {
    void *(*OpenDisplay)(const char *);
    int (*CloseDisplay)(void *);
    XWindow (*DefaultRootWindow)(void *);
    int (*QueryTree)(void *, XWindow, XWindow *, XWindow *, XWindow **, unsigned int *);
    XAtom (*InternAtom)(void *, const char *, int);
    int (*GetWindowProperty)(void *, XWindow, XAtom, long, long, int, XAtom, XAtom *, int *,
                             unsigned long *, unsigned long *, unsigned char **);
    int (*Free)(void *);
} x;

/* Opens the display, or returns NULL when there is no libX11 or no display. */
static void *x_open(void)
{
    static void *library;
    if (!library) {
        if (!(library = dlopen("libX11.so.6", RTLD_NOW)))
            return NULL;
        x.OpenDisplay = dlsym(library, "XOpenDisplay");
        x.CloseDisplay = dlsym(library, "XCloseDisplay");
        x.DefaultRootWindow = dlsym(library, "XDefaultRootWindow");
        x.QueryTree = dlsym(library, "XQueryTree");
        x.InternAtom = dlsym(library, "XInternAtom");
        x.GetWindowProperty = dlsym(library, "XGetWindowProperty");
        x.Free = dlsym(library, "XFree");
    }
    return x.OpenDisplay(NULL);
}

/* The _NET_WM_PID of a window, or 0. */
static int x_window_pid(void *display, XWindow window)
{
    XAtom type;
    int format, pid = 0;
    unsigned long items, after;
    unsigned char *data = NULL;
    XAtom property = x.InternAtom(display, "_NET_WM_PID", 1);
    if (property && x.GetWindowProperty(display, window, property, 0, 1, 0, 6 /* XA_CARDINAL */,
                                        &type, &format, &items, &after, &data) == 0
        && data && items == 1 && format == 32)
        pid = (int)*(long *)data;
    if (data)
        x.Free(data);
    return pid;
}

/* Calls back for each top-level window of this process, also below a window manager's frames. */
BOOL EnumWindows(WindowCallback callback, intptr_t extraData)
{
    XWindow root, parent, *children = NULL, *inner;
    unsigned int count = 0, innerCount, i, j;
    BOOL go = 1;
    void *display = x_open();
    if (!display)
        return 1;
    if (x.QueryTree(display, x.DefaultRootWindow(display), &root, &parent, &children, &count)) {
        for (i = 0; go && i < count; i++) {
            if (x_window_pid(display, children[i]) == getpid()) {
                go = callback((intptr_t)children[i], extraData);
            } else if (x.QueryTree(display, children[i], &root, &parent, &inner, &innerCount)) {
                for (j = 0; go && j < innerCount; j++)
                    if (x_window_pid(display, inner[j]) == getpid())
                        go = callback((intptr_t)inner[j], extraData);
                if (inner)
                    x.Free(inner);
            }
        }
    }
    if (children)
        x.Free(children);
    x.CloseDisplay(display);
    return 1;
}

/* The process that owns a window; its one thread is named by the process id too. */
int GetWindowThreadProcessId(intptr_t window, int *processId)
{
    int pid = 0;
    void *display = x_open();
    if (display) {
        pid = x_window_pid(display, (XWindow)window);
        x.CloseDisplay(display);
    }
    if (processId)
        *processId = pid;
    return pid;
}

intptr_t SendMessage(intptr_t window, int message, intptr_t wParam, void *lParam)
{
    return 0;
}

BOOL ReleaseCapture(void)
{
    return 1;
}

/* There are no Windows window classes or captions to find. */
intptr_t FindWindow(const uint16_t *className, const uint16_t *windowName)
{
    return 0;
}

intptr_t GetWindow(intptr_t window, int command)
{
    return 0;
}

/* ---- uxtheme ---- */

int SetWindowTheme(intptr_t window, const uint16_t *appName, const uint16_t *subIdList)
{
    return 0; /* S_OK: Mono draws its own controls */
}
