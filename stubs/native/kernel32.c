/*
 * Stands in for Windows' kernel32.dll, for the four calls BLL.DllInvoke makes: LoadLibrary,
 * GetProcAddress, FreeLibrary and GetLastError, over dlopen, dlsym and dlclose.
 * LoadLibrary opens the path as given; failing that, for a name "X.dll" it opens "libX.so" in the
 * same folder, or, for a bare name, in this library's own folder (where the application's
 * assemblies are), as Windows looks in the application's folder and Mono maps X.dll to libX.so.
 * Only handles that LoadLibrary gave out are taken, like Windows (a bad handle gives NULL or
 * FALSE, not a crash). GetLastError gives the last failure of these calls on this thread as a
 * Windows error code: 126 module not found, 127 procedure not found, 6 invalid handle.
 * Exports use the platform's C calling convention (stdcall and cdecl are one on x86_64).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_PROC_NOT_FOUND 127

struct module {
    void *handle;
    int count;
    struct module *next;
};

static struct module *modules;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static __thread intptr_t last_error;

/* "dir/X.dll" -> "dir/libX.so"; a bare "X.dll" takes this library's own folder. */
static char *so_name(const char *path)
{
    const char *slash = strrchr(path, '/'), *name = slash ? slash + 1 : path;
    size_t dirlen = slash ? (size_t)(name - path) : 0, namelen = strlen(name);
    const char *dir = path;
    char *own = NULL, *result;
    Dl_info info;

    if (namelen <= 4 || strcasecmp(name + namelen - 4, ".dll") != 0)
        return NULL;
    if (slash == NULL && dladdr((void *)so_name, &info) && info.dli_fname != NULL
        && strrchr(info.dli_fname, '/') != NULL) {
        own = strdup(info.dli_fname);
        if (own == NULL)
            return NULL;
        dir = own;
        dirlen = (size_t)(strrchr(own, '/') + 1 - own);
    }
    result = malloc(dirlen + namelen + 4);
    if (result != NULL) {
        memcpy(result, dir, dirlen);
        sprintf(result + dirlen, "lib%.*s.so", (int)(namelen - 4), name);
    }
    free(own);
    return result;
}

static struct module *find(void *handle)
{
    struct module *m;
    for (m = modules; m != NULL && m->handle != handle; m = m->next)
        ;
    return m;
}

void *LoadLibrary(const char *path)
{
    void *handle = NULL;
    struct module *m;

    if (path != NULL && *path != '\0') {
        handle = dlopen(path, RTLD_NOW);
        if (handle == NULL) {
            char *other = so_name(path);
            if (other != NULL)
                handle = dlopen(other, RTLD_NOW);
            free(other);
        }
    }
    if (handle == NULL) {
        last_error = ERROR_MOD_NOT_FOUND;
        return NULL;
    }
    pthread_mutex_lock(&lock);
    m = find(handle);
    if (m == NULL && (m = calloc(1, sizeof *m)) != NULL) {
        m->handle = handle;
        m->next = modules;
        modules = m;
    }
    if (m != NULL)
        m->count++;
    pthread_mutex_unlock(&lock);
    if (m == NULL) {
        dlclose(handle);
        last_error = ERROR_MOD_NOT_FOUND;
        return NULL;
    }
    return handle;
}

void *GetProcAddress(void *lib, const char *name)
{
    void *proc = NULL;
    int known;

    pthread_mutex_lock(&lock);
    known = lib != NULL && find(lib) != NULL;
    if (known && name != NULL) {
        proc = dlsym(lib, name);
    }
    pthread_mutex_unlock(&lock);
    if (proc == NULL)
        last_error = known ? ERROR_PROC_NOT_FOUND : ERROR_INVALID_HANDLE;
    return proc;
}

int FreeLibrary(void *lib)
{
    struct module **pp;

    pthread_mutex_lock(&lock);
    for (pp = &modules; *pp != NULL && (*pp)->handle != lib; pp = &(*pp)->next)
        ;
    if (lib == NULL || *pp == NULL) {
        pthread_mutex_unlock(&lock);
        last_error = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (--(*pp)->count == 0) {
        struct module *m = *pp;
        *pp = m->next;
        free(m);
    }
    pthread_mutex_unlock(&lock);
    dlclose(lib);
    return 1;
}

intptr_t GetLastError(void)
{
    return last_error;
}
