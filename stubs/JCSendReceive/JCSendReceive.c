/*
 * Stand-in for the handheld barcode collector's transfer library (JCSendReceive.dll): the three
 * functions this program calls, written from those calls. It copies files between the PC and a
 * folder that stands for the handheld's storage.
 *
 * The handheld's storage is the folder named by the environment variable JC_DEVICE_DIR; when it
 * is not set, $HOME/jcdevice. A handheld path such as \Application\资产数据\X.TXT is the file
 * <folder>/Application/资产数据/X.TXT. Backslashes in PC paths are read as '/' too.
 *
 * SR_SendFile and SR_ReceiveFile return 1 on success and 0 on failure; SR_GetLastError then gives
 * 1 (the source file cannot be read) or 2 (the target cannot be written), and 0 after a success.
 * The prompt arguments are accepted and not used.
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define SR_ERR_SOURCE 1
#define SR_ERR_TARGET 2

static int last_error = 0;

/* Copies path into buf with every '\' turned into '/'. Returns 0 when it does not fit. */
static int to_unix_path(char *buf, size_t size, const char *path)
{
    size_t i;
    size_t len = strlen(path);
    if (len + 1 > size)
    {
        return 0;
    }
    for (i = 0; i <= len; i++)
    {
        buf[i] = path[i] == '\\' ? '/' : path[i];
    }
    return 1;
}

/* Builds the file that stands for a handheld path. Returns 0 when it does not fit. */
static int device_path(char *buf, size_t size, const char *pdaPath)
{
    char path[4096];
    const char *dir = getenv("JC_DEVICE_DIR");
    const char *home;
    int n;
    if (!to_unix_path(path, sizeof(path), pdaPath))
    {
        return 0;
    }
    if (dir != NULL && dir[0] != '\0')
    {
        n = snprintf(buf, size, "%s%s%s", dir, path[0] == '/' ? "" : "/", path);
    }
    else
    {
        home = getenv("HOME");
        n = snprintf(buf, size, "%s/jcdevice%s%s", home != NULL ? home : "", path[0] == '/' ? "" : "/", path);
    }
    return n >= 0 && (size_t)n < size;
}

/* Creates every missing folder above the file path. Returns 0 on failure. */
static int make_parent_dirs(const char *file)
{
    char path[4096];
    char *p;
    strcpy(path, file);
    for (p = path + 1; *p != '\0'; p++)
    {
        if (*p == '/')
        {
            *p = '\0';
            if (mkdir(path, 0777) != 0 && errno != EEXIST)
            {
                return 0;
            }
            *p = '/';
        }
    }
    return 1;
}

/* Copies source to target. Returns 1, or 0 with last_error set. */
static int copy_file(const char *source, const char *target)
{
    char buf[65536];
    size_t n;
    int ok = 1;
    FILE *in;
    FILE *out;
    in = fopen(source, "rb");
    if (in == NULL)
    {
        last_error = SR_ERR_SOURCE;
        return 0;
    }
    out = fopen(target, "wb");
    if (out == NULL)
    {
        fclose(in);
        last_error = SR_ERR_TARGET;
        return 0;
    }
    while ((n = fread(buf, 1, sizeof(buf), in)) > 0)
    {
        if (fwrite(buf, 1, n, out) != n)
        {
            ok = 0;
            last_error = SR_ERR_TARGET;
            break;
        }
    }
    if (ok && ferror(in))
    {
        ok = 0;
        last_error = SR_ERR_SOURCE;
    }
    fclose(in);
    if (fclose(out) != 0 && ok)
    {
        ok = 0;
        last_error = SR_ERR_TARGET;
    }
    if (ok)
    {
        last_error = 0;
    }
    return ok;
}

/* PC file → handheld. */
int SR_SendFile(const char *lpPCFileName, const char *lpPDAFileName, int nPrompt1, int nPrompt2)
{
    char pc[4096];
    char pda[4096];
    if (lpPCFileName == NULL || !to_unix_path(pc, sizeof(pc), lpPCFileName))
    {
        last_error = SR_ERR_SOURCE;
        return 0;
    }
    if (lpPDAFileName == NULL || !device_path(pda, sizeof(pda), lpPDAFileName) || !make_parent_dirs(pda))
    {
        last_error = SR_ERR_TARGET;
        return 0;
    }
    return copy_file(pc, pda);
}

/* Handheld file → PC. */
int SR_ReceiveFile(const char *lpPDAFileName, const char *lpPCFileName, int nPrompt1, int nPrompt2)
{
    char pc[4096];
    char pda[4096];
    if (lpPDAFileName == NULL || !device_path(pda, sizeof(pda), lpPDAFileName))
    {
        last_error = SR_ERR_SOURCE;
        return 0;
    }
    if (lpPCFileName == NULL || !to_unix_path(pc, sizeof(pc), lpPCFileName))
    {
        last_error = SR_ERR_TARGET;
        return 0;
    }
    return copy_file(pda, pc);
}

int SR_GetLastError(void)
{
    return last_error;
}
