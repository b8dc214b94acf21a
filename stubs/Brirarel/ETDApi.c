/* Stand-in for the touchpad driver's ETDApi.dll: a device, not the real driver. It exports
 * SetETDConfig_cstr (cdecl, one UTF-16 string) and keeps the touchpad's state (on or off) between
 * runs in the file "state" beside the library; the touchpad starts on. The return codes are
 * QuanoNo's BrivelorApiReturnCode. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

enum
{
    ParameterFail = 7,
    TouchPad_Enable_Success = 0x1001,
    TouchPad_Disable_Success = 0x1002,
    RealTouchPadStatus_Enable = 0x5001,
    Disable_By_Press_Stop_Device = 0x5002
};

/* Compares a UTF-16 string with an ASCII one. */
static int equals(const uint16_t *wide, const char *ascii)
{
    for (; *ascii; wide++, ascii++)
        if (*wide != (uint16_t)*ascii)
            return 0;
    return *wide == 0;
}

static void state_path(char *path, size_t size)
{
    Dl_info info;
    dladdr((void *)state_path, &info);
    snprintf(path, size, "%s", info.dli_fname);
    char *slash = strrchr(path, '/');
    size_t dir = slash ? (size_t)(slash + 1 - path) : 0;
    snprintf(path + dir, size - dir, "state");
}

static int read_on(void)
{
    char path[4096];
    state_path(path, sizeof path);
    FILE *f = fopen(path, "r");
    if (f == NULL)
        return 1;
    int on = fgetc(f) != '0';
    fclose(f);
    return on;
}

static void write_on(int on)
{
    char path[4096];
    state_path(path, sizeof path);
    FILE *f = fopen(path, "w");
    if (f == NULL)
        return;
    fputc(on ? '1' : '0', f);
    fclose(f);
}

uint32_t SetETDConfig_cstr(const uint16_t *option)
{
    if (option == NULL)
        return ParameterFail;
    if (equals(option, "EnableTouchPad"))
    {
        write_on(1);
        return TouchPad_Enable_Success;
    }
    if (equals(option, "DisableTouchPad"))
    {
        write_on(0);
        return TouchPad_Disable_Success;
    }
    if (equals(option, "StatusTouchPad"))
        return read_on() ? RealTouchPadStatus_Enable : Disable_By_Press_Stop_Device;
    return ParameterFail;
}
