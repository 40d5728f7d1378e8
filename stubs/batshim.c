/* Stand-in for Windows' shell running a .bat, preloaded into mono: a *.bat passes the execute
   check, and its execve runs the batch's lines with /bin/sh, backslashes read as slashes. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

static int is_bat(const char *path)
{
    size_t n = strlen(path);
    return n > 4 && strcasecmp(path + n - 4, ".bat") == 0;
}

int access(const char *path, int mode)
{
    int (*real)(const char *, int) = dlsym(RTLD_NEXT, "access");
    return (mode & X_OK) && is_bat(path) ? 0 : real(path, mode);
}

int execve(const char *path, char *const argv[], char *const envp[])
{
    int (*real)(const char *, char *const[], char *const[]) = dlsym(RTLD_NEXT, "execve");
    static char script[65536];
    if (!is_bat(path))
        return real(path, argv, envp);
    FILE *file = fopen(path, "r");
    size_t n = file ? fread(script, 1, sizeof script - 1, file) : 0;
    if (file)
        fclose(file);
    script[n] = 0;
    for (char *c = script; *c; c++)
        if (*c == '\\')
            *c = '/';
    char *sh[] = { "sh", "-c", script, NULL };
    return real("/bin/sh", sh, envp);
}
