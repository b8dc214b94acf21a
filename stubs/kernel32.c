/* Stand-in for Windows' kernel32.dll on Linux: the three calls QuanoNo's DllInvoke makes
 * (LoadLibrary, GetProcAddress, FreeLibrary), done with dlopen, dlsym and dlclose.
 * Mono reaches it through the dllmap in kernel32.config. */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

/* Windows paths use backslashes; they are turned into slashes before dlopen. */
void *LoadLibrary(const char *path)
{
    if (path == NULL)
        return NULL;
    char *unix_path = strdup(path);
    for (char *c = unix_path; *c; c++)
        if (*c == '\\')
            *c = '/';
    void *handle = dlopen(unix_path, RTLD_NOW);
    free(unix_path);
    return handle;
}

void *GetProcAddress(void *handle, const char *name)
{
    return handle == NULL ? NULL : dlsym(handle, name);
}

/* Returns nonzero on success; a null handle returns 0 as on Windows. */
int FreeLibrary(void *handle)
{
    return handle != NULL && dlclose(handle) == 0;
}
