/* Stand-in for the COM runtime (ole32.dll) that the interop classes of 002 and 003 are created through.
 * There is no COM on this machine: Mono calls CoCreateInstance in libole32.so, and each ole32_*.c file
 * beside this one registers the class IDs of the plain server stand-in it holds. */
#ifndef OLE32_H
#define OLE32_H
#include <stdint.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef uint16_t *BSTR;

/* A VARIANT as Mono lays it out on a 64-bit machine: 24 bytes. */
typedef struct { uint16_t vt; uint16_t r1, r2, r3; union { int32_t lVal; BSTR bstrVal; int64_t pad[2]; }; } VARIANT;
enum { VT_EMPTY = 0, VT_I2 = 2, VT_I4 = 3, VT_BSTR = 8 };

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_POINTER ((HRESULT)0x80004003)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

/* The first seven slots of every dual interface: IUnknown, then IDispatch. */
typedef struct { void **vtbl; int refs; } ole32_object;
HRESULT ole32_QueryInterface(ole32_object *self, const GUID *iid, void **out);
uint32_t ole32_AddRef(ole32_object *self);
uint32_t ole32_Release(ole32_object *self);
HRESULT ole32_NotImpl(ole32_object *self);
#define OLE32_DISPATCH_SLOTS (void *)ole32_QueryInterface, (void *)ole32_AddRef, (void *)ole32_Release, \
    (void *)ole32_NotImpl, (void *)ole32_NotImpl, (void *)ole32_NotImpl, (void *)ole32_NotImpl

/* A BSTR laid out as Mono frees it (length in bytes before the text), from 8-bit text. */
BSTR ole32_bstr(const char *text);

typedef HRESULT (*ole32_create)(void **out);
void ole32_register(const GUID *clsid, ole32_create create);

#endif
