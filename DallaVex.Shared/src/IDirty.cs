/*
 * Read-write flag that marks an object as changed.
 */
namespace DallaVex.Shared
{
    public interface IDirty
    {
        bool IsDirty { get; set; }
    }
}
