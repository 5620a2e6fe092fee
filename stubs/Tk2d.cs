// Stand-in for 2D Toolkit (tk2d): plain sprites, texts, sprite animations, camera zoom and buttons. Nothing is
// drawn: a sprite or text that changes and an animation that plays or stops print a line.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string CurrentSprite { get; private set; }

	public void SetSprite(string name)
	{
		CurrentSprite = name;
		Console.WriteLine("[sprite] " + gameObject.name + " shows " + name);
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	string shown = "";

	public string text
	{
		get { return shown; }
		set
		{
			if (value != shown)
			{
				shown = value;
				Console.WriteLine("[text] " + gameObject.name + ": " + value);
			}
		}
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public void Play()
	{
		Playing = true;
		Console.WriteLine("[animation] " + gameObject.name + " plays");
	}

	public void Stop()
	{
		Playing = false;
		Console.WriteLine("[animation] " + gameObject.name + " stops");
	}
}

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1;
}

// A press sends messageName, with messageValue where one is set, to targetObject.
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public int? messageValue;

	// Sends the message only while the button is enabled, its object active, its collider (where it has one)
	// enabled and its scale with its parents' not zero; says whether it did.
	public bool Press()
	{
		Collider collider = GetComponent<Collider>();
		for (Transform t = transform; t != null; t = t.parent)
		{
			if (t.localScale.x == 0 || t.localScale.y == 0)
			{
				return false;
			}
		}
		if (!enabled || !gameObject.activeInHierarchy || (collider != null && !collider.enabled))
		{
			return false;
		}
		targetObject.SendMessage(messageName, messageValue);
		return true;
	}
}
