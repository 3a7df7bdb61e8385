namespace Mileria.ZALDETIX.Exception.Managed
{
}
