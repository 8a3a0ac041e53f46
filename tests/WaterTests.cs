/*
 * Checks how SmartWaterBrain picks a material, shader and mesh from Resources by water type, and
 * how it writes the material's properties on each frame. Water builds a plane with a renderer, a
 * coloured sun, a camera and two textures of each kind. Play-mode tests read renderer.material,
 * while edit mode sets the shared material.
 */
using UnityEngine;
using Xunit;

public class WaterTests : HostTest {
	MeshRenderer renderer;
	Light sun;

	SmartWaterBrain Water(int type) {
		sun = new GameObject("Sun").AddComponent<Light>();
		// Distinct channels make the sun's part visible in the results: _SunColor is this colour
		// times 5, and type 2's _Color is the main colour times it.
		sun.color = new Color(1f, 0.5f, 0.25f);
		GameObject plane = new GameObject("Water");
		renderer = plane.AddComponent<MeshRenderer>();
		SmartWaterBrain water = plane.AddComponent<SmartWaterBrain>();
		water.mysun = sun;
		water.mycam = new GameObject("Camera").AddComponent<Camera>();
		water.caustics = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		water.mainwater = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		water.watertype = type;
		water.complex = 3.7f;
		water.mainColor = new Color(0.1f, 0.2f, 0.3f);
		water.transparency = 0.8f;
		water.sunspread = 0.25f;
		return water;
	}

	/// <summary>
	/// Assert.Same against what Load returns demands the very asset at that path, not merely one
	/// that looks alike.
	/// </summary>
	static Object Load(string path, System.Type type) { return Resources.Load(path, type); }

	[Fact]
	public void StartAndAFrameDriveTheRenderersMaterial() {
		Application.isPlaying = true;
		SmartWaterBrain water = Water(1);
		water.texturesize = 4f;
		water.DepthMap = new Texture2D(8, 8);
		Application.PlayFrame(0.1f);
		Material material = renderer.material;
		Assert.Same(Load("Materials Private/Mobile/SmartWaterPlaneMobile02", typeof(Material)), material);
		Assert.Same(material.shader, water.currentshader);
		Assert.Same(Load("Meshes/SmartWater_plane_48x48", typeof(Mesh)), water.currentmesh);
		Assert.Equal(water.mainColor, material.GetColor("_WaterColor"));
		Assert.Equal(sun.color * 5, material.GetColor("_SunColor"));
		Assert.Equal(4f, material.GetFloat("_TextureSize"));
		Assert.Equal(0.25f, material.GetFloat("_SunSpread"));
		// With DepthMap already set, GenerateDepthMap returns it rather than a new texture.
		Assert.Same(water.DepthMap, water.GenerateDepthMap("Assets/depth.png", "Terrain", 512, 0f));
	}

	[Fact]
	public void TypeIsClampedAndAZeroTextureSizeSends1000() {
		Application.isPlaying = true;
		SmartWaterBrain water = Water(1);
		Application.PlayFrame(0.1f);
		water.watertype = 20;
		water.texturesize = 0f;
		// The frame clamps type 20 to 14, which selects the Pro8 material, and sends a texture
		// size of 0 as 1000.
		Application.PlayFrame(0.1f);
		Assert.Equal(14, water.watertype);
		Assert.Same(Load("Materials Private/Pro/SmartWaterPlanePro8", typeof(Material)), renderer.material);
		Assert.Equal(1000f, renderer.material.GetFloat("_TextureSize"));
	}

	[Fact]
	public void AutosetupForcesType0OnAndroidOnly() {
		SmartWaterBrain water = Water(5);
		water.autosetup = true;
		// Start is called directly. On HostTest's default editor platform, autosetup leaves type
		// 5, and only on Android does it force type 0.
		water.Start();
		Assert.Equal(5, water.watertype);
		Application.platform = RuntimePlatform.Android;
		water.Start();
		Assert.Equal(0, water.watertype);
	}

	[Fact]
	public void Type2GetsItsOwnBlockAndNotTheSharedOne() {
		Application.isPlaying = true;
		SmartWaterBrain water = Water(2);
		Application.PlayFrame(0.1f);
		Material material = renderer.material;
		Assert.Equal("SmartWaterGL11-1Pass", material.name);
		Assert.Equal(0.8f, material.GetFloat("_Blend"));
		// _SunHalo reads 0 because the shared property block that the other types get is not
		// applied to type 2.
		Assert.Equal(water.mainColor * sun.color, material.GetColor("_Color"));
		Assert.Equal(0f, material.GetFloat("_SunHalo"));
	}

	[Fact]
	public void UnderwaterTakesTheUnderMaterial() {
		Application.isPlaying = true;
		Water(1);
		// statusunderwater is static and HostTest resets it, so setting it here affects only this
		// test.
		SmartWaterBrain.statusunderwater = true;
		Application.PlayFrame(0.1f);
		Assert.Same(Load("Materials Private/Under/SmartwaterUnderGL2", typeof(Material)), renderer.material);
		Assert.Equal(0.25f, renderer.material.GetFloat("_SunSpread"));
	}

	[Fact]
	public void EditModeSetsTheSharedMaterial() {
		Water(0);
		Application.PlayFrame(0.1f);
		Assert.Null(renderer.material);
		Assert.Equal("SmartWaterPlaneMobile01", renderer.sharedMaterial.name);
	}
}
