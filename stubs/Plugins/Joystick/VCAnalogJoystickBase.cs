// Stand-in for the on-screen analog joystick plug-in: a component whose axes the host sets
// (e.g. `set VCAnalogJoystick VCAnalogJoystickBase.AxisX 1` or `call VCAnalogJoystickBase.HostSetAxes stick 0 1`).
using UnityEngine;

public class VCAnalogJoystickBase : MonoBehaviour
{
	public string vcName = "stick";
	public float AxisX, AxisY;

	// The joystick in the scene with that name, or null.
	public static VCAnalogJoystickBase GetInstance(string name)
	{
		foreach (VCAnalogJoystickBase j in Object.FindObjectsOfType(typeof(VCAnalogJoystickBase)))
			if (j.vcName == name) return j;
		return null;
	}

	public static void HostSetAxes(string name, float x, float y)
	{
		VCAnalogJoystickBase j = GetInstance(name);
		if (j == null) { Debug.LogWarning("No joystick named " + name); return; }
		j.AxisX = x; j.AxisY = y;
	}
}
