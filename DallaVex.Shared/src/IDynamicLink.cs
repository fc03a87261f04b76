/*
 * Single getter that returns dynamic link data as a DynamicLinkModel.
 */
namespace DallaVex.Shared
{
    public interface IDynamicLink
    {
        DynamicLinkModel GetData();
    }
}
