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
		TraumaAccelerator = 5,
		Accelerator = 9,
		Waiver = 10,
		WaiverAccelerator = 11,
		DeathAccelerator = 12,
		Joint = 13,
		Solution = 14,
		Lumpsum = 15,
		BuySell = 16,
		// The client's existing products and their riders, which a solution cannot exclude.
		OriginalProduct = 6,
		OriginalProductRider = 7,

		// Other names the callers give the same kinds: the base (standard) recommendation is the
		// death cover, its alternative the income cover.
		DeathRecommendation = Death,
		DeathPrimary = Death,
		DeathCover = Death,
		Standard = Death,
		DisabilityAccRecommendation = DisabilityAccelerator,
		FutureRecommendation = FutureCover,
		FutureIncome = FutureCover,
		DreadDiseaseCover = FutureCover,
		IncomeRecommendation = Income,
		Alternative = Income,
		TraumaAccRecommendation = TraumaAccelerator
	}
}
