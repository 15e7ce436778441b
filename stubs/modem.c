/* Stand-in support for the device's virtual serial port (stubs/dispositivo.sh): loaded with
 * LD_PRELOAD into the program only. Mono's SerialPort.Open sets the DTR and RTS lines, and a pty
 * has no modem lines (TIOCMGET fails with ENOTTY): those calls then answer "no lines, done".
 * Every other ioctl is passed through. Build: gcc -shared -fPIC -o stubs/modem.so stubs/modem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result < 0 && errno == ENOTTY) {
        if (request == TIOCMGET) {
            *(int *)arg = 0;
            return 0;
        }
        if (request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
            return 0;
    }
    return result;
}
