/*
 * Builds small scenes and drives bear scripts through simulated frames to check flight, kill
 * counting, castle damage and removal. Stage makes the pieces: objects at a position, a ground
 * collider on a chosen layer, prefabs registered with Host, bears with the components their
 * scripts read, a rail bear prefab and a drop table. Count finds spawned copies by their "(Clone)"
 * name. BearTests.Reset clears the static counters and flags that the bear, bonus and achievement
 * code share, so results do not carry between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

static class Stage
{
	public static GameObject At(string n, Vector3 p) { var g = new GameObject(n); g.transform.position = p; return g; }
	public static GameObject Ground(int layer, float x = 0)
	{
		// The box is 100 wide, 1 high and 400 deep, centred at y -0.5, so its top lies at y 0.
		var g = At("ground", new Vector3(x, -0.5f, 0)); g.layer = layer; g.AddComponent<Collider>().size = new Vector3(100, 1, 400); return g;
	}
	/// <summary>
	/// Copies made from the prefab are named n plus "(Clone)", which Count matches; the prefab
	/// itself is not counted.
	/// </summary>
	public static GameObject Prefab(string n) { return Host.Prefab(new GameObject(n)); }
	public static int Count(string n) { return Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == n + "(Clone)"); }
	/// <summary>
	/// Without g a bare bear is built with a Rigidbody, a Collider and an "anda" clip; with g the
	/// script goes on that object. Either way it gets an AudioSource and two new child parts for
	/// head and body.
	/// </summary>
	public static T Bear<T>(Vector3 p, GameObject g = null) where T : zombie
	{
		if (g == null)
		{
			g = At("bear", p); g.AddComponent<Rigidbody>(); g.AddComponent<Collider>();
			g.AddComponent<Animation>().AddClip(new AnimationClip(), "anda");
		}
		var z = g.AddComponent<T>(); z.clip = g.AddComponent<AudioSource>(); z.cabeca = Part(g); z.corpo = Part(g);
		return z;
	}
	static GameObject Part(GameObject g)
	{
		var p = new GameObject(); p.AddComponent<Renderer>(); p.AddComponent<Rigidbody>(); p.transform.parent = g.transform; return p;
	}
	// The rail bear prefab: its rail walker is switched on where it is used.
	public static GameObject Rail()
	{
		// The object carries both a zombie and a zombierail, each with its own head and body
		// parts.
		var g = Bear<zombie>(Vector3.zero).gameObject; Bear<zombierail>(Vector3.zero, g).enabled = false; return Host.Prefab(g);
	}
	public static void Drops()
	{
		var d = new GameObject().AddComponent<InstanciarBonus>();
		// Six bonus prefabs b0 to b5 and one mini m; HelperTests.Roll counts their clones in that
		// order.
		d.bonus = Enumerable.Range(0, 6).Select(i => Prefab("b" + i)).ToArray(); d.minis = new[] { Prefab("m") };
	}
}

public class BearTests : SceneTest
{
	static zombieFlying Fly() { return Stage.Bear<zombieFlying>(new Vector3(0, 10, 0)); }
	static void Reset()
	{
		BonusTempo.ativo = BonusTempo.spawned = BonusNuclear.spawned = false;
		Gameplay.ursos = Achievement.dead_bears = MAINSCRIPT.NIVELDIF = 0; performance.fps = 60;
	}

	// Flight: the sway stays narrow far from the castle.
	[Fact]
	public void FlyingBear_SwaysNarrowFarHoldsHeightAndDives()
	{
		Stage.Ground(11);
		var castle = Stage.At("castelo", new Vector3(0, 0, 60));
		var wall = Stage.At("ParedeE", Vector3.zero); wall.tag = "parede"; wall.AddComponent<Collider>();
		var z = Fly(); z.distanciadedecida = 30; z.distanciakamikaze = 10;
		float maxX = 0;
		// Tracks the widest sideways swing until the bear passes z 20, still more than its 30-unit
		// distance from the castle at z 60.
		Assert.True(Host.RunUntil(() => { maxX = Mathf.Max(maxX, Mathf.Abs(z.transform.position.x)); return z.transform.position.z > 20; }));
		// The swing peaks between 4.5 and 5 units to either side.
		Assert.InRange(maxX, 4.5f, 5.001f);
		Assert.True(Physics.GetIgnoreCollision(z.collider, wall.collider));
		// Having started at height 10, it holds between about 5.5 and 7.
		Assert.InRange(z.transform.position.y, 5.49f, 7.01f);
		// Within 40 simulated seconds it comes within 3 units of the castle.
		Assert.True(Host.RunUntil(() => Vector3.Distance(z.transform.position, castle.transform.position) < 3, 40));
	}

	// Kills count and drop.
	[Fact]
	public void FlyingBear_KilledBearsCountAndDrop()
	{
		// A fixed seed makes the drops repeatable.
		Reset(); Random.seed = 3;
		Stage.At("castelo", new Vector3(0, 0, 500)); Stage.Drops();
		var ef = Add<EfeitosSonoros>("sfx"); ef.fonte = ef.gameObject.AddComponent<AudioSource>(); ef.efeitos = new AudioClip[11];
		var bears = Enumerable.Range(0, 8).Select(i => Fly()).ToArray();
		// The first bear has one life left; the second gets a head prefab to drop.
		var a = bears[0]; a.vida = 1; bears[1].cabeca2 = Stage.Prefab("head");
		Host.Frame();
		Assert.Equal(8, Gameplay.ursos);
		// The first hit does not kill: the bear turns angry and its body tint drops green below 1.
		// The second kills, and a third returns false.
		Assert.False(a.acertoume()); Assert.True(a.angry && a.corpo.renderer.material.color.g < 1);
		Assert.True(a.acertoume()); Assert.False(a.acertoume());
		Assert.True(bears[1].ceifoume());
		// A nuke kills each of bears 2 to 7; nuking a dead one returns false.
		Assert.True(bears.Skip(2).All(b => b.nuke())); Assert.False(bears[2].nuke());
		Host.Run(1.1f);
		Assert.True(bears.All(b => b == null));
		// After 1.1 s all eight are gone, eight kills are recorded and one head was spawned.
		Assert.Equal(0, Gameplay.ursos); Assert.Equal(8, Achievement.dead_bears); Assert.Equal(1, Stage.Count("head"));
		Assert.True(Enumerable.Range(0, 6).Sum(i => Stage.Count("b" + i)) > 0);
	}

	// Castle hit costs life by difficulty.
	[Fact]
	public void CastleHit_CostsLifeByDifficulty_CountsNoKill()
	{
		Reset(); Gameplay.vida = 100;
		Stage.At("castelo", new Vector3(0, 0, 500)); var wall = new GameObject("castelo(vida)");
		var bears = new[] { Fly(), Fly(), Fly() };
		Host.Frame();
		// Difficulties 0, 1 and 4 (d squared) take 4, 7 and 10 life: 100 to 96, 89 and 79.
		int[] left = { 96, 89, 79 };
		for (int d = 0; d < 3; d++)
		{
			MAINSCRIPT.NIVELDIF = d * d; Host.Collide(bears[d].gameObject, wall); Assert.Equal(left[d], Gameplay.vida);
		}
		// A second hit from the same bear costs nothing.
		Host.Collide(bears[0].gameObject, wall); Assert.Equal(79, Gameplay.vida);
		Host.Run(1.1f);
		// Bears that hit the castle are removed without counting as kills.
		Assert.True(bears.All(b => b == null)); Assert.Equal(0, Gameplay.ursos); Assert.Equal(0, Achievement.dead_bears);
	}

	static GameObject Way(Vector3 p, GameObject prev) { var g = Stage.At("way", p); g.AddComponent<nextWay>().prev = prev; return g; }
	/// <summary>
	/// Reset runs after the load frame, so statics set while the level starts are cleared.
	/// </summary>
	static void Train() { Application.LoadLevel("cenario trem"); Host.Frame(); MAINSCRIPT.ESTACAO = 5; Reset(); }

	// Train level: the bear is removed at the chain's end.
	[Fact]
	public void TrainLevel_SpawnsRailBearsThatLeaveAtTheChainsEnd()
	{
		Train();
		Stage.At("castelo", new Vector3(0, 0, -100));
		var rail = Stage.Rail();
		Add<InstanciadorRemoto>("remote").Bixo = new[] { rail };
		var sp = Add<InstanciadorProximidade>("spawner");
		var w0 = Way(new Vector3(0, 0, 20), null);
		// The spawner's waypoint at the origin links back to w0 at z 20, the chain's end; the
		// train starts 30 away, inside the 50 maximum and outside the 5 minimum.
		sp.waypoint = Way(Vector3.zero, w0).GetComponent<nextWay>(); sp.distanciammax = 50; sp.distanciamin = 5;
		sp.trem = Stage.At("train", new Vector3(0, 0, -30)).transform;
		zombierail bear = null;
		Assert.True(Host.RunUntil(() => (bear = (zombierail)Object.FindObjectOfType(typeof(zombierail))) != null, 1));
		Assert.Same(w0, bear.destino);
		// With the train inside the minimum distance the spawner is destroyed.
		sp.trem.position = Vector3.zero; Host.Run(0.1f);
		Assert.True(sp == null); Assert.Equal(1, Gameplay.ursos);
		Assert.True(Host.RunUntil(() => bear == null, 40)); Assert.Equal(0, Gameplay.ursos);
		// In the Menu level a rail bear switched on removes itself within one 0.02 s frame,
		// uncounted.
		Application.LoadLevel("Menu"); Host.Frame();
		var off = ((GameObject)Object.Instantiate(rail)).GetComponent<zombierail>();
		off.enabled = true;
		Host.Frame(0.02f);
		Assert.True(off == null); Assert.Equal(0, Gameplay.ursos);
	}

	// Rail bear rules; each load of the level finds its own waypoints.
	[Fact]
	public void RailBear_SlowsUnderTimeBonus_GoesForCastle_RemovedWhenFalling()
	{
		Train();
		var castle = Stage.At("castelo", new Vector3(0, 0, 9));
		var a = Stage.Bear<zombierail>(Vector3.zero); var b = Stage.Bear<zombierail>(new Vector3(50, -25, 0));
		a.destino = b.destino = Way(new Vector3(0, 0, -50), null);
		Host.Frame();
		float s = a.animation["anda"].speed;
		Host.Run(0.05f);
		// Within 0.05 s bear a turns to the castle 9 units ahead, b, started 25 units down, is
		// removed, and only a is counted.
		Assert.Same(castle, a.destino); Assert.True(b == null); Assert.Equal(1, Gameplay.ursos);
		BonusTempo.ativo = true; Host.Run(0.05f);
		// The time bonus halves the walk speed; switching it off restores it.
		Assert.Equal(s / 2, a.animation["anda"].speed);
		BonusTempo.ativo = false; Host.Run(0.05f);
		Assert.Equal(s, a.animation["anda"].speed);
		// Each fresh load finds that load's "waypoint" object as the new bear's target.
		for (int n = 0; n < 2; n++)
		{
			Train(); Stage.At("castelo", new Vector3(0, 0, 100));
			var w = Stage.At("way", new Vector3(0, 0, -50)); w.tag = "waypoint";
			var c = Stage.Bear<zombierail>(Vector3.zero); Host.Frame();
			Assert.Same(w, c.destino);
		}
	}
}
