using System;
using System.IO;

namespace Mileria.ZALDETIX.ServiceBus.Managed
{
    internal class ServiceProperty
    {
        public ServiceProperty(string workingPath, string key, string baseDir)
        {
            m_workingPath = workingPath;
            Key = key;
            m_baseDir = baseDir;
        }

        public string Key { get; }
        public string BaseDir { get; private set; }
        public string ImplPath { get; private set; }
        public string FullName { get; private set; }
        public string ProxyPath { get; private set; }
        public string FullProxyName { get; private set; }

        /// <summary>
        /// The key is the full name of the implementing type, "Namespace.Type". The implementation lives in
        /// BaseDir\Namespace.dll; its proxy, "Namespace.TypeProxy", in BaseDir\Namespace.Proxy.dll. BaseDir is the full
        /// path of the base folder, taken against the working path, or of the working path when no base folder is given.
        /// </summary>
        public bool Initialize()
        {
            int dot = string.IsNullOrEmpty(Key) ? -1 : Key.LastIndexOf('.');
            if (dot <= 0 || dot == Key.Length - 1)
                return false;
            string dir = string.IsNullOrEmpty(m_baseDir) ? m_workingPath : Path.Combine(m_workingPath ?? "", m_baseDir);
            if (string.IsNullOrEmpty(dir))
                return false;
            try
            {
                dir = Path.GetFullPath(dir);
                string assembly = Key.Substring(0, dot);
                ImplPath = Path.Combine(dir, assembly + ".dll");
                ProxyPath = Path.Combine(dir, assembly + ".Proxy.dll");
            }
            catch (ArgumentException)
            {
                return false;
            }
            BaseDir = dir;
            FullName = Key;
            FullProxyName = Key + "Proxy";
            return true;
        }

        string m_workingPath;
        string m_baseDir;
    }
}
