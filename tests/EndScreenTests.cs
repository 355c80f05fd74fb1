/*
 * Checks the end screen by running Program.Main with an argument string and capturing all it
 * prints. Run swaps Console.Out for a StringWriter and splits the capture into lines. Drawn, Top
 * and TextOn find a DrawTexture line by its texture path and read its top edge or the text printed
 * just after it. Frame counts sample the slide-in, the count-up and the button states at set
 * moments, and the LoadLevel, AudioSource and ad lines are filtered out to check side effects.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the end screen as the example does and reads the stand-in's screen lines.
public class EndScreenTests {

	/// <summary>
	/// Splitting on spaces means no single argument may contain one; restoring Console.Out in
	/// finally stops a failing run from leaving later tests writing into this capture.
	/// </summary>
	private static string[] Run(string args) {
		StringWriter console = new StringWriter();
		TextWriter standard = Console.Out;
		Console.SetOut(console);
		try {
			Program.Main(args.Split(' '));
		} finally {
			Console.SetOut(standard);
		}
		return console.ToString().Split(Environment.NewLine);
	}

	/// <summary>
	/// The trailing space in the prefix keeps one path from matching a longer one, so char2 does
	/// not match char20.
	/// </summary>
	private static int Drawn(string[] screen, string texture) {
		return Array.FindIndex(screen, l => l.StartsWith("DrawTexture \"" + texture + "\" "));
	}

	/// <summary>
	/// In DrawTexture "textures/end/char2" 109,113 200x240, field 2 is 109,113, and its second part
	/// gives the top, 113.
	/// </summary>
	private static int Top(string[] screen, string texture) {
		return int.Parse(screen[Drawn(screen, texture)].Split(' ')[2].Split(',')[1]);
	}

	/// <summary>
	/// Takes the label drawn over a texture to be the very next printed line, and its text to be
	/// what lies between the first pair of quotes.
	/// </summary>
	private static string TextOn(string[] screen, string texture) {
		return screen[Drawn(screen, texture) + 1].Split('"')[1];
	}

	[Fact]
	public void OpensWithTheChosenCharacterAndAllTexts() {
		string[] screen = Run("--char 2 --score 1000 --items 12 --frames 300");
		Assert.Contains("DrawTexture \"textures/end/char2\" 109,113 200x240", screen);
		foreach(string text in new[] { "Score", "1000", "12", "Get Free 3 Pizza", "Login facebook", "Get 2000 Bonus", "Play", "Home" })
			Assert.Contains(screen, l => l.StartsWith("Label \"" + text + "\" "));
		Assert.Equal(2, screen.Count(l => l.StartsWith("Button ")));
	}

	[Theory]
	[InlineData("1280x720", 64)]
	[InlineData("800x600", 52)]
	[InlineData("640x480", 36)]
	public void FontSizesFollowTheScreenWidth(string size, int scoreSize) {
		string[] screen = Run("--size " + size);
		Assert.Contains(screen, l => l.StartsWith("Label \"Score\" ") && l.Contains(" fonts/fnt " + scoreSize + " "));
	}

	[Fact]
	public void PanelAndButtonsSlideInAndSlowDown() {
		string[][] screens = new[] { 0, 1, 2, 16, 17 }.Select(f => Run("--frames " + f)).ToArray();
		int[] panel = screens.Select(screen => Top(screen, "textures/end/cap")).ToArray();
		int[] buttons = screens.Select(screen => Top(screen, "textures/end/play")).ToArray();
		Assert.True(panel[0] + 100 < 0 && buttons[0] > 600);
		Assert.True(panel[1] - panel[0] > panel[2] - panel[1] && panel[2] > panel[1]);
		Assert.True(buttons[0] - buttons[1] > buttons[1] - buttons[2] && buttons[2] < buttons[1]);
		Assert.Equal(new[] { 18, 18 }, panel[3..]);
		Assert.Equal(new[] { 390, 390 }, buttons[3..]);
	}

	[Fact]
	public void ScoreAndItemsCountUpAfterTheSlide() {
		Assert.Equal("0", TextOn(Run("--score 1000 --items 12 --frames 15"), "textures/end/sarea"));
		string[] screen = Run("--score 1000 --items 12 --frames 48");
		Assert.Equal("1000", TextOn(screen, "textures/end/sarea"));
		Assert.Equal("12", TextOn(screen, "textures/end/garea"));
	}

	[Theory]
	[InlineData(50, 6)]
	[InlineData(300, 18)]
	[InlineData(1000, 31)]
	[InlineData(5, 5)]
	public void FirstCountStepFollowsTheScore(int score, int step) {
		// At frame 16 the score label shows the first count step itself: a score of 50 shows 6,
		// and a score of 5 shows 5.
		Assert.Equal(step.ToString(), TextOn(Run("--score " + score + " --frames 16"), "textures/end/sarea"));
	}

	[Theory]
	[InlineData("--frames 255 --click 400,430", "GameScreen")]
	[InlineData("--frames 300 --click 150,430", "MainScreen")]
	[InlineData("--frames 0 --escape", "MainScreen")]
	[InlineData("--frames 20 --early --click 400,430", "GameScreen")]
	[InlineData("--frames 254 --click 400,430", null)]
	[InlineData("--frames 254 --click 150,430", null)]
	public void ButtonsLoadTheirLevelOnceActive(string args, string level) {
		// With these inputs a click at frame 254 loads nothing and one at 255 does, unless --early
		// activates the buttons first; Escape loads MainScreen even at frame 0.
		string[] loaded = Run(args).Where(l => l.StartsWith("LoadLevel ")).ToArray();
		Assert.Equal(level == null ? new string[0] : new[] { "LoadLevel " + level }, loaded);
	}

	[Theory]
	[InlineData(1, "Skor", "Oyna", "fonts/calibri")]
	[InlineData(6, "评分", "播放", "fonts/fnt")]
	[InlineData(9, "Score", "Play", "fonts/fnt")]
	public void LanguagePicksTextsAndFont(int lan, string score, string play, string font) {
		string[] screen = Run("--lan " + lan);
		Assert.Contains(screen, l => l.StartsWith("Label \"" + score + "\" ") && l.Contains(" " + font + " "));
		Assert.Contains(screen, l => l.StartsWith("Label \"" + play + "\" "));
	}

	[Fact]
	public void SoundsMarkTheSlideAndOneAdFollowsTheCountUp() {
		string[] messages = Run("--score 1000 --items 12 --frames 300")
			.Where(l => l.StartsWith("AudioSource ") || l.StartsWith("Ad ") || l.Contains("has no receiver")).ToArray();
		// Exactly one ad line is expected across 300 frames, and no SendMessage may lack a
		// receiver.
		Assert.Equal(new[] { "AudioSource plays sounds/sos2", "AudioSource plays sounds/sos4", "Ad shown" }, messages);
	}
}
