// The start. It plays the engine's part for the game's scripts: saves and loads player saves, builds the
// scene that the editor would load and sets the inspector fields, runs the editor tools as the scene view
// does, then presses Play and plays a little over 30 s of frames, printing what shows.
using System;
using System.Collections.Generic;
using System.IO;
using Soomla.Store;
using UnityEngine;
using VelteriaSaves;

class Program {
	static void Main() {
		// Player saves.
		VelteriaSaves.VelteriaSaves saves = new VelteriaSaves.VelteriaSaves { saves = new List<PlayerSaveData> {
			new PlayerSaveData { name = "plMoney", value = "1500" }, new PlayerSaveData { name = "level", value = "3" } } };
		// The save goes to a fixed file in the temp folder; File.Create truncates one left by an
		// earlier run.
		string path = Path.Combine(Path.GetTempPath(), "velteria.sav");
		VelteriaSerializer serializer = new VelteriaSerializer();
		// The write stream is closed at the end of this statement, before the same file is opened
		// again for reading.
		using (FileStream file = File.Create(path)) serializer.Serialize(file, saves);
		using (FileStream file = File.OpenRead(path)) {
			VelteriaSaves.VelteriaSaves read = (VelteriaSaves.VelteriaSaves)serializer.Deserialize(file, null, typeof(VelteriaSaves.VelteriaSaves));
			foreach (PlayerSaveData entry in read.saves) Console.WriteLine("save read back: " + entry.name + " = " + entry.value);
		}
		// The static money is set by hand to the save's own plMoney value; the entries read back
		// are only printed.
		SaveLoadParams.plMoney = 1500;

		// The scene: camera, sun, water.
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		Light sun = new GameObject("Sun").AddComponent<Light>();
		sun.color = new Color(1f, 0.9f, 0.7f);
		sun.transform.position = new Vector3(0f, 100f, 50f);
		GameObject waterPlane = new GameObject("Water");
		MeshRenderer waterRenderer = waterPlane.AddComponent<MeshRenderer>();
		// Its Awake, if it has one, runs inside AddComponent, before the fields below are set;
		// Start runs only in the first played frame, after them.
		SmartWaterBrain water = waterPlane.AddComponent<SmartWaterBrain>();
		water.mysun = sun;
		water.mycam = cam;
		water.caustics = Blank("caustics", 16);
		water.mainwater = Blank("water", 8);
		water.watertype = 1;
		water.complex = 3f;
		water.movex = 5f;
		water.mainColor = new Color(0.1f, 0.4f, 0.5f);

		// Menus, store, dialogs, ads, the accelerometer screen and the UI root.
		new GameObject("MainMenuConroller").AddComponent<MainMenuConroller>();
		// The static label is set before the store behaviour is added, so it is already there when
		// that behaviour wakes.
		SoomlaEventHandler.storeMoneyLbl = new GameObject("MoneyLabel").AddComponent<UILabel>();
		new GameObject("Store").AddComponent<SoomlaEventHandler>();
		// Each dialog hides itself in Awake, so both stay inactive until something opens them.
		Dialog("RESTORE_SUCESS");
		Dialog("RESTORE_FAILURE");
		new GameObject("Tapjoy").AddComponent<MyTapjoy>();
		GameObject marker = new GameObject("AccelerometerMarker");
		marker.transform.localPosition = new Vector3(100f, 50f, 0f);
		UISlider slider = new GameObject("SensitivitySlider").AddComponent<UISlider>();
		marker.AddComponent<Accelerometer>().sensitivitySlider = slider;
		// Set before the UI root is added, so whatever its component reads from Screen while
		// waking gives 1080×1920 instead of 800×1280.
		Screen.SetResolution(1080, 1920, true);
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<ResolutionFix>().fixPos = new Transform[] { new GameObject("Panel").transform };
		Console.WriteLine("UI root scale " + uiRoot.transform.localScale);
		ADSInitialization.Initialize();

		// Edit mode: the editor tools, their toggles set in the inspector, as the scene view draws gizmos.
		MergeTextures merge = new GameObject("MergeTextures").AddComponent<MergeTextures>();
		merge.mainMF = MeshObject("MainMesh", new Vector3(0f, 0f, 5f), false);
		merge.mfToAdd = MeshObject("MeshToAdd", new Vector3(1.5f, 1.5f, 5f), false);
		// The chained assignment sets all three toggles to true.
		merge.apply = merge.draw = merge.next = true;
		// Application.isPlaying is still false here, as in edit mode; SendMessage calls the method
		// by name on each behaviour of the object, whatever its visibility.
		merge.SendMessage("OnDrawGizmos");
		SelectObjectsInZone zone = new GameObject("Zone").AddComponent<SelectObjectsInZone>();
		zone.transform.position = new Vector3(-50f, 0f, 0f);
		// The zone spans x −55 to −45 and y, z −5 to 5, so RockInside at (−52, 1, 0) lies in it
		// and RockOutside at x −30 does not.
		zone.gameObject.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
		MeshObject("RockInside", new Vector3(-52f, 1f, 0f), true);
		GameObject outside = MeshObject("RockOutside", new Vector3(-30f, 0f, 0f), true).gameObject;
		zone.select = true;
		zone.SendMessage("OnDrawGizmosSelected");
		zone.toggleSelection = zone.setStatic = true;
		// The second pass runs with the two extra toggles on, after the first pass had only select
		// on.
		zone.SendMessage("OnDrawGizmosSelected");
		// Indexing the first entry needs at least one object to have been selected.
		Console.WriteLine("zone selected " + zone.selectedObjects.Count + " (renderer enabled " + zone.selectedObjects[0].enabled + "), RockOutside active " + outside.activeSelf);
		GameObject ground = new GameObject("Ground");
		ground.transform.position = new Vector3(50f, 0f, 0f);
		// The box spans x 40 to 60 and y −1 to 1; straight down from the tree at (50, 10, 0), a
		// ray meets its top face at y = 1.
		ground.AddComponent<BoxCollider>().size = new Vector3(20f, 2f, 20f);
		Transform tree = new GameObject("Tree").transform;
		tree.position = new Vector3(50f, 10f, 0f);
		SetOnGround setOnGround = new GameObject("SetOnGround").AddComponent<SetOnGround>();
		setOnGround.transforms = new Transform[] { tree };
		setOnGround.offset = 0.5f;
		setOnGround.activate = true;
		setOnGround.SendMessage("OnDrawGizmos");
		Console.WriteLine("Tree set on ground at " + tree.position);

		// Play.
		Application.isPlaying = true;
		// The tilt is set once and stays the same for every frame.
		Input.acceleration = new Vector3(0.5f, -0.25f, 0f);
		// 31 × 30 = 930 frames of 1/30 s, so Time.time ends near 31 s and any coroutine waiting up
		// to that long gets resumed.
		for (int frame = 1; frame <= 31 * 30; frame++) {
			Application.PlayFrame(1f / 30f);
			// By this point the first frame has already run every Start and then every Update.
			if (frame == 1) {
				Console.WriteLine("money label " + SoomlaEventHandler.storeMoneyLbl.text);
				// The value goes from 0 to 0.5, and only a changed value runs the slider's
				// onChange delegates.
				slider.value = 0.5f;
				marker.SendMessage("CalibrateAccelerometer");
				MyAdMob.ShowInterstitial();
				MyAdMob.HideBunner();
				MyAdMob.ShowBunner();
				ADCAdManager manager = ADCAdManager.Instance;
				AdColony.OnVideoStarted();
				Console.WriteLine("volume during a video " + AudioListener.volume);
				AdColony.OnVideoFinished(true);
				new MyITapjoyEvent { eventName = "level_complete" }.Show(true);
				StoreEvents.OnCurrencyBalanceChanged(new VirtualCurrency("Coins", MyIStore.COINS_ID), 2500, 1000);
				StoreEvents.OnRestoreTransactionsFinished(true);
				StoreEvents.OnRestoreTransactionsFinished(true);
				// The stub's GameObject.Find searches active objects only.
				Console.WriteLine("RESTORE_SUCESS shown " + GameObject.Find("RESTORE_SUCESS").activeSelf);
			}
		}
		Console.WriteLine("water material " + waterRenderer.material.name + ", _WaterColor " + waterRenderer.material.GetColor("_WaterColor")
			+ ", _SunColor " + waterRenderer.material.GetColor("_SunColor") + ", _MovX " + waterRenderer.material.GetFloat("_MovX")
			+ ", _TextureSize " + waterRenderer.material.GetFloat("_TextureSize"));
		Console.WriteLine("money label " + SoomlaEventHandler.storeMoneyLbl.text + ", sensitivity " + PlayerAcceleratorController.sensitivity
			+ ", marker at " + marker.transform.localPosition);
		StoreEvents.OnItemPurchased(new PurchasableVirtualItem("No ads", "no_ads"), "");
	}

