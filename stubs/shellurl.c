/* Stand-in for the Windows shell's URL opening (ShellExecute of "https://..."), for Mono on Linux.
 * Mono's Process.Start(url) first tries to run the URL as a program file in the current folder and
 * each PATH folder; this shim, loaded with LD_PRELOAD, answers those checks for paths holding "://"
 * and turns that exec into "xdg-open <url>" (stubs/xdg-open is the browser stand-in). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>
#include <unistd.h>
#include <sys/stat.h>

static const char *url_in(const char *path)
{
    const char *mark = path ? strstr(path, "://") : NULL;
    if (!mark) return NULL;
    while (mark > path && mark[-1] != '/') mark--;
    return mark;
}

int access(const char *path, int mode)
{
    if (url_in(path)) return 0;
    return ((int (*)(const char *, int))dlsym(RTLD_NEXT, "access"))(path, mode);
}

int stat(const char *path, struct stat *st)
{
    if (url_in(path)) {
        memset(st, 0, sizeof *st);
        st->st_mode = S_IFREG | 0755;
        return 0;
    }
    return ((int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "stat"))(path, st);
}

int execve(const char *path, char *const argv[], char *const envp[])
{
    const char *url = url_in(path);
    if (url) {
        char *const args[] = { "xdg-open", (char *)url, NULL };
        return execvpe("xdg-open", args, envp);
    }
    return ((int (*)(const char *, char *const[], char *const[]))dlsym(RTLD_NEXT, "execve"))(path, argv, envp);
}
