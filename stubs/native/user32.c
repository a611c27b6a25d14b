/* Stand-in for the user32.dll entry points that 015 P/Invokes. The windows here are Mono's
   managed WinForms windows, not Win32 ones: a handle names nothing that native code can reach,
   so each call fails the way Windows reports a call on a window it does not know. */
#include <stdint.h>

/* 015 TraceTextBox keeps its scroll position across text updates through these. */
int GetScrollInfo(void *hwnd, int bar, void *scrollInfo)
{
    return 0;
}

int GetScrollPos(void *hwnd, int bar)
{
    return 0;
}

int SetScrollPos(void *hwnd, int bar, int pos, int redraw)
{
    return 0;
}

int PostMessage(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* 015 CursorCache loads its cursor files through this; there is no Win32 cursor to make, so it
   fails with a null handle. */
void *LoadCursorFromFile(const char *fileName)
{
    return 0;
}
