/* Stand-in for a real serial cable's modem lines (virtual cable, LD_PRELOAD library).
 * A pty has no modem lines, so Mono's SerialPort.Open() fails with ENOTTY on the
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC ioctls; this library answers those as done
 * and hands every other ioctl on unchanged. Built and loaded by stubs/cable.sh. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r < 0 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return r;
}
