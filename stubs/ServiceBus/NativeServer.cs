// Stand-in for the native half of the service broker: the native ServiceServer and its cache, the calls into it
// (NativeMethod), its strings and the other native structs that ServiceBroker and Module1 name. In the real
// build they come from a C++ library; here nothing native exists. The server only keeps its cache limit, and it
// loads no native service library, so every native load answers false. No library behaviour is copied here.
using System.Runtime.InteropServices;

namespace Mileria.ZALDETIX.Standard
{
    internal struct fj
    {
        private int m_limit;

        public int Limit => m_limit;

        public void SetLimit(int limit)
        {
            m_limit = limit;
        }
    }

    internal struct CStrings { }
    internal struct CLNativeString { }
    internal struct en { }
    internal struct fp { }

    internal struct RecursiveMutex
    {
        internal struct ScopedLock { }
    }
}

namespace Mileria.ZALDETIX.ServiceBus.Native
{
    internal struct ServiceServer
    {
        public Mileria.ZALDETIX.Standard.fj m_cache;
    }

    internal struct IService { }
    internal struct IServiceProxy { }

    internal static unsafe class NativeMethod
    {
        public static ServiceServer* Create()
        {
            ServiceServer* server = (ServiceServer*)Marshal.AllocHGlobal(sizeof(ServiceServer));
            *server = default;
            return server;
        }

        public static void Delete(ServiceServer* server)
        {
            Marshal.FreeHGlobal((System.IntPtr)server);
        }

        public static bool LoadNativeImplService(ServiceServer* server, string key,
            global::Mileria.ZALDETIX.ServiceBus.IServiceProxy proxy, string baseDir)
        {
            return false;
        }

        public static void Clear(ServiceServer* server) { }

        public static void DetachNativeService(ServiceServer* server, Mileria.ZALDETIX.Standard.CLNativeString* libName) { }
    }
}

namespace Mileria.ZALDETIX.ServiceBus.Native.g
{
    internal struct dt { }
}

namespace Mileria.ZALDETIX.AppEnvironment.Native
{
    internal struct Version { }
}

internal struct fg { }
internal struct hb { }
internal struct _RTL_CRITICAL_SECTION { }
