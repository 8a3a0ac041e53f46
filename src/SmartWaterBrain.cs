/*
 * Drives a water surface's material every frame. Start loads water materials, underwater materials
 * and plane meshes from Resources into arrays. Each LateUpdate then picks the current material
 * from the water type and the shared underwater flag, advances the animated texture frames and
 * scroll offsets, writes the inspector values into the material's shader properties, and assigns
 * that material to the Renderer. Start calls InitShaders, which fills the arrays and then calls
 * PrivateInit. LateUpdate calls PrivateInit again every frame, and calls InitShaders again
 * whenever the slot for the current type is empty. Because of ExecuteInEditMode, this cycle also
 * runs in the editor.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class SmartWaterBrain : MonoBehaviour
{
    /// <summary>
    /// Index into the stored material arrays, and the selector for the per-type branch in
    /// LateUpdate. LateUpdate clamps it to 0 through maxnbrshaders minus one, which is 14. Example:
    /// 0 picks the SmartWaterPlaneMobile01 path, 2 the GL11-1Pass path and 7 the first Pro path.
    /// </summary>
    public int watertype = 1;
    [NonSerialized]
    public static bool statusunderwater;
    public GameObject mainTerrain;
    /// <summary>
    /// Sent as _DepthMap by the shared property block, and again in the underwater case, so even
    /// type 2 gets it while underwater.
    /// </summary>
    public Texture2D currentdepthmap;
    public int colorspace;
    public int antialias;
    /// <summary>
    /// Taken from whichever material PrivateInit picks; the shader itself is never changed here.
    /// </summary>
    public Shader currentshader;
    public Material currentmaterial;
    /// <summary>
    /// Chosen by PrivateInit from storedmeshes using the truncated complex value.
    /// </summary>
    public Mesh currentmesh;
    /// <summary>
    /// In the independent mode this is the material used underwater and must be assigned. Otherwise
    /// PrivateInit overwrites it with the loaded underwater material for the current type.
    /// </summary>
    public Material currentundermaterial;
    /// <summary>
    /// Filled by InitShaders, one slot per pathmaterial entry plus one spare, so watertype indexes
    /// it and the path list the same way.
    /// </summary>
    public Material[] storedmaterialwater;
    public Mesh[] storedmeshes;
    /// <summary>
    /// Filled only when materialindependant is false; in the independent mode its slots stay empty.
    /// </summary>
    public Material[] storedmaterialunder;
    [SerializeField]
    private Material excurrentmaterial;
    /// <summary>
    /// When true and running on Android, Start forces watertype to 0 before the materials load.
    /// </summary>
    public bool autosetup;
    public int depthmapmaxy;
    public float shininess;
    public float depthadjust;
    /// <summary>
    /// Sent as _Flow by the shared block and again by types 12 and up.
    /// </summary>
    public float flow;
    public float groundprecision;
    /// <summary>
    /// A float used as a mesh index and truncated toward zero. Example: 2.7 picks storedmeshes[2],
    /// the 32x32 plane path.
    /// </summary>
    public float complex;
    /// <summary>
    /// Types 4, 5 and 7 to 14 send its reciprocal as _Distance. Example: 4 arrives as 0.25; 0 gives
    /// float infinity.
    /// </summary>
    public float distance;
    /// <summary>
    /// The four mix values are scaled before types 3, 4, 5 and 7 to 14 send them: mix1, mix2 and
    /// mix4 by 0.2 and mix3 by 0.3. Example: mix3 of 1 arrives as 0.3.
    /// </summary>
    public float mix1;
    public float mix2;
    public float mix3;
    public float mix4;
    public bool fixedypos;
    /// <summary>
    /// An int sent as a float, so the shader sees 0 or 1 (or whatever integer is set).
    /// </summary>
    public int foamonoff;
    public int wavesonoff;
    /// <summary>
    /// The wave values are scaled differently per type. Type 3 multiplies amplitude by 10,
    /// frequency by 0.05 and speed by 5. Type 5 uses the same amplitude and frequency scaling but
    /// multiplies speed by 0.2. Types 12 and up send amplitude raw, frequency times 0.01, steepness
    /// times 0.1 and speed times 0.2. Example: frequency 2 arrives as 0.1 for types 3 and 5 and as
    /// 0.02 for 12 and up.
    /// </summary>
    public float wavesamplitude;
    public float wavesintensity;
    public float wavesfrequency;
    public float wavesstepness;
    public float wavesspeed;
    public int debugonoff;
    /// <summary>
    /// When true, PrivateInit takes the materials from currentundermaterial and excurrentmaterial
    /// instead of the loaded arrays, skips loading the underwater materials and leaves currentmesh
    /// untouched.
    /// </summary>
    public bool materialindependant;
    public int depthmapreso = 1024;
    public float adjustborders = 1;
    public int delayx = 10;
    public int delayxtemp;
    /// <summary>
    /// Sent as _Gamma by types 4 and up.
    /// </summary>
    public float gamma = 2.2f;
    public Texture2D SmartWaterImage;
    public Texture2D DepthMap;
    /// <summary>
    /// LateUpdate picks a frame from this array with a modulo of its length, so it needs at least
    /// one entry.
    /// </summary>
    public Texture[] caustics;
    /// <summary>
    /// Cycled the same way as caustics and also needs at least one entry.
    /// </summary>
    public Texture[] mainwater;
    /// <summary>
    /// Frames per second of the caustics and mainwater cycling. It also scales the time fed into
    /// the _BendA and _BendB waves.
    /// </summary>
    public int framesPerSecond = 10;
    /// <summary>
    /// Its position is sent as _CameraPosition by the shared block, so it must be assigned for
    /// every type except 2.
    /// </summary>
    public Camera mycam;
    /// <summary>
    /// Its color, intensity and position are read every LateUpdate. Type 2 also multiplies by its
    /// color, so it must be assigned for every type.
    /// </summary>
    public Light mysun;
    [NonSerialized]
    public static float myposy;
    public float groundpower;
    public float waterthickness = 1f;
    /// <summary>
    /// Per-frame scroll increment. LateUpdate adds movex / 10000 to movexi on each call.
    /// </summary>
    public float movex;
    public float movey;
    public float depthfactor;
    /// <summary>
    /// Accumulated scroll offsets. After N LateUpdate calls movexi equals N × movex / 10000; with
    /// movex 5 that is 0.5 after 1000 frames.
    /// </summary>
    private float movexi;
    private float moveyi;
    public Texture2D fresnelTexture;
    public Texture2D foamTexture;
    public Texture2D reflectionTexture;
    [NonSerialized]
    public static RenderTexture reflectionTexturePRO;
    public Texture2D bumpTexture;
    public Texture2D maintexTexture;
    public Texture2D maintexTexture1;
    [NonSerialized]
    public static Texture2D causticsTexture;
    /// <summary>
    /// Multiplied component-wise by the sun color before it is sent, so a white sun leaves it
    /// unchanged.
    /// </summary>
    public Color causticsColor;
    public Color specularColor;
    public Color mainColor;
    public Color underColor;
    /// <summary>
    /// Type 2 sends it as _Blend and sends it minus one as _Transparency; the other types send it
    /// raw.
    /// </summary>
    public float transparency;
    public Color sunColor;
    public float refractionpower;
    public float specular;
    public float sunpower;
    /// <summary>
    /// Sent as 2 minus this value. Example: 0.5 arrives as 1.5.
    /// </summary>
    public float sunhalo;
    /// <summary>
    /// The shared block sends 1 minus this value. Types 0, 1, 3 and 6 and the underwater case then
    /// overwrite it with the raw value, so 0.3 reaches those shaders as 0.3 and all others as 0.7.
    /// </summary>
    public float sunspread;
    /// <summary>
    /// Doubled before it is sent as _CausticPower.
    /// </summary>
    public float causticpower;
    /// <summary>
    /// Sent raw, except that types 1 and 3 overwrite it with one tenth of the value.
    /// </summary>
    public float reflectionpower = 0.5f;
    /// <summary>
    /// Type 2 uses it for a tiling of 500 minus 50 times this value on both textures. Example: 0.5
    /// gives 475.
    /// </summary>
    public float causticsize = 0.5f;
    public float foamsize = 0.5f;
    /// <summary>
    /// Multiplied by 100 before sending. Example: 0.5 arrives as 50.
    /// </summary>
    public float reflectionsize = 0.5f;
    /// <summary>
    /// LateUpdate replaces 0 with 1000 before sending, so the shader never receives a zero texture
    /// size.
    /// </summary>
    public float texturesize = 1f;
    /// <summary>
    /// Divided by a fixed constant before it is sent as _Disturbance.
    /// </summary>
    public float disturbance = 1f;
    public float strenght;
    public float foamstrenght;
    public float turbulance;
    /// <summary>
    /// The shared block sends a fifth of it; types 1 and 3 overwrite that with the raw value.
    /// Example: 1 arrives as 0.2 or as 1.
    /// </summary>
    public float coastalfade;
    /// <summary>
    /// Type 3 sends a tenth of it; types 5 and 12 and up send it raw.
    /// </summary>
    public float borderwave;
    public float depthtransparency;
    public float distancefogadjust = 0.1f;
    private Shader shader;
    private Color savefogcolor;
    private float savefogdensity;
    private float savefogstart;
    private float savefogend;
    private Material saveskybox;
    private bool status = true;
    private float gali = 1f;
    private Vector3 savescale;
    /// <summary>
    /// Frame index into caustics, recomputed every LateUpdate.
    /// </summary>
    public int index;
    public int index1;
    /// <summary>
    /// Sent as _Mix by every type except 2 and 7.
    /// </summary>
    public float indexf1;
    [NonSerialized]
    public static float posy;
    public int bounce;
    public int sw;
    [NonSerialized]
    public static float stepjump = 10f;
    /// <summary>
    /// While 0, the next LateUpdate does its first-call setup and sets this to 1. Because the field
    /// is public and serialized, a 1 saved with the scene skips that setup after loading.
    /// </summary>
    public int calledfirsttime;
    private string webtext = "0.0";
    /// <summary>
    /// Upper bound for watertype. LateUpdate keeps the type at or below this value minus one.
    /// </summary>
    private int maxnbrshaders = 15;
    /// <summary>
    /// Underwater material paths, relative to a Resources folder as Resources.Load expects. They
    /// are loaded only when materialindependant is false.
    /// </summary>
    private string[] pathsu = new string[] { "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2", "Materials Private/Under/SmartwaterUnderGL2" };
    /// <summary>
    /// Above-water material paths, indexed by watertype, relative to a Resources folder.
    /// </summary>
    private string[] pathmaterial = new string[] { "Materials Private/Mobile/SmartWaterPlaneMobile01", "Materials Private/Mobile/SmartWaterPlaneMobile02", "Materials Private/Mobile/SmartWaterGL11-1Pass", "Materials Private/Mobile/SmartWaterPlaneMobile03", "Materials Private/Basic/SmartWaterPlaneBasic3g", "Materials Private/Basic/SmartWaterPlaneBasic4g", "Materials Private/Cartoon/SmartWaterCartoon1", "Materials Private/Pro/SmartWaterPlanePro1", "Materials Private/Pro/SmartWaterPlanePro2", "Materials Private/Pro/SmartWaterPlanePro3", "Materials Private/Pro/SmartWaterPlanePro4", "Materials Private/Pro/SmartWaterPlanePro5", "Materials Private/Pro/SmartWaterPlanePro6", "Materials Private/Pro/SmartWaterPlanePro7", "Materials Private/Pro/SmartWaterPlanePro8", "Materials Private/Pro/SmartWaterPlanePro8", "Materials Private/Pro/SmartWaterPlanePro8" };
    /// <summary>
    /// Plane mesh paths, indexed by the truncated complex value.
    /// </summary>
    private string[] pathmeshes = new string[] { "Meshes/Smartwater_Plane_16x16", "Meshes/Smartwater_Plane_24x24", "Meshes/Smartwater_Plane_32x32", "Meshes/SmartWater_plane_48x48", "Meshes/Smartwater_Plane_64x64", "Meshes/Smartwater_Plane_96x96", "Meshes/Smartwater_Plane_128x128", "Meshes/Smartwater_Plane_128x128", "Meshes/Smartwater_Plane_128x128" };



    /// <summary>
    /// Runs before the first LateUpdate, so the arrays and currentmaterial exist by the time the
    /// per-frame code reads them.
    /// </summary>
    public virtual void Start()
    {
        myposy = transform.localPosition.y;
        // Unity raises an error when a tag is not defined in the project's tag list, so the
        // "SmartWater" tag must exist.
        gameObject.tag = "SmartWater";
        if (autosetup)
        {
            // Only with autosetup enabled and on Android is the type forced to 0; other platforms
            // keep the inspector value.
            if (Application.platform == RuntimePlatform.Android)
            {
                watertype = 0;
            }
        }
        InitShaders();
    }

    /// <summary>
    /// Rebuilds the three arrays from scratch and then refreshes the current selection through
    /// PrivateInit. Resources.Load returns null for a path it cannot find, which leaves that slot
    /// empty.
    /// </summary>
    public virtual void InitShaders()
    {
        storedmaterialwater = new Material[pathmaterial.Length + 1];
        storedmaterialunder = new Material[pathmaterial.Length + 1];
        storedmeshes = new Mesh[pathmeshes.Length + 1];
        int i;
        // Slot i comes from pathmaterial[i], so a watertype value reads the material loaded from
        // the same path index.
        for (i = 0; i < pathmaterial.Length - 1; i++)
        {
            storedmaterialwater[i] = (Material)Resources.Load(pathmaterial[i], typeof(Material));
        }
        for (i = 0; i < pathmeshes.Length - 1; i++)
        {
            storedmeshes[i] = (Mesh)Resources.Load(pathmeshes[i], typeof(Mesh));
            // Logs each mesh path together with what Resources.Load returned, once per InitShaders
            // call.
            Debug.Log("storedmeshes : " + i + "-exist:" + pathmeshes[i] + " - responseload=" + storedmeshes[i]);
        }
        // The underwater set is loaded only here, because the independent mode takes its
        // underwater material from currentundermaterial instead.
        if (!materialindependant)
        {
            for (i = 0; i < pathsu.Length - 1; i++)
            {
                storedmaterialunder[i] = (Material)Resources.Load(pathsu[i], typeof(Material));
            }
            // Both branches end in PrivateInit, so the current material reflects the newly loaded
            // arrays before the next frame.
            PrivateInit();
        }
        else
        {
            PrivateInit();
        }
    }

    /// <summary>
    /// Chooses currentmaterial, currentshader and possibly currentmesh from two switches: the
    /// static underwater flag and materialindependant. In the non-independent mode, watertype
    /// indexes the loaded arrays; in the independent mode, the inspector or cached materials are
    /// used.
    /// </summary>
    public virtual void PrivateInit()
    {
        if (statusunderwater)
        {
            if (materialindependant)
            {
                // Requires currentundermaterial to be assigned, because the next line reads its
                // shader.
                currentmaterial = currentundermaterial;
                currentshader = currentmaterial.shader;
            }
            else
            {
                // Requires a loaded underwater material at this watertype slot, because its shader
                // is read next.
                currentmaterial = storedmaterialunder[watertype];
                currentshader = currentmaterial.shader;
                currentmesh = storedmeshes[(int)complex];
            }
        }
        else
        {
            if (materialindependant)
            {
                // Fills the cache from the loaded array only when nothing is cached yet, so a
                // material set in the inspector or by the first LateUpdate takes priority.
                if (excurrentmaterial == null)
                {
                    excurrentmaterial = storedmaterialwater[watertype];
                }
                currentmaterial = excurrentmaterial;
                currentshader = currentmaterial.shader;
            }
            else
            {
                currentmaterial = storedmaterialwater[watertype];
                // Also records the matching underwater material. If materialindependant is
                // switched on later, the underwater case reuses it.
                currentundermaterial = storedmaterialunder[watertype];
                currentshader = storedmaterialwater[watertype].shader;
                currentmesh = storedmeshes[(int)complex];
            }
        }
    }

    /// <summary>
    /// Runs after every Update. It sanitizes the inputs, advances the animation, reselects the
    /// material through PrivateInit, writes the shared shader properties (for types other than 2),
    /// then applies either the underwater overrides or the branch for the current type, and finally
    /// assigns the material. Later SetFloat calls for the same property replace earlier ones, so
    /// the per-type branches deliberately overwrite values from the shared block.
    /// </summary>
    public virtual void LateUpdate()
    {
        // Example: a watertype of 20 becomes 14, and the next check turns -3 into 0, keeping the
        // array lookups below within the loaded range.
        if (watertype >= maxnbrshaders - 1)
        {
            watertype = maxnbrshaders - 1;
        }
        if (watertype < 0)
        {
            watertype = 0;
        }
        if (texturesize == 0)
        {
            texturesize = 1000;
        }
        // Seeds the independent-mode cache with the material chosen in Start, and in the
        // non-independent mode picks the mesh once.
        if (calledfirsttime == 0)
        {
            excurrentmaterial = currentmaterial;
            calledfirsttime = 1;
            if (!materialindependant)
            {
                currentmesh = storedmeshes[(int)complex];
            }
        }
        // The scroll offsets grow on every call, so a constant movex keeps the surface moving.
        movexi += movex / 10000;
        moveyi += movey / 10000;
        // Example: at Time.time 2.35 with framesPerSecond 10 and 16 caustics textures, 23.5 % 16
        // is 7.5, which truncates to frame 7.
        index = (int)(Time.time * framesPerSecond % caustics.Length);
        // The as cast yields null when the entry is not a Texture2D, and that null is then sent as
        // _Caustics.
        causticsTexture = caustics[index] as Texture2D;
        // Picks the mainwater frame the same way; with 8 textures, index1 cycles through 0..7.
        index1 = (int)(Time.time * framesPerSecond % mainwater.Length);
        maintexTexture = mainwater[index1] as Texture2D;
        // Reloads everything when the slot for the current type is empty. If Resources cannot find
        // that path, the slot stays null and the reload repeats every frame.
        if (storedmaterialwater[watertype] == null)
        {
            InitShaders();
        }
        // Called every frame, so changes to watertype, complex or the underwater flag take effect
        // immediately.
        PrivateInit();
        // Type 2 skips the shared block entirely and gets its own property set in the branch
        // further down.
        if (watertype != 2)
        {
            // Type 7 gets everything in the shared block except _Mix, _MainTex and _MainTex1.
            if (watertype != 7)
            {
                currentmaterial.SetFloat("_Mix", indexf1);
                currentmaterial.SetTexture("_MainTex", maintexTexture);
                currentmaterial.SetTexture("_MainTex1", maintexTexture1);
                // Only types 9 and up receive the reflection texture.
                if (watertype >= 9)
                {
                    currentmaterial.SetTexture("_ReflectionTex", reflectionTexture);
                }
            }
            currentmaterial.SetTexture("_Caustics", causticsTexture);
            currentmaterial.SetTexture("_Bump", bumpTexture);
            currentmaterial.SetTexture("_Fresnel", fresnelTexture);
            currentmaterial.SetColor("_WaterColor", mainColor);
            // Component-wise product. Example: a caustics color of (1, 0.5, 0.5) under a sun color
            // of (1, 1, 0.8) gives (1, 0.5, 0.4).
            currentmaterial.SetColor("_CausticsColor", causticsColor * mysun.color);
            // Scaled by 5, so a white sun arrives as (5, 5, 5) in RGB, with alpha 5 as well.
            currentmaterial.SetColor("_SunColor", mysun.color * 5);
            currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
            currentmaterial.SetFloat("_Transparency", transparency);
            currentmaterial.SetFloat("_Specular", specular);
            currentmaterial.SetFloat("_MovX", movexi);
            currentmaterial.SetFloat("_MovY", moveyi);
            // Example: a sunhalo of 0.5 arrives as 1.5.
            currentmaterial.SetFloat("_SunHalo", 2 - sunhalo);
            currentmaterial.SetFloat("_CausticSize", causticsize);
            currentmaterial.SetFloat("_FoamSize", foamsize);
            currentmaterial.SetFloat("_ReflectionSize", reflectionsize * 100);
            currentmaterial.SetFloat("_TextureSize", texturesize);
            currentmaterial.SetFloat("_RefractionPower", refractionpower);
            currentmaterial.SetFloat("_ReflectionPower", reflectionpower);
            currentmaterial.SetVector("_SunPosition", mysun.transform.position);
            currentmaterial.SetFloat("_SunPower", sunpower);
            currentmaterial.SetFloat("_Shininess", shininess);
            currentmaterial.SetFloat("_CausticPower", causticpower * 2);
            // Slow oscillation plus the scroll offset. Example: at Time.time 100 with
            // framesPerSecond 10, the argument is 0.5, cos(0.5) ≈ 0.878, and _BendA ≈ 0.378 +
            // movexi.
            currentmaterial.SetFloat("_BendA", Mathf.Cos(Time.time * framesPerSecond / 1000 * 0.5f) - 0.5f + movexi);
            // Same argument as _BendA but using sine and an offset of +0.5. Example: sin(0.5) ≈
            // 0.479, so _BendB ≈ 0.979 + moveyi.
            currentmaterial.SetFloat("_BendB", Mathf.Sin(Time.time * framesPerSecond / 1000 * 0.5f) + 0.5f + moveyi);
            currentmaterial.SetTexture("_Foam", foamTexture);
            currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
            currentmaterial.SetFloat("_DepthFactor", depthfactor);
            currentmaterial.SetFloat("_DistanceFogAdjust", distancefogadjust);
            // Multiplied by 4, so a mid grey under color of 0.25 reaches the shader as 1.
            currentmaterial.SetColor("_UnderColor", underColor * 4);
            currentmaterial.SetFloat("_Disturbance", disturbance / 10000231);
            currentmaterial.SetFloat("_Turbulance", turbulance);
            currentmaterial.SetVector("_CameraPosition", mycam.transform.position);
            // Example: a coastalfade of 1 arrives as 0.2 unless type 1 or 3 overwrites it below.
            currentmaterial.SetFloat("_CoastalFade", coastalfade / 5);
            currentmaterial.SetFloat("_SunLight", mysun.intensity);
            currentmaterial.SetFloat("_FoamOnOff", foamonoff);
            currentmaterial.SetFloat("_Flow", flow);
            currentmaterial.SetFloat("_Precision", groundprecision);
            currentmaterial.SetTexture("_DepthMap", currentdepthmap);
        }
        // While underwater this replaces the whole per-type chain. It restores the raw _SunSpread
        // and resends the depth map, so underwater type 2 also receives a depth map.
        if (statusunderwater)
        {
            currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
            currentmaterial.SetFloat("_SunSpread", sunspread);
            currentmaterial.SetTexture("_DepthMap", currentdepthmap);
        }
        else
        {
            // Type 0 only replaces the 1 minus sunspread from the shared block with the raw value.
            if (watertype == 0)
            {
                currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                currentmaterial.SetFloat("_SunSpread", sunspread);
            }
            else
            {
                // Type 1 overrides several shared values. Example: a refractionpower of 1 becomes
                // 0.5, a reflectionpower of 1 becomes 0.1, and the coastalfade of 1 goes back to 1
                // instead of 0.2.
                if (watertype == 1)
                {
                    currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                    currentmaterial.SetFloat("_SunSpread", sunspread);
                    currentmaterial.SetFloat("_RefractionPower", refractionpower * 0.5f);
                    currentmaterial.SetFloat("_ReflectionPower", reflectionpower * 0.1f);
                    currentmaterial.SetFloat("_CoastalFade", coastalfade);
                    currentmaterial.SetFloat("_Turbulance", turbulance * 0.1f);
                }
                else
                {
                    // Type 2 uses its own property names (_BumpTex, _Blend, _Color, _Emission,
                    // _SpecColor) and reuses the current caustics frame as the bump texture.
                    if (watertype == 2)
                    {
                        currentmaterial.SetTexture("_MainTex", maintexTexture);
                        currentmaterial.SetTexture("_BumpTex", causticsTexture);
                        currentmaterial.SetFloat("_Blend", transparency);
                        // Example: a transparency of 0.8 sends _Blend 0.8 and _Transparency -0.2.
                        currentmaterial.SetFloat("_Transparency", transparency - 1);
                        currentmaterial.SetColor("_Color", mainColor * mysun.color);
                        currentmaterial.SetColor("_Emission", causticsColor * mysun.color);
                        currentmaterial.SetColor("_SpecColor", specularColor * 0.1f);
                        // A larger causticsize gives a smaller tiling. Example: a causticsize of 2
                        // gives 400 on both axes.
                        currentmaterial.SetTextureScale("_MainTex", new Vector2(500 - causticsize * 50, 500 - causticsize * 50));
                        currentmaterial.SetTextureScale("_BumpTex", new Vector2(500 - causticsize * 50, 500 - causticsize * 50));
                    }
                    else
                    {
                        // Type 3 combines the type 1 overrides with the mix weights, slowed
                        // scrolling at 0.2 times the offset, and the wave settings.
                        if (watertype == 3)
                        {
                            currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                            currentmaterial.SetFloat("_SunSpread", sunspread);
                            currentmaterial.SetFloat("_RefractionPower", refractionpower * 0.5f);
                            currentmaterial.SetFloat("_ReflectionPower", reflectionpower * 0.1f);
                            currentmaterial.SetFloat("_CoastalFade", coastalfade);
                            currentmaterial.SetFloat("_Turbulance", turbulance * 0.1f);
                            currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                            currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                            currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                            currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                            // Scrolling for this type runs at a fifth of the accumulated offset.
                            // Example: a movexi of 0.5 arrives as 0.1.
                            currentmaterial.SetFloat("_MovX", movexi * 0.2f);
                            currentmaterial.SetFloat("_MovY", moveyi * 0.2f);
                            currentmaterial.SetFloat("_WavesOnOff", wavesonoff);
                            currentmaterial.SetFloat("_WavesAmplitude", wavesamplitude * 10);
                            currentmaterial.SetFloat("_WavesFrequency", wavesfrequency * 0.05f);
                            currentmaterial.SetFloat("_WavesStepness", wavesstepness);
                            currentmaterial.SetFloat("_WavesSpeed", wavesspeed * 5);
                            currentmaterial.SetFloat("_GerstnerIntensity", wavesintensity);
                            currentmaterial.SetFloat("_BorderWave", borderwave * 0.1f);
                        }
                        else
                        {
                            // Type 4 resends values that match the shared block and adds gamma,
                            // ground, strength, distance and the mix weights.
                            if (watertype == 4)
                            {
                                currentmaterial.SetFloat("_SunPower", sunpower);
                                currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                currentmaterial.SetFloat("_Gamma", gamma);
                                currentmaterial.SetFloat("_GroundPower", groundpower);
                                currentmaterial.SetFloat("_Strenght", strenght);
                                currentmaterial.SetFloat("_Distance", 1 / distance);
                                currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                            }
                            else
                            {
                                // Type 5 uses type 3's mix, scroll and wave scaling, except that
                                // speed is multiplied by 0.2 instead of 5 and borderwave is sent
                                // raw.
                                if (watertype == 5)
                                {
                                    currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                    currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                    currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                    currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                    currentmaterial.SetFloat("_MovX", movexi * 0.2f);
                                    currentmaterial.SetFloat("_MovY", moveyi * 0.2f);
                                    currentmaterial.SetFloat("_Gamma", gamma);
                                    currentmaterial.SetFloat("_WavesOnOff", wavesonoff);
                                    currentmaterial.SetFloat("_WavesAmplitude", wavesamplitude * 10);
                                    currentmaterial.SetFloat("_WavesFrequency", wavesfrequency * 0.05f);
                                    currentmaterial.SetFloat("_WavesStepness", wavesstepness);
                                    currentmaterial.SetFloat("_WavesSpeed", wavesspeed * 0.2f);
                                    currentmaterial.SetFloat("_GerstnerIntensity", wavesintensity);
                                    currentmaterial.SetFloat("_BorderWave", borderwave);
                                    currentmaterial.SetFloat("_Distance", 1 / distance);
                                }
                                else
                                {
                                    // Type 6 replaces the shared 1 minus sunspread with the raw
                                    // value and adds gamma.
                                    if (watertype == 6)
                                    {
                                        currentmaterial.SetFloat("_SunPower", sunpower);
                                        currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                        currentmaterial.SetFloat("_SunSpread", sunspread);
                                        currentmaterial.SetFloat("_Gamma", gamma);
                                    }
                                    else
                                    {
                                        // Type 7 sends the same property set as type 4. It also
                                        // differs from most types by skipping _Mix and the main
                                        // textures in the shared block.
                                        if (watertype == 7)
                                        {
                                            currentmaterial.SetFloat("_SunPower", sunpower);
                                            currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                            currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                            currentmaterial.SetFloat("_Gamma", gamma);
                                            currentmaterial.SetFloat("_GroundPower", groundpower);
                                            currentmaterial.SetFloat("_Strenght", strenght);
                                            currentmaterial.SetFloat("_Distance", 1 / distance);
                                            currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                            currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                            currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                            currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                        }
                                        else
                                        {
                                            // Types 8 through 11 repeat type 7's property set
                                            // exactly. The only difference comes earlier, where
                                            // types 9 and up also receive _ReflectionTex.
                                            if (watertype == 8)
                                            {
                                                currentmaterial.SetFloat("_SunPower", sunpower);
                                                currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                                currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                                currentmaterial.SetFloat("_Gamma", gamma);
                                                currentmaterial.SetFloat("_GroundPower", groundpower);
                                                currentmaterial.SetFloat("_Strenght", strenght);
                                                currentmaterial.SetFloat("_Distance", 1 / distance);
                                                currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                                currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                                currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                                currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                            }
                                            else
                                            {
                                                if (watertype == 9)
                                                {
                                                    currentmaterial.SetFloat("_SunPower", sunpower);
                                                    currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                                    currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                                    currentmaterial.SetFloat("_Gamma", gamma);
                                                    currentmaterial.SetFloat("_GroundPower", groundpower);
                                                    currentmaterial.SetFloat("_Strenght", strenght);
                                                    currentmaterial.SetFloat("_Distance", 1 / distance);
                                                    currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                                    currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                                    currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                                    currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                                }
                                                else
                                                {
                                                    if (watertype == 10)
                                                    {
                                                        currentmaterial.SetFloat("_SunPower", sunpower);
                                                        currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                                        currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                                        currentmaterial.SetFloat("_Gamma", gamma);
                                                        currentmaterial.SetFloat("_GroundPower", groundpower);
                                                        currentmaterial.SetFloat("_Strenght", strenght);
                                                        currentmaterial.SetFloat("_Distance", 1 / distance);
                                                        currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                                        currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                                        currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                                        currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                                    }
                                                    else
                                                    {
                                                        if (watertype == 11)
                                                        {
                                                            currentmaterial.SetFloat("_SunPower", sunpower);
                                                            currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                                            currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                                            currentmaterial.SetFloat("_Gamma", gamma);
                                                            currentmaterial.SetFloat("_GroundPower", groundpower);
                                                            currentmaterial.SetFloat("_Strenght", strenght);
                                                            currentmaterial.SetFloat("_Distance", 1 / distance);
                                                            currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                                            currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                                            currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                                            currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                                        }
                                                        else
                                                        {
                                                            // Types 12 to 14 add _Flow and the wave settings on
                                                            // top of type 7's set. Their wave scaling is smaller
                                                            // than type 3's: amplitude is sent raw, frequency is
                                                            // multiplied by 0.01 and steepness by 0.1.
                                                            if (watertype == 12)
                                                            {
                                                                currentmaterial.SetFloat("_SunPower", sunpower);
                                                                currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                                                currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                                                currentmaterial.SetFloat("_Gamma", gamma);
                                                                currentmaterial.SetFloat("_GroundPower", groundpower);
                                                                currentmaterial.SetFloat("_Strenght", strenght);
                                                                currentmaterial.SetFloat("_Flow", flow);
                                                                currentmaterial.SetFloat("_Distance", 1 / distance);
                                                                currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                                                currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                                                currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                                                currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                                                currentmaterial.SetFloat("_MovX", movexi * 0.2f);
                                                                currentmaterial.SetFloat("_MovY", moveyi * 0.2f);
                                                                currentmaterial.SetFloat("_WavesOnOff", wavesonoff);
                                                                currentmaterial.SetFloat("_WavesAmplitude", wavesamplitude);
                                                                currentmaterial.SetFloat("_WavesFrequency", wavesfrequency * 0.01f);
                                                                currentmaterial.SetFloat("_WavesStepness", wavesstepness * 0.1f);
                                                                currentmaterial.SetFloat("_WavesSpeed", wavesspeed * 0.2f);
                                                                currentmaterial.SetFloat("_GerstnerIntensity", wavesintensity);
                                                                currentmaterial.SetFloat("_BorderWave", borderwave);
                                                            }
                                                            else
                                                            {
                                                                if (watertype == 13)
                                                                {
                                                                    currentmaterial.SetFloat("_SunPower", sunpower);
                                                                    currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                                                    currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                                                    currentmaterial.SetFloat("_Gamma", gamma);
                                                                    currentmaterial.SetFloat("_GroundPower", groundpower);
                                                                    currentmaterial.SetFloat("_Strenght", strenght);
                                                                    currentmaterial.SetFloat("_Flow", flow);
                                                                    currentmaterial.SetFloat("_Distance", 1 / distance);
                                                                    currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                                                    currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                                                    currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                                                    currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                                                    currentmaterial.SetFloat("_MovX", movexi * 0.2f);
                                                                    currentmaterial.SetFloat("_MovY", moveyi * 0.2f);
                                                                    currentmaterial.SetFloat("_WavesOnOff", wavesonoff);
                                                                    currentmaterial.SetFloat("_WavesAmplitude", wavesamplitude);
                                                                    currentmaterial.SetFloat("_WavesFrequency", wavesfrequency * 0.01f);
                                                                    currentmaterial.SetFloat("_WavesStepness", wavesstepness * 0.1f);
                                                                    currentmaterial.SetFloat("_WavesSpeed", wavesspeed * 0.2f);
                                                                    currentmaterial.SetFloat("_GerstnerIntensity", wavesintensity);
                                                                    currentmaterial.SetFloat("_BorderWave", borderwave);
                                                                }
                                                                else
                                                                {
                                                                    if (watertype == 14)
                                                                    {
                                                                        currentmaterial.SetFloat("_SunPower", sunpower);
                                                                        currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                                                        currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                                                        currentmaterial.SetFloat("_Gamma", gamma);
                                                                        currentmaterial.SetFloat("_GroundPower", groundpower);
                                                                        currentmaterial.SetFloat("_Strenght", strenght);
                                                                        currentmaterial.SetFloat("_Flow", flow);
                                                                        currentmaterial.SetFloat("_Distance", 1 / distance);
                                                                        currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                                                        currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                                                        currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                                                        currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                                                        currentmaterial.SetFloat("_MovX", movexi * 0.2f);
                                                                        currentmaterial.SetFloat("_MovY", moveyi * 0.2f);
                                                                        currentmaterial.SetFloat("_WavesOnOff", wavesonoff);
                                                                        currentmaterial.SetFloat("_WavesAmplitude", wavesamplitude);
                                                                        currentmaterial.SetFloat("_WavesFrequency", wavesfrequency * 0.01f);
                                                                        currentmaterial.SetFloat("_WavesStepness", wavesstepness * 0.1f);
                                                                        currentmaterial.SetFloat("_WavesSpeed", wavesspeed * 0.2f);
                                                                        currentmaterial.SetFloat("_GerstnerIntensity", wavesintensity);
                                                                        currentmaterial.SetFloat("_BorderWave", borderwave);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (watertype == 15)
                                                                        {
                                                                            currentmaterial.SetFloat("_SunPower", sunpower);
                                                                            currentmaterial.SetFloat("_FoamStrenght", foamstrenght);
                                                                            currentmaterial.SetFloat("_SunSpread", 1 - sunspread);
                                                                            currentmaterial.SetFloat("_Gamma", gamma);
                                                                            currentmaterial.SetFloat("_GroundPower", groundpower);
                                                                            currentmaterial.SetFloat("_Strenght", strenght);
                                                                            currentmaterial.SetFloat("_Flow", flow);
                                                                            currentmaterial.SetFloat("_Distance", 1 / distance);
                                                                            currentmaterial.SetFloat("_Mix1", mix1 * 0.2f);
                                                                            currentmaterial.SetFloat("_Mix2", mix2 * 0.2f);
                                                                            currentmaterial.SetFloat("_Mix3", mix3 * 0.3f);
                                                                            currentmaterial.SetFloat("_Mix4", mix4 * 0.2f);
                                                                            currentmaterial.SetFloat("_MovX", movexi * 0.2f);
                                                                            currentmaterial.SetFloat("_MovY", moveyi * 0.2f);
                                                                            currentmaterial.SetFloat("_WavesOnOff", wavesonoff);
                                                                            currentmaterial.SetFloat("_WavesAmplitude", wavesamplitude);
                                                                            currentmaterial.SetFloat("_WavesFrequency", wavesfrequency * 0.01f);
                                                                            currentmaterial.SetFloat("_WavesStepness", wavesstepness * 0.1f);
                                                                            currentmaterial.SetFloat("_WavesSpeed", wavesspeed * 0.2f);
                                                                            currentmaterial.SetFloat("_GerstnerIntensity", wavesintensity);
                                                                            currentmaterial.SetFloat("_BorderWave", borderwave);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Requires a Renderer on the same GameObject. In play mode the material goes through the
        // material property; in the editor it goes through sharedMaterial, the property Unity
        // intends for edit-mode code.
        if (Application.isPlaying)
        {
            GetComponent<Renderer>().material = currentmaterial;
        }
        else
        {
            GetComponent<Renderer>().sharedMaterial = currentmaterial;
        }
    }

    public virtual void OnDestroy()
    {

    }

    /// <summary>
    /// Returns whatever texture is in the DepthMap field.
    /// </summary>
    public virtual Texture2D GenerateDepthMap(string path, string layer, int sizemap, float move)
    {
        return DepthMap;
    }

    public virtual void OnGUI()
    {

    }

    public virtual void Main()
    {

    }

}
