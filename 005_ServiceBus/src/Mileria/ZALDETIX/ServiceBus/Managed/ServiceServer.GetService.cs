using System;
using System.IO;
using System.Reflection;
using Mileria.ZALDETIX.Standard.Managed;

namespace Mileria.ZALDETIX.ServiceBus.Managed
{
    internal partial class ServiceServer
    {
        /// <summary>
        /// A new service from the constructor cached for the key, or else from the type typeName of the assembly at
        /// path, whose constructor is then cached. An implementation must be an IService, a proxy an IServiceProxy.
        /// Null when there is no such assembly, type or public parameterless constructor.
        /// </summary>
        private static IService GetService(LruMap<string, Func<IService>> cache, string key, string path, string typeName, bool isImpl)
        {
            Func<IService> create = null;
            if (!cache.Find(key, ref create))
            {
                if (!File.Exists(path))
                    return null;
                Type type = Assembly.LoadFrom(path).GetType(typeName);
                Type kind = isImpl ? typeof(IService) : typeof(IServiceProxy);
                if (null == type || !kind.IsAssignableFrom(type))
                    return null;
                ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes);
                if (null == ctor)
                    return null;
                create = () => (IService)ctor.Invoke(null);
                cache.Add(key, create);
            }
            return create();
        }
    }
}
