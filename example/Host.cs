using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: it loads scene 0, runs 30 frames a second when told to wait, and turns typed
/// commands into taps, keys and drags.
/// </summary>
public static class Host
{
	public const float FrameTime = 1f / 30;
	static bool built;

	static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Start()
	{
		Engine.Reset();
		Engine.BuildScene = level =>
		{
			Scenes.Build(level);
			built = true;
		};
		Command("load 0");
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject named = words.Length > 1 ? Engine.Objects.FirstOrDefault(o => o.name == words[1]) : null;
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "load":
				Application.LoadLevel(int.Parse(words[1]));
				Frames(1);
				break;
			case "wait":
				Frames((int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime));
				break;
			case "click":
				tk2dButton button = named == null ? null : named.GetComponent<tk2dButton>();
				if (button == null || !button.Press())
				{
					Console.WriteLine(words[1] + " does not respond");
				}
				Frames(1);
				break;
			case "key":
				Input.heldKeys.Add(words[1]);
				Engine.Frame(FrameTime);
				Input.heldKeys.Remove(words[1]);
				Frames(0);
				break;
			case "drag":
				float[] points = words.Skip(2).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
				Input.mousePosition = new Vector3(points[0], points[1], 0);
				named.SendMessage("OnMouseDown");
				Frames(1);
				Input.mousePosition = new Vector3(points[2], points[3], 0);
				named.SendMessage("OnMouseDrag");
				Frames(1);
				named.SendMessage("OnMouseUp");
				Frames(1);
				break;
			case "show":
				Console.WriteLine(named == null ? "no " + words[1] : Describe(named));
				break;
			default:
				Console.WriteLine("commands: load N, wait S, click NAME, key escape, drag NAME X1 Y1 X2 Y2, show NAME");
				break;
		}
	}

	// A command that ends on a scene just built runs that scene's first frame too, so that its scripts have started.
	static void Frames(int count)
	{
		for (int i = 0; i < count || built; i++)
		{
			built = false;
			Engine.Frame(FrameTime);
		}
	}

	static string Describe(GameObject shown)
	{
		Transform t = shown.transform;
		string line = shown.name + ": " + (shown.activeInHierarchy ? "active" : "inactive") + ", position " + t.position
			+ ", scale " + t.localScale + ", rotation " + t.eulerAngles.z.ToString("0.##", CultureInfo.InvariantCulture);
		Renderer renderer = shown.renderer;
		tk2dSprite sprite = shown.GetComponent<tk2dSprite>();
		tk2dTextMesh text = shown.GetComponent<tk2dTextMesh>();
		tk2dButton button = shown.GetComponent<tk2dButton>();
		Collider collider = shown.GetComponent<Collider>();
		Animator animator = shown.GetComponent<Animator>();
		tk2dSpriteAnimator animation = shown.GetComponent<tk2dSpriteAnimator>();
		tk2dCamera camera = shown.GetComponent<tk2dCamera>();
		line += renderer == null ? "" : ", order " + renderer.sortingOrder;
		line += sprite == null ? "" : ", sprite " + sprite.CurrentSprite;
		line += text == null ? "" : ", text \"" + text.text + "\"";
		line += button == null ? "" : ", button " + (button.enabled ? "on" : "off");
		line += collider == null ? "" : ", collider " + (collider.enabled ? "on" : "off");
		line += animator == null ? "" : ", animator " + (animator.enabled ? "on" : "off") + " HandleMove " + animator.GetBool("HandleMove");
		line += animation == null ? "" : ", animation " + (animation.Playing ? "playing" : "stopped");
		line += camera == null ? "" : ", zoom " + camera.ZoomFactor.ToString("0.##", CultureInfo.InvariantCulture);
		return line;
	}
}
