namespace AnimationOrTween {
	/// <summary>
	/// What happens if the target game object is disabled when the event to play the animation is sent out.
	/// </summary>

	public enum EnableCondition {
		DoNothing = 0,
		EnableThenPlay,
	}
}
