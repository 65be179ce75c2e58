using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game afresh: no objects, no prefs, the gear in neutral; then it loads scenes
// as the host builds them and types the host's commands.
public abstract class Fresh
{
	protected Fresh ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		playarea.GB = 0;
		Scenes.Register ();
	}

	protected static void Open (string scene)
	{
		Engine.Load (scene);
		Engine.Frame ();
	}

	protected static void Play (params string[] commands)
	{
		Array.ForEach (commands, Program.Command);
	}

	// What the commands printed.
	protected static string Printed (params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try
		{
			Play (commands);
		}
		finally
		{
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	// The truck in playarea and its wheels.
	protected static carcontroller Car
	{
		get { return Find<carcontroller> ("Truck"); }
	}

	protected static WheelCollider[] Wheels
	{
		get { return new[] { Car.FrontLeftWheel, Car.FrontRightWheel, Car.RearLeftWheel, Car.RearRightWheel }; }
	}

	protected static T Find<T> (string path)
	{
		return GameObject.Find (path).GetComponent<T> ();
	}
}
