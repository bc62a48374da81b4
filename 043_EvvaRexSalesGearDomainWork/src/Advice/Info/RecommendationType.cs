namespace EvvaRex.SalesGear.Domain.Work.Advice.Info
{
	/// <summary>
	/// The values are not a sequence, and TraumaAccelerator is 5. Persisted numbers must be kept as
	/// they are.
	/// </summary>
	public enum RecommendationType
	{
		Death = 1,
		DisabilityAccelerator = 2,
		FutureCover = 4,
		Income = 8,
		TraumaAccelerator = 5
	}
}
