// Does the Unity player's part for the game's scripts and plays one match through every scene:
// it builds each scene in code, runs frames, taps the buttons and delivers what physics would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Objects built for the current level; after a level change Main still reads the old level's
	/// entries here before clearing it for Build.
	/// </summary>
	static List<GameObject> made = new List<GameObject>();

	/// <summary>
	/// Every object Build makes passes through here, so it is listed in made; the GameObject
	/// constructor also puts it in the scene.
	/// </summary>
	static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		GameObject g = new GameObject(name) { tag = tag };
		made.Add(g);
		return g.AddComponent<T>();
	}

	/// <summary>
	/// An asset that carries only a name, so the frame-1 printout shows which texture or material a
	/// script chose.
	/// </summary>
	static T Named<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }

	/// <summary>
	/// Arguments one and two are the team ids for the YoSoy and IniciarCon taps, 1 and 2 by
	/// default. Each pass runs one quarter-second frame until Application.Quit raises quitting, as
	/// Salir on the statistics screen does.
	/// </summary>
	static void Main(string[] args)
	{
		string n = args.Length > 0 ? args[0] : "1", m = args.Length > 1 ? args[1] : "2";
		// chosen turns true once the second team is picked, so the next visit to inicio taps
		// Iniciar instead of going back to team selection.
		bool quit = false, chosen = false;
		Application.quitting += () => quit = true;
		Application.LoadLevel("intro");
		string level = null;
		int frame = 0;
		float ran = 0;
		GameObject buttons = null;
		while (!quit)
		{
			// A script loaded another level last frame. LoadLevel already dropped the old objects
			// from the scene, but made still holds them, so their final rotation is printed before
			// the new level is built and the counters restart.
			if (level != Application.loadedLevelName)
			{
				foreach (GameObject g in made)
					if (g.GetComponent<Rotar>() != null || g.GetComponent<RotarEnCanvas>() != null)
						Console.WriteLine($"  {g.name} turned to {g.transform.position}");
				level = Application.loadedLevelName;
				Console.WriteLine($"level {level} (after {ran} s)");
				made.Clear();
				buttons = Build(level);
				frame = 0;
				ran = 0;
			}
			// deltaTime is 0.25 times timeScale, so while paused ran stays put, though frame still
			// counts.
			Player.Frame(0.25f);
			frame++;
			ran += Time.deltaTime;
			// This frame loaded a level, so nothing is tapped in a scene that is gone; the next
			// pass rebuilds.
			if (level != Application.loadedLevelName) continue;
			// By frame 1 every Start has run. The printout takes a Text's string, else a
			// RawImage's texture name, else the renderer's material name, and it skips objects
			// with none of these.
			if (frame == 1)
				foreach (GameObject g in made)
				{
					string shown = g.GetComponent<Text>()?.text ?? g.GetComponent<RawImage>()?.texture?.name ?? g.renderer?.material?.name;
					if (shown != null) Console.WriteLine($"  {g.name}: {shown}");
				}
			if (level == "partido")
				Play(frame, buttons);
			else if (frame == 2)
			{
				// Levels outside this list, such as intro and cargando, get no tap and move on
				// through their fades.
				string press = level switch
				{
					"inicio" => chosen ? "Iniciar" : "IrASeleccion1",
					"seleccion" => "YoSoy" + n,
					"seleccion2" => "IniciarCon" + m,
					"mediotiempo" => "Continuar",
					"youwin" or "nowin" or "empate" => "Reiniciar",
					"estadisticas" => "Salir",
					_ => null
				};
				// Set after the switch, so only the later return to inicio sees it.
				chosen |= level == "seleccion2";
				if (press != null) Press(buttons, press);
			}
		}
	}

	static void Press(GameObject buttons, string button)
	{
		Console.WriteLine("  tap " + button);
		buttons.SendMessage(button);
	}

	// Builds the scene that the scripts of a level look up; returns the object holding its buttons.
	static GameObject Build(string level)
	{
		GameObject buttons = Add<Botones>("botones").gameObject;
		if (level == "intro")
		{
			Add<ValoresIniciales>("valores");
			Add<Communicator>("communicator");
		}
		if (level == "intro" || level == "cargando")
		{
			Add<CanvasGroup>("fade").gameObject.AddComponent<FadeInOut>().NombreSiguienteEscena = level == "intro" ? "inicio" : "partido";
		}
		if (level == "inicio")
		{
			CambiarLogoLocal logo = buttons.AddComponent<CambiarLogoLocal>();
			logo.ImageOnPanel_1 = Logo("logo_local");
			(logo.NewTextureLeft1, logo.NewTextureLeft2, logo.NewTextureLeft3, logo.NewTextureLeft4) = Four<Texture>("equipo");
		}
		if (level == "cargando")
		{
			RotarEnCanvas spinner = Add<RotarEnCanvas>("spinner");
			spinner.transform.position = new Vector3(1, 0, 0);
			spinner.ObjetoCentroDeRotacion = Add<Transform>("centro_spinner");
		}
		if (level == "partido")
		{
			// Named soccer_ball for Play and the touch controls to find, and tagged Ball for the
			// jump zones.
			GameObject ball = Add<Collider>("soccer_ball", "Ball").gameObject;
			ball.AddComponent<Sphere>();
			ball.AddComponent<Rigidbody>();
			Add<Text>("score_local_valrinor");
			Add<Text>("score_visitante_valrinor");
			buttons.AddComponent<Marcador>();
			buttons.AddComponent<BotonPantallazo>();
			// The clock needs an AudioSource for Pitaso and three objects that it hides at minute
			// 45.
			TiempoDeJuego clock = Add<Text>("reloj").gameObject.AddComponent<TiempoDeJuego>();
			clock.gameObject.AddComponent<AudioSource>();
			clock.Pitaso = Named<AudioClip>("pitaso");
			clock.objeto3 = Add<Transform>("jugadores").gameObject;
			clock.objeto4 = Add<Transform>("controles").gameObject;
			clock.objeto5 = Add<Transform>("boton_pausa").gameObject;
			CambiarScore score = buttons.AddComponent<CambiarScore>();
			score.ImageOnPanel_1 = Logo("logo_marcador_local");
			score.ImageOnPanel_2 = Logo("logo_marcador_visitante");
			(score.NewTextureLeft1, score.NewTextureLeft2, score.NewTextureLeft3, score.NewTextureLeft4) = Four<Texture>("equipo");
			(score.NewTextureRight1, score.NewTextureRight2, score.NewTextureRight3, score.NewTextureRight4) = Four<Texture>("equipo");
			LocalCambiarMaterial local = Add<Renderer>("uniforme_local").gameObject.AddComponent<LocalCambiarMaterial>();
			(local.materialA, local.materialB, local.materialC, local.materialD) = Four<Material>("uniforme");
			CambiarMaterial visiting = Add<Renderer>("uniforme_visitante").gameObject.AddComponent<CambiarMaterial>();
			(visiting.materialA, visiting.materialB, visiting.materialC, visiting.materialD) = Four<Material>("uniforme");
			Rotar orbit = Add<Rotar>("camara");
			orbit.transform.position = new Vector3(10, 5, 0);
			orbit.ObjetoCentroDeRotacion = Add<Transform>("centro_campo");
			// Tagged GoalKeeper so that Area_Script resets it; Play sends its Collider to the area
			// and checks its Animation for the dive.
			GoalKeeper_Script keeper = Add<GoalKeeper_Script>("portero", "GoalKeeper");
			keeper.gameObject.AddComponent<Animation>();
			keeper.gameObject.AddComponent<Collider>();
			Add<GoalKeeperJump>("zona_izquierda", "GoalKeeper_Jump_Left").goalKeeper = keeper;
			Add<GoalKeeperJump>("zona_derecha", "GoalKeeper_Jump_Right").goalKeeper = keeper;
			Add<Area_Script>("area");
		}
		if (level == "youwin") buttons.AddComponent<AumentaGanados>();
		if (level == "nowin") buttons.AddComponent<AumentaPerdidos>();
		if (level == "empate") buttons.AddComponent<AumentaEmpatados>();
		if (level == "estadisticas")
		{
			foreach (string label in new[] { "partidos_jugados", "partidos_ganados", "partidos_perdidos", "partidos_empatados", "total_goles_realizados", "total_goles_recibidos" })
				Add<Text>("txt_" + label);
			buttons.AddComponent<MostrarEstadisticas>();
		}
		return buttons;
	}

	/// <summary>
	/// The logo_editor texture stays when the stored team id has no matching logo.
	/// </summary>
	static GameObject Logo(string name)
	{
		RawImage image = Add<RawImage>(name);
		image.texture = Named<Texture>("logo_editor");
		return image.gameObject;
	}

	// Four named assets, one for each team id: prefix1 to prefix4.
	static (T, T, T, T) Four<T>(string prefix) where T : UnityEngine.Object, new()
	{
		return (Named<T>(prefix + "1"), Named<T>(prefix + "2"), Named<T>(prefix + "3"), Named<T>(prefix + "4"));
	}

	// The first half of the match: the touch controls, a shot that makes the keeper dive, pause and a screenshot.
	static void Play(int frame, GameObject buttons)
	{
		Text clock = GameObject.Find("reloj").GetComponent<Text>();
		// 0.25 adds up exactly in float, so the remainder is zero every 360 unpaused frames, which
		// is each 90 s of level time; deltaTime > 0 keeps a paused frame from printing again.
		if (Time.timeSinceLevelLoad % 90 == 0 && Time.deltaTime > 0)
			Console.WriteLine("  clock " + clock.text);
		// Only the first half runs the scripted play; in the second half the match just runs until
		// the clock ends it.
		if (PlayerPrefs.GetInt("tiempo") != 1) return;
		GameObject ball = GameObject.Find("soccer_ball");
		GoalKeeper_Script keeper = GameObject.Find("portero").GetComponent<GoalKeeper_Script>();
		if (frame == 2)
			foreach (string button in new[] { "Sprint", "Disparar", "Disparar_soltar", "Pasar", "Pasar_soltar", "Sprint_soltar" })
			{
				Press(buttons, button);
				Sphere sphere = ball.GetComponent<Sphere>();
				Console.WriteLine($"  shoot {sphere.pressiPhoneShootButton}, shoot ended {sphere.pressiPhoneShootButtonEnded}, pass {sphere.pressiPhonePassButton}, Turbo {Botones.Turbo}");
			}
		if (frame == 3)
		{
			// No physics runs, so the shot is a velocity toward the keeper plus the trigger
			// message the zone would get; the tests show that 12 makes the keeper dive and 4 does
			// not.
			ball.rigidbody.velocity = new Vector3(0, 0, -12);
			Console.WriteLine("  ball into the left jump zone at " + ball.rigidbody.velocity);
			GameObject.Find("zona_izquierda").SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
			string dive = "portero_despeje_lateral_izquierdo_alto";
			Console.WriteLine($"  keeper {keeper.state}, playing {dive}: {keeper.animation.IsPlaying(dive)}");
			// The keeper's collider then leaves the area, which sends the keeper back to
			// GO_ORIGIN.
			GameObject.Find("area").SendMessage("OnTriggerExit", keeper.GetComponent<Collider>());
			Console.WriteLine($"  keeper left its area: {keeper.state}");
		}
		// Pause after frame 4 and resume after frame 12: frames 5 to 12 run with deltaTime 0, so
		// they add nothing to the clock or to ran.
		if (frame == 4 || frame == 12)
		{
			Press(buttons, "Pausa");
			Console.WriteLine($"  clock {clock.text}, timeScale {Time.timeScale}");
		}
		// The capture finishes at the end of the next Frame call, so frame 14 can read the file
		// and the share intent.
		if (frame == 13)
			Press(buttons, "CapturarPantalla");
		if (frame == 14)
		{
			// GetStatic gives the same object for the same class and field, so this is the
			// activity the screenshot script called; its last call carries the intent.
			AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject intent = (AndroidJavaObject)activity.calls[^1].args[0];
			Console.WriteLine($"  {activity.className} got {activity.calls[^1].method}({intent.className})");
			string png = null;
			// Each call on the intent is printed, with a Java object argument shown as its class
			// and first constructor argument; the last call that ends in such an object supplies
			// the file URI.
			foreach (var (method, values) in intent.calls)
			{
				Console.WriteLine($"  intent {method} {string.Join(", ", values.Select(v => v is AndroidJavaObject o ? $"{o.className}({o.args[0]})" : v))}");
				if (values[^1] is AndroidJavaObject uri) png = (string)uri.args[0];
			}
			png = png.Substring("file://".Length);
			Console.WriteLine($"  screenshot {png}, {new FileInfo(png).Length} bytes");
		}
	}
}
