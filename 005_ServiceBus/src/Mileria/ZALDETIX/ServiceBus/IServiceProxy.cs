namespace Mileria.ZALDETIX.ServiceBus
{
    /// <summary>
    /// A managed service whose implementation is native; empty while no native implementation backs it.
    /// </summary>
    internal interface IServiceProxy : IService
    {
        bool IsEmpty();
    }
}
