using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host anew, on its own empty saved preferences and a fresh GameManager and AdsHandler, and
/// plays through its commands.
/// </summary>
public abstract class Play : IDisposable
{
	static readonly string[] Colors = { "Green", "Yellow", "Purple", "Red" };
	readonly StringWriter said = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		foreach (Type single in new[] { typeof(GameManager), typeof(AdsHandler) })
		{
			single.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		Console.SetOut(said);
		Host.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Command(command);
		}
	}

	// What the game printed since the last call.
	protected string Said()
	{
		string text = said.ToString();
		said.GetStringBuilder().Clear();
		return text;
	}

	protected static GameObject Get(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	protected static T Get<T>(string name) where T : class
	{
		return Get(name).GetComponent<T>();
	}

	protected static bool On(string button)
	{
		return Get<tk2dButton>(button).enabled;
	}

	// The machine at that level, past its first five seconds.
	protected static void Level(int level)
	{
		GameManager.Instance.Level_Type = level;
		Do("load 2", "wait 5");
	}

	// From Handle1 to the colour button.
	protected static void To_Colors()
	{
		Do("click Handle1", "wait 2", "click Handle2", "wait 2");
	}

	// The colour and shape that the order asks for, wrapped: item{X}{Y} is shape X+1 in colour Y.
	protected static void To_Packing()
	{
		string order = Get<tk2dSprite>("Change_Sprite").CurrentSprite;
		To_Colors();
		Do("click ButtonColor", "wait 0.4", "click " + Colors[order[5] - '1'], "click Handle3", "wait 3",
			"click Patren", "wait 0.4", "click Shape" + (order[4] - '0' + 1), "click Shapes", "wait 1");
	}

	// The pattern number that the order shows on Call_Rand.
	protected static int Ordered_Pattern()
	{
		return int.Parse(Get<tk2dSprite>("Call_Rand").CurrentSprite.Substring(2));
	}

	// One right parcel, up to the new order.
	protected static void Parcel()
	{
		int pattern = Ordered_Pattern();
		To_Packing();
		Do("click Packing", "wait 0.4", "click Pattern" + pattern, "wait 4");
	}

	// A win at the level with that time left, as after its last right parcel.
	protected static void Win(int level, float timeLeft = 50)
	{
		Level(level);
		GameManager.Instance.Count_Time = timeLeft;
		GameManager.Instance.Count_Correct = level <= 3 ? 3 : level <= 7 ? 4 : 5;
		Do("wait 2");
	}
}
