/*
 * Holds one IPlusGradeApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiPlusGrade
    {
        IPlusGradeApi Speculative { get; }
        IPlusGradeApi UserInitiated { get; }
        IPlusGradeApi Background { get; }

    }
}
