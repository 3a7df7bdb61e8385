// Stand-in for the C++ runtime functions and kernel32 imports that Module1's helpers call in the native build
// (operator delete and new, container, string, stream-buffer and GCHandle internals of the C++ standard library
// and C++/CLI, the native server's teardown, critical sections). None of them exists here and no managed code
// calls these helpers: each is an empty body that returns the default value. No library behaviour is copied here.

internal partial class Module1
{
    /// <summary>
    /// The C++ operator delete frees the storage it is given; these three overloads free nothing,
    /// and ekq below hands back 0 whatever size it is asked for.
    /// </summary>
    internal static unsafe void delete(int p) { }
    internal static unsafe void delete(void* p) { }
    internal static unsafe void delete(void* p, void* place) { }
    internal static unsafe int ekq(uint size) => 0;
    internal static unsafe void elu(int p) { }

    internal static unsafe void bhw(global::Mileria.ZALDETIX.ServiceBus.Native.ServiceServer* h) { }
    internal static unsafe void bos(global::Mileria.ZALDETIX.Standard.fj* h, uint size) { }

    internal static unsafe void boc(global::std.fh* h) { }
    internal static unsafe void boi(global::std.fi* h) { }
    internal static unsafe void bpb(global::std.fl* h) { }
    internal static unsafe void bqx(global::std.fw* h) { }
    internal static unsafe void brh(global::std.fz* h) { }
    internal static unsafe void brw(global::std.gd* h) { }
    internal static unsafe void bsr(global::std.gp* h) { }
    internal static unsafe void buo(global::std.hs* h) { }
    internal static unsafe void bwv(global::std.fy* h) { }
    internal static unsafe void bnl(global::std.dq* h) { }
    internal static unsafe void bnw(global::std.dr* h) { }
    internal static unsafe void bqj(global::std.eh* h) { }
    internal static unsafe void elr(global::std.gx* h) { }
    internal static unsafe void elc(global::std.gw* h) { }
    internal static unsafe void biw(global::std.ef* h) { }
    internal static unsafe void bmu(global::std.tr1.eu* h) { }
    internal static unsafe void bvm(global::std.tr1.ia* h) { }
    internal static unsafe void bvq(global::std.tr1.ib* h) { }
    internal static unsafe void bvu(global::std.fo* h) { }
    internal static unsafe void ekh(global::std._Container_base0* h) { }
    internal static unsafe void ces(global::std.li* h) { }

    internal static unsafe void bte(global::std.fh* h, global::std.cq* s, global::std.ce* _Keyval) { }
    internal static unsafe void btr(global::std.fi* h, global::std.cr* s, global::std.ce* _Keyval) { }
    internal static unsafe void bva(global::std.fl* h, global::std.dj* s, global::std.ce* _Keyval) { }
    internal static unsafe void bwn(global::std.fw* h, global::std.dl* s, global::std.ce* _Keyval) { }
    internal static unsafe void bwz(global::std.fz* h, global::std.dk* s, global::std.ce* _Keyval) { }
    internal static unsafe void bwh(global::std.ei* h, uint count) { }
    internal static unsafe void djc(global::std.ek* h, global::std.ek* _Right) { }
    internal static unsafe void cwn(int first, int last, global::std.gm* al, global::std._Nonscalar_ptr_iterator_tag tag) { }
    internal static unsafe void bws(global::std.fy* h, global::std.tr1.eo* _Val) { }

    internal static unsafe void eaz(global::std.eg* h, global::std.eg* _Right, uint _Roff, uint _Count) { }
    internal static unsafe void ect(global::std.ce* h, char* _Ptr, uint _Count) { }
    internal static unsafe uint bng(global::std.ce* h, char* _Ptr, uint _Off, uint _Count) => 0;
    internal static unsafe int bni(global::std.ce* h, uint _Off, uint _N0, char* _Ptr, uint _Count) => 0;

    internal static unsafe object btc(hb* h) => null;
    internal static unsafe void byx(hb* h, object t) { }

    internal static unsafe sbyte* eje(global::std.gt* h) => null;
    internal static unsafe sbyte* ekm(global::std.gt* h) => null;
    internal static unsafe sbyte* ejg(global::std.gt* h) => null;
    internal static unsafe sbyte* ekn(global::std.gt* h) => null;
    internal static unsafe void ekl(global::std.gt* h, int _Off) { }
    internal static unsafe void ejh(global::std.gt* h, sbyte* _First, sbyte* _Next, sbyte* _Last) { }
    internal static unsafe char* ejk(global::std.gu* h) => null;
    internal static unsafe char* ekt(global::std.gu* h) => null;
    internal static unsafe char* ejm(global::std.gu* h) => null;
    internal static unsafe char* ekv(global::std.gu* h) => null;
    internal static unsafe void eks(global::std.gu* h, int _Off) { }
    internal static unsafe void ejn(global::std.gu* h, char* _First, char* _Next, char* _Last) { }

    /// <summary>
    /// InitializeCriticalSectionAndSpinCount returns nonzero on success; this one returns 0, the
    /// failure value, and sets up nothing in the section.
    /// </summary>
    internal static unsafe int InitializeCriticalSectionAndSpinCount(global::_RTL_CRITICAL_SECTION* section, uint spinCount) => 0;
    internal static unsafe void DeleteCriticalSection(global::_RTL_CRITICAL_SECTION* section) { }
    /// <summary>
    /// EnterCriticalSection and LeaveCriticalSection take and give up ownership of the section,
    /// blocking a thread while another one holds it; these do nothing, so no thread is ever kept
    /// out.
    /// </summary>
    internal static unsafe void EnterCriticalSection(global::_RTL_CRITICAL_SECTION* section) { }
    internal static unsafe void LeaveCriticalSection(global::_RTL_CRITICAL_SECTION* section) { }
    /// <summary>
    /// GetLastError gives the calling thread's last error code; this one always gives 0, as if no
    /// call had failed.
    /// </summary>
    internal static uint GetLastError() => 0;
}
