namespace Mileria.ZALDETIX.ServiceBus
{
    /// <summary>
    /// A service kept for the broker's lifetime: the cache limit never evicts it.
    /// </summary>
    internal interface IModule : IService
    {
    }
}
