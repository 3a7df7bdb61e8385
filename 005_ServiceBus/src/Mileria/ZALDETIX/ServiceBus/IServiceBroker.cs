/*
 * Asks the broker to back a proxy with a native implementation.
 */
namespace Mileria.ZALDETIX.ServiceBus
{
    internal interface IServiceBroker
    {
        bool LoadNativeImplService(string key, ref IServiceProxy proxy, string baseDir);
    }
}
