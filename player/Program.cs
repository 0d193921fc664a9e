// The start: does the Unity player's part. It registers the scenes with their root scripts and the few scene facts the
// code needs, plugs the server stand-in into the Photon stand-in, loads SplashScene and runs frames in real time,
// reading the commands of the README from standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	static void Main(string[] args)
	{
		int at = Array.IndexOf(args, "--data");
		string data = Path.GetFullPath(at >= 0 && at + 1 < args.Length ? args[at + 1] : "data");
		Directory.CreateDirectory(data);
		Engine.PrefsPath = Path.Combine(data, "prefs.json");
		Server.Backend.Install(Path.Combine(data, "accounts.json"));
		Scenes.Register();
		SceneManager.LoadScene("SplashScene");

		var lines = new BlockingCollection<string>();
		new Thread(() => {
			string line;
			while ((line = Console.ReadLine()) != null) {
				lines.Add(line);
			}
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		var clock = Stopwatch.StartNew();
		double last = 0, waitUntil = 0;
		while (!Engine.QuitRequested) {
			double now = clock.Elapsed.TotalSeconds;
			Engine.Frame((float)(now - last));
			last = now;
			string command;
			if (now >= waitUntil && lines.TryTake(out command)) {
				// A user's next action comes some frames later: what a command opens has run its Start by then.
				waitUntil = now + Math.Max(0.1, Run(command.Trim()));
			} else if (now >= waitUntil && lines.IsCompleted) {
				break;
			}
			Thread.Sleep(15);
		}
		Engine.SendToAll("OnApplicationQuit");
		PlayerPrefs.Save();
	}

	/// <summary>Runs one command; returns the seconds to let frames run before the next.</summary>
	static double Run(string command)
	{
		string[] words = command.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return 0;
		}
		Console.WriteLine("> " + command);
		try {
			switch (words[0]) {
			case "wait":
				return double.Parse(words[1]);
			case "quit":
				Engine.QuitRequested = true;
				break;
			case "show":
				foreach (GameObject root in Engine.Roots.ToList()) {
					Show(root.transform, root.name);
				}
				break;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "pause":
				Engine.SendToAll("OnApplicationPause", words[1] == "on");
				break;
			case "net":
				PhotonServer.Reachable = words[1] == "on";
				break;
			case "tap":
				Button button = (Button)Member(words[1]);
				if (button.gameObject.activeInHierarchy && button.interactable) {
					button.onClick.Invoke();
				} else {
					Console.WriteLine(words[1] + " is not active or not interactable");
				}
				break;
			case "type":
				object field = Member(words[1]);
				// A Text field is the text component of an input box: typing sets its text.
				if (field is Text) {
					((Text)field).text = words.Length > 2 ? words[2] : string.Empty;
				} else {
					((InputField)field).text = words.Length > 2 ? words[2] : string.Empty;
				}
				break;
			case "toggle":
				((Toggle)Member(words[1])).isOn = words[2] == "on";
				break;
			case "slide":
				((Slider)Member(words[1])).value = float.Parse(words[2]);
				break;
			case "call":
				Call(words[1], words.Length > 2 ? words[2].Split(' ') : new string[0]);
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine(command + ": " + (e is TargetInvocationException ? e.InnerException : e));
		}
		return 0;
	}

	static void Show(Transform node, string path)
	{
		if (!node.gameObject.activeInHierarchy) {
			return;
		}
		Component[] components = node.gameObject.GetComponents<Component>();
		Text text = components.OfType<Text>().FirstOrDefault();
		if (text != null && !string.IsNullOrEmpty(text.text)) {
			Console.WriteLine(path + ": " + text.text);
		} else if (components.Length == 1 && path.Contains("/")) {
			// A bare object that the code opened: a panel or dialog.
			Console.WriteLine(path + " (open)");
		}
		// An image shows the sprite the code gave it (a picture from an address, a toggle's state).
		Image image = components.OfType<Image>().FirstOrDefault();
		if (image != null && image.sprite != null && !string.IsNullOrEmpty(image.sprite.name)) {
			Console.WriteLine(path + ": [" + image.sprite.name + "]");
		}
		for (int i = 0; i < node.childCount; i++) {
			Transform child = node.GetChild(i);
			Show(child, path + "/" + child.name);
		}
	}

	/// <summary>The active component whose class is named Script; Script#n is the n-th of them (a list's cells).</summary>
	static MonoBehaviour Script(string name)
	{
		string[] nth = name.Split('#');
		MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(c => c.GetType().Name == nth[0])
			.Skip(nth.Length > 1 ? int.Parse(nth[1]) - 1 : 0).FirstOrDefault();
		if (script == null) {
			throw new ArgumentException("no active " + name);
		}
		return script;
	}

	static object Member(string path)
	{
		string[] parts = path.Split('.');
		MonoBehaviour script = Script(parts[0]);
		if (parts.Length == 1) {
			return script.GetComponent<Button>();
		}
		for (Type type = script.GetType(); type != null; type = type.BaseType) {
			FieldInfo field = type.GetField(parts[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (field != null) {
				return field.GetValue(script);
			}
		}
		throw new ArgumentException("no field " + path);
	}

	static void Call(string path, string[] args)
	{
		string[] parts = path.Split('.');
		MonoBehaviour script = Script(parts[0]);
		MethodInfo method = script.GetType().GetMethods().First(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
		object[] values = method.GetParameters().Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i]) : Convert.ChangeType(args[i], p.ParameterType)).ToArray();
		method.Invoke(script, values);
	}
}