	static Texture[] Blank(string name, int count) {
		Texture[] textures = new Texture[count];
		// The stub ignores the size; only the name tells the textures apart.
		for (int i = 0; i < count; i++) textures[i] = new Texture2D(256, 256) { name = name + i };
		return textures;
	}

	// Dialogs are built inactive so that their name is set before they wake, as a loaded scene does.
	static void Dialog(string dialogName) {
		GameObject dialog = new GameObject(dialogName);
		dialog.SetActive(false);
		// While the object is inactive, AddComponent does not wake the dialog; SetActive(true)
		// then runs its Awake.
		dialog.AddComponent<MyUIDialog>().dialogName = dialogName;
		dialog.SetActive(true);
	}

	// A unit quad with its UV corners.
	static MeshFilter MeshObject(string name, Vector3 position, bool isStatic) {
		GameObject go = new GameObject(name) { isStatic = isStatic };
		go.transform.position = position;
		go.AddComponent<MeshRenderer>();
		MeshFilter filter = go.AddComponent<MeshFilter>();
		// Corners run from −1 to 1 and line up with UVs from 0 to 1 in the same vertex order.
		filter.sharedMesh = new Mesh {
			vertices = new Vector3[] { new Vector3(-1f, -1f, 0f), new Vector3(1f, -1f, 0f), new Vector3(-1f, 1f, 0f), new Vector3(1f, 1f, 0f) },
			uv = new Vector2[] { Vector2.zero, new Vector2(1f, 0f), new Vector2(0f, 1f), Vector2.one } };
		return filter;
	}
}
