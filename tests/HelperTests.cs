/*
 * Checks smaller gameplay and editor scripts by building each one's objects, running a frame or a
 * few simulated seconds, and reading the results. Bonus drops are counted over 1000 calls per
 * difficulty from a scene Roll rebuilds each time; sound effects are read back from
 * AudioSource.Played through Last. The motion tests step the hover, follow, spin, texture and
 * animation scripts; the editor test sets each tool's ativa flag and checks what one frame creates
 * or changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests : SceneTest
{
	static int[] Roll(int dif)
	{
		// Every object is destroyed first so clone counts start at zero; static flags stay as they
		// are.
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform))) Object.DestroyImmediate(t.gameObject);
		Stage.Drops(); MAINSCRIPT.NIVELDIF = dif;
		for (int i = 0; i < 1000; i++) InstanciarBonus.instanciar(Vector3.zero, 0);
		// Index 6 is the mini.
		return "b0 b1 b2 b3 b4 b5 m".Split().Select(Stage.Count).ToArray();
	}

	// Bonus drops by difficulty.
	[Fact]
	public void BonusDrops_FollowEachDifficultysRules()
	{
		// These statics change what drops, so they are set before rolling; seed 5 keeps the counts
		// repeatable.
		performance.fps = 60; BonusTempo.ativo = BonusTempo.spawned = BonusNuclear.spawned = false; Random.seed = 5;
		var c = Roll(0);
		// At difficulty 0, 150 to 250 of 1000 calls drop a bonus, b4 and b5 more than twice each,
		// and no mini.
		Assert.InRange(c.Take(6).Sum(), 150, 250); Assert.True(c[4] > 2 && c[5] > 2 && c[6] == 0);
		c = Roll(1);
		// At difficulty 1, b4 and b5 drop exactly twice and minis come in a positive multiple of
		// 3; at difficulty 2 once each and a multiple of 6.
		Assert.Equal(new[] { 2, 2, 0 }, new[] { c[4], c[5], c[6] % 3 }); Assert.True(c[6] > 0);
		c = Roll(2);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { c[4], c[5], c[6] % 6 }); Assert.True(c[6] > 0);
		// With both spawned flags set, b4 and b5 never drop while b0 still does.
		BonusTempo.spawned = BonusNuclear.spawned = true;
		c = Roll(0);
		Assert.True(c[4] + c[5] == 0 && c[0] > 0);
	}

	static (string, float) Last() { var p = AudioSource.Played.Last(); return (p.clip.name, p.volume); }

	// Sound effects.
	[Fact]
	public void Playsound_LoadsTheEffectAndPlaysAtSfx()
	{
		MAINSCRIPT.SFX = 0.5f;
		var e = Add<EfeitosSonoros>("sfx"); e.fonte = e.gameObject.AddComponent<AudioSource>(); e.efeitos = new AudioClip[11];
		Host.Frame();
		Assert.Same(e, EfeitosSonoros.getInstance()); Assert.Equal(0.5f, e.fonte.volume);
		// Index 2 plays "bola_simples" at the SFX volume.
		e.Playsound(2); Assert.Equal(("bola_simples", 0.5f), Last());
		// A clip is already playing and SFX changes before the next call; index 10 then plays
		// "moedinha2" at 0.3.
		e.fonte.clip = new AudioClip(); e.fonte.Play(); MAINSCRIPT.SFX = 0.3f;
		e.Playsound(10); Assert.Equal(("moedinha2", 0.3f), Last());
	}

	// Hover and follow.
	[Fact]
	public void HoverAndFollow()
	{
		// Layer 11 ground lies under the origin and layer 15 ground 200 units along x.
		Stage.Ground(11); Stage.Ground(15, 200); Stage.At("castelo", new Vector3(0, 0, 100));
		var f = Stage.At("enemy", new Vector3(0, 10, 0)).AddComponent<Flutuar>();
		f.alturamin = 2; f.alturamax = 4; f.distanciadedecida = 10; f.gameObject.AddComponent<Rigidbody>().useGravity = false;
		Gameplay.vida = 100;
		var b = Add<Follow>("body"); b.juntapai = new GameObject().transform; b.junta = new GameObject().transform;
		b.junta.parent = b.transform; b.speed = 1;
		Host.Run(1);
		// Starting at height 10 with gravity off and limits 2 to 4, the hover settles between 4
		// and 4.5 within a second.
		Assert.InRange(f.transform.position.y, 4f, 4.5f);
		f.transform.position = new Vector3(200, 5, 0); b.juntapai.position = new Vector3(1, 0, 2);
		Host.Run(0.1f);
		// Over the layer 15 ground the hover gravity is on and the script disabled; the joint
		// snaps to its parent joint.
		Assert.True(f.rigidbody.useGravity && !f.enabled); Assert.True(b.junta.position == b.juntapai.position);
	}

	// Follow turns toward its drift by two full blends a step.
	[Fact]
	public void Follow_TurnsByTwoBlendsAStep()
	{
		Gameplay.vida = 0;
		var b = Add<Follow>("body"); b.juntapai = new GameObject().transform; b.junta = new GameObject().transform; b.speed = 5;
		Host.Frame(0.02f);
		b.juntapai.position = Vector3.right; Gameplay.vida = 100;
		// Five steps of 0.02 s.
		Host.Run(0.1f, 0.02f);
		Vector3 f = b.transform.forward;
		// Ten blends of 8% toward -90 degrees: 0.92^10 is about 0.434, so about -50.9 degrees,
		// checked to one decimal place.
		Assert.Equal(-90 * (1 - System.Math.Pow(0.92, 10)), System.Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 1);
	}

	// Motion helpers.
	[Fact]
	public void MotionHelpers()
	{
		var w = Add<GiraAsRodas>("wheel"); w.rotacao = 90;
		var r = Add<RotacionaEmTornoDeSi>("spin"); r.rotacao = 90;
		var t = Add<MoveTexture>("tex"); var rend = t.gameObject.AddComponent<Renderer>(); t.speedX = 1;
		var bare = Add<MoveTexture>("bare");
		var a = Add<TimingAnimacao>("anim"); a.Animacao = a.gameObject.AddComponent<Animation>();
		a.Animacao.AddClip(new AnimationClip(), "pulando"); a.Timing = 2;
		var p = Add<PuloPlush>("plush"); p.plushslist[2] = Stage.Prefab("pl"); p.posicao1 = Stage.At("", new Vector3(1, 2, 3)).transform;
		var d = Add<Deleta>("deleta"); d.o = new[] { Stage.Prefab("junk") };
		Add<rotacaoIPAD>("ipad"); Input.deviceOrientation = DeviceOrientation.LandscapeRight;
		Host.Run(1);
		// At 90 per second for one second the wheel's forward turns to down and the spinner's to
		// right.
		Assert.True(w.transform.forward == Vector3.down && r.transform.forward == Vector3.right);
		// The offset moved 1 along x and 0.04 along y; a MoveTexture without a Renderer disables
		// itself.
		Assert.True(rend.material.mainTextureOffset == new Vector2(1, 0.04f)); Assert.False(bare.enabled);
		Assert.Equal(2, a.Animacao["pulando"].speed);
		// The plush copy of slot 2 stands at posicao1.
		Assert.True(GameObject.Find("pl(Clone)").transform.position == new Vector3(1, 2, 3));
		// Deleta removes itself and leaves no junk copy.
		Assert.True(d == null); Assert.Equal(0, Stage.Count("junk"));
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
	}

	static T Under<T>(Component parent) where T : Component { var c = new GameObject().AddComponent<T>(); c.transform.parent = parent.transform; return c; }

	// Editor tools.
	[Fact]
	public void EditorTools_RunOnceWhenTicked()
	{
		// Each tool acts in the first frame after ativa is set, then clears it, as mm and pp show.
		var mm = Add<MudarMaterial>("mm"); var rr = Under<Renderer>(mm); rr.material = new Material(); mm.m2 = new Material(); mm.ativa = true;
		var pp = Add<PixelPerfectToggle>("pp"); var btn = Under<UIButton>(pp); var st = Under<SpriteText>(pp); pp.ligadoPixelPerfect = pp.ativa = true;
		Add<TextFileGenerator>("tf").ativa = true;
		var txt = Add<SpriteText>("txt"); txt.Text = "Hi"; var sh = Under<SpriteText>(txt);
		Stage.Ground(11);
		var wc = Add<WaypointControl>("wc"); wc.ativa = true;
		// Two waypoints at height 5, at z 0 and 10; loop closes the chain back to the first.
		wc.w = new[] { 0, 10 }.Select(z => { var g = Stage.At("w", new Vector3(0, 5, z)); g.AddComponent<Collider>(); return g.AddComponent<nextWay>(); }).ToArray();
		wc.loop = wc.w[0];
		var sb = Add<WaypointSpawnBears>("sb"); sb.ativa = sb.waypoints = true; sb.numeroDeZombears = 2; sb.bixos = new[] { Stage.Rail() };
		sb.instanciador = Stage.Prefab("inst"); sb.instanciador.AddComponent<InstanciadorProximidade>();
		GameObject prev = null;
		// 100 chained waypoints under the spawner tool, each linked to the one before.
		for (int i = 0; i < 100; i++) { var n = Under<nextWay>(sb); n.prev = prev; prev = n.gameObject; }
		Host.Frame();
		Assert.Same(mm.m2, rr.materials[0]); Assert.True(btn.pixelPerfect && btn.autoResize && st.pixelPerfect && !mm.ativa && !pp.ativa);
		Assert.Equal("Hi", sh.Text); Assert.Equal("sombra", sh.name);
		var w = wc.w;
		// The two waypoints link both ways, and the last's proximo wraps to the first.
		Assert.True(w[1].prev == w[0].gameObject && w[0].proximo == w[1].gameObject && w[1].proximo == w[0].gameObject);
		// Each is dropped to 0.5 above the ground top and its collider made a trigger.
		Assert.Equal(0.5f, w[1].transform.position.y); Assert.True(w[1].collider.isTrigger);
		var bears = GameObject.Find("PlushZombie parent").GetComponentsInChildren<zombierail>();
		// Two rail bears, each enabled with a target and its zombie script off.
		Assert.True(bears.Length == 2 && bears.All(b => b.enabled && b.destino && !b.GetComponent<zombie>().enabled));
		var ips = GameObject.Find("instanciadores parent").GetComponentsInChildren<InstanciadorProximidade>();
		Assert.True(ips.Length == 24 && ips.All(i => i.waypoint));
	}
}
