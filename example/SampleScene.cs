using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	/// <summary>
	/// Level 1, "sample": the effects sample and the small utilities. A camera looks along +z at a
	/// backdrop; a click spawns the chosen effect prefab where it hits, the two boxes left and right stop
	/// the camera's animation and hide the background, and the UI holds a width-fitted title, the two
	/// rows of "ro" icons and the mission area that a tap on "area" presses.
	/// Screen points: the centre (640,360) hits the backdrop, (140,360) "stopcam", (1140,360) "showbg",
	/// (940,60) "area".
	/// </summary>
	public static class SampleScene
	{
		public const int Level = 1;

		public static void Register()
		{
			Engine.RegisterScene("sample", Build);
		}

		public static void Build()
		{
			Transform cam = Root("camera", false);
			cam.gameObject.tag = "MainCamera";
			cam.localPosition = new Vector3(0, 3, -10);
			Camera camera = Add<Camera>(cam);
			Add<Animator>(cam).Play("orbit");

			Box(Root("backdrop", false), new Vector3(0, 3, 20), new Vector3(40, 20, 1));
			Transform bg = Root("bg", false);
			Add<MeshRenderer>(bg);
			Add<FTPL_StopCam>(Box(Root("stopcam", false), new Vector3(-5, 3, 0), Vector3.one)).camObject = cam.gameObject;
			Add<FTPL_VisibleBG>(Box(Root("showbg", false), new Vector3(5, 3, 0), Vector3.one)).BG = bg.gameObject;
			Box(Root("area", false), new Vector3(3, 0, 0), Vector3.one);

			Transform sample = Root("sample", false);
			FTPL_SampleSceneGUI gui = Add<FTPL_SampleSceneGUI>(sample);
			gui.prefabName = Ui<GUIText>(sample, "name");
			gui.particlePrefab = Prefabs();
			Add<FPS>(sample).textStyle = new GUIStyle();
			Add<AndroidNativeExampleBase>(sample);

			Transform ui = Root("ui");
			Add<Canvas>(ui);
			RectTransform title = (RectTransform)Ui(ui, "title");
			title.sizeDelta = new Vector2(400, 100);
			Add<XScaleModifayer>(title).XMaxSize = 25;
			Ui(Add<SetRoos>(Ui(ui, "roos")).transform, "ro");
			Ui(Add<SetGoingRoos>(Ui(ui, "goroos")).transform, "ro");
			Transform mission = Ui(ui, "mission");
			Add<Animator>(mission);
			BCMisAreaClickBug click = Add<BCMisAreaClickBug>(ui);
			click.camera = camera;
			click.f = (RectTransform)mission;
			click.beffect = Add<AudioSource>(mission);
		}

		/// <summary>
		/// The effect prefabs, kept under an inactive root: two looped effects that stop themselves
		/// (one moving, one with a child system), and two one-shots that remove themselves.
		/// </summary>
		static GameObject[] Prefabs()
		{
			Transform prefabs = Inactive(Root("prefabs", false));
			Transform flame = Effect(prefabs, "flame", 4);
			Add<CFX_AutoStopLoopedEffect>(flame);
			Add<CFX_Demo_Translate>(flame).speed = 2;
			Transform smoke = Effect(prefabs, "smoke", 4);
			Add<CFX_AutoStopLoopedEffect>(smoke).effectDuration = 1.5f;
			Ui<ParticleSystem>(smoke, "puff").Play();
			return new[] { flame.gameObject, smoke.gameObject, Effect(prefabs, "spark", 1).gameObject, Effect(prefabs, "burst", 2).gameObject };
		}

		static Transform Effect(Transform prefabs, string name, float deadTime)
		{
			Transform t = Ui(prefabs, name);
			Add<ParticleSystem>(t).Play();
			Add<FTPL_DeadTime>(t).deadTime = deadTime;
			return t;
		}

		static Transform Box(Transform t, Vector3 at, Vector3 size)
		{
			t.localPosition = at;
			Add<BoxCollider>(t).size = size;
			return t;
		}
	}
}
