/*
 * Helpers that work on native structures through fixed byte offsets: version records with four int
 * fields at offsets 5, 9, 13 and 17, Windows critical sections used as reentrant mutexes, GCHandle
 * slots that keep a managed object reachable from a native word, and string, vector and iterator
 * layouts. Most methods take the native object as h, read or write a word at a fixed offset, and
 * either return a derived pointer or pass h, cast to another type, on to a helper defined
 * elsewhere. Paired methods share state through a single stored word. Alloc, Get and Free share a
 * GCHandle slot. Allocate, Get, Release and Free share a buffer slot. EnterScopedLock records the
 * mutex that LeaveScopedLock later leaves. Each handle and buffer must be freed once, after its
 * last use, and scoped locks must pair on one thread.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Mileria.ZALDETIX.Standard;
using msclr.interop;
internal partial class Module1 {
    /// <summary>
    /// Writes the four version fields as consecutive 4-byte ints at byte offsets 5, 9, 13 and 17,
    /// the same offsets every comparison below reads. SetVersion(h, 2, 1, 0, 7) leaves major 2,
    /// minor 1, build 0 and division 7.
    /// </summary>
    internal static unsafe void SetVersion(global::Mileria.ZALDETIX.AppEnvironment.Native.Version *h, int major, int minor, int build, int division) {
        *(((int *) ((nint)h + 5))) = major;
        *(((int *) ((nint)h + 9))) = minor;
        *(((int *) ((nint)h + 13))) = build;
        *(((int *) ((nint)h + 17))) = division;
    }
    
    /// <summary>
    /// The U1 marshalling returns the bool to native callers as a single byte, as for the other
    /// bool helpers here.
    /// </summary>
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VersionEquals(global::Mileria.ZALDETIX.AppEnvironment.Native.Version *h, global::Mileria.ZALDETIX.AppEnvironment.Native.Version *rhs) {
        // Equality requires all four fields at offsets 5, 9, 13 and 17 to match exactly. A
        // negative field counts here, unlike in CompareVersions, so two versions can compare as 0
        // in CompareVersions yet be unequal here.
        if(*(((int *) ((nint)h + 5))) == *(((int *) ((nint)rhs + 5))) && *(((int *) ((nint)h + 9))) == *(((int *) ((nint)rhs + 9))) && *(((int *) ((nint)h + 13))) == *(((int *) ((nint)rhs + 13))) && *(((int *) ((nint)h + 17))) == *(((int *) ((nint)rhs + 17)))) {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Orders two versions field by field, from major down to division, and returns -1 or 1 at the
    /// first field that differs. A field takes part only when both sides hold a value of zero or
    /// more, so a negative value on either side acts as a wildcard for that field.
    /// </summary>
    internal static unsafe int CompareVersions(global::Mileria.ZALDETIX.AppEnvironment.Native.Version *h, global::Mileria.ZALDETIX.AppEnvironment.Native.Version *rhs) {
        int major = *(((int *) ((nint)h + 5)));
        // Worked example: h = (1, -1, 3, 0) against rhs = (1, 5, 2, 0). The majors tie, minor is
        // skipped because h holds -1, and build 3 > 2 gives 1.
        if(0 <= major && 0 <= *(((int *) ((nint)rhs + 5)))) {
            int rhsMajor = *(((int *) ((nint)rhs + 5)));
            if(major < rhsMajor) {
                return -1;
            }
            if(major > rhsMajor) {
                return 1;
            }
        }
        int minor = *(((int *) ((nint)h + 9)));
        if(0 <= minor && 0 <= *(((int *) ((nint)rhs + 9)))) {
            int rhsMinor = *(((int *) ((nint)rhs + 9)));
            if(minor < rhsMinor) {
                return -1;
            }
            if(minor > rhsMinor) {
                return 1;
            }
        }
        int build = *(((int *) ((nint)h + 13)));
        if(0 <= build && 0 <= *(((int *) ((nint)rhs + 13)))) {
            int rhsBuild = *(((int *) ((nint)rhs + 13)));
            if(build < rhsBuild) {
                return -1;
            }
            if(build > rhsBuild) {
                return 1;
            }
        }
        int division = *(((int *) ((nint)h + 17)));
        if(0 <= division && 0 <= *(((int *) ((nint)rhs + 17)))) {
            int rhsDivision = *(((int *) ((nint)rhs + 17)));
            if(division < rhsDivision) {
                return -1;
            }
            if(division > rhsDivision) {
                return 1;
            }
        }
        // Reaching here means every field tied or was skipped, so (-1, -1, -1, -1) compares as 0
        // with any version.
        return 0;
    }
    
    /// <summary>
    /// True when h lies in the inclusive range [minv, maxv]. The wildcard rule of CompareVersions
    /// applies to both bounds.
    /// </summary>
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VersionInRange(global::Mileria.ZALDETIX.AppEnvironment.Native.Version *h, global::Mileria.ZALDETIX.AppEnvironment.Native.Version *minv, global::Mileria.ZALDETIX.AppEnvironment.Native.Version *maxv) {
        // The lower bound is checked first. With minv = (1,0,0,0) and maxv = (2,0,0,0), h =
        // (2,0,0,0) passes both tests, while (2,0,0,1) fails the second because CompareVersions
        // returns 1.
        if(CompareVersions(h, minv) < 0) {
            return false;
        }
        if(CompareVersions(h, maxv) <= 0) {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Takes the member that starts 96 bytes into h and passes it first to bnl, then, cast to gx,
    /// to elr, so bnl always runs on it before elr does.
    /// </summary>
    internal static unsafe void bgz(global::std.dq* h) {
        global::std.dq* inner = ((global::std.dq *) ((nint)h + 96));
        bnl(inner);
        elr(((global::std.gx *) inner));
        return;
    }
    
    /// <summary>
    /// Initializes the critical section at the start of the RecursiveMutex with a spin count of
    /// 4000, the number of spins a contended enter makes before it waits. h is returned whether or
    /// not the call succeeded.
    /// </summary>
    internal static unsafe global::Mileria.ZALDETIX.Standard.RecursiveMutex *InitializeMutex(global::Mileria.ZALDETIX.Standard.RecursiveMutex *h) {
        if(InitializeCriticalSectionAndSpinCount((global::_RTL_CRITICAL_SECTION *)h, 4000u) == 0) {
            GetLastError();
        }
        return h;
    }
    
    /// <summary>
    /// Must run only after every thread has left the section. No lock, unlock or scoped-lock call
    /// may use h afterwards.
    /// </summary>
    internal static unsafe void DeleteMutex(global::Mileria.ZALDETIX.Standard.RecursiveMutex *h) {
        DeleteCriticalSection((global::_RTL_CRITICAL_SECTION *)h);
        return;
    }
    
    /// <summary>
    /// Returns at once if the calling thread already owns the section, otherwise blocks until the
    /// section is free. Every LockMutex needs a matching UnlockMutex on the same thread, because
    /// the section stays owned until its entry count drops back to zero.
    /// </summary>
    internal static unsafe void LockMutex(global::Mileria.ZALDETIX.Standard.RecursiveMutex *h) {
        EnterCriticalSection((global::_RTL_CRITICAL_SECTION *)h);
        return;
    }
    
    /// <summary>
    /// Must be called by the owning thread. After two nested LockMutex calls, other threads can
    /// take the section only after the second UnlockMutex.
    /// </summary>
    internal static unsafe void UnlockMutex(global::Mileria.ZALDETIX.Standard.RecursiveMutex *h) {
        LeaveCriticalSection((global::_RTL_CRITICAL_SECTION *)h);
        return;
    }
    
    /// <summary>
    /// Scoped lock: the mutex pointer is stored before entering, so LeaveScopedLock can leave the
    /// same section. The section is reentrant, so a thread already holding it does not block.
    /// </summary>
    internal static unsafe global::Mileria.ZALDETIX.Standard.RecursiveMutex.ScopedLock *EnterScopedLock(global::Mileria.ZALDETIX.Standard.RecursiveMutex.ScopedLock *h, global::Mileria.ZALDETIX.Standard.RecursiveMutex *mutex) {
        *(((global::Mileria.ZALDETIX.Standard.RecursiveMutex **) h)) = mutex;
        EnterCriticalSection((global::_RTL_CRITICAL_SECTION *)mutex);
        return h;
    }
    
    /// <summary>
    /// Leaves the section recorded by EnterScopedLock. It must pair with exactly one
    /// EnterScopedLock on the same thread.
    /// </summary>
    internal static unsafe void LeaveScopedLock(global::Mileria.ZALDETIX.Standard.RecursiveMutex.ScopedLock *h) {
        // Reads the mutex pointer from the first word of the ScopedLock instead of taking it as an
        // argument, so h must be the same object EnterScopedLock filled.
        LeaveCriticalSection((global::_RTL_CRITICAL_SECTION *)(*(((global::Mileria.ZALDETIX.Standard.RecursiveMutex **) h))));
        return;
    }
    
    /// <summary>
    /// Same shape as bgz with a different offset: the member 80 bytes into h goes to bnw, then,
    /// cast to gx, to elr.
    /// </summary>
    internal static unsafe void bhp(global::std.dr *h) {
        global::std.dr* inner = ((global::std.dr *) ((nint)h + 80));
        bnw(inner);
        elr(((global::std.gx *) inner));
        return;
    }
    
    /// <summary>
    /// Passes size to bos, applied to the fj member that begins 141 bytes into the server.
    /// </summary>
    internal static unsafe void bie(global::Mileria.ZALDETIX.ServiceBus.Native.ServiceServer *h, uint size) {
        bos(((global::Mileria.ZALDETIX.Standard.fj *) ((nint)h + 141)), size);
        return;
    }
    
    /// <summary>
    /// Reads the int 145 bytes into the server, which is 4 bytes past the start of the fj member
    /// bie uses. bor reads the same offset 4 when given an fj directly.
    /// </summary>
    internal static unsafe uint bif(global::Mileria.ZALDETIX.ServiceBus.Native.ServiceServer *h) {
        return ((uint)(*(((int *) ((nint)h + 145)))));
    }
    
    /// <summary>
    /// Passes h, reinterpreted as the type boc takes. bij and bik below follow the same pattern
    /// with boi and bpb.
    /// </summary>
    internal static unsafe void bii(global::std.tr1.du *h) {
        boc(((global::std.fh *) h));
        return;
    }
    
    internal static unsafe void bij(global::std.tr1.dv *h) {
        boi(((global::std.fi *) h));
        return;
    }
    
    internal static unsafe void bik(global::std.tr1.dw *h) {
        bpb(((global::std.fl *) h));
        return;
    }
    
    /// <summary>
    /// Resets the string-like structure in place. If the capacity int at offset 20 is 8 or more,
    /// the pointer stored at offset 0 is passed to delete; at 7 nothing is freed. The capacity is
    /// then set back to 7, the count at offset 16 to 0, and the first 16-bit character to 0.
    /// </summary>
    internal static unsafe void bio(global::std.dz *h) {
        global::std.dz* capacity = ((global::std.dz *) ((nint)h + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) h)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)h + 16))) = 0;
        *(((short *) h)) = 0;
        return;
    }
    
    /// <summary>
    /// Passes h to bvu through the fo view, as biv does. bpx calls bvu on an fo directly.
    /// </summary>
    internal static unsafe void bip(global::std.ds *h) {
        bvu(((global::std.fo *) h));
        return;
    }
    
    /// <summary>
    /// Passes h, reinterpreted as ef, to biw.
    /// </summary>
    internal static unsafe void biq(global::std.ea *h) {
        biw(((global::std.ef *) h));
        return;
    }
    
    /// <summary>
    /// Applies the same reset as bio to a g.dt. A capacity of 15 leads to a delete, a capacity of 7
    /// does not, and either way the result is capacity 7 with count 0.
    /// </summary>
    internal static unsafe void bir(global::Mileria.ZALDETIX.ServiceBus.Native.g.dt *h) {
        global::Mileria.ZALDETIX.ServiceBus.Native.g.dt* capacity = ((global::Mileria.ZALDETIX.ServiceBus.Native.g.dt *) ((nint)h + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) h)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)h + 16))) = 0;
        *(((short *) h)) = 0;
        return;
    }
    
    /// <summary>
    /// Same reset again for an ed. The capacity at offset 20 decides whether the pointer at offset
    /// 0 is deleted.
    /// </summary>
    internal static unsafe void biu(global::std.ed *h) {
        global::std.ed* capacity = ((global::std.ed *) ((nint)h + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) h)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)h + 16))) = 0;
        *(((short *) h)) = 0;
        return;
    }
    
    internal static unsafe void biv(global::std.ee *h) {
        bvu(((global::std.fo *) h));
        return;
    }
    
    /// <summary>
    /// Copies _count 16-bit characters from _src into a new managed string. Counts above
    /// int.MaxValue are rejected because the String constructor takes an int length, so 2147483648
    /// throws while 2147483647 is passed on.
    /// </summary>
    internal static unsafe string StringFromBuffer(char *_src, uint _count) {
        if(_count > int.MaxValue) {
            throw new global::System.ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        return new global::System.String(_src, 0, ((int)(_count)));
    }
    
    /// <summary>
    /// The member 80 bytes into h goes to bqj, then, cast to gw, to elc, in that order.
    /// </summary>
    internal static unsafe void bjd(global::std.eh *h) {
        global::std.eh* inner = ((global::std.eh *) ((nint)h + 80));
        bqj(inner);
        elc(((global::std.gw *) inner));
        return;
    }
    
    /// <summary>
    /// Returns true for any h and s without reading either. bmb below behaves the same way.
    /// </summary>
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bma(global::std.ei *h, global::std.ce *s) {
        return true;
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bmb(global::std.ei *h, global::std.ce *s) {
        return true;
    }
    
    internal static unsafe void bme(global::std.tr1.ej *h) {
        bqx(((global::std.fw *) h));
        return;
    }
    
    /// <summary>
    /// Returns h unchanged without reading s. The eleven-parameter overload and enr below likewise
    /// return h.
    /// </summary>
    [SpecialName]
    internal static unsafe global::std.tr1.em *bmf(global::std.tr1.em *h, global::std.tr1.em *s) {
        return h;
    }
    
    internal static unsafe global::std.tr1.em *bmf(global::std.tr1.em *h, global::std.tr1._Nil nil1, global::std.tr1._Nil nil2, global::std.tr1._Nil nil3, global::std.tr1._Nil nil4, global::std.tr1._Nil nil5, global::std.tr1._Nil nil6, global::std.tr1._Nil nil7, global::std.tr1._Nil nil8, global::std.tr1._Nil nil9, global::std.tr1._Nil nil10) {
        return h;
    }
    
    internal static unsafe global::std.tr1.em *enr(global::std.tr1.em *h, global::std.tr1.em *s) {
        return h;
    }
    
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe global::std.tr1._Ignore *bmg(global::std.tr1._Ignore *h) {
        return h;
    }
    
    /// <summary>
    /// Destructor plus optional free. Bit 0 of flags selects whether the memory is released after
    /// the destructor runs. The pointer is returned either way.
    /// </summary>
    internal static unsafe void *bmk(global::std.tr1.cl *h, uint flags) {
        brh(((global::std.fz *) h));
        // Only bit 0 is tested, so flags 3 also frees the memory while flags 2 does not.
        if((flags & 1u) != 0u) {
            delete((void *) h);
        }
        return (void *) h;
    }
    
    /// <summary>
    /// Same pattern for ServiceServer: bhw tears the object down first, and the memory is freed
    /// only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void *bml(global::Mileria.ZALDETIX.ServiceBus.Native.ServiceServer *h, uint flags) {
        bhw(h);
        // As in bmk, flags 1 or 3 free the block and flags 0 or 2 leave it. h is returned even
        // after it has been freed, so the returned pointer may then only be compared, not used.
        if((flags & 1u) != 0u) {
            delete((void *) h);
        }
        return (void *) h;
    }
    
    /// <summary>
    /// Does nothing. brm below likewise only returns its argument.
    /// </summary>
    internal static unsafe void bmm(global::Mileria.ZALDETIX.Standard.en *h) {
        return;
    }
    
    /// <summary>
    /// Passes h, reinterpreted as eu, to bmu.
    /// </summary>
    internal static unsafe void bmn(global::std.tr1.eo *h) {
        bmu(((global::std.tr1.eu *) h));
        return;
    }
    
    /// <summary>
    /// Passes h, reinterpreted as gd, to brw.
    /// </summary>
    internal static unsafe void bmo(global::std.ep *h) {
        brw(((global::std.gd *) h));
        return;
    }
    
    /// <summary>
    /// Resets the string member that begins 4 bytes into h, using the rule from bio. The capacity
    /// checked is at 24 bytes from h and the count cleared is at 20.
    /// </summary>
    internal static unsafe void bmp(global::std.eq *h) {
        global::std.ce* text = ((global::std.ce *) ((nint)h + 4));
        if(8u <= (uint)(*(((int *) ((nint)text + 20))))) {
            delete(*(((int *) text)));
        }
        *(((int *) ((nint)text + 20))) = 7;
        *(((int *) ((nint)text + 16))) = 0;
        *(((short *) text)) = 0;
        return;
    }
    
    /// <summary>
    /// The reset lands 8 bytes into h: ez begins at offset 4 and its string a further 4 bytes in.
    /// So the capacity checked is at 28 from h and the count cleared is at 24.
    /// </summary>
    internal static unsafe void bmq(global::std.tr1.es *h) {
        global::std.tr1.ez* inner = ((global::std.tr1.ez *) ((nint)h + 4));
        global::std.tr1.fb* text = ((global::std.tr1.fb *) ((nint)inner + 4));
        global::std.tr1.fb* capacity = ((global::std.tr1.fb *) ((nint)text + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) text)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)text + 16))) = 0;
        *(((short *) text)) = 0;
        return;
    }
    
    internal static unsafe void bmt(global::std.tr1.cl *h) {
        brh(((global::std.fz *) h));
        return;
    }
    
    /// <summary>
    /// Same as bmp for an ev: the string member begins at offset 4 and its capacity is at 24 from
    /// h.
    /// </summary>
    internal static unsafe void bmv(global::std.ev *h) {
        global::std.ce* text = ((global::std.ce *) ((nint)h + 4));
        if(8u <= (uint)(*(((int *) ((nint)text + 20))))) {
            delete(*(((int *) text)));
        }
        *(((int *) ((nint)text + 20))) = 7;
        *(((int *) ((nint)text + 16))) = 0;
        *(((short *) text)) = 0;
        return;
    }
    
    /// <summary>
    /// Same as bmq for an ew: the string lies 8 bytes into h, behind the ez at offset 4.
    /// </summary>
    internal static unsafe void bmw(global::std.tr1.ew *h) {
        global::std.tr1.ez* inner = ((global::std.tr1.ez *) ((nint)h + 4));
        global::std.tr1.fb* text = ((global::std.tr1.fb *) ((nint)inner + 4));
        global::std.tr1.fb* capacity = ((global::std.tr1.fb *) ((nint)text + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) text)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)text + 16))) = 0;
        *(((short *) text)) = 0;
        return;
    }
    
    /// <summary>
    /// Resets the fa string that begins 4 bytes into h, with its capacity at 24 from h.
    /// </summary>
    internal static unsafe void bmy(global::std.tr1.ey *h) {
        global::std.tr1.fa* text = ((global::std.tr1.fa *) ((nint)h + 4));
        global::std.tr1.fa* capacity = ((global::std.tr1.fa *) ((nint)text + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) text)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)text + 16))) = 0;
        *(((short *) text)) = 0;
        return;
    }
    
    /// <summary>
    /// Resets the fb string 4 bytes into the ez, so bmq is this same reset applied at h + 4.
    /// </summary>
    internal static unsafe void bmz(global::std.tr1.ez *h) {
        global::std.tr1.fb* text = ((global::std.tr1.fb *) ((nint)h + 4));
        global::std.tr1.fb* capacity = ((global::std.tr1.fb *) ((nint)text + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) text)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)text + 16))) = 0;
        *(((short *) text)) = 0;
        return;
    }
    
    /// <summary>
    /// Resets an fa in place. bmy applies this same reset to the fa 4 bytes into its argument.
    /// </summary>
    internal static unsafe void bna(global::std.tr1.fa *h) {
        global::std.tr1.fa* capacity = ((global::std.tr1.fa *) ((nint)h + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) h)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)h + 16))) = 0;
        *(((short *) h)) = 0;
        return;
    }
    
    /// <summary>
    /// Resets an fb in place. bmz applies it to the fb at offset 4 of an ez.
    /// </summary>
    internal static unsafe void bnb(global::std.tr1.fb *h) {
        global::std.tr1.fb* capacity = ((global::std.tr1.fb *) ((nint)h + 20));
        if(8u <= (uint)(*(((int *) capacity)))) {
            delete(*(((int *) h)));
        }
        *(((int *) capacity)) = 7;
        *(((int *) ((nint)h + 16))) = 0;
        *(((short *) h)) = 0;
        return;
    }
    
    /// <summary>
    /// Copy-initializes an 8-bit string. It is first made empty with capacity 15, count 0 and a
    /// zero first byte, so eaz never sees whatever the fields held before. eaz then receives _Right
    /// with start 0 and the largest uint as count.
    /// </summary>
    [SpecialName]
    internal static unsafe global::std.eg *bnc(global::std.eg *h, global::std.eg *_Right) {
        *(((int *) ((nint)h + 20))) = 15;
        *(((int *) ((nint)h + 16))) = 0;
        *(((sbyte *) h)) = 0;
        eaz(h, _Right, 0u, uint.MaxValue);
        return h;
    }
    
    /// <summary>
    /// Applies the same empty setup for 16-bit text (capacity 7), then passes _Ptr and _Count to
    /// ect. The setup comes first so ect starts from known field values.
    /// </summary>
    internal static unsafe global::std.ce *bnd(global::std.ce *h, char *_Ptr, uint _Count) {
        *(((int *) ((nint)h + 20))) = 7;
        *(((int *) ((nint)h + 16))) = 0;
        *(((short *) h)) = 0;
        ect(h, _Ptr, _Count);
        return h;
    }
    
    /// <summary>
    /// Returns the int at offset 16, the count that every reset above sets to 0.
    /// </summary>
    internal static unsafe uint bnf(global::std.ce *h) {
        return ((uint)(*(((int *) ((nint)h + 16)))));
    }
    
    /// <summary>
    /// Measures the null-terminated 16-bit text at _Ptr by stepping 2 bytes at a time until a zero
    /// character. For "abc" the pointer moves three times and the byte difference 6 shifted right
    /// by 1 gives 3. An empty string gives 0 without entering the loop. The length is then passed
    /// to the four-argument bng.
    /// </summary>
    internal static unsafe uint bng(global::std.ce *h, char *_Ptr, uint _Off) {
        char *end = _Ptr;
        if(*(((short *) _Ptr)) != 0) {
            do
            {
                end = ((char *)(((nint)end + 2)));
            } while(*(((short *) end)) != 0);
        }
        uint length = ((uint)(((int)(((nint)end - (nint)(_Ptr)) >> 1))));
        return bng(h, _Ptr, _Off, length);
    }
    
    /// <summary>
    /// Measures _Ptr the same way as bng, then calls the five-argument bni with start 0 and the
    /// current count at offset 16 of h.
    /// </summary>
    internal static unsafe int bni(global::std.ce *h, char *_Ptr) {
        char *end = _Ptr;
        if(*(((short *) _Ptr)) != 0) {
            do
            {
                end = ((char *)(((nint)end + 2)));
            } while(*(((short *) end)) != 0);
        }
        uint length = ((uint)(((int)(((nint)end - (nint)(_Ptr)) >> 1))));
        return bni(h, 0u, ((uint)(*(((int *) ((nint)h + 16))))), _Ptr, length);
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VersionNotEquals(global::Mileria.ZALDETIX.AppEnvironment.Native.Version *x, global::Mileria.ZALDETIX.AppEnvironment.Native.Version *y) {
        // This is the negation of VersionEquals: it returns true when any of the four fields differs.
        if(*(((int *) ((nint)x + 5))) == *(((int *) ((nint)y + 5))) && *(((int *) ((nint)x + 9))) == *(((int *) ((nint)y + 9))) && *(((int *) ((nint)x + 13))) == *(((int *) ((nint)y + 13))) && *(((int *) ((nint)x + 17))) == *(((int *) ((nint)y + 17)))) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Uses 65535 as the sentinel for both _Meta and the result. When ekt is non-null and above
    /// ejk, a _Meta that differs from the character just before ekt is refused with 65535 if bit
    /// value 2 of the int at offset 64 is set. Otherwise eks runs with -1, _Meta is stored at ekt
    /// unless it is the sentinel, and _Meta is returned, or 0 in place of the sentinel.
    /// </summary>
    internal static unsafe ushort bnp(global::std.fe *h, ushort _Meta) {
        if(ekt(((global::std.gu *) h)) != null && (nuint)(nint)ekt(((global::std.gu *) h)) > (nuint)(nint)ejk(((global::std.gu *) h))) {
            if(65535 != _Meta) {
                char *previous = ((char *)((nint)ekt(((global::std.gu *) h)) - 2));
                // Example: with the previous character 'B' (66) and _Meta 'A' (65), the call
                // returns 65535 while the bit 2 flag is set. With the flag clear, the same call
                // stores 65 and returns 65.
                if(_Meta != *(((ushort *) previous)) && ((*(((int *) ((nint)h + 64)))) & 2) != 0) {
                    return 65535;
                }
            }
            eks(((global::std.gu *) h), -1);
            if(65535 != _Meta) {
                *(((ushort *) ekt(((global::std.gu *) h)))) = _Meta;
            }
            int result = ((int)(_Meta));
            // A sentinel _Meta yields 0, not 65535, so success stays distinct from the refusal and
            // the no-room cases, which return 65535.
            if(65535 == _Meta) {
                result = 0;
            }
            return ((ushort)(result));
        }
        return 65535;
    }
    
    /// <summary>
    /// Returns the 16-bit value at ekt when ekt lies below ejm. Otherwise, if bit value 4 of the
    /// int at offset 64 is clear and ekv is non-null, the int at offset 60 is raised to ekv when
    /// smaller. ejn then receives ejk, ekt and that int, and the value at ekt is read. Every other
    /// case, including a null ekt, returns 65535.
    /// </summary>
    internal static unsafe ushort bnq(global::std.fe *h) {
        if(ekt(((global::std.gu *) h)) == null) {
            return 65535;
        }
        if((nuint)(nint)ekt(((global::std.gu *) h)) < (nuint)(nint)ejm(((global::std.gu *) h))) {
            return (*(((ushort *) ekt(((global::std.gu *) h)))));
        }
        if(((*(((int *) ((nint)h + 64)))) & 4) == 0 && ekv(((global::std.gu *) h)) != null) {
            // The ejn branch runs only when ekv lies above ekt or the int at offset 60 lies above
            // ekt. When both are at or below ekt, the method falls through to 65535.
            if((nuint)(nint)ekv(((global::std.gu *) h)) > (nuint)(nint)ekt(((global::std.gu *) h)) || !((uint)(*(((int *) ((nint)h + 60)))) <= (nuint)(nint)ekt(((global::std.gu *) h)))) {
                if(!((uint)(*(((int *) ((nint)h + 60)))) >= (nuint)(nint)ekv(((global::std.gu *) h)))) {
                    *(((int *) ((nint)h + 60))) = (int)ekv(((global::std.gu *) h));
                }
                ejn(((global::std.gu *) h), ejk(((global::std.gu *) h)), ekt(((global::std.gu *) h)), (char *)(*(((int *) ((nint)h + 60)))));
                return (*(((ushort *) ekt(((global::std.gu *) h)))));
            }
        }
        return 65535;
    }
    
    /// <summary>
    /// Allocates a GCHandle for _ptr, which keeps the object reachable by the garbage collector
    /// until the handle is freed, and stores the handle's value in the first word of h.
    /// </summary>
    internal static unsafe global::msclr.er *bnt(global::msclr.er *h, object _ptr) {
        global::System.IntPtr handle = (IntPtr) GCHandle.Alloc(_ptr);
        *(((int *) h)) = (int)handle.ToPointer();
        return h;
    }
    
    [SpecialName]
    internal static unsafe global::msclr.er *bnt(global::msclr.er *h, global::msclr.er *_right) {
        // target must be read through btc before byx receives null. That order lets the object
        // move from _right into the fresh handle stored in h.
        object target = btc(((hb *) _right));
        byx(((hb *) _right), null);
        global::System.IntPtr handle = (IntPtr) GCHandle.Alloc(target);
        *(((int *) h)) = (int)handle.ToPointer();
        return h;
    }
    
    /// <summary>
    /// Same GCHandle pattern as bnt, for a broker. Each AllocBrokerHandle needs exactly one
    /// FreeBrokerHandle, or the broker stays reachable.
    /// </summary>
    internal static unsafe fg *AllocBrokerHandle(fg *h, global::Mileria.ZALDETIX.ServiceBus.IServiceBroker broker) {
        global::System.IntPtr handle = (IntPtr) GCHandle.Alloc(broker);
        *(((int *) h)) = (int)handle.ToPointer();
        return h;
    }
    
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeBrokerHandle(fg *h) {
        // Rebuilds the GCHandle from the stored word, frees it and zeroes the word. The call must
        // pair with exactly one earlier AllocBrokerHandle on the same slot.
        global::System.IntPtr pointer = new global::System.IntPtr(*(((int *) h)));
        GCHandle handle = ((GCHandle)(pointer));
        handle.Free();
        *(((int *) h)) = 0;
        return;
    }
    
    /// <summary>
    /// Returns the broker held by the handle. The handle must still be allocated, so GetBroker must
    /// not be called after FreeBrokerHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe global::Mileria.ZALDETIX.ServiceBus.IServiceBroker GetBroker(fg *h) {
        // Turns the stored word back into a GCHandle and casts its Target to IServiceBroker. A
        // handle holding an object of another type would throw InvalidCastException here.
        global::System.IntPtr pointer = new global::System.IntPtr(*(((int *) h)));
        GCHandle handle = ((GCHandle)(pointer));
        return ((global::Mileria.ZALDETIX.ServiceBus.IServiceBroker)(handle.Target));
    }
    
    /// <summary>
    /// Copies the word at offset 4 of h into s and returns s. boj, bpc, bqy, brj and bry below
    /// follow the same pattern for their types.
    /// </summary>
    internal static unsafe global::std.cq *bod(global::std.fh *h, global::std.cq *s) {
        *(((int *) s)) = *(((int *) ((nint)h + 4)));
        return s;
    }
    
    /// <summary>
    /// Passes h, s and _Keyval to bte and returns s so the call can be chained. bom, bpe, bqz and
    /// brl repeat this with btr, bva, bwn and bwz.
    /// </summary>
    internal static unsafe global::std.cq *bog(global::std.fh *h, global::std.cq *s, global::std.ce *_Keyval) {
        bte(h, s, _Keyval);
        return s;
    }
    
    internal static unsafe global::std.cr *boj(global::std.fi *h, global::std.cr *s) {
        *(((int *) s)) = *(((int *) ((nint)h + 4)));
        return s;
    }
    
    internal static unsafe global::std.cr *bom(global::std.fi *h, global::std.cr *s, global::std.ce *_Keyval) {
        btr(h, s, _Keyval);
        return s;
    }
    
    /// <summary>
    /// Reads the int at offset 4 as uint, the same field bif reaches at 145 bytes into a server.
    /// </summary>
    internal static unsafe uint bor(global::Mileria.ZALDETIX.Standard.fj *h) {
        return ((uint)(*(((int *) ((nint)h + 4)))));
    }
    
    internal static unsafe global::std.dj *bpc(global::std.fl *h, global::std.dj *s) {
        *(((int *) s)) = *(((int *) ((nint)h + 4)));
        return s;
    }
    
    internal static unsafe global::std.dj *bpe(global::std.fl *h, global::std.dj *s, global::std.ce *_Keyval) {
        bva(h, s, _Keyval);
        return s;
    }
    
    /// <summary>
    /// Returns the address 8 bytes past the pointer stored in h's first word. bpt, bqb, brq and brs
    /// compute the same, and brz below uses 12.
    /// </summary>
    internal static unsafe global::std.fm *bpf(global::std.dj *h) {
        return ((global::std.fm *) ((nint)(*(((int *) h))) + 8));
    }
    
    /// <summary>
    /// Returns true when the first words differ, so two values holding the same pointer report
    /// false. bpv, bqc, brp, brr, bru and bsb work the same way for their types, while bpu is the
    /// equality form.
    /// </summary>
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bpg(global::std.dm *h, global::std.dm *_Right) {
        if((*(((int *) h))) == (*(((int *) _Right)))) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Zeroes both words, giving a pair whose first word bpl and bpm read as a null IService.
    /// </summary>
    internal static unsafe global::std.tr1.cm *bph(global::std.tr1.cm *h) {
        *(((int *) h)) = 0;
        *(((int *) ((nint)h + 4))) = 0;
        return h;
    }
    
    /// <summary>
    /// Passes h, reinterpreted as ia, to bvm. bsh does the same starting from a gh.
    /// </summary>
    internal static unsafe void bpi(global::std.tr1.cm *h) {
        bvm(((global::std.tr1.ia *) h));
        return;
    }
    
    /// <summary>
    /// Exchanges both words between h and _Other, offset 4 first and then offset 0. Afterwards each
    /// holds exactly what the other held, and swapping h with itself leaves it unchanged.
    /// </summary>
    internal static unsafe void SwapPointers(global::std.tr1.cm *h, global::std.tr1.cm *_Other) {
        global::Mileria.ZALDETIX.ServiceBus.Native.IService* temp;
        temp = ((global::Mileria.ZALDETIX.ServiceBus.Native.IService *) (*(((int *) ((nint)h + 4)))));
        *(((int *) ((nint)h + 4))) = (*(((int *) ((nint)_Other + 4))));
        *(((int *) ((nint)_Other + 4))) = ((int)(temp));
        temp = ((global::Mileria.ZALDETIX.ServiceBus.Native.IService *) (*(((int *) h))));
        *(((int *) h)) = (*(((int *) _Other)));
        *(((int *) _Other)) = ((int)(temp));
        return;
    }
    
    /// <summary>
    /// Reads the first word as an IService pointer. bpm is identical.
    /// </summary>
    internal static unsafe global::Mileria.ZALDETIX.ServiceBus.Native.IService *bpl(global::std.tr1.cm *h) {
        return ((global::Mileria.ZALDETIX.ServiceBus.Native.IService *) (*(((int *) h))));
    }
    
    internal static unsafe global::Mileria.ZALDETIX.ServiceBus.Native.IService *bpm(global::std.tr1.cm *h) {
        return ((global::Mileria.ZALDETIX.ServiceBus.Native.IService *) (*(((int *) h))));
    }
    
    /// <summary>
    /// Zeroes both words, as bph does, so bpr reads a null proxy.
    /// </summary>
    internal static unsafe global::std.tr1.cf *bpo(global::std.tr1.cf *h) {
        *(((int *) h)) = 0;
        *(((int *) ((nint)h + 4))) = 0;
        return h;
    }
    
    /// <summary>
    /// Passes h, reinterpreted as ib, to bvq.
    /// </summary>
    internal static unsafe void bpq(global::std.tr1.cf *h) {
        bvq(((global::std.tr1.ib *) h));
        return;
    }
    
    /// <summary>
    /// Reads the first word as an IServiceProxy pointer.
    /// </summary>
    internal static unsafe global::Mileria.ZALDETIX.ServiceBus.Native.IServiceProxy *bpr(global::std.tr1.cf *h) {
        return ((global::Mileria.ZALDETIX.ServiceBus.Native.IServiceProxy *) (*(((int *) h))));
    }
    
    internal static unsafe global::std.fn *bpt(global::std.cq *h) {
        return ((global::std.fn *) ((nint)(*(((int *) h))) + 8));
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bpu(global::std.ci *h, global::std.ci *_Right) {
        if((*(((int *) h))) == (*(((int *) _Right)))) {
            return true;
        }
        return false;
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bpv(global::std.ci *h, global::std.ci *_Right) {
        if((*(((int *) h))) == (*(((int *) _Right)))) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Stores _Ptr in the first word, which bpy returns and bpz hands off.
    /// </summary>
    internal static unsafe global::std.fo *bpw(global::std.fo *h, global::Mileria.ZALDETIX.Standard.fp *_Ptr) {
        *(((int *) h)) = ((int)(_Ptr));
        return h;
    }
    
    internal static unsafe void bpx(global::std.fo *h) {
        bvu(h);
        return;
    }
    
    internal static unsafe global::Mileria.ZALDETIX.Standard.fp *bpy(global::std.fo *h) {
        return ((global::Mileria.ZALDETIX.Standard.fp *) (*(((int *) h))));
    }
    
    /// <summary>
    /// Hands the stored pointer to the caller and zeroes the slot, so a later bpx passes a holder
    /// whose word is 0 to bvu.
    /// </summary>
    internal static unsafe global::Mileria.ZALDETIX.Standard.fp *bpz(global::std.fo *h) {
        int released = *(((int *) h));
        *(((int *) h)) = 0;
        return ((global::Mileria.ZALDETIX.Standard.fp *) released);
    }
    
    internal static unsafe global::std.fq *bqb(global::std.cr *h) {
        return ((global::std.fq *) ((nint)(*(((int *) h))) + 8));
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bqc(global::std.cj *h, global::std.cj *_Right) {
        if((*(((int *) h))) == (*(((int *) _Right)))) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Allocates _size bytes and stores the block, which FreeBuffer frees.
    /// </summary>
    internal static unsafe global::msclr.interop.details.ft *AllocateBuffer(global::msclr.interop.details.ft *h, uint _size) {
        *(((int *) h)) = ekq(_size);
        return h;
    }
    
    /// <summary>
    /// Passes the word stored by AllocateBuffer to elu. After ReleaseBuffer that word is 0.
    /// </summary>
    internal static unsafe void FreeBuffer(global::msclr.interop.details.ft *h) {
        elu(*(((int *) h)));
        return;
    }
    
    /// <summary>
    /// Returns the block without giving it up, so the slot still holds it for FreeBuffer or
    /// ReleaseBuffer.
    /// </summary>
    internal static unsafe sbyte *GetBuffer(global::msclr.interop.details.ft *h) {
        return ((sbyte *) (*(((int *) h))));
    }
    
    internal static unsafe sbyte *ReleaseBuffer(global::msclr.interop.details.ft *h) {
        // Releases the buffer to the caller and clears the slot, so FreeBuffer will not free it.
        int released = *(((int *) h));
        *(((int *) h)) = 0;
        return ((sbyte *) released);
    }
    
    /// <summary>
    /// Byte form of bnp with -1 as the sentinel. The previous byte is compared with (sbyte)_Meta,
    /// so a _Meta of 200 is compared as -56. The other steps match bnp: ekm must be non-null and
    /// above eje, and a mismatch with bit value 2 set at offset 64 returns -1. On success ekl runs
    /// with -1, the byte is stored, and _Meta is returned, or 0 in place of -1.
    /// </summary>
    internal static unsafe int bqn(global::std.fu *h, int _Meta) {
        if(ekm(((global::std.gt *) h)) != null && (nuint)(nint)ekm(((global::std.gt *) h)) > (nuint)(nint)eje(((global::std.gt *) h))) {
            if(-1 != _Meta) {
                sbyte *previous = ((sbyte *)((nint)ekm(((global::std.gt *) h)) - 1));
                if((sbyte)_Meta != *previous && ((*(((int *) ((nint)h + 64)))) & 2) != 0) {
                    return -1;
                }
            }
            ekl(((global::std.gt *) h), -1);
            if(-1 != _Meta) {
                *ekm(((global::std.gt *) h)) = ((sbyte)_Meta);
            }
            int result = _Meta;
            if(-1 == _Meta) {
                result = 0;
            }
            return result;
        }
        return -1;
    }
    
    /// <summary>
    /// Byte form of bnq with -1 as the sentinel. The byte is read unsigned, so a stored 0xFF
    /// returns 255 and cannot be mistaken for -1. eje, ekm, ekn, ejg and ejh take the places bnq
    /// gives to ejk, ekt, ekv, ejm and ejn.
    /// </summary>
    internal static unsafe int bqo(global::std.fu *h) {
        if(ekm(((global::std.gt *) h)) == null) {
            return -1;
        }
        if((nuint)(nint)ekm(((global::std.gt *) h)) < (nuint)(nint)ejg(((global::std.gt *) h))) {
            return ((int)(*(((byte *) ekm(((global::std.gt *) h))))));
        }
        if(((*(((int *) ((nint)h + 64)))) & 4) == 0 && ekn(((global::std.gt *) h)) != null) {
            if((nuint)(nint)ekn(((global::std.gt *) h)) > (nuint)(nint)ekm(((global::std.gt *) h)) || !((uint)(*(((int *) ((nint)h + 60)))) <= (nuint)(nint)ekm(((global::std.gt *) h)))) {
                if(!((uint)(*(((int *) ((nint)h + 60)))) >= (nuint)(nint)ekn(((global::std.gt *) h)))) {
                    *(((int *) ((nint)h + 60))) = (int)ekn(((global::std.gt *) h));
                }
                ejh(((global::std.gt *) h), eje(((global::std.gt *) h)), ekm(((global::std.gt *) h)), (sbyte *)(*(((int *) ((nint)h + 60)))));
                return ((int)(*(((byte *) ekm(((global::std.gt *) h))))));
            }
        }
        return -1;
    }
    
    /// <summary>
    /// Zeroes the three words at offsets 0, 4 and 8. AppendElement reads them as the first element,
    /// the append position and the limit that triggers bwh.
    /// </summary>
    internal static unsafe global::std.ei *bqr(global::std.ei *h) {
        *(((int *) h)) = 0;
        *(((int *) ((nint)h + 4))) = 0;
        *(((int *) ((nint)h + 8))) = 0;
        return h;
    }
    
    /// <summary>
    /// Copies _Val into a 72-byte slot at the position word, then advances that word by 72. When
    /// _Val lies between the first word and the position, its index is taken before bwh may run.
    /// The source is then rebuilt from the first word as it stands afterwards, so the copy still
    /// finds the element if bwh changes that word.
    /// </summary>
    internal static unsafe void AppendElement(global::std.ei *h, global::std.ek *_Val) {
        uint last = ((uint)(*(((int *) ((nint)h + 4)))));
        if(!((nuint)(nint)_Val >= last) && !((uint)(*(((int *) h))) > (nuint)(nint)_Val)) {
            // Example: with _Val at first + 144, the index is 144 / 72 = 2, and the source becomes
            // the first word read after bwh plus 2 * 72.
            nint index = ((nint)_Val - (*(((int *) h)))) / 72;
            // bwh(h, 1) runs only when the position word equals the limit at offset 8.
            if((int)last == (*(((int *) ((nint)h + 8))))) {
                bwh(h, 1u);
            }
            global::std.ek* source = ((global::std.ek *) (index * 72 + (*(((int *) h)))));
            global::std.ek* target = ((global::std.ek *) (*(((int *) ((nint)h + 4)))));
            bool constructed = false;
            try {
                if(target != null) {
                    // djc copies source into target only when target is non-null. If djc throws,
                    // constructed stays false, the finally block passes target to the two-pointer
                    // delete, the exception continues, and the position word is not advanced.
                    djc(target, source);
                }
                constructed = true;
            } finally {
                if(!constructed) {
                    delete((void *) target, (void *) target);
                }
            }
            *(((int *) ((nint)h + 4))) = (*(((int *) ((nint)h + 4)))) + 72;
        } else {
            // This branch covers a _Val outside the stored range, so _Val is used directly with no
            // index to recompute.
            if((int)last == (*(((int *) ((nint)h + 8))))) {
                bwh(h, 1u);
            }
            global::std.ek* target = ((global::std.ek *) (*(((int *) ((nint)h + 4)))));
            bool constructed = false;
            try {
                if(target != null) {
                    djc(target, _Val);
                }
                constructed = true;
            } finally {
                if(!constructed) {
                    delete((void *) target, (void *) target);
                }
            }
            *(((int *) ((nint)h + 4))) = (*(((int *) ((nint)h + 4)))) + 72;
        }
        return;
    }
    
    /// <summary>
    /// When the first word is non-zero, ekh runs on the container base. cwn then receives the range
    /// from the first word to the position word together with the member at offset 12, and the
    /// block at the first word is deleted. In every case the three words end at zero, so a second
    /// call only zeroes them again.
    /// </summary>
    internal static unsafe void bqt(global::std.ei *h) {
        if((*(((int *) h))) != 0) {
            ekh(((global::std._Container_base0 *) h));
            global::std._Nonscalar_ptr_iterator_tag tag;
            tag = default;
            cwn(*(((int *) h)), (*(((int *) ((nint)h + 4)))), ((global::std.gm *) ((nint)h + 12)), tag);
            delete(*(((int *) h)));
        }
        *(((int *) h)) = 0;
        *(((int *) ((nint)h + 4))) = 0;
        *(((int *) ((nint)h + 8))) = 0;
        return;
    }
    
    /// <summary>
    /// Takes the first word as an fv iterator. bqv takes the position word, bro advances an fv by
    /// the same 72 bytes AppendElement uses, and brn reads it.
    /// </summary>
    internal static unsafe global::std.fv *bqu(global::std.ei *h, global::std.fv *s) {
        *(((int *) s)) = *(((int *) h));
        return s;
    }
    
    internal static unsafe global::std.fv *bqv(global::std.ei *h, global::std.fv *s) {
        *(((int *) s)) = *(((int *) ((nint)h + 4)));
        return s;
    }
    
    internal static unsafe global::std.dl *bqy(global::std.fw *h, global::std.dl *s) {
        *(((int *) s)) = *(((int *) ((nint)h + 4)));
        return s;
    }
    
    internal static unsafe global::std.dl *bqz(global::std.fw *h, global::std.dl *s, global::std.ce *_Keyval) {
        bwn(h, s, _Keyval);
        return s;
    }
    
    /// <summary>
    /// Passes _Val to bws through the fy view. brc reads the int at offset 16 and bre passes h to
    /// bwv.
    /// </summary>
    internal static unsafe void brb(global::std.ck *h, global::std.tr1.eo *_Val) {
        bws(((global::std.fy *) h), _Val);
        return;
    }
    
    internal static unsafe uint brc(global::std.ck *h) {
        return ((uint)(*(((int *) ((nint)h + 16)))));
    }
    
    internal static unsafe void bre(global::std.ck *h) {
        bwv(((global::std.fy *) h));
        return;
    }
    
    internal static unsafe global::std.dk *brj(global::std.fz *h, global::std.dk *s) {
        *(((int *) s)) = *(((int *) ((nint)h + 4)));
        return s;
    }
    
    /// <summary>
    /// Reads the int 8 bytes into the fz as uint.
    /// </summary>
    internal static unsafe uint brk(global::std.fz *h) {
        return ((uint)(*(((int *) ((nint)h + 8)))));
    }
    
    internal static unsafe global::std.dk *brl(global::std.fz *h, global::std.dk *s, global::std.ce *_Keyval) {
        bwz(h, s, _Keyval);
        return s;
    }
    
    internal static unsafe global::Mileria.ZALDETIX.Standard.en *brm(global::Mileria.ZALDETIX.Standard.en *h) {
        return h;
    }
    
    internal static unsafe global::std.ek *brn(global::std.fv *h) {
        return ((global::std.ek *) (*(((int *) h))));
    }
    
    internal static unsafe global::std.fv *bro(global::std.fv *h) {
        *(((int *) h)) = *(((int *) h)) + 72;
        return h;
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool brp(global::std.ga *h, global::std.ga *_Right) {
        if((*(((int *) h))) == (*(((int *) _Right)))) {
            return false;
        }
        return true;
    }
    
    internal static unsafe global::std.gb *brq(global::std.dl *h) {
        return ((global::std.gb *) ((nint)(*(((int *) h))) + 8));
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool brr(global::std.dn *h, global::std.dn *_Right) {
        if((*(((int *) h))) == (*(((int *) _Right)))) {
            return false;
        }
        return true;
    }
    
    internal static unsafe global::std.gc *brs(global::std.dk *h) {
        return ((global::std.gc *) ((nint)(*(((int *) h))) + 8));
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bru(global::std.dp *h, global::std.dp *_Right) {
        if((*(((int *) h))) == (*(((int *) _Right)))) {
            return false;
        }
        return true;
    }
    
    internal static unsafe global::std.ge *bry(global::std.gd *h, global::std.ge *s) {
        *(((int *) s)) = *(((int *) ((nint)h + 4)));
        return s;
    }
    
    internal static unsafe global::std.gf *brz(global::std.ge *h) {
        return ((global::std.gf *) ((nint)(*(((int *) h))) + 12));
    }
    
    /// <summary>
    /// Passes h to ces and returns h so calls can be chained.
    /// </summary>
    internal static unsafe global::std.ge *bsa(global::std.ge *h) {
        ces(((global::std.li *) h));
        return h;
    }
    
    [return : MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bsb(global::std.da *h, global::std.da *_Right) {
        if((*(((int *) h))) == (*(((int *) _Right)))) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Passes h, reinterpreted as hs, to buo. bsi below does the same with bsr and a gp.
    /// </summary>
    internal static unsafe void bsg(global::std.tr1.gg *h) {
        buo(((global::std.hs *) h));
        return;
    }
    
    internal static unsafe void bsh(global::std.gh *h) {
        bvm(((global::std.tr1.ia *) h));
        return;
    }
    
    internal static unsafe void bsi(global::std.gi *h) {
        bsr(((global::std.gp *) h));
        return;
    }
}
