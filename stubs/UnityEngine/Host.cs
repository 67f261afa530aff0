// The engine's part: starts the game, runs frames of 1/60 s and turns console (or test) commands into touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Host
	{
		const float FRAME_TIME = 1f / 60f;

		public static void Main(string[] args)
		{
			Start();
			string line;
			while ((line = Console.ReadLine()) != null && Run(line.Trim())) {}
			Quit();
		}

		static bool Run(string line)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			float[] n = new float[words.Length - 1];
			bool numbers = true;
			for (int i = 1; i < words.Length; i++)
			{
				numbers &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]);
			}
			string command = words[0].ToLowerInvariant();
			string rest = line.Substring(command.Length).Trim();
			if (command == "tap" && numbers && n.Length == 2) Tap(n[0], n[1]);
			else if (command == "tap" && n.Length > 0)
			{
				if (!TapLabel(rest)) Console.WriteLine("no label: " + rest);
			}
			else if (command == "drag" && numbers && n.Length == 4) Drag(n[0], n[1], n[2], n[3]);
			else if (command == "wait" && numbers && n.Length == 1) Wait(n[0]);
			else if (command == "show")
			{
				foreach (HostLabel label in Labels())
				{
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} @ {1:0.#},{2:0.#}", label.text.Replace('\n', ' '), label.x, label.y));
				}
			}
			else if (command == "pause") Pause();
			else if (command == "resume") Resume();
			else if (command == "quit") return false;
			else Console.WriteLine("unknown command: " + line);
			return true;
		}

		public static void Start(string dataDir = null)
		{
			foreach (GameObject g in GameObject.live.ToArray()) Object.Destroy(g);
			Time.time = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Time.deltaTime = FRAME_TIME;
			Input.touches = new Touch[0];
			// The screen is always 1080 by 1920 pixels here, while Unity reports the device's real
			// size.
			Screen.width = 1080;
			Screen.height = 1920;
			string dir = dataDir ?? Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "data";
			Directory.CreateDirectory(dir);
			Application.persistentDataPath = Path.GetFullPath(dir);
			PlayerPrefs.Load();
			new GameObject("Futile").AddComponent<Futile>();
			new GameObject("DZMain").AddComponent<DZMain>();
			Frame();
		}

		static void Each(Action<MonoBehaviour> action)
		{
			foreach (GameObject g in GameObject.live.ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (behaviour != null && behaviour.enabled) action(behaviour);
				}
			}
		}

		public static void Frame()
		{
			Time.frameCount++;
			// Each frame advances exactly 1/60 s times timeScale here, while Unity measures the
			// real time of each frame.
			Time.deltaTime = FRAME_TIME * Time.timeScale;
			Time.time += Time.deltaTime;
			Each(b => b.Begin());
			Each(b => { b.Begin(); b.Send("Update"); });
			Each(b => b.Send("LateUpdate"));
			// Touches are cleared after every frame, so a finger exists for one frame only, while
			// Unity keeps reporting a finger that is held down.
			Input.touches = new Touch[0];
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FRAME_TIME); i > 0; i--) Frame();
		}

		static void Finger(float x, float y, TouchPhase phase)
		{
			Touch touch = new Touch();
			touch.position = new Vector2(x * Futile.displayScale + Screen.width * 0.5f, y * Futile.displayScale + Screen.height * 0.5f);
			touch.phase = phase;
			Input.touches = new Touch[] { touch };
			Frame();
		}

		public static void Tap(float x, float y)
		{
			Finger(x, y, TouchPhase.Began);
			Finger(x, y, TouchPhase.Ended);
		}

		public static bool TapLabel(string text)
		{
			foreach (HostLabel label in Labels())
			{
				if (string.Equals(label.text.Replace('\n', ' '), text.Replace('\n', ' '), StringComparison.OrdinalIgnoreCase))
				{
					Tap(label.x, label.y);
					return true;
				}
			}
			return false;
		}

		public static void Drag(float x1, float y1, float x2, float y2)
		{
			Finger(x1, y1, TouchPhase.Began);
			for (int i = 1; i <= 5; i++) Finger(x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5, TouchPhase.Moved);
			Finger(x2, y2, TouchPhase.Ended);
		}

		public static List<HostLabel> Labels()
		{
			List<HostLabel> labels = new List<HostLabel>();
			AddLabels(Futile.stage, 1f, labels);
			return labels;
		}

		static void AddLabels(FContainer container, float alpha, List<HostLabel> labels)
		{
			for (int i = 0; i < container.GetChildCount(); i++)
			{
				FNode node = container.GetChildAt(i);
				float nodeAlpha = alpha * node.alpha;
				if (!node.isVisible || nodeAlpha <= 0) continue;
				FLabel label = node as FLabel;
				if (label != null)
				{
					Rect r = label.textRect;
					Vector2 centre = label.LocalToGlobal(new Vector2(r.x + r.width * 0.5f, r.y + r.height * 0.5f));
					labels.Add(new HostLabel { text = label.text, x = centre.x, y = centre.y });
				}
				if (node is FContainer) AddLabels((FContainer)node, nodeAlpha, labels);
			}
		}

		public static void Pause()
		{
			Each(b => b.Send("OnApplicationPause", true));
		}

		public static void Resume()
		{
			Each(b => b.Send("OnApplicationPause", false));
		}

		public static void Quit()
		{
			Each(b => b.Send("OnApplicationQuit"));
			PlayerPrefs.Save();
		}
	}
}
