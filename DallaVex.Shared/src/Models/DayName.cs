/*
 * Numbers weekdays from Sunday 0 through Saturday 6, the same values as DayOfWeek.
 */
namespace DallaVex.Shared.Models
{
	public enum DayName
	{
		Sunday = 0,
		Monday = 1,
		Tuesday =2 ,
		Wednesday =3 ,
		Thursday =4 ,
		Friday =5 ,
		Saturday = 6,
	}
}
