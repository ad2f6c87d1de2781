// The Unity player's part and no more: the platform (an optional argument), the frames, and the
// player's typing and clicks read from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

// Each frame advances Time by this step, so "wait 0.1" runs about four frames in its loop, plus
// the frame that follows every command.
const float Frame = 0.02f;
// Holds the last level name printed; it starts null, so the first level loaded is reported.
string level = null;

if (args.Length > 0)
{
	// An unknown name prints the valid names and ends before any level is built.
	if (!Enum.TryParse(args[0], out RuntimePlatform platform))
	{
		Console.WriteLine("Unknown platform; one of: " + string.Join(", ", Enum.GetNames<RuntimePlatform>()));
		return;
	}
	Application.platform = platform;
}
Levels.Start();
// Levels.Start only requests Login; that level is built at the end of this frame, so its objects
// exist before the first command is read.
RunFrame();

string line;
while (!Engine.isQuitting && (line = Console.ReadLine()) != null)
{
	// Splitting into at most three parts keeps spaces in the value, so "type AccountInput bad
	// name" gives the value "bad name". An empty line reaches the default case.
	string[] words = line.Trim().Split(' ', 3);
	string name = words.Length > 1 ? words[1] : string.Empty;
	string value = words.Length > 2 ? words[2] : string.Empty;
	// Inactive objects are not found, so commands on hidden objects report that no object has the
	// name.
	GameObject target = GameObject.Find(name);
	switch (words[0])
	{
		case "wait" when float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			for (float time = Frame; time < seconds && !Engine.isQuitting; time += Frame)
			{
				RunFrame();
			}
			break;
		case "screen" when int.TryParse(name, out int width) && int.TryParse(value, out int height):
			Screen.width = width;
			Screen.height = height;
			break;
		// This case must stay ahead of the per-object cases, whose guards and bodies use target
		// without a null check.
		case "type" or "submit" or "click" or "slide" or "select" when target == null:
			Console.WriteLine("No active object is named " + name);
			break;
		// A type command aimed at an object with no UIInput falls through to "Cannot do".
		case "type" when target.GetComponent<UIInput>() != null:
			target.GetComponent<UIInput>().text = value;
			break;
		case "submit":
			target.SendMessage("OnSubmit");
			break;
		case "click":
			target.SendMessage("OnClick");
			break;
		case "slide" when target.GetComponent<UISlider>() != null && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float sliderValue):
			target.GetComponent<UISlider>().sliderValue = sliderValue;
			break;
		// Only an item already in the list can be selected; the setter sends nothing when the
		// selection is unchanged.
		case "select" when target.GetComponent<UIPopupList>() != null && target.GetComponent<UIPopupList>().items.Contains(value):
			target.GetComponent<UIPopupList>().selection = value;
			break;
		default:
			Console.WriteLine("Cannot do: " + line);
			break;
	}
	// Runs a frame after every command, failed ones too, so Starts, Updates and requested level
	// loads take effect.
	RunFrame();
}
// Input ran out before any script quit, so Quit is called here to save PlayerPrefs.
if (!Engine.isQuitting)
{
	Application.Quit();
}

void RunFrame()
{
	Engine.RunFrame(Frame);
	if (Application.loadedLevelName != level)
	{
		level = Application.loadedLevelName;
		Console.WriteLine("Level loaded: " + level);
	}
}
