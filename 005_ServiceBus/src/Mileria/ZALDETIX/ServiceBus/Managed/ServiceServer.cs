/*
 * Resolves a service key to a managed service object and caches the result in one of three places:
 * a size-limited map for ordinary implementations, a dictionary for implementations that are
 * IModule, and a dictionary for proxies whose native side the broker loads. ProvideService first
 * checks the two implementation caches and then any cached proxy. On a miss it builds a
 * ServiceProperty from the working path, key and base directory, tries an implementation, and
 * falls back to a new proxy. Constructor delegates are cached apart from instances. Cached proxies
 * are disposed only by ReleaseNativeCache, which Dispose calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Mileria.ZALDETIX.Standard.Managed;
using Mileria.ZALDETIX.Exception.Managed;

namespace Mileria.ZALDETIX.ServiceBus.Managed
{
    internal partial class ServiceServer : IDisposable
    {
        public ServiceServer(IServiceBroker broker, string workingPath, Mileria.ZALDETIX.AppEnvironment.Managed.Version v)
        {
            m_broker = broker;
            m_workingPath = workingPath;
            m_appVersion = v;
            m_implConstructorCache = new LruMap<string, Func<IService>>();
            m_proxyConstructorCache = new LruMap<string, Func<IService>>();
            m_implCache = new LruMap<string, IService>();
            // Only the implementation map has a limit (set by LimitCache); the proxy and module
            // dictionaries grow without bound until cleared.
            m_proxyCache = new Dictionary<string, IServiceProxy>();
            m_moduleCache = new Dictionary<string, IService>();
        }

        public void Clear()
        {
            // Clear only drops references and disposes no proxy, so cached proxies must be
            // released with ReleaseNativeCache first, as ServiceBroker.Clear does.
            m_moduleCache.Clear();
            m_proxyCache.Clear();
            m_implCache.Clear();
            m_proxyConstructorCache.Clear();
            m_implConstructorCache.Clear();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ProvideService(string key, ref IService service, string baseDir)
        {
            if(m_implCache.Find(key, ref service)) return true;
            // On a miss TryGetValue sets service to null, so any later false return leaves service
            // null.
            if(m_moduleCache.TryGetValue(key, out service)) return true;

            IServiceProxy proxy = null;
            // A cached proxy is reused only if it is non-null and not empty; otherwise the helper
            // evicts it and builds a fresh one.
            if (m_proxyCache.TryGetValue(key, out proxy))
                return ProvideProxyService(key, ref proxy, ref service, baseDir);

            ServiceProperty prop = new ServiceProperty(m_workingPath, key, baseDir);
            if (!prop.Initialize())
                return false;

            // This overload repeats both cache lookups and builds a second ServiceProperty from
            // the resolved key and base directory before it creates the implementation.
            if (ProvideImplService(prop.Key, ref service, prop.BaseDir))
                return true;

            // proxy is still null here, so this path always constructs a new proxy.
            return ProvideProxyService(prop, ref proxy, ref service);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool ProvideImplService(ServiceProperty prop, ref IService service)
        {
            IService impl = GetService(m_implConstructorCache, prop.Key, prop.ImplPath, prop.FullName, true);
            // A null result means the property yields no implementation, and the caller then tries
            // a proxy.
            if (null == impl) return false;
            service = impl;
            // IModule instances go into the module dictionary, where Add throws on a duplicate
            // key. Other instances go into the size-limited map, and its Add result is returned
            // even though service has already been assigned.
            if (impl is IModule)
            {
                m_moduleCache.Add(prop.Key, impl);
                return true;
            }
            return m_implCache.Add(prop.Key, impl);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ProvideImplService(string key, ref IService service, string baseDir)
        {
            if (m_implCache.Find(key, ref service)) return true;
            if (m_moduleCache.TryGetValue(key, out service)) return true;

            ServiceProperty prop = new ServiceProperty(m_workingPath, key, baseDir);
            if (!prop.Initialize())
                return false;

            return ProvideImplService(prop, ref service);
        }

        public void ReleaseNativeCache()
        {
            if (0 != m_proxyCache.Count)
            {
                // Each proxy that implements IDisposable is disposed before the dictionary is
                // emptied, so later lookups must build new proxies.
                foreach (var v in m_proxyCache.Values)
                {
                    IDisposable disp = v as IDisposable;
                    if (null != disp)
                        disp.Dispose();
                }
                m_proxyCache.Clear();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool ProvideProxyService(ServiceProperty prop, ref IServiceProxy proxy, ref IService service)
        {
            IServiceProxy created = GetService(m_proxyConstructorCache, prop.Key, prop.ProxyPath, 
                prop.FullProxyName, false) as IServiceProxy;
            if (null == created) return false;
            proxy = created;
            // The broker may replace proxy through the ref. The proxy is cached and handed out
            // only on success, so a failed load leaves every cache unchanged.
            bool result = m_broker.LoadNativeImplService(prop.Key, ref proxy, prop.BaseDir);
            if (!result) return false;
            m_proxyCache.Add(prop.Key, proxy);
            service = proxy;
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool ProvideProxyService(string key, ref IServiceProxy proxy, ref IService service, string baseDir)
        {
            if (proxy != null && !proxy.IsEmpty())
            {
                service = proxy;
                return true;
            }
            // The stale proxy is removed without being disposed, which also keeps the Add at the
            // end of the rebuild from hitting a duplicate key.
            m_proxyCache.Remove(key);
          
            ServiceProperty prop = new ServiceProperty(m_workingPath, key, baseDir);
            if (!prop.Initialize())
                return false;

            return ProvideProxyService(prop, ref proxy, ref service);
        }

        public void LimitCache(uint size)
        {
            // The uint is reinterpreted as an int, so for example 3000000000 becomes -1294967296.
            m_implCache.Limit = (int)size;
        }

        public uint GetLimitCacheSize()
        {
            return (uint)m_implCache.Limit;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The proxy cache is released on both paths.
                ReleaseNativeCache();
                return;
            }
            ReleaseNativeCache();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        IServiceBroker m_broker;
        string m_workingPath;
        Mileria.ZALDETIX.AppEnvironment.Managed.Version m_appVersion;
        /// <summary>
        /// The implementation and proxy constructor caches are kept separate and passed to
        /// GetService along with the matching path and type name.
        /// </summary>
        LruMap<string, Func<IService>> m_implConstructorCache;
        LruMap<string, Func<IService>> m_proxyConstructorCache;
        LruMap<string, IService> m_implCache;
        Dictionary<string, IServiceProxy> m_proxyCache;
        Dictionary<string, IService> m_moduleCache;
    }
}
