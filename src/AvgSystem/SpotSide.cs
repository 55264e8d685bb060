namespace AvgSystem
{
	/// <summary>
	/// Which spotlight AvgBackStageHandler.SetSpotlight sets: SpotlightL or SpotlightR.
	/// </summary>
	public enum SpotSide
	{
		Left,
		Right
	}
}
