/*
 * Drives the game from standard input. After building scene 1 and running one frame, it hands each
 * non-blank line to Play and then calls Report. Report prints the level, the HUD labels, the shown
 * panels and the ad state, along with only those log, sound, URL and share entries added since the
 * previous report. Play passes keys, taps, clicks and waits on to Engine, while panel buttons go
 * through PanelButton.Press followed by one frame. The loop stops at the end of input or once
 * Engine.quit is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using firearrows;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Plays the engine's part: loads scene 1, then reads the player's input a line at a time and prints what
	/// the player sees after each. A line is a key name pressed for one frame (t, y, escape, 0..3, p, ...),
	/// "tap NAME", "click X Y", "button NAME" or "wait SECONDS".
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// How many entries of Engine.log, Engine.sounds, Engine.urls and SocialNetworks.shared
		/// have already been printed. Report skips that many and then moves each counter up to its
		/// list's current count.
		/// </summary>
		static int logSeen, soundsSeen, urlsSeen, sharesSeen;

		public static void Main()
		{
			Engine.Reset();
			Scenes.Register();
			Engine.LoadLevel(1);
			Engine.Frame();
			Report("start");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0) continue;
				// A line that is not understood is echoed after "?" but is still followed by a
				// report.
				if (!Play(line)) Console.WriteLine("? " + line);
				Report(line);
				if (Engine.quit) break;
			}
		}

		/// <summary>Carries out one line of input; false when it is not understood.</summary>
		public static bool Play(string line)
		{
			// Splits at the first space only, so "tap Fire Button" gives "tap" and "Fire Button".
			string[] words = line.Split(new[] { ' ' }, 2);
			string rest = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "tap": Engine.Tap(rest); return true;
				case "button":
					bool found = PanelButton.Press(rest);
					// One frame runs whether or not the button was found.
					Engine.Frame();
					return found;
				case "click":
					string[] xy = rest.Split(' ');
					// The two numbers need exactly one space between them: "click 10 20" works,
					// but "click 10  20" splits into three parts and gives false.
					if (xy.Length != 2) return false;
					Engine.Click(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
					return true;
				case "wait":
					float seconds;
					if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return false;
					Engine.Run(seconds);
					return true;
				default:
					// Only a bare key name is accepted here; a word followed by anything, such as
					// "p 2", is not understood.
					if (rest.Length > 0) return false;
					Engine.Press(line);
					return true;
			}
		}

		static void Report(string line)
		{
			Console.WriteLine("> " + line);
			Console.WriteLine("  level " + Application.loadedLevel + (Time.timeScale != 1 ? ", time scale " + Time.timeScale : ""));
			List<string> labels = Engine.Texts().Where(t => t.Length > 0).ToList();
			if (labels.Count > 0) Console.WriteLine("  labels: " + string.Join(" | ", labels));
			if (Application.loadedLevel == 2)
			{
				// Every object in the scene that carries ArrowLogic counts as a loosed arrow,
				// including arrows already stuck in targets.
				int arrows = Engine.Scene().Count(g => g.GetComponent<ArrowLogic>() != null);
				Console.WriteLine("  health " + GameController.MAX_HEALTH + ", coins " + GameController.coinsTotal + ", kills " + HorsePlayerControl.noOfDeath + ", arrows loosed " + arrows);
			}
			List<string> shown = Scenes.panels.Where(p => p && p.activeInHierarchy).Select(p => p.name).ToList();
			if (shown.Count > 0) Console.WriteLine("  panels: " + string.Join(", ", shown));
			Console.WriteLine("  ads: native " + (Ads.nativeShown ? "shown" : "hidden") + ", interstitials " + Ads.interstitials);
			// If the log has become shorter than what was already printed, it is read again from
			// its start.
			if (Engine.log.Count < logSeen) logSeen = 0;
			// Identical new lines are merged in order of first appearance and printed with their
			// count, so three "hit" entries print once as "hit (x3)".
			foreach (IGrouping<string, string> g in Engine.log.Skip(logSeen).GroupBy(l => l))
				Console.WriteLine("  log: " + g.Key + (g.Count() > 1 ? " (x" + g.Count() + ")" : ""));
			logSeen = Engine.log.Count;
			foreach (Engine.Sound s in Engine.sounds.Skip(soundsSeen))
				Console.WriteLine("  sound: " + s.clip.name + " at " + s.volume + (s.enabled ? "" : " (source off)"));
			soundsSeen = Engine.sounds.Count;
			foreach (string url in Engine.urls.Skip(urlsSeen)) Console.WriteLine("  opened: " + url);
			urlsSeen = Engine.urls.Count;
			foreach (string shared in SocialNetworks.shared.Skip(sharesSeen)) Console.WriteLine("  shared: " + shared);
			sharesSeen = SocialNetworks.shared.Count;
			if (Engine.quit) Console.WriteLine("  quit");
		}
	}
}
