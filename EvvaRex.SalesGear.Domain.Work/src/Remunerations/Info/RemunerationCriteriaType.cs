/*
 * Remuneration criteria: none, one of several channels, EliteMatador or AllIn.
 */
namespace EvvaRex.SalesGear.Domain.Work.Remunerations.Info
{
	public enum RemunerationCriteriaType
	{
		None = 0,
		Channel_BD = 1,
		Channel_PFA = 2,
		Channel_PWM = 3,
		Channel_OTHER = 4,
		EliteMatador = 5,
		AllIn = 6,
		Channel_AFD = 7
	}
}
