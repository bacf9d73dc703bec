/*
 * Stand-in for the vendor's native library PlainCodeSnGeneratorDll and the handheld device it reads.
 * The device is a folder, named by the environment variable SN_DEVICE_DIR (the current folder when
 * it is unset): the first line of device.id is the device's ID, the first line of DSK1.id to
 * DSK9.id and DSK0.id the ID of the storage card in that slot. Each function returns 1 for true and
 * 0 for false.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

static const char *device_dir(void)
{
    const char *dir = getenv("SN_DEVICE_DIR");
    return dir != NULL && *dir != '\0' ? dir : ".";
}

/* Writes into sIC the registration code of the ID in the first line of idFile, a file of the
 * device folder: its 64-bit FNV-1a hash as four groups of four hex digits. 0 when it can't be read. */
static int registration_code(char *sIC, const char *idFile)
{
    char path[4096], id[256];
    const unsigned char *c;
    uint64_t hash = 0xcbf29ce484222325ULL;
    FILE *f;
    snprintf(path, sizeof path, "%s/%s", device_dir(), idFile);
    f = fopen(path, "r");
    if (f == NULL)
        return 0;
    if (fgets(id, sizeof id, f) == NULL)
        id[0] = '\0';
    fclose(f);
    id[strcspn(id, "\r\n")] = '\0';
    if (id[0] == '\0')
        return 0;
    for (c = (const unsigned char *)id; *c != '\0'; c++)
    {
        hash ^= *c;
        hash *= 0x100000001b3ULL;
    }
    sprintf(sIC, "%04X-%04X-%04X-%04X", (unsigned)(hash >> 48), (unsigned)(hash >> 32) & 0xFFFF,
            (unsigned)(hash >> 16) & 0xFFFF, (unsigned)hash & 0xFFFF);
    return 1;
}

/* "DSK1:" is the card in slot 1, whose ID is in DSK1.id. */
static void card_id_file(char *idFile, size_t size, const char *sStorageCardName)
{
    snprintf(idFile, size, "%.*s.id", (int)strcspn(sStorageCardName, ":"), sStorageCardName);
}

/* Writes the SN file at pSnFilePath inside the device folder: the registration code of idFile,
 * then the licence text as received. */
static int write_sn(const char *pSnFilePath, const char *pSnPlainCode, const char *idFile)
{
    char code[32], path[4096], *sep;
    const char *dir = device_dir();
    FILE *f;
    if (*pSnPlainCode == '\0' || !registration_code(code, idFile))
        return 0;
    snprintf(path, sizeof path, "%s/%s", dir, pSnFilePath);
    for (sep = path + strlen(dir); (sep = strchr(sep, '\\')) != NULL; )
        *sep = '/';
    for (sep = path + strlen(dir) + 1; (sep = strchr(sep, '/')) != NULL; sep++)
    {
        *sep = '\0';
        mkdir(path, 0755);
        *sep = '/';
    }
    f = fopen(path, "w");
    if (f == NULL)
        return 0;
    fprintf(f, "%s\n%s\n", code, pSnPlainCode);
    return fclose(f) == 0;
}

int GenerateICPlainCodeByDeviceID(char *sIC)
{
    return registration_code(sIC, "device.id");
}

int GenerateICPlainCodeByStorageCardID(char *sIC, const char *sStorageCardName)
{
    char idFile[64];
    card_id_file(idFile, sizeof idFile, sStorageCardName);
    return registration_code(sIC, idFile);
}

int GenerateSnByDeviceID(const char *pSnFilePath, const char *pSnPlainCode)
{
    return write_sn(pSnFilePath, pSnPlainCode, "device.id");
}

int GenerateSnByStorageCardID(const char *pSnFilePath, const char *pSnPlainCode, const char *sStorageCardName)
{
    char idFile[64];
    card_id_file(idFile, sizeof idFile, sStorageCardName);
    return write_sn(pSnFilePath, pSnPlainCode, idFile);
}
