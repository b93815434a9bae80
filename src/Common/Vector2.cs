namespace Pro.Common.Mathematics
{
	/// <summary>
	/// A two-component vector, such as a size or a position.
	/// </summary>
	public readonly struct Vector2<T>
	{
		public Vector2(T x, T y)
		{
			X = x;
			Y = y;
		}

		public T X { get; }

		public T Y { get; }
	}
}
