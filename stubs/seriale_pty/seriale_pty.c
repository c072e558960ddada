/*
 * STAND-IN della linea seriale: libreria per LD_PRELOAD. Uno pseudo-terminale rifiuta le ioctl
 * delle linee del modem (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) che Mono usa per DtrEnable e
 * RtsEnable; qui, su un terminale, quelle chiamate riescono senza effetto, così SerialPort apre
 * la porta del modem simulato.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*ioctl_reale)(int, unsigned long, ...) = NULL;
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (ioctl_reale == NULL)
        ioctl_reale = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int ris = ioctl_reale(fd, request, arg);
    if (ris < 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && isatty(fd))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ris;
}
