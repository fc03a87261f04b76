/*
 * Completion states numbered 1 to 4, so a default 0 matches none of them.
 */
namespace DallaVex.Shared
{
    public enum CompletionCodes
    {
        Complete = 1,
        Incomplete = 2,
        NotProcessed = 3,
        Unknown = 4
    }
}
