/*
 * Shows a marker that moves over a circle of the given radius around its starting local position
 * as the device tilts, and lets a slider set the tilt sensitivity. Start captures the rest
 * position, restores the saved offset and sensitivity from PlayerPrefs, and then listens to the
 * slider. Update reads either the stored calibration offset or the live acceleration each frame.
 * Calibration and slider changes write their values back to PlayerPrefs.
 */
using UnityEngine;

public class Accelerometer : MonoBehaviour {

	private const float minSens = 1f;
	private const float maxSens = 5f;

	public Vector3 startPos;
	public float speed = 10.0F;
	public float radius = 40.0F;

	public Color okColor;
	public UILabel okLabel;

	private Transform transf;
	public UISlider sensitivitySlider;

	private void Start () {
		
		// Captured before any movement so every later frame is placed relative to the rest
		// position.
		startPos = transform.localPosition;
		transf = transform;
		
		LoadAcceleration();
		// Subscribed only after LoadAcceleration has set the slider, so restoring the saved value
		// does not pass through OnValueChange.
		EventDelegate.Add (sensitivitySlider.onChange, OnValueChange);
	}

	private void OnValueChange() {
		
		// Slider value 0 to 1 maps onto sensitivity 1 to 5; for example, 0.5 gives 3.
		PlayerAcceleratorController.sensitivity = Mathf.Lerp (minSens, maxSens, sensitivitySlider.value);
		PlayerPrefs.SetFloat ("AccelSens", PlayerAcceleratorController.sensitivity);
	}

	private void Update () {
		
		
		Vector3 pos = startPos;
		if(SaveLoadParams.plControl == PlControl.ACCELEROMETER){
			
			// An axis value from -1 to 1 is remapped to 0 to 1 and clamped by Lerp; with radius
			// 40, x = 0.5 gives t = 0.75, which is startPos.x + 20.
			pos.x = Mathf.Lerp(startPos.x - radius, startPos.x + radius, (PlayerAcceleratorController.accelerometerOffset.x + 1.0f) / 2.0f);
			pos.y = Mathf.Lerp(startPos.y - radius, startPos.y + radius, (PlayerAcceleratorController.accelerometerOffset.y + 1.0f) / 2.0f);
			
		}else{
			
			pos.x = Mathf.Lerp(startPos.x - radius, startPos.x + radius, (Input.acceleration.x + 1.0f)/2.0f);
			pos.y = Mathf.Lerp(startPos.y - radius, startPos.y + radius, (Input.acceleration.y + 1.0f)/2.0f);
			
		}
		
		transf.localPosition = pos;
	}

	private void CalibrateAccelerometer(){
		
		// The current tilt becomes the new offset and is saved straight away.
		PlayerAcceleratorController.accelerometerOffset = new Vector2(Input.acceleration.x, Input.acceleration.y);
		
		CustomConsole.Log("Accelerometer offset change to "+PlayerAcceleratorController.accelerometerOffset);
		
		SaveAcceleration();
	}

	private void SaveAcceleration(){
		
		PlayerPrefs.SetFloat("Accelerometr_x", PlayerAcceleratorController.accelerometerOffset.x);
		PlayerPrefs.SetFloat("Accelerometr_y", PlayerAcceleratorController.accelerometerOffset.y);
	}

	private void LoadAcceleration(){
		
		PlayerAcceleratorController.accelerometerOffset.x = PlayerPrefs.GetFloat("Accelerometr_x", 0);
		PlayerAcceleratorController.accelerometerOffset.y = PlayerPrefs.GetFloat("Accelerometr_y", 0);
		
		// Sensitivity defaults to 1 when nothing is saved, which puts the slider at 0.
		PlayerAcceleratorController.sensitivity = PlayerPrefs.GetFloat ("AccelSens", 1);
		sensitivitySlider.value = Mathf.InverseLerp (minSens, maxSens, PlayerAcceleratorController.sensitivity);
	}
}
