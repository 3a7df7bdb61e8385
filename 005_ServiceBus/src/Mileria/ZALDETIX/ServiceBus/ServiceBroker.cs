/*
 * A singleton broker that sits in front of a native service server and a managed ServiceServer and
 * keeps the two in step under a lock on the instance. Clear empties both, LimitCache sets the same
 * limit on both, and DetachNativeService forwards to the native server. Disposal goes through
 * ReleaseBroker on either path.
 */
using Mileria.ZALDETIX.Standard.Managed;
using Mileria.ZALDETIX.ServiceBus.Native;
using Mileria.ZALDETIX.Standard;
using Mileria.ZALDETIX.Exception.Managed;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Mileria.ZALDETIX.ServiceBus
{
    internal partial class ServiceBroker : Singleton<ServiceBroker>, IServiceBroker, IDisposable
    {
        /// <summary>
        /// Dereferenced without a null check by Clear, LimitCache, GetLimitCacheSize and
        /// DetachNativeService, so it must be set before any of them runs.
        /// </summary>
        private unsafe Mileria.ZALDETIX.ServiceBus.Native.ServiceServer* m_nServer;
        private Mileria.ZALDETIX.ServiceBus.Managed.ServiceServer m_mServer;
        private unsafe Mileria.ZALDETIX.Standard.CStrings* m_preloadSrc;
        private unsafe Mileria.ZALDETIX.Standard.CStrings* m_PreloadList;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseBroker();
                return;
            }
            ReleaseBroker();
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public void Clear()
        {
            lock (this)
            {
                // Managed proxies are disposed before the managed caches are cleared, and then the
                // native server's own cache is cleared.
                m_mServer.ReleaseNativeCache();
                m_mServer.Clear();
                unsafe
                {
                    NativeMethod.Clear(m_nServer);
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CountReference()
        {
            // Always reports success.
            return true;
        }

        public void LimitCache(uint size)
        {
            lock (this)
            {
                m_mServer.LimitCache(size);
                unsafe
                {
                    // The size is cast to int here as in the managed server, so values above
                    // int.MaxValue become negative in both caches.
                    m_nServer->m_cache.SetLimit((int)size);  
                }
            }
        }

        public uint GetLimitCacheSize()
        {
            lock (this)
            {
                m_mServer.GetLimitCacheSize();
                unsafe
                {
                    // The value reported is the native cache limit.
                    return (uint)m_nServer->m_cache.Limit;
                }
            }
        }

        public virtual unsafe void DetachNativeService(CLNativeString* libName)
        {
            lock (this)
            {
                // Takes the same lock as Clear and LimitCache, so a detach never interleaves with
                // them.
                NativeMethod.DetachNativeService(m_nServer, libName);
            }
        }
    }
}
