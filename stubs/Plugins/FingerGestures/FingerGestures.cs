// Stand-in for the FingerGestures plug-in: its finger events are raised by the host through the Host* calls.
using System;
using UnityEngine;

/// <summary>
/// Host calls raise the finger events directly, always as finger 0, unlike the plug-in, which
/// detects gestures itself and tracks several fingers.
/// </summary>
public static class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down }

	public static event Action<int, Vector2> OnFingerDown, OnFingerDragEnd, OnFingerStationaryBegin, OnFingerLongPress;
	public static event Action<int, Vector2, float> OnFingerUp, OnFingerStationary, OnFingerStationaryEnd;
	public static event Action<int, Vector2, Vector2> OnFingerDragBegin, OnFingerDragMove;
	public static event Action<int, Vector2, SwipeDirection, float> OnFingerSwipe;
	public static event Action<int, Vector2, int> OnFingerTap;

	public static void HostFingerDown(float x, float y) { OnFingerDown?.Invoke(0, new Vector2(x, y)); }
	public static void HostFingerUp(float x, float y, float timeHeldDown) { OnFingerUp?.Invoke(0, new Vector2(x, y), timeHeldDown); }
	public static void HostDragBegin(float x, float y, float startX, float startY) { OnFingerDragBegin?.Invoke(0, new Vector2(x, y), new Vector2(startX, startY)); }
	public static void HostDrag(float x, float y, float dx, float dy) { OnFingerDragMove?.Invoke(0, new Vector2(x, y), new Vector2(dx, dy)); }
	public static void HostDragEnd(float x, float y) { OnFingerDragEnd?.Invoke(0, new Vector2(x, y)); }
	public static void HostSwipe(float x, float y, string direction, float velocity)
	{
		OnFingerSwipe?.Invoke(0, new Vector2(x, y), (SwipeDirection)Enum.Parse(typeof(SwipeDirection), direction, true), velocity);
	}
	public static void HostTap(float x, float y, int tapCount) { OnFingerTap?.Invoke(0, new Vector2(x, y), tapCount); }
	public static void HostStationary(float x, float y, float elapsed)
	{
		Vector2 p = new Vector2(x, y);
		// All three stationary events fire together in one call here.
		OnFingerStationaryBegin?.Invoke(0, p);
		OnFingerStationary?.Invoke(0, p, elapsed);
		OnFingerStationaryEnd?.Invoke(0, p, elapsed);
	}
	public static void HostLongPress(float x, float y) { OnFingerLongPress?.Invoke(0, new Vector2(x, y)); }
}
