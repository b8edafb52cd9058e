namespace AnimationOrTween {
	/// <summary>
	/// Direction that the animation will play in.
	/// </summary>

	public enum Direction {
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
