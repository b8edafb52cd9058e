/*
 * Lets the player spin an object by dragging a finger across the screen. It subscribes its
 * handlers to the FingerGestures static events while enabled and removes them on disable. Only the
 * drag-begin and drag-move handlers act: horizontal finger movement becomes rotation about the
 * object's vertical axis.
 */
using UnityEngine;

public class UIStoreFingerEvent : MonoBehaviour
{
	/// <summary>
	/// Last finger position seen, set at drag begin and updated on each drag move.
	/// </summary>
	private Vector2 prePos;
	
	/// <summary>
	/// Each subscription here is matched by a removal in OnDisable, so the static events stop
	/// calling this component while it is disabled.
	/// </summary>
	private void OnEnable()
	{
		FingerGestures.OnFingerDown 				+= OnFingerDown;
		FingerGestures.OnFingerUp 					+= OnFingerUp;
		
		FingerGestures.OnFingerDragBegin 			+= OnFingerDragBegin;
		FingerGestures.OnFingerDragMove 			+= OnFingerDragMove;
		FingerGestures.OnFingerDragEnd 				+= OnFingerDragEnd;
		
		FingerGestures.OnFingerSwipe 				+= OnFingerSwipe;
		
		FingerGestures.OnFingerTap 					+= OnFingerTap;
		
		FingerGestures.OnFingerStationaryBegin 		+= OnFingerStationaryBegin;
		FingerGestures.OnFingerStationary 			+= OnFingerStationary;				
		FingerGestures.OnFingerStationaryEnd 		+= OnFingerStationaryEnd;
		
		FingerGestures.OnFingerLongPress 			+= OnFingerLongPress;
	}
	
	private void OnDisable()
	{
		FingerGestures.OnFingerDown 				-= OnFingerDown;
		FingerGestures.OnFingerUp 					-= OnFingerUp;
		
		FingerGestures.OnFingerDragBegin 			-= OnFingerDragBegin;
		FingerGestures.OnFingerDragMove 			-= OnFingerDragMove;
		FingerGestures.OnFingerDragEnd 				-= OnFingerDragEnd;
		
		FingerGestures.OnFingerSwipe 				-= OnFingerSwipe;
		
		FingerGestures.OnFingerTap 					-= OnFingerTap;
		
		FingerGestures.OnFingerStationaryBegin 		-= OnFingerStationaryBegin;
		FingerGestures.OnFingerStationary 			-= OnFingerStationary;				
		FingerGestures.OnFingerStationaryEnd 		-= OnFingerStationaryEnd;
		
		FingerGestures.OnFingerLongPress 			-= OnFingerLongPress;
	}

	// DOWN
	private void OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
	}
	
	// UP
	private void OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
	}

	// DRAG
	private void OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
	{
		prePos = fingerPos;
	}
	
	// DRAG END
	private void OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
	{
	}

	private void OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{		
		// Uses the change since prePos, at half a degree per pixel with the sign flipped: a
		// 40-pixel drag to the right turns the object by -20 degrees around Y.
		transform.eulerAngles += new Vector3(0.0f, -(fingerPos.x-prePos.x)*0.5f, 0.0f);
		prePos = fingerPos;
	}
	
	// SWIPE
	private void OnFingerSwipe(int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
	}
	
	// TAP
	private void OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
	{
	}

	// STATIONARY TAP
	private void OnFingerStationaryBegin(int fingerIndex, Vector2 fingerPos)
	{
	}
	
	private void OnFingerStationary(int fingerIndex, Vector2 fingerPos, float elapsedTime)
	{
	}
	
	private void OnFingerStationaryEnd(int fingerIndex, Vector2 fingerPos, float elapsedTime)
	{
	}
	
	// LONG_PRESS
	private void OnFingerLongPress(int fingerIndex, Vector2 fingerPos)
	{
			}

	/// <summary>
	/// Uses the distance along z between this object and the main camera as depth, so the returned
	/// world point lies at the object's depth.
	/// </summary>
	private Vector3 GetWorldPos(Vector2 screenPos)
	{
		var cam = Camera.main;
		return cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, Mathf.Abs(transform.position.z - cam.transform.position.z)));
	}
}
