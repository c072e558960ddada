/*
 * STAND-IN di user32.dll per Mono (libuser32.dll.so): GetSystemMetrics per SM_CXSCREEN e
 * SM_CYSCREEN, letti dal display X; 0 per gli altri indici.
 */
#include <X11/Xlib.h>

int GetSystemMetrics(int nIndex)
{
    int valore = 0;
    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
        return 0;
    if (nIndex == 0)
        valore = DisplayWidth(display, DefaultScreen(display));
    else if (nIndex == 1)
        valore = DisplayHeight(display, DefaultScreen(display));
    XCloseDisplay(display);
    return valore;
}
