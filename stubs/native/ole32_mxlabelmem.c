/* Plain stand-in for the label memory server behind 003_MXLabelMemLib (MXLabelMemControlClass).
 * There is no label server here: this one answers from a small label file named by the environment
 * variable MXLABELMEM_FILE, one label a line (blank lines and lines starting with # are skipped):
 *     name  devices  single|array  datatype
 * devices ";"-separated (D100 or D200;D201;D202), datatype 10 word, 20 double word, 40 float.
 * Every logical station number sees the same labels. Methods in IMXLabelMemControl's slot order. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include "ole32.h"

#define MAX_LABELS 64

typedef struct { char name[64]; char devices[256]; int array; int type; int count; } label;

static label labels[MAX_LABELS];
static int label_count;
static long long loaded_time = -1;

/* The file's modification time in nanoseconds, -1 when it can't be read. */
static long long file_time(void)
{
    struct stat st;
    const char *path = getenv("MXLABELMEM_FILE");
    if (!path || stat(path, &st) != 0)
        return -1;
    return (long long)st.st_mtim.tv_sec * 1000000000LL + st.st_mtim.tv_nsec;
}

/* Loads the label file again when it changed; 0 when the labels are in memory. */
static int load(void)
{
    char line[512], kind[16];
    long long time = file_time();
    FILE *f;
    if (time < 0)
        return 1;
    if (time == loaded_time)
        return 0;
    if (!(f = fopen(getenv("MXLABELMEM_FILE"), "r")))
        return 1;
    label_count = 0;
    while (fgets(line, sizeof line, f) && label_count < MAX_LABELS) {
        label *l = &labels[label_count];
        char *p;
        if (sscanf(line, "%63s %255s %15s %d", l->name, l->devices, kind, &l->type) != 4 || l->name[0] == '#')
            continue;
        l->array = strcmp(kind, "array") == 0;
        for (l->count = 1, p = l->devices; *p; p++)
            l->count += *p == ';';
        label_count++;
    }
    fclose(f);
    loaded_time = time;
    return 0;
}

static label *find(const uint16_t *name)
{
    char text[64];
    int i;
    if (load() != 0 || !name)
        return NULL;
    for (i = 0; i < 63 && name[i]; i++)
        text[i] = (char)name[i];
    text[i] = 0;
    for (i = 0; i < label_count; i++)
        if (strcmp(labels[i].name, text) == 0)
            return &labels[i];
    return NULL;
}

static HRESULT CreateLabelMem(ole32_object *self, int32_t *err, int32_t *ret)
{
    *err = 0;
    *ret = load();
    return S_OK;
}

static HRESULT GetLabelInfoCount(ole32_object *self, BSTR name, int32_t station, int32_t *count, int32_t *type,
                                 int32_t *data_type, int32_t *err, int32_t *ret)
{
    label *l = find(name);
    *err = 0;
    *ret = l ? 0 : 1;
    *count = l ? l->count : 0;
    *type = l ? l->array : 0;
    *data_type = l ? l->type : 0;
    return S_OK;
}

/* Names and devices come back ";"-joined, the data type and size of each element in the arrays
 * that start at data_type and size, up to the count the caller passes in. */
static HRESULT GetLabelInfo(ole32_object *self, BSTR name, int32_t station, int32_t *count, BSTR *names,
                            BSTR *devices, int32_t *data_type, int32_t *size, int32_t *err, int32_t *ret)
{
    char text[4096] = "";
    label *l = find(name);
    int i;
    *err = 0;
    *ret = l ? 0 : 1;
    if (!l) {
        *count = 0;
        *names = ole32_bstr("");
        *devices = ole32_bstr("");
        return S_OK;
    }
    if (*count > l->count)
        *count = l->count;
    for (i = 0; i < *count; i++) {
        data_type[i] = l->type;
        size[i] = l->type == 10 ? 2 : 4;
        if (l->array)
            sprintf(text + strlen(text), "%s%s[%d]", i ? ";" : "", l->name, i);
    }
    *names = ole32_bstr(l->array ? text : l->name);
    *devices = ole32_bstr(l->devices);
    return S_OK;
}

static HRESULT GetLabelUpdateTime(ole32_object *self, int32_t station, int64_t *time, int32_t *err, int32_t *ret)
{
    *time = file_time();
    *err = 0;
    *ret = *time < 0 ? 1 : 0;
    return S_OK;
}

static HRESULT ServiceStop(ole32_object *self, int32_t *err, int32_t *ret)
{
    *err = 0;
    *ret = 0;
    return S_OK;
}

static void *vtbl[] = { OLE32_DISPATCH_SLOTS, (void *)CreateLabelMem, (void *)CreateLabelMem,
    (void *)GetLabelInfoCount, (void *)GetLabelInfo, (void *)GetLabelUpdateTime, (void *)ServiceStop };

static HRESULT create(void **out)
{
    ole32_object *o = calloc(1, sizeof *o);
    o->vtbl = vtbl;
    o->refs = 1;
    *out = o;
    return S_OK;
}

/* MXLabelMemControlClass: 18B34EAC-5D01-4F57-A96F-EDB00AF35C1F */
static const GUID clsid = { 0x18B34EAC, 0x5D01, 0x4F57, { 0xA9, 0x6F, 0xED, 0xB0, 0x0A, 0xF3, 0x5C, 0x1F } };

__attribute__((constructor)) static void register_class(void)
{
    ole32_register(&clsid, create);
}
