/*
 * An empty marker; GetService accepts only types assignable to it.
 */
namespace Mileria.ZALDETIX.ServiceBus
{
    internal interface IService
    {
    }
}
