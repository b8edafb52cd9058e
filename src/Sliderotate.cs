/*
 * Touch look control: Update reads moved touches on the right 65% of the screen and keeps a
 * previous and current position for touch slots 0 and 1. It turns their deltas into yaw on this
 * transform and clamped pitch on the "LookObject" transform found in Start. Sensitivity is loaded
 * from PlayerPrefs in Start, and OnSliderChange changes it and saves it under the same key. The
 * axes field picks the mode: two finger slots, a branch gated on the touchCount field, or pitch
 * from the "Mouse Y" axis.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Sliderotate")]
public class Sliderotate : MonoBehaviour {
	
	public enum RotationAxes {
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2 
	}
	public RotationAxes axes = RotationAxes.MouseXAndY;
	
	private float sensitivityX = 6F;
	private float sensitivityY = 6F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	private float minimumY = -35F;
	private float maximumY = 35F;
	
    #region Angle clamp
    public int movedcount;//移动中用的
    #endregion
	float rotationY = 0F;

	private int touchCount;

    public bool rotationDisabled;

    private bool isRotating;

    private bool isRotating1;

	private int rotateCacheTime;

	private float preX;
	
	private float curX;
	
	private float preY;
	
	private float curY;

    private float preX1;

    private float curX1;

    private float preY1;

    private float curY1;

    private float rotationX;

    private Transform cameratransform;
	void OnSliderChange(float val){
		// Maps the slider value onto both sensitivities; 0 gives 1, 0.5 gives 4 and 1 gives 7.
		// Start reads the stored value back.
		sensitivityX = sensitivityY = 1+val*6;  
		PlayerPrefs.SetFloat("Sensitivity",sensitivityX);
	}
	void Update () 
	{

		// Cleared every frame, so only touches that moved during this frame drive rotation.
		isRotating = false;
        isRotating1 = false;

		    for (int i = 0; i < Input.touchCount; i++)
		    {
		        if (Input.GetTouch(i).phase == TouchPhase.Moved)
		        {
                    Touch myTouch = Input.GetTouch(i);
                    // Touches left of 35% of the screen width are ignored; on a 1920-pixel-wide
                    // screen a touch needs x >= 672.
                    if (myTouch.position.x >= Screen.width * 0.35)
                    {
                        Touch touch = Input.GetTouch(i);

                        // The slot is chosen by the touch's position in Input's touch list, not by
                        // its fingerId.
                        if (i == 0)
                        {
                            // All four values at zero marks the first moving frame of a gesture.
                            // Seeding previous and current with the same value makes the first
                            // delta zero, so the view does not jump.
                            if (preX == 0 && preY == 0 && curX == 0 && curY == 0)
                            {
                                preX = curX = touch.position.x;
                                preY = curY = touch.position.y;
                            }
                            else
                            {
                                preX = curX;
                                curX = touch.position.x;

                                preY = curY;
                                curY = touch.position.y;
                            }
                            isRotating = true;
                        }
                        if (i == 1)
                        {
                            if (preX1 == 0 && preY1 == 0 && curX1 == 0 && curY1 == 0)
                            {
                                preX1 = curX1 = touch.position.x;
                                preY1 = curY1 = touch.position.y;
                            }
                            else
                            {
                                preX1 = curX1;
                                curX1 = touch.position.x;

                                preY1 = curY1;
                                curY1 = touch.position.y;
                            }
                            isRotating1 = true;
                        }
                    }
		        }
		    }


            if (axes == RotationAxes.MouseXAndY)
		{
		    if (isRotating && !isRotating1)
		    {
		        // Pixel delta times 0.1 times sensitivity; a 20-pixel drag at sensitivity 3.2 adds
		        // 6.4 degrees to the current yaw.
		        float rotationX = ((curX - preX)*0.1f);
		        float rotationY = ((curY - preY)*0.1f);
		        this.rotationX = transform.localEulerAngles.y + rotationX*sensitivityX;
		        this.rotationY += rotationY*sensitivityY;
		        // Pitch accumulates in the field and stays within -35 to 35 degrees.
		        this.rotationY = Mathf.Clamp(this.rotationY, minimumY, maximumY);
		        transform.localEulerAngles = new Vector3(0, this.rotationX, 0);
                // Pitch is negated because in Unity a positive X euler angle tilts the view
                // downward.
                cameratransform.localEulerAngles = new Vector3(-this.rotationY, 0, 0);
		    }
            else if (!isRotating && isRotating1)
            {
                float rotationX = ((curX1 - preX1) * 0.1f);
                float rotationY = ((curY1 - preY1) * 0.1f);
                this.rotationX = transform.localEulerAngles.y + rotationX * sensitivityX;
                this.rotationY += rotationY * sensitivityY;
                this.rotationY = Mathf.Clamp(this.rotationY, minimumY, maximumY);
                transform.localEulerAngles = new Vector3(0, this.rotationX, 0);
                cameratransform.localEulerAngles = new Vector3(-this.rotationY, 0, 0);
            }
            else if (isRotating && isRotating1)
            {
                // When both slots move, their deltas are summed, so two fingers dragging the same
                // way turn twice as fast.
                float rotationX = ((curX - preX + (curX1 - preX1)) * 0.1f);
                float rotationY = ((curY - preY + (curY1 - preY1)) * 0.1f);
                this.rotationX = transform.localEulerAngles.y + rotationX * sensitivityX;
                this.rotationY += rotationY * sensitivityY;
                this.rotationY = Mathf.Clamp(this.rotationY, minimumY, maximumY);
                transform.localEulerAngles = new Vector3(0, this.rotationX, 0);
                cameratransform.localEulerAngles = new Vector3(-this.rotationY, 0, 0);
            }
            else if(!isRotating && !isRotating1)
            {
                preX = curX = preY = curY = 0;
                preX1 = curX1 = preY1 = curY1 = 0;
            }
		}
		else if (axes == RotationAxes.MouseX)
		{
			// This mode only rotates while the touchCount field is above 2, using slot 0's stored
			// deltas. Pitch and yaw both go onto this transform.
			if(touchCount > 2){
				isRotating = true;
			
				rotateCacheTime = 2;

				float rotationX = ((curX - preX)*0.1f);
				float rotationY = ((curY - preY)*0.1f);
				this.rotationX = transform.localEulerAngles.y + rotationX*sensitivityX;
				this.rotationY += rotationY*sensitivityY;
				this.rotationY = Mathf.Clamp(this.rotationY, minimumY, maximumY);
				transform.localEulerAngles = new Vector3(-this.rotationY, this.rotationX, 0);
			}else{
				preX = curX = preY = curY = 0;
				isRotating = false;
					return;
			}

			
		}
		else
		{
			// In this mode only pitch changes, driven by the "Mouse Y" input axis, and the current
			// yaw is kept.
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
	
	void Start ()
	{
		// Update's touch mode writes pitch to this transform, so an object named "LookObject" must
		// exist when Start runs.
		cameratransform = GameObject.Find("LookObject").transform; 
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;

		// Falls back to 3.2 when no sensitivity has been saved yet.
		sensitivityX = sensitivityY = PlayerPrefs.GetFloat("Sensitivity",3.2f);
		
	}
}
