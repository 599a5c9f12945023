using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part on the stand-in of stubs/, loading the Menu scene and
/// reading one command a line until the input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Parsing and the 0.## formats below then use a dot for decimals on any machine locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset("playerprefs.txt");
		Scenes.Register();
		Engine.LoadLevel("Menu");
		for(string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	public static void Run(string line)
	{
		// Empty entries are dropped, so a blank line gives no words and reaches case null.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch(words.FirstOrDefault())
			{
				case null: break;
				case "wait": Engine.Wait(float.Parse(words[1])); break;
				case "click": Engine.Click(Named(words[1])); break;
				case "press": Engine.Press(words[1]); break;
				case "touch": Engine.Touch(float.Parse(words[1])); break;
				case "enter": Engine.Enter(Named(words[1]), Named(words[2])); break;
				case "exit": Engine.Exit(Named(words[1]), Named(words[2])); break;
				case "hit": Engine.Hit(Named(words[1]), Named(words[2])); break;
				case "show": Show(); break;
				default: throw new ArgumentException("unknown command " + words[0]);
			}
		}
		catch(Exception e) when(e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	static GameObject Named(string name)
	{
		return Engine.Find(name) ?? throw new ArgumentException("no object named " + name);
	}

	static void Show()
	{
		foreach(GameObject o in Engine.objects.Where(o => o.activeSelf))
		{
			Vector3 p = o.transform.position, s = o.transform.localScale;
			string line = $"{o.name} ({p.x:0.##}, {p.y:0.##})";
			TextMesh text = o.GetComponent<TextMesh>();
			if(text)
				line += $" text \"{text.text}\"";
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if(sprite)
				line += $" colour ({sprite.color.r:0.##}, {sprite.color.g:0.##}, {sprite.color.b:0.##}, {sprite.color.a:0.##})";
			// Scale is printed only when it differs from the default of 1, 1.
			if(s.x != 1 || s.y != 1)
				line += $" scale ({s.x:0.##}, {s.y:0.##})";
			Rigidbody2D body = o.GetComponent<Rigidbody2D>();
			if(body)
				line += $" gravity {body.gravityScale:0.##} velocity ({body.velocity.x:0.##}, {body.velocity.y:0.##})";
			Animator animator = o.GetComponent<Animator>();
			if(animator)
				line += string.Concat(animator.bools.Where(pair => pair.Value).Select(pair => " " + pair.Key));
			Console.WriteLine(line);
		}
	}
}
