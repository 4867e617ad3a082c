/* Test shim, not product code: an LD_PRELOAD wrapper of ioctl that lets Mono's SerialPort open a
 * pseudo-terminal (socat pty, used by the sensor head stand-in). A pty refuses the modem-line
 * ioctls with ENOTTY/EINVAL; only then are the lines reported as set and set calls taken as done.
 * Real serial ports answer these ioctls themselves and are untouched.
 * Build: gcc -shared -fPIC -o bin/ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real_ioctl(fd, request, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL)) {
        if (request == TIOCMGET) { *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; return 0; }
        if (request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) return 0;
    }
    return r;
}
