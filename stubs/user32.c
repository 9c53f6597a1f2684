/* Stand-in for the Windows user32 functions that CustomMessageBox calls, for Mono on Linux.
 * Mono's windows don't pass through Windows hooks, so no hook is installed (a null handle comes
 * back), the centring hook is never called, and the message box opens where Mono puts it.
 * Built as libuser32.so, found by Mono on LD_LIBRARY_PATH (see README.md). */
#include <stdint.h>

intptr_t GetWindowLong(intptr_t hwnd, int index)
{
    (void)hwnd; (void)index;
    return 0;
}

intptr_t SetWindowsHookEx(int id, void *proc, intptr_t instance, intptr_t thread)
{
    (void)id; (void)proc; (void)instance; (void)thread;
    return 0;
}
