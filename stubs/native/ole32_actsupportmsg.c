/* Stand-in for the error message server behind 002_ActSupportMsgLib (ActSupportMsgClass and
 * ActMLSupportMsgClass). There is no such server here: both classes look the code up in one table
 * of messages for the codes that the stand-ins (stubs/ActUtlTypeLib) and DotUtlType (006) return,
 * and answer 0 with the message, or MSG_NONE with no message for any other code. */
#include <stdlib.h>
#include "ole32.h"

#define MSG_NONE 0x0A000005

static const struct { uint32_t code; const char *text; } messages[] = {
    { 0xF0000003, "The link is already open." },
    { 0xF0000004, "The link is not open." },
    { 0xF0000006, "Not enough memory for the object passed." },
    { 0xF1000013, "Already connected." },
    { 0xF1000019, "The link is open: close it before disconnecting." },
    { 0xF100001D, "Not connected." },
    { 0xF3000001, "Label error: the label cannot be translated to a device." },
    { 0xF3000002, "Label error: communication type." },
    { 0xF3000004, "The label was not found among the station's labels." },
    { 0xF3000005, "The label was not found among the system labels." },
    { 0xF3000006, "Label error: CPU type." },
    { 0x0A000001, "Bad device name." },
    { 0x0A000002, "The size must be 1 or more." },
    { 0x0A000003, "Clock data out of range." },
    { 0x0A000004, "The status must be 0 (run), 1 (stop) or 2 (pause)." },
    { MSG_NONE, "There is no message for this code." },
};

static const char *lookup(int32_t code)
{
    size_t i;
    for (i = 0; i < sizeof messages / sizeof messages[0]; i++)
        if (messages[i].code == (uint32_t)code)
            return messages[i].text;
    return NULL;
}

/* ActSupportMsgClass.GetErrorMessage(int, out string): the return code comes back through result. */
static HRESULT GetErrorMessage(ole32_object *self, int32_t code, BSTR *message, int32_t *result)
{
    const char *text = lookup(code);
    *message = text ? ole32_bstr(text) : NULL;
    *result = text ? 0 : MSG_NONE;
    return S_OK;
}

/* ActMLSupportMsgClass.GetErrorMessage(object, out object): code, message and return code as VARIANTs. */
static HRESULT GetErrorMessageML(ole32_object *self, VARIANT code, VARIANT *message, VARIANT *result)
{
    const char *text = code.vt == VT_I4 ? lookup(code.lVal) : NULL;
    message->vt = text ? VT_BSTR : VT_EMPTY;
    message->bstrVal = text ? ole32_bstr(text) : NULL;
    result->vt = VT_I4;
    result->lVal = text ? 0 : MSG_NONE;
    return S_OK;
}

static void *msg_vtbl[] = { OLE32_DISPATCH_SLOTS, (void *)GetErrorMessage };
static void *msg_ml_vtbl[] = { OLE32_DISPATCH_SLOTS, (void *)GetErrorMessageML };

static HRESULT create(void **out, void **vtbl)
{
    ole32_object *o = malloc(sizeof *o);
    o->vtbl = vtbl;
    o->refs = 1;
    *out = o;
    return S_OK;
}

static HRESULT create_msg(void **out) { return create(out, msg_vtbl); }
static HRESULT create_msg_ml(void **out) { return create(out, msg_ml_vtbl); }

__attribute__((constructor)) static void register_actsupportmsg(void)
{
    static const GUID msg = { 0x15C5A7A2, 0x53A5, 0x445C, { 0xB2, 0x94, 0xF3, 0x83, 0xF9, 0x51, 0xAC, 0x92 } };
    static const GUID msg_ml = { 0xAE77FCC7, 0xA9DC, 0x4A11, { 0xA2, 0x5C, 0x04, 0xB7, 0xC4, 0x4E, 0x32, 0xE6 } };
    ole32_register(&msg, create_msg);
    ole32_register(&msg_ml, create_msg_ml);
}
