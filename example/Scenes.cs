using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds scenes 0 to 2 in code, as the plainest set of named objects that the scripts find or hold, wired as the
/// editor would wire them.
/// </summary>
public static class Scenes
{
	public static void Build(int level)
	{
		switch (level)
		{
			case 0: Home(); break;
			case 1: Level_Select(); break;
			case 2: Machine(); break;
		}
	}

	static void Home()
	{
		Make("Sounds", null, typeof(SoundController));
		Make("Main Camera", null, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
		Done_BGScroller scroller = Make("Background", null, typeof(Done_BGScroller)).GetComponent<Done_BGScroller>();
		scroller.scrollSpeed = 0.5f;
		scroller.tileSizeZ = 20;
		Make("Wobble", null, typeof(Rotation));
		Make("Pulse", null, typeof(ScaleTo));
		Make("Draggable", null, typeof(BoxCollider), typeof(Drag));
	}

	static void Level_Select()
	{
		GameObject scene = Make("Scene1", null, typeof(Scene1));
		Make("MyText", null, typeof(tk2dTextMesh));
		string[] levels = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
		for (int i = 1; i <= 9; i++)
		{
			Button(levels[i - 1], scene, "Select_Level", i);
		}
		for (int i = 3; i <= 9; i++)
		{
			Make("Lock" + i, null, typeof(Renderer)).renderer.sortingOrder = 14;
		}
		for (int i = 1; i <= 27; i++)
		{
			Make("Star" + i, null, typeof(Renderer));
		}
		Make("Particle_Star", null, typeof(Renderer), typeof(ParticleSystem));
		Make("Particle_Star2", null, typeof(Renderer), typeof(ParticleSystem));
		Make("Click_Sound", null, typeof(AudioSource));
		Wire(scene);
	}

	static void Machine()
	{
		GameObject scene = Make("Scene2", null, typeof(Scene2), typeof(Orders), typeof(Color_Selection), typeof(Shape_Selection),
			typeof(Patren_Selection), typeof(Timer_Control), typeof(Star_Distribution));
		Make("tk2dCamera", null, typeof(tk2dCamera), typeof(Camera_Move));
		Make("Arm1", null, typeof(Animator), typeof(AnimationEvent), typeof(Arm_Clip));

		foreach (string name in new[] { "Particle_Star", "Particle_Star2", "Particle_Green", "Particle_Yellow", "Particle_Purple", "Particle_Red" })
		{
			Make(name, null, typeof(Renderer), typeof(ParticleSystem));
		}
		foreach (string name in new[] { "Btn_Click1", "Btn_Click2", "Btn_Click3", "Btn_Click4", "Btn_Click5", "Pressure_Sound", "Water_Sound",
			"Machine_Sound", "Color_Sound", "Hi_Sound", "Particle_Sound", "OhNo_Sound" })
		{
			Make(name, null, typeof(AudioSource));
		}
		foreach (string name in new[] { "Cell_Bg", "Indicator", "Water4", "Wing1", "Wing2", "Glob2", "Shape_1" })
		{
			Make(name, null);
		}
		foreach (string name in new[] { "Call_Rand", "Change_Sprite", "Colors_Material", "Wrapper", "Win_Text", "Match_Text" })
		{
			Make(name, null, typeof(tk2dSprite));
		}
		Make("Ok", null, typeof(tk2dSprite), typeof(Renderer));
		Make("Worry", null, typeof(Renderer));
		Make("Water_2", null, typeof(Renderer), typeof(tk2dSpriteAnimator));
		Make("Water3", null, typeof(Renderer), typeof(tk2dSpriteAnimator));
		Make("Belt", null, typeof(tk2dSpriteAnimator));
		Make("MyText", null, typeof(tk2dTextMesh));
		Make("ItemText", null, typeof(tk2dTextMesh));
		Make("Change_Shape", scene, typeof(tk2dSprite)).transform.position = new Vector2(0.1141281f, -0.3040955f);
		Make("Ghaz", null).transform.localPosition = new Vector2(3.069076f, -0.7919328f);
		GameObject.Find("Wrapper").transform.position = new Vector2(-5.95f, -0.8593708f);

		Button("Handle1", scene, "Click_Handle1");
		Button("Handle2", scene, "Click_Handle2").gameObject.AddComponent<BoxCollider>();
		Button("ButtonColor", scene, "Click_Color");
		Button("Handle3", scene, "Play_Particle");
		Button("Patren", scene, "Click_Shapes");
		Button("Shapes", scene, "Move_Shape").gameObject.AddComponent<tk2dSpriteAnimator>();
		Button("Packing", scene, "Click_Pattern");

		GameObject colors = Panel("Colors", scene, "Close_Colors");
		string[] colorNames = { "Green", "Yellow", "Purple", "Red" };
		for (int i = 1; i <= 4; i++)
		{
			Button(colorNames[i - 1], scene, "Select", i, colors);
		}
		GameObject shapes = Panel("Bg_Shapes", scene, "Close_Shapes");
		for (int i = 1; i <= 9; i++)
		{
			Button("Shape" + i, scene, "Select_Shape", i, shapes);
		}
		GameObject patterns = Panel("Bg_Pattern", scene, "Close_Pattern");
		for (int i = 1; i <= 11; i++)
		{
			Button("Pattern" + i, scene, "Select_Pattern", i, patterns);
		}

		GameObject win = Make("Win_Board", null);
		GameObject retry = Make("Retry_Board", null);
		Button("Next", scene, "Next_Button", null, win);
		Button("Menu", scene, "Menu_Button", null, win);
		Button("Replay", scene, "Replay", null, retry);
		Button("Home", scene, "Home", null, retry);
		for (int i = 1; i <= 3; i++)
		{
			Make("Star" + i, win, typeof(Animator)).GetComponent<Animator>().enabled = false;
			Make("Star" + i + "_" + i, win).SetActive(false);
		}
		win.transform.position = retry.transform.position = new Vector3(0, 10, 0);

		Wire(scene, "Button=ButtonColor", "Randem_Val=Call_Rand", "Call_Bg=Cell_Bg", "Handle5=ButtonColor", "Handle6=Patren", "Handle7=Packing");
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
		{
			made.transform.parent = parent.transform;
		}
		foreach (Type component in components)
		{
			made.AddComponent(component);
		}
		return made;
	}

	static tk2dButton Button(string name, GameObject target, string message, int? value = null, GameObject parent = null)
	{
		tk2dButton button = Make(name, parent, typeof(tk2dButton)).GetComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		button.messageValue = value;
		return button;
	}

	// A panel starts closed, at scale 0, with its close button inside.
	static GameObject Panel(string name, GameObject target, string close)
	{
		GameObject panel = Make(name, null);
		panel.transform.localScale = new Vector3(0, 0, 1);
		Button(close, target, "Cross_Btn", null, panel);
		return panel;
	}

	// As the editor does: each public field of the object's scripts that holds an object or a component gets the
	// object of the field's name, or of the name that a "Field=Object" rename gives.
	static void Wire(GameObject holder, params string[] renames)
	{
		foreach (MonoBehaviour script in holder.GetComponents<MonoBehaviour>())
		{
			foreach (FieldInfo field in script.GetType().GetFields().Where(f => typeof(GameObject) == f.FieldType || typeof(Component).IsAssignableFrom(f.FieldType)))
			{
				string rename = renames.FirstOrDefault(r => r.StartsWith(field.Name + "="));
				string name = rename == null ? field.Name : rename.Substring(field.Name.Length + 1);
				GameObject found = Engine.Objects.FirstOrDefault(o => o.name == name);
				if (found != null)
				{
					field.SetValue(script, field.FieldType == typeof(GameObject) ? found : (object)found.GetComponent(field.FieldType));
				}
			}
		}
	}
}

/// <summary>
/// The arm's animation clip, played as Unity plays the asset: while Arm1's Animator has HandleMove true, the
/// clip sends TimeValue(1) at its middle and TimeValue(2) at its end.
/// </summary>
public class Arm_Clip : MonoBehaviour
{
	public float Length = 1;
	private float played;

	void Update()
	{
		Animator animator = GetComponent<Animator>();
		if (!animator.enabled || !animator.GetBool("HandleMove"))
		{
			return;
		}
		float before = played;
		played += Time.deltaTime;
		if (before < Length / 2 && played >= Length / 2)
		{
			gameObject.SendMessage("TimeValue", 1);
		}
		if (played >= Length)
		{
			played = 0;
			gameObject.SendMessage("TimeValue", 2);
		}
	}
}
