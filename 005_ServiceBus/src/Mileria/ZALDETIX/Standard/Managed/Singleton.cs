using System;

namespace Mileria.ZALDETIX.Standard.Managed
{
    /// <summary>
    /// The one shared instance of T, created on first use through T's own (possibly private) constructor.
    /// </summary>
    internal abstract class Singleton<T> : IDisposable where T : Singleton<T>
    {
        private static readonly object s_lock = new object();
        private static T s_instance;

        public static T Instance
        {
            get
            {
                lock (s_lock)
                {
                    if (s_instance == null)
                        s_instance = (T)Activator.CreateInstance(typeof(T), true);
                    return s_instance;
                }
            }
        }

        public virtual void Dispose()
        {
        }
    }
}
