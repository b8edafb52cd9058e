namespace AnimationOrTween {
	/// <summary>
	/// Action that will occur when the animation finishes playing in its current direction.
	/// </summary>

	public enum DisableCondition {
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
