/* Stand-in for Windows user32.dll on Linux/Mono: only ShowScrollBar, which the
 * C# scroll bar control P/Invokes. Mono's WinForms draws its own scroll bars, so
 * this does nothing and reports success (non-zero, as the Win32 call does). */

__attribute__((visibility("default")))
int ShowScrollBar(void *hWnd, int wBar, int bShow)
{
    (void)hWnd; (void)wBar; (void)bShow;
    return 1;
}
