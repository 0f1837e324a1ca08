/*
 * Checks the game's scripts one behaviour at a time by calling button methods or sending trigger
 * messages directly, then reading back PlayerPrefs, the loaded level name, Time.timeScale and
 * component fields. The scene, PlayerPrefs, Time and Application are static and shared by every
 * test, so parallel runs are switched off. The constructor, which xUnit runs before each test,
 * resets only the level, the time scale and the pause flag; each test sets any other PlayerPrefs
 * key it relies on. Helpers such as Clock, Logos, Keeper and Shoot build the small scene a test
 * needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the objects a scene would hold, adds the game's components and runs frames through the
// stand-in's player loop, as the Unity player would.
public class GameTests
{
	/// <summary>
	/// Loading the level test empties the scene of all but kept objects and zeroes
	/// timeSinceLevelLoad; tests then compare loadedLevelName with test to see that no script moved
	/// on.
	/// </summary>
	public GameTests()
	{
		Application.LoadLevel("test");
		Time.timeScale = 1;
		PlayerPrefs.SetInt("pausado", 0);
	}

	static T Add<T>(string name = "object", string tag = "Untagged") where T : Component, new()
	{
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	static void Frames(int count, float seconds = 1)
	{
		for (int i = 0; i < count; i++) Player.Frame(seconds);
	}

	/// <summary>
	/// A zero-second frame lets Start and Update run before any button is pressed, without moving
	/// any clock.
	/// </summary>
	static Botones Buttons()
	{
		Botones buttons = Add<Botones>();
		Frames(1, 0);
		return buttons;
	}

	[Fact]
	public void IniciarResetsTheMatchAndCountsItPlayed()
	{
		PlayerPrefs.SetInt("partidos_jugados", 4);
		PlayerPrefs.SetInt("tiempo", 3);
		PlayerPrefs.SetInt("score1", 2);
		PlayerPrefs.SetInt("score2", 1);
		PlayerPrefs.SetInt("pausado", 1);
		Time.timeScale = 0;
		Buttons().Iniciar();
		// Worked case: played goes from 4 to 5, tiempo restarts at 1, and the two scores and
		// pausado go to 0.
		Assert.Equal(new[] { 1, 0, 0, 0, 5 }, new[] { "tiempo", "score1", "score2", "pausado", "partidos_jugados" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("cargando", Application.loadedLevelName);
		Application.LoadLevel("mediotiempo");
		Buttons().Continuar();
		Assert.Equal("cargando", Application.loadedLevelName);
	}

	[Fact]
	public void TeamChoiceSetsLocalThenVisitante()
	{
		Botones buttons = Buttons();
		buttons.YoSoy3();
		Assert.Equal((3, "seleccion2"), (PlayerPrefs.GetInt("local"), Application.loadedLevelName));
		buttons.IniciarCon4();
		Assert.Equal((4, "inicio"), (PlayerPrefs.GetInt("visitante"), Application.loadedLevelName));
	}

	[Fact]
	public void NavigationButtonsLoadTheirLevelsAndSalirQuits()
	{
		Botones buttons = Buttons();
		var levels = new List<string>();
		// Each press loads its level at once, so the name read right after belongs to that press.
		foreach (Action press in new Action[] { buttons.Reiniciar, buttons.IrASeleccion1, buttons.Ganar })
		{
			press();
			levels.Add(Application.loadedLevelName);
		}
		Assert.Equal(new[] { "estadisticas", "seleccion", "youwin" }, levels);
		bool quit = false;
		Action quitting = () => quit = true;
		// quitting is a static event, so the handler is removed again and does not outlive this
		// test.
		Application.quitting += quitting;
		buttons.Salir();
		Application.quitting -= quitting;
		Assert.True(quit);
	}

	[Fact]
	public void PausaStopsTimeAndAgainResumesIt()
	{
		Rotar orbit = Add<Rotar>();
		orbit.ObjetoCentroDeRotacion = Add<Transform>();
		orbit.transform.position = new Vector3(1, 0, 0);
		Botones buttons = Buttons();
		buttons.Pausa();
		Assert.Equal((0f, 1), (Time.timeScale, PlayerPrefs.GetInt("pausado")));
		// While paused, deltaTime is 0, so five frames leave the orbiting object where it started.
		Frames(5);
		Assert.Equal(new Vector3(1, 0, 0), orbit.transform.position);
		buttons.Pausa();
		Assert.Equal((1f, 0), (Time.timeScale, PlayerPrefs.GetInt("pausado")));
	}

	[Fact]
	public void TouchControlsSetTheBallFlagsAndTurbo()
	{
		// The touch buttons act on the Sphere of the object named soccer_ball, which is added
		// before Buttons runs its first frame.
		Sphere ball = Add<Sphere>("soccer_ball");
		Botones buttons = Buttons();
		var seen = new List<(bool, bool, bool)>();
		foreach (Action press in new Action[] { buttons.Disparar, buttons.Disparar_soltar, buttons.Pasar, buttons.Pasar_soltar })
		{
			press();
			seen.Add((ball.pressiPhoneShootButton, ball.pressiPhoneShootButtonEnded, ball.pressiPhonePassButton));
		}
		// Disparar sets the shoot flag; releasing it clears that flag and sets shoot-ended, which
		// then stays set; pass is on only between Pasar and Pasar_soltar.
		Assert.Equal(new[] { (true, false, false), (false, true, false), (false, true, true), (false, true, false) }, seen);
		buttons.Sprint();
		// Turbo is static, so its value carries over to later tests until Sprint_soltar puts it
		// back to 1.
		Assert.Equal(1.4f, Botones.Turbo);
		buttons.Sprint_soltar();
		Assert.Equal(1f, Botones.Turbo);
	}

	/// <summary>
	/// The clock sits on a Text with an AudioSource and gets three plain objects to hide; Pitaso is
	/// left unset.
	/// </summary>
	static TiempoDeJuego Clock()
	{
		TiempoDeJuego clock = Add<Text>().gameObject.AddComponent<TiempoDeJuego>();
		clock.gameObject.AddComponent<AudioSource>();
		clock.objeto3 = new GameObject("a");
		clock.objeto4 = new GameObject("b");
		clock.objeto5 = new GameObject("c");
		return clock;
	}

	[Fact]
	public void ClockShowsTheHalfHidesAtMinute45AndGoesToHalfTimeAfter46()
	{
		PlayerPrefs.SetInt("tiempo", 1);
		TiempoDeJuego clock = Clock();
		// At ten clock seconds per second, 10 one-second frames read 1:40 of the first half. After
		// 270 frames the clock reads 45:00 and the three objects are hidden, and the level changes
		// on frame 282.
		Frames(10);
		Assert.Equal("1T:01:40", clock.counterText.text);
		Frames(259);
		Assert.True(clock.objeto5.activeSelf);
		Frames(1);
		Assert.Equal("1T:45:00", clock.counterText.text);
		Assert.False(clock.objeto3.activeSelf || clock.objeto4.activeSelf || clock.objeto5.activeSelf);
		Frames(11);
		Assert.Equal(46, clock.minutes);
		Assert.Equal("test", Application.loadedLevelName);
		Frames(1);
		Assert.Equal(("mediotiempo", 2), (Application.loadedLevelName, PlayerPrefs.GetInt("tiempo")));
	}

	[Theory]
	[InlineData(2, 1, "youwin")]
	[InlineData(1, 2, "nowin")]
	[InlineData(0, 0, "empate")]
	public void SecondHalfEndsByTheScore(int score1, int score2, string level)
	{
		PlayerPrefs.SetInt("tiempo", 2);
		PlayerPrefs.SetInt("score1", score1);
		PlayerPrefs.SetInt("score2", score2);
		Clock();
		// 282 one-second frames take the second half to its end with the same timing as the first,
		// after which tiempo reads 3.
		Frames(282);
		Assert.Equal((level, 3), (Application.loadedLevelName, PlayerPrefs.GetInt("tiempo")));
	}

	[Fact]
	public void MarcadorShowsBothScores()
	{
		PlayerPrefs.SetInt("score1", 2);
		PlayerPrefs.SetInt("score2", 5);
		Text local = Add<Text>("score_local_valrinor"), visiting = Add<Text>("score_visitante_valrinor");
		Add<Marcador>();
		Frames(1);
		Assert.Equal(("2", "5"), (local.text, visiting.text));
	}

	static Texture[] Textures(string prefix)
	{
		return Enumerable.Range(1, 4).Select(i => new Texture { name = prefix + i }).ToArray();
	}

	/// <summary>
	/// All three images start with the editor texture. CambiarScore gets the left and right sets
	/// and CambiarLogoLocal gets the left set again, and one frame lets them choose.
	/// </summary>
	static (RawImage, RawImage, RawImage) Logos()
	{
		Texture editor = new Texture { name = "editor" };
		RawImage left = Add<RawImage>(), right = Add<RawImage>(), own = Add<RawImage>();
		left.texture = right.texture = own.texture = editor;
		CambiarScore score = Add<CambiarScore>();
		(score.ImageOnPanel_1, score.ImageOnPanel_2) = (left.gameObject, right.gameObject);
		Texture[] l = Textures("left"), r = Textures("right");
		(score.NewTextureLeft1, score.NewTextureLeft2, score.NewTextureLeft3, score.NewTextureLeft4) = (l[0], l[1], l[2], l[3]);
		(score.NewTextureRight1, score.NewTextureRight2, score.NewTextureRight3, score.NewTextureRight4) = (r[0], r[1], r[2], r[3]);
		CambiarLogoLocal logo = Add<CambiarLogoLocal>();
		logo.ImageOnPanel_1 = own.gameObject;
		(logo.NewTextureLeft1, logo.NewTextureLeft2, logo.NewTextureLeft3, logo.NewTextureLeft4) = (l[0], l[1], l[2], l[3]);
		Frames(1);
		return (left, right, own);
	}

	[Fact]
	public void LogosFollowLocalAndVisitanteOrKeepTheEditorTexture()
	{
		PlayerPrefs.SetInt("local", 2);
		PlayerPrefs.SetInt("visitante", 3);
		var (left, right, own) = Logos();
		// local 2 gives left2 on both local images, and visitante 3 gives right3.
		Assert.Equal(("left2", "right3", "left2"), (left.texture.name, right.texture.name, own.texture.name));
		PlayerPrefs.SetInt("local", 0);
		PlayerPrefs.SetInt("visitante", 5);
		(left, right, own) = Logos();
		// Ids 0 and 5, outside 1 to 4, leave the editor texture in place.
		Assert.Equal(("editor", "editor", "editor"), (left.texture.name, right.texture.name, own.texture.name));
	}

	[Fact]
	public void KitsFollowVisitanteAndLocal()
	{
		PlayerPrefs.SetInt("visitante", 4);
		PlayerPrefs.SetInt("local", 1);
		Material[] kits = Enumerable.Range(1, 4).Select(i => new Material { name = "kit" + i }).ToArray();
		GameObject visiting = Add<Renderer>().gameObject, local = Add<Renderer>().gameObject;
		CambiarMaterial v = visiting.AddComponent<CambiarMaterial>();
		LocalCambiarMaterial l = local.AddComponent<LocalCambiarMaterial>();
		(v.materialA, v.materialB, v.materialC, v.materialD) = (l.materialA, l.materialB, l.materialC, l.materialD) = (kits[0], kits[1], kits[2], kits[3]);
		Frames(1);
		Assert.Equal(("kit4", "kit1"), (visiting.renderer.material.name, local.renderer.material.name));
	}

	/// <summary>
	/// The order matters: Skip(1).Take(3) below picks ganados, perdidos and empatados.
	/// </summary>
	static readonly string[] Counters = { "partidos_jugados", "partidos_ganados", "partidos_perdidos", "partidos_empatados", "total_goles_realizados", "total_goles_recibidos" };

	[Fact]
	public void ResultScenesCountOneMore()
	{
		PlayerPrefs.SetInt("partidos_ganados", 1);
		PlayerPrefs.SetInt("partidos_perdidos", 2);
		PlayerPrefs.SetInt("partidos_empatados", 3);
		Add<AumentaGanados>();
		Add<AumentaPerdidos>();
		Add<AumentaEmpatados>();
		Frames(1);
		// After one frame, the stored 1, 2 and 3 read 2, 3 and 4.
		Assert.Equal(new[] { 2, 3, 4 }, Counters.Skip(1).Take(3).Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void StatisticsShowTheSixCountersAndValoresInicialesClearsThem()
	{
		for (int i = 0; i < 6; i++) PlayerPrefs.SetInt(Counters[i], i + 1);
		Text[] labels = Counters.Select(c => Add<Text>("txt_" + c)).ToArray();
		Add<MostrarEstadisticas>();
		Frames(1);
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, labels.Select(t => t.text));
		// ValoresIniciales, added afterwards, sets all six counters back to 0 on the next frame.
		Add<ValoresIniciales>();
		Frames(1);
		Assert.All(Counters, c => Assert.Equal(0, PlayerPrefs.GetInt(c)));
	}

	[Fact]
	public void ScreenshotIsSavedAsPngAndSharedAfterTheFrameEnds()
	{
		(Screen.width, Screen.height) = (16, 8);
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Add<BotonPantallazo>().CapturarPantalla();
		// The capture waits for the end of a frame, so nothing is written until a frame runs.
		Assert.Empty(Directory.GetFiles(Application.persistentDataPath));
		Frames(1);
		string file = Assert.Single(Directory.GetFiles(Application.persistentDataPath));
		byte[] png = File.ReadAllBytes(file);
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 16, 0, 0, 0, 8 }, png.Take(8).Concat(png.Skip(16).Take(8)));
		// GetStatic returns the same object for the same class and field, so this is the activity
		// the screenshot script used.
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		var (method, args) = activity.calls[^1];
		AndroidJavaObject intent = (AndroidJavaObject)args[0];
		Assert.Equal(("startActivity", "android.content.Intent"), (method, intent.className));
		Assert.Contains(intent.calls, c => c.args[^1] is AndroidJavaObject uri && (string)uri.args[0] == "file://" + file);
	}

	[Fact]
	public void FadeRisesHoldsFallsThenLoadsTheNextLevel()
	{
		CanvasGroup group = Add<CanvasGroup>();
		FadeInOut fade = group.gameObject.AddComponent<FadeInOut>();
		(fade.TiempoFadeIn, fade.TiempoEspera, fade.TiempoFadeOut, fade.NombreSiguienteEscena) = (1, 1, 1, "siguiente");
		var alphas = new List<float>();
		for (int i = 0; i < 12; i++)
		{
			Player.Frame(0.25f);
			alphas.Add(group.alpha);
		}
		// Worked case with 0.25 s frames: alpha climbs by 0.25 for four frames, holds at 1 for
		// four more and falls to 0 over the next four; the level then loads on frame 13.
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1, 1, 1, 1, 1, 0.75f, 0.5f, 0.25f, 0 }, alphas);
		Assert.Equal("test", Application.loadedLevelName);
		Player.Frame(0.25f);
		Assert.Equal("siguiente", Application.loadedLevelName);
	}

	[Fact]
	public void RotarTurnsAboutUpAndRotarEnCanvasAboutBack()
	{
		Rotar orbit = Add<Rotar>();
		RotarEnCanvas spinner = Add<RotarEnCanvas>();
		orbit.ObjetoCentroDeRotacion = spinner.ObjetoCentroDeRotacion = Add<Transform>();
		orbit.transform.position = spinner.transform.position = new Vector3(1, 0, 0);
		orbit.RotacionPorSegundo = spinner.RotacionPorSegundo = 45;
		// At 45 degrees a second, two one-second frames turn each object a quarter turn from (1,
		// 0, 0) around the origin: about up it reaches (0, 0, -1), and about back it reaches (0,
		// -1, 0).
		Frames(2);
		Assert.Equal((0, 0, -1), Rounded(orbit.transform.position));
		Assert.Equal((0, -1, 0), Rounded(spinner.transform.position));
	}

	static (double, double, double) Rounded(Vector3 v)
	{
		// Rounding to four places absorbs float error, and adding 0 turns a negative zero into
		// positive zero.
		return (Math.Round(v.x, 4) + 0, Math.Round(v.y, 4) + 0, Math.Round(v.z, 4) + 0);
	}

	/// <summary>
	/// The keeper needs an Animation for the dive checks and a Collider for the area exit message.
	/// </summary>
	static GoalKeeper_Script Keeper(string tag = "GoalKeeper")
	{
		GoalKeeper_Script keeper = Add<GoalKeeper_Script>("keeper", tag);
		keeper.gameObject.AddComponent<Animation>();
		keeper.gameObject.AddComponent<Collider>();
		return keeper;
	}

	/// <summary>
	/// A zone tagged for one side points at the keeper, and a ball tagged Ball with the given
	/// velocity is delivered to it as an OnTriggerEnter message.
	/// </summary>
	static GoalKeeper_Script Shoot(string zoneTag, Vector3 velocity, bool kinematic = false)
	{
		GoalKeeper_Script keeper = Keeper();
		keeper.state = GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN;
		Add<GoalKeeperJump>("zone", zoneTag).goalKeeper = keeper;
		GameObject ball = Add<Collider>("ball", "Ball").gameObject;
		ball.AddComponent<Rigidbody>().velocity = velocity;
		ball.rigidbody.isKinematic = kinematic;
		GameObject.Find("zone").SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		return keeper;
	}

	[Theory]
	[InlineData("GoalKeeper_Jump_Left", GoalKeeper_Script.GoalKeeper_State.JUMP_LEFT, "portero_despeje_lateral_izquierdo_alto")]
	[InlineData("GoalKeeper_Jump_Right", GoalKeeper_Script.GoalKeeper_State.JUMP_RIGHT, "portero_despeje_lateral_derecho_alto")]
	public void FastBallAtTheKeeperMakesItDive(string zoneTag, GoalKeeper_Script.GoalKeeper_State state, string animation)
	{
		GoalKeeper_Script keeper = Shoot(zoneTag, new Vector3(0, 0, -12));
		Assert.Equal(state, keeper.state);
		Assert.True(keeper.animation.IsPlaying(animation));
		Assert.Equal(12, GameObject.Find("ball").rigidbody.velocity.magnitude, 3);
	}

	/// <summary>
	/// The rows are a slow shot, a fast kinematic one, a ball at rest and one moving away along
	/// positive z; none of them makes the keeper leave GO_ORIGIN.
	/// </summary>
	[Theory]
	[InlineData(0, 0, -4, false)]
	[InlineData(0, 0, -12, true)]
	[InlineData(0, 0, 0, false)]
	[InlineData(0, 0, 12, false)]
	public void SlowKinematicStillOrAwayBallGivesNoDive(float x, float y, float z, bool kinematic)
	{
		Assert.Equal(GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN, Shoot("GoalKeeper_Jump_Left", new Vector3(x, y, z), kinematic).state);
	}

	/// <summary>
	/// Only a collider tagged GoalKeeper is sent back to GO_ORIGIN; tagged Player, the keeper stays
	/// in JUMP_LEFT.
	/// </summary>
	[Theory]
	[InlineData("GoalKeeper", GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN)]
	[InlineData("Player", GoalKeeper_Script.GoalKeeper_State.JUMP_LEFT)]
	public void KeeperLeavingTheAreaGoesBackToOrigin(string tag, GoalKeeper_Script.GoalKeeper_State state)
	{
		GoalKeeper_Script keeper = Keeper(tag);
		keeper.state = GoalKeeper_Script.GoalKeeper_State.JUMP_LEFT;
		Add<Area_Script>("area").gameObject.SendMessage("OnTriggerExit", keeper.GetComponent<Collider>());
		Assert.Equal(state, keeper.state);
	}

	[Fact]
	public void CommunicatorStaysAcrossLevelLoads()
	{
		// Player.kept is never cleared between tests, so this communicator stays in the scene for
		// later tests too.
		Add<Communicator>("communicator");
		Add<Botones>("other");
		Application.LoadLevel("next");
		Assert.NotNull(GameObject.Find("communicator"));
		Assert.Null(GameObject.Find("other"));
	}
}
