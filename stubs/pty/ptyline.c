/*
 * Stand-in for the line control of a UART (RS232 port) on a pseudo-terminal.
 * Loaded with LD_PRELOAD so that Mono's SerialPort can open a pty made by socat:
 * a pty has no modem lines and no parity, so ioctl TIOCMBIS/TIOCMBIC/TIOCMSET/TIOCMGET
 * (and no break condition) answer ENOTTY and tcsetattr with PARENB answers EINVAL. Here the modem-line and break ioctls
 * succeed (TIOCMGET reports the lines last set), tcsetattr succeeds on a tty where only
 * that check failed, and tcgetattr hands back the c_cflag last set.
 * Build: gcc -shared -fPIC -o libptyline.so ptyline.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAX_FD 1024
static int modem_lines[MAX_FD];
static tcflag_t cflags[MAX_FD];
static int cflag_set[MAX_FD];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int rc;
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY && fd >= 0 && fd < MAX_FD && isatty(fd)) {
        switch (request) {
        case TIOCMBIS: modem_lines[fd] |= *(int *)arg; return 0;
        case TIOCMBIC: modem_lines[fd] &= ~*(int *)arg; return 0;
        case TIOCMSET: modem_lines[fd] = *(int *)arg; return 0;
        case TIOCMGET: *(int *)arg = modem_lines[fd]; return 0;
        case TIOCSBRK: case TIOCCBRK: return 0; /* a pty carries no break condition */
        }
    }
    return rc;
}

int tcsetattr(int fd, int actions, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *) = 0;
    int rc;
    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    rc = real_tcsetattr(fd, actions, t);
    if (rc == -1 && errno == EINVAL && fd >= 0 && fd < MAX_FD && isatty(fd)) {
        /* glibc checks the result; a pty drops PARENB/CMSPAR, which is the only difference */
        struct termios reduced = *t;
        reduced.c_cflag &= ~(PARENB | PARODD | CMSPAR);
        if (real_tcsetattr(fd, actions, &reduced) == 0)
            rc = 0;
    }
    if (rc == 0 && fd >= 0 && fd < MAX_FD) {
        cflags[fd] = t->c_cflag;
        cflag_set[fd] = 1;
    }
    return rc;
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real_tcgetattr)(int, struct termios *) = 0;
    int rc;
    if (!real_tcgetattr)
        real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    rc = real_tcgetattr(fd, t);
    if (rc == 0 && fd >= 0 && fd < MAX_FD && cflag_set[fd])
        t->c_cflag = cflags[fd];
    return rc;
}
