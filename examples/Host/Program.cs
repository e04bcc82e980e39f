// The start: does the host's part for the first scene, then reads typed lines
// "ObjectName Method [argument]" and delivers each as the button's click would (SendMessage),
// running a second of frames after it. What the game logs is printed as it happens.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Engine.Reset ();
		FirstScene.Register ();
		Engine.Build (FirstScene.Build);
		Engine.Advance (1f);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] parts = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length >= 2)
				Deliver (parts [0], parts [1], parts.Length == 3 ? parts [2] : null);
			Engine.Advance (1f);
		}
	}

	/// <summary>Sends the message to the active object, the argument converted to the method's parameter type.</summary>
	public static void Deliver (string objectName, string method, string argument)
	{
		GameObject target = GameObject.Find (objectName);
		if (target == null) {
			Console.WriteLine ("No active object named " + objectName);
			return;
		}
		ParameterInfo parameter = target.GetComponents<MonoBehaviour> ()
			.Select (c => c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.FirstOrDefault (m => m != null)?.GetParameters ().FirstOrDefault ();
		object value = argument == null || parameter == null ? null : Convert.ChangeType (argument, parameter.ParameterType);
		target.SendMessage (method, value);
	}
}
