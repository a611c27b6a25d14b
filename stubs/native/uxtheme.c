/* Stand-in for the uxtheme.dll entry point that 015 ProgressItem P/Invokes to drop the visual
   style of its progress bar. Mono draws its own controls without Windows themes, so there is no
   theme to take off: the call succeeds (S_OK) with nothing to do. */
int SetWindowTheme(void *hwnd, const char *appName, const char *idList)
{
    return 0;
}
