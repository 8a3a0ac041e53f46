/*
 * Checks editor and screen components by running frames or sending their messages, then reading
 * the transforms, statics and PlayerPrefs they change. AccelerometerScreen and MeshAt build the
 * scenes. The gizmo tools MergeTextures, SelectObjectsInZone and SetOnGround are run through
 * SendMessage with the message names they handle.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : HostTest {
	UISlider slider;
	GameObject marker;

	/// <summary>
	/// The marker starts at (100, 50, 0), the point the marker test measures from; one frame lets
	/// the Accelerometer run before the assertions.
	/// </summary>
	void AccelerometerScreen() {
		marker = new GameObject("Marker");
		marker.transform.localPosition = new Vector3(100f, 50f, 0f);
		slider = new GameObject("Slider").AddComponent<UISlider>();
		marker.AddComponent<Accelerometer>().sensitivitySlider = slider;
		Application.PlayFrame(0.1f);
	}

	/// <summary>
	/// Builds a 2 by 4 quad centred on the object, with four vertices at x ±1 and y ±2 and UVs at
	/// the corners.
	/// </summary>
	static MeshFilter MeshAt(string name, Vector3 position, bool isStatic) {
		GameObject go = new GameObject(name) { isStatic = isStatic };
		go.transform.position = position;
		go.AddComponent<MeshRenderer>();
		MeshFilter filter = go.AddComponent<MeshFilter>();
		filter.sharedMesh = new Mesh {
			vertices = new[] { new Vector3(-1f, -2f, 0f), new Vector3(1f, -2f, 0f), new Vector3(-1f, 2f, 0f), new Vector3(1f, 2f, 0f) },
			uv = new[] { Vector2.zero, new Vector2(1f, 0f), new Vector2(0f, 1f), Vector2.one } };
		return filter;
	}

	[Fact]
	public void SavedSettingsAreLoadedWithoutRunningTheSliderChange() {
		PlayerPrefs.SetFloat("Accelerometr_x", 0.2f);
		PlayerPrefs.SetFloat("Accelerometr_y", -0.4f);
		PlayerPrefs.SetFloat("AccelSens", 9f);
		AccelerometerScreen();
		Assert.Equal(new Vector2(0.2f, -0.4f), PlayerAcceleratorController.accelerometerOffset);
		Assert.Equal(1f, slider.value);
		Assert.Equal(9f, PlayerAcceleratorController.sensitivity);
	}

	[Fact]
	public void SliderAndCalibrationAreSaved() {
		AccelerometerScreen();
		slider.value = 0.5f;
		Assert.Equal(3f, PlayerAcceleratorController.sensitivity);
		Assert.Equal(3f, PlayerPrefs.GetFloat("AccelSens"));
		Input.acceleration = new Vector3(0.3f, -0.6f, 0.1f);
		marker.SendMessage("CalibrateAccelerometer");
		// Calibration stores the x and y of the acceleration; z (0.1) is dropped.
		Assert.Equal(new Vector2(0.3f, -0.6f), PlayerAcceleratorController.accelerometerOffset);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("Accelerometr_x"));
		Assert.Equal(-0.6f, PlayerPrefs.GetFloat("Accelerometr_y"));
	}

	[Fact]
	public void MarkerShowsTheOffsetOrTheLiveTilt() {
		PlayerPrefs.SetFloat("Accelerometr_x", 0.5f);
		Input.acceleration = new Vector3(-1f, 1f, 0f);
		AccelerometerScreen();
		// Each unit of offset or tilt moves the marker 40. A saved x of 0.5 gives x 120, and with
		// TOUCH control the live tilt (-1, 1) gives (60, 90) instead.
		Assert.Equal(new Vector3(120f, 50f, 0f), marker.transform.localPosition);
		SaveLoadParams.plControl = PlControl.TOUCH;
		Application.PlayFrame(0.1f);
		Assert.Equal(new Vector3(60f, 90f, 0f), marker.transform.localPosition);
	}

	[Fact]
	public void ResolutionFixScalesAndShrinksFixPosOnlyAboveFactor1() {
		Transform[] fixPos = { new GameObject("Panel").transform };
		Screen.SetResolution(1080, 1920, true);
		GameObject narrow = new GameObject("UI Root");
		narrow.AddComponent<ResolutionFix>().fixPos = fixPos;
		Application.PlayFrame(0.1f);
		Assert.Equal(0.9f, narrow.transform.localScale.x, 4);
		Assert.Equal(Vector3.one, fixPos[0].localScale);
		Screen.SetResolution(1200, 1280, true);
		// The second root reuses the same fixPos array. After its frame the panel is scaled by 1 /
		// 1.5, while the first, narrower screen left it at 1.
		new GameObject("UI Root").AddComponent<ResolutionFix>().fixPos = fixPos;
		Application.PlayFrame(0.1f);
		Assert.Equal(new Vector3(1f / 1.5f, 1f / 1.5f, 1f / 1.5f), fixPos[0].localScale);
	}

	[Fact]
	public void MergeTexturesDrawsTheMeshRectAndStepsAVertex() {
		MergeTextures merge = new GameObject("MergeTextures").AddComponent<MergeTextures>();
		merge.mainMF = MeshAt("Main", Vector3.zero, false);
		merge.mfToAdd = MeshAt("ToAdd", new Vector3(1.5f, 2.5f, 5f), false);
		merge.apply = merge.draw = merge.next = true;
		// One pass draws one wire cube at ToAdd's position with the quad's 2 by 4 size and exactly
		// one sphere. It also leaves vertIndex at 1 and clears apply and next.
		string drawn = Output(() => merge.SendMessage("OnDrawGizmos"));
		Assert.Contains("Gizmos.DrawWireCube (1.5, 2.5, 5.0) size (2.0, 4.0, 1.0) RGBA(1.000, 0.000, 0.000, 1.000)", drawn);
		Assert.Contains("Gizmos.DrawSphere (1.0, 2.0, 0.0) radius 0.1 RGBA(0.000, 1.000, 0.000, 1.000)", drawn);
		Assert.Equal(1, Count(drawn, "Gizmos.DrawSphere"));
		Assert.Equal(1, merge.vertIndex);
		Assert.False(merge.apply || merge.next);
		// At 4, the quad's vertex count, next no longer advances vertIndex.
		merge.vertIndex = 4;
		merge.next = true;
		merge.SendMessage("OnDrawGizmos");
		Assert.Equal(4, merge.vertIndex);
	}

	[Fact]
	public void SelectObjectsInZoneSelectsStaticInsideHidesStaticOutside() {
		SelectObjectsInZone zone = new GameObject("Zone").AddComponent<SelectObjectsInZone>();
		zone.transform.position = new Vector3(5f, 0f, 0f);
		zone.gameObject.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
		// The zone box spans x 0 to 10, and y and z -5 to 5. Inside at (9, 4, -4) lies within it,
		// Outside at x 11 is past the edge and gets hidden, and Moving is not static, so it stays
		// active.
		MeshRenderer inside = MeshAt("Inside", new Vector3(9f, 4f, -4f), true).GetComponent<MeshRenderer>();
		GameObject outside = MeshAt("Outside", new Vector3(11f, 0f, 0f), true).gameObject;
		GameObject moving = MeshAt("Moving", new Vector3(30f, 0f, 0f), false).gameObject;
		zone.select = true;
		zone.SendMessage("OnDrawGizmosSelected");
		Assert.Equal(new[] { inside }, zone.selectedObjects);
		Assert.False(outside.activeSelf);
		Assert.True(moving.activeSelf);
		inside.gameObject.isStatic = false;
		// With the object made non-static, this pass disables the selected renderer and marks its
		// object static again.
		zone.toggleSelection = zone.setStatic = true;
		zone.SendMessage("OnDrawGizmosSelected");
		Assert.False(inside.enabled);
		Assert.True(inside.gameObject.isStatic);
	}

	[Fact]
	public void SetOnGroundDropsOntoTheColliderBelowLessTheOffset() {
		GameObject ground = new GameObject("Ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(20f, 2f, 20f);
		Transform above = new GameObject("Tree").transform, beside = new GameObject("Rock").transform;
		above.position = new Vector3(3f, 10f, -2f);
		beside.position = new Vector3(30f, 10f, 0f);
		SetOnGround tool = new GameObject("SetOnGround").AddComponent<SetOnGround>();
		tool.transforms = new[] { above, beside };
		tool.offset = 0.5f;
		tool.activate = true;
		// The ground's top is at y 1, so Tree at (3, 10, -2) lands at 1 - 0.5 = 0.5. Rock at x 30
		// is beyond the ground's half-width of 10 and stays where it is.
		tool.SendMessage("OnDrawGizmos");
		Assert.Equal(new Vector3(3f, 0.5f, -2f), above.position);
		Assert.Equal(new Vector3(30f, 10f, 0f), beside.position);
		Assert.False(tool.activate);
	}
}
