/* Stand-in for the COM runtime (ole32.dll): CoCreateInstance for the server stand-ins registered by
 * the ole32_*.c files, and the IUnknown/IDispatch slots and BSTR layout those servers share. */
#include <stdlib.h>
#include <string.h>
#include "ole32.h"

static struct { GUID clsid; ole32_create create; } classes[16];
static int class_count;

void ole32_register(const GUID *clsid, ole32_create create)
{
    if (class_count < (int)(sizeof classes / sizeof classes[0])) {
        classes[class_count].clsid = *clsid;
        classes[class_count].create = create;
        class_count++;
    }
}

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    int i;
    if (!out)
        return E_POINTER;
    *out = NULL;
    for (i = 0; i < class_count; i++)
        if (memcmp(&classes[i].clsid, clsid, sizeof(GUID)) == 0)
            return classes[i].create(out);
    return REGDB_E_CLASSNOTREG;
}

/* Every server object answers for all of its interfaces itself. */
HRESULT ole32_QueryInterface(ole32_object *self, const GUID *iid, void **out)
{
    *out = self;
    self->refs++;
    return S_OK;
}

uint32_t ole32_AddRef(ole32_object *self)
{
    return ++self->refs;
}

uint32_t ole32_Release(ole32_object *self)
{
    int refs = --self->refs;
    if (refs == 0)
        free(self);
    return refs;
}

HRESULT ole32_NotImpl(ole32_object *self)
{
    return E_NOTIMPL;
}

BSTR ole32_bstr(const char *text)
{
    size_t i, n = strlen(text);
    uint32_t *block = malloc(4 + 2 * n + 2);
    BSTR s = (BSTR)(block + 1);
    block[0] = (uint32_t)(2 * n);
    for (i = 0; i <= n; i++)
        s[i] = (unsigned char)text[i];
    return s;
}
