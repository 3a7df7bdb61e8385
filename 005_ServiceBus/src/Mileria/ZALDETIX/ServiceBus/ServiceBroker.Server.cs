/*
 * Owns the broker's two servers, the managed ServiceServer and a native server handle from
 * NativeMethod, and sends each request to one of them while holding the lock on the broker
 * instance, so requests and release on one broker do not overlap. ProvideService goes to the
 * managed server, while LoadNativeImplService passes the native handle along with the key and
 * proxy. ReleaseBroker disposes both servers and nulls them, and the finalizer calls
 * Dispose(false).
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Mileria.ZALDETIX.ServiceBus.Native;

namespace Mileria.ZALDETIX.ServiceBus
{
    internal partial class ServiceBroker
    {
        /// <summary>
        /// Creates the managed server, working in the program's folder with the program's version, and the native
        /// server.
        /// </summary>
        private ServiceBroker()
        {
            // GetEntryAssembly can return null, for instance when managed code is hosted from
            // unmanaged code, so the executing assembly's version is used then; Revision fills
            // Division.
            System.Version v = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            m_mServer = new Mileria.ZALDETIX.ServiceBus.Managed.ServiceServer(this, AppDomain.CurrentDomain.BaseDirectory,
                new Mileria.ZALDETIX.AppEnvironment.Managed.Version(v.Major, v.Minor, v.Build, v.Revision));
            unsafe
            {
                m_nServer = NativeMethod.Create();
            }
        }

        ~ServiceBroker()
        {
            Dispose(false);
        }

        /// <summary>
        /// Finds the service for the key: cached, a managed implementation, or a proxy over a native one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ProvideService(string key, ref IService service, string baseDir)
        {
            // Serializes callers on this broker instance, the same lock that ReleaseBroker takes.
            lock (this)
            {
                return m_mServer.ProvideService(key, ref service, baseDir);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool LoadNativeImplService(string key, ref IServiceProxy proxy, string baseDir)
        {
            lock (this)
            {
                unsafe
                {
                    return NativeMethod.LoadNativeImplService(m_nServer, key, proxy, baseDir);
                }
            }
        }

        private void ReleaseBroker()
        {
            lock (this)
            {
                // The null checks and the nulling make a second release call do nothing.
                if (m_mServer != null)
                {
                    m_mServer.Dispose();
                    m_mServer = null;
                }
                unsafe
                {
                    if (m_nServer != null)
                    {
                        NativeMethod.Delete(m_nServer);
                        m_nServer = null;
                    }
                }
            }
        }
    }
}
