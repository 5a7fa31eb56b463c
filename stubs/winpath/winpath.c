/*
 * Stand-in for the Windows file system's path handling, which Mono on Linux does not give in
 * full (MONO_IOMAP maps backslashes for opening files, but not for File.Exists, Directory.*,
 * File.Move and the like). Loaded with LD_PRELOAD, it turns every backslash in the paths that
 * the process hands to these C library calls into a slash, so that a path such as
 * D:\home\vod\song_8.txt is the file D:/home/vod/song_8.txt below the working folder.
 * Paths without a backslash pass unchanged. Build: gcc -shared -fPIC -O2 -o winpath.so winpath.c -ldl
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <fcntl.h>
#include <limits.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <unistd.h>
#include <utime.h>

static const char *map(const char *path, char *buf)
{
    if (path == NULL || strchr(path, '\\') == NULL)
        return path;
    size_t i = 0;
    for (; path[i] && i < PATH_MAX - 1; i++)
        buf[i] = path[i] == '\\' ? '/' : path[i];
    buf[i] = 0;
    return buf;
}

#define NEXT(name) static __typeof__(name) *next; if (!next) next = dlsym(RTLD_NEXT, #name)
#define ONE(ret, name, params, args) \
    ret name params { char b[PATH_MAX]; NEXT(name); path = map(path, b); return next args; }
#define TWO(ret, name, params, args) \
    ret name params { char b1[PATH_MAX], b2[PATH_MAX]; NEXT(name); from = map(from, b1); to = map(to, b2); return next args; }
#define OPEN(name) \
    int name(const char *path, int flags, ...) { char b[PATH_MAX]; mode_t mode = 0; NEXT(name); \
        if (flags & (O_CREAT | O_TMPFILE)) { va_list ap; va_start(ap, flags); mode = va_arg(ap, mode_t); va_end(ap); } \
        return next(map(path, b), flags, mode); }
#define OPENAT(name) \
    int name(int dir, const char *path, int flags, ...) { char b[PATH_MAX]; mode_t mode = 0; NEXT(name); \
        if (flags & (O_CREAT | O_TMPFILE)) { va_list ap; va_start(ap, flags); mode = va_arg(ap, mode_t); va_end(ap); } \
        return next(dir, map(path, b), flags, mode); }

OPEN(open)
OPEN(open64)
OPENAT(openat)
OPENAT(openat64)
ONE(FILE *, fopen, (const char *path, const char *mode), (path, mode))
ONE(FILE *, fopen64, (const char *path, const char *mode), (path, mode))
ONE(int, stat, (const char *path, struct stat *st), (path, st))
ONE(int, stat64, (const char *path, struct stat64 *st), (path, st))
ONE(int, lstat, (const char *path, struct stat *st), (path, st))
ONE(int, lstat64, (const char *path, struct stat64 *st), (path, st))
ONE(int, fstatat, (int dir, const char *path, struct stat *st, int flags), (dir, path, st, flags))
ONE(int, fstatat64, (int dir, const char *path, struct stat64 *st, int flags), (dir, path, st, flags))
ONE(int, statx, (int dir, const char *path, int flags, unsigned int mask, struct statx *st), (dir, path, flags, mask, st))
ONE(int, access, (const char *path, int mode), (path, mode))
ONE(int, faccessat, (int dir, const char *path, int mode, int flags), (dir, path, mode, flags))
/* the folders of a mapped path are one name for Mono: make its parents as Windows would */
int mkdir(const char *path, mode_t mode)
{
    char b[PATH_MAX];
    NEXT(mkdir);
    const char *mapped = map(path, b);
    for (char *p = mapped == b ? strchr(b + 1, '/') : NULL; p; p = strchr(p + 1, '/'))
    {
        *p = 0;
        next(b, mode);
        *p = '/';
    }
    return next(mapped, mode);
}
ONE(int, rmdir, (const char *path), (path))
ONE(int, unlink, (const char *path), (path))
ONE(int, unlinkat, (int dir, const char *path, int flags), (dir, path, flags))
ONE(DIR *, opendir, (const char *path), (path))
ONE(int, chmod, (const char *path, mode_t mode), (path, mode))
ONE(int, utime, (const char *path, const struct utimbuf *times), (path, times))
ONE(int, utimes, (const char *path, const struct timeval times[2]), (path, times))
ONE(int, utimensat, (int dir, const char *path, const struct timespec times[2], int flags), (dir, path, times, flags))
ONE(int, truncate, (const char *path, off_t length), (path, length))
ONE(ssize_t, readlink, (const char *path, char *out, size_t size), (path, out, size))
ONE(char *, realpath, (const char *path, char *out), (path, out))
TWO(int, rename, (const char *from, const char *to), (from, to))
TWO(int, link, (const char *from, const char *to), (from, to))
TWO(int, symlink, (const char *from, const char *to), (from, to))
