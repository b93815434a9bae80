namespace Pro.Common.Time
{
	/// <summary>
	/// A point or span on a media timeline, measured in seconds.
	/// </summary>
	public readonly struct TimeSlice
	{
		public TimeSlice(double totalSeconds)
		{
			TotalSeconds = totalSeconds;
		}

		public double TotalSeconds { get; }
	}
}
