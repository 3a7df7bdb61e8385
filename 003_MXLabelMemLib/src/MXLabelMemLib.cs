/*
 * COM interop declarations for a label-memory control, with its dual dispatch interface, its
 * coclass and an empty event source. Calls on MXLabelMemControlClass go through the runtime's COM
 * interop; each method returns an int and also reports an error code through an out or ref int.
 * Event plumbing is an empty source interface, a provider that tears down the connection point,
 * and a sink helper that keeps the advise cookie that teardown needs.
 */
#pragma warning disable 1591

namespace MXLabelMemLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface below reuses this GUID, so both interfaces map to the same COM
    /// interface.
    /// </summary>
    [ComImport, Guid("8FFE1A45-8A1E-4DD8-AB34-E2EB3AEC9049")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IMXLabelMemControl
    {
        /// <summary>
        /// InternalCall with DispId means the runtime marshals each call to the COM object, either
        /// by vtable or by dispatch id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        int CreateLabelMemAll([In, Out] ref int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        int CreateLabelMemPart([In, Out] ref int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        int GetLabelInfoCount([In, MarshalAs(UnmanagedType.BStr)] string szLabelName, [In] int lLogicalStationNo, out int lplCount, out int lplLabelType, out int lplDataType, out int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        int GetLabelInfo([In, MarshalAs(UnmanagedType.BStr)] string szLabelName, [In] int lLogicalStationNo, [In, Out] ref int lplCount, [Out, MarshalAs(UnmanagedType.BStr)] out string pszLabelNameRet, [Out, MarshalAs(UnmanagedType.BStr)] out string pszDeviceNameRet, out int lplDataType, out int lplDataSize, out int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        int GetLabelUpdateTime([In] int lLogicalStationNo, out long lplUpdateTime, out int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        int ServiceStop(out int lplErrCode);
    }

    /// <summary>
    /// Coclass interface of MXLabelMemControlClass; it adds nothing to IMXLabelMemControl.
    /// </summary>
    [ComImport, Guid("8FFE1A45-8A1E-4DD8-AB34-E2EB3AEC9049"), CoClass(typeof(MXLabelMemControlClass))]
    public interface MXLabelMemControl : IMXLabelMemControl
    {
    }

    /// <summary>
    /// Source interface of the control's events; the control declares none.
    /// </summary>
    [ComImport, Guid("78EFB36D-1CE2-458B-A4EB-844B1300C628"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMXLabelMemControlEvents
    {
    }

    /// <summary>
    /// Links the event interface to the provider type, which the runtime creates when a handler is
    /// hooked.
    /// </summary>
    [ComEventInterface(typeof(_IMXLabelMemControlEvents), typeof(_IMXLabelMemControlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IMXLabelMemControlEvents_Event
    {
    }

    internal sealed partial class _IMXLabelMemControlEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink and releases the connection point; Dispose calls it.
        /// </summary>
        public void Finalize()
        {
            // Locks the provider so that teardown cannot interleave with other code that locks on
            // it.
            lock (this)
            {
                // Returns early if the connection point is null, so a second call does nothing.
                if (this.m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_IMXLabelMemControlEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                {
                    // Each sink is detached using the cookie stored when it was advised.
                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                // Clearing the field is what makes any later call return early.
                this.m_ConnectionPoint = null;
            }
        }
    }

    /// <summary>
    /// With no class interface, COM sees only the event interface this helper implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IMXLabelMemControlEvents_SinkHelper : _IMXLabelMemControlEvents
    {
        /// <summary>
        /// The connection-point cookie, which Unadvise needs during teardown.
        /// </summary>
        public int m_dwCookie;

        internal _IMXLabelMemControlEvents_SinkHelper()
        {
            // Stays 0 until the sink is advised.
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// The source interface names are a null-separated list ending in an extra null.
    /// </summary>
    [ComImport, Guid("18B34EAC-5D01-4F57-A96F-EDB00AF35C1F"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("MXLabelMemLib._IMXLabelMemControlEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class MXLabelMemControlClass : IMXLabelMemControl, MXLabelMemControl, _IMXLabelMemControlEvents_Event
    {
        /// <summary>
        /// Each extern method has no managed body; the runtime forwards the call to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int CreateLabelMemAll([In, Out] ref int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int CreateLabelMemPart([In, Out] ref int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern int GetLabelInfoCount([In, MarshalAs(UnmanagedType.BStr)] string szLabelName, [In] int lLogicalStationNo, out int lplCount, out int lplLabelType, out int lplDataType, out int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int GetLabelInfo([In, MarshalAs(UnmanagedType.BStr)] string szLabelName, [In] int lLogicalStationNo, [In, Out] ref int lplCount, [Out, MarshalAs(UnmanagedType.BStr)] out string pszLabelNameRet, [Out, MarshalAs(UnmanagedType.BStr)] out string pszDeviceNameRet, out int lplDataType, out int lplDataSize, out int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int GetLabelUpdateTime([In] int lLogicalStationNo, out long lplUpdateTime, out int lplErrCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern int ServiceStop(out int lplErrCode);
    }
}
