// Stand-in for the Realistic Car Controller (a store asset): only the control setting that the game switches.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool steeringWheelControl;
}
