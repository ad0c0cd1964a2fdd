using UnityEngine;
using Xunit;

public class TrapTests : SceneTest
{
	// Traps 2 and 4 owned, so slot 0 holds trap 1 and slot 1 holds trap 3; the north ground under the camera.
	static EZTraps Scene()
	{
		MAINSCRIPT.DIRECAO = 1;
		MAINSCRIPT.TRAPS_USED = new bool[7];
		PlayerPrefs.SetInt("TRAP02", 1);
		PlayerPrefs.SetInt("TRAP04", 1);
		Build.Make<ControleBanners>();
		Add<Camera>("cam").tag = "MainCamera";
		new GameObject("Terreno");
		new GameObject("castelo(vida)");
		var g = Add<Collider>("norte1");
		g.transform.localScale = new Vector3(400, 1, 400);
		g.transform.position = new Vector3(0, -0.5f, 0);
		var s = Build.Make<EZTraps>();
		Host.Frame();
		return s;
	}

	static void Tap(float x, float y) { Host.Click(x, y); Host.Frame(); }

	// Owned traps sit on the buttons; a tap on the ground (not on a button corner) places the selected one; teste hands it over and loads "LoadingEZ".
	[Fact]
	public void TrapPlacement_PlacesAndHandsOver()
	{
		var s = Scene();
		Assert.Same(s.botoes[0].transform, s.Traps[1].transform.parent);
		Assert.Same(s.botoes[1].transform, s.Traps[3].transform.parent);
		Assert.False(s.Traps[0].active);
		Assert.False(s.quad[2].active);
		s.SendMessage("seleciona1");
		Tap(10, 10);
		Assert.Same(s.botoes[1].transform, s.Traps[3].transform.parent);
		Tap(480, 320);
		Transform t = s.Traps[3].transform;
		Assert.Null(t.parent);
		Assert.Equal(0f, t.position.y, 3);
		Assert.True(t.position.z > 0);
		Assert.Equal(new Vector3(80, 80, 80), t.localScale);
		Assert.True(s.RESET[1].active);
		s.SendMessage("teste");
		Assert.True(MAINSCRIPT.TRAPS_USED[3]);
		Assert.Equal(t.position, MAINSCRIPT.TRAPS_POSITION[3]);
		Assert.Equal(t.rotation, MAINSCRIPT.TRAPS_ROTATION[3]);
		Host.Frame();
		Assert.Equal("LoadingEZ", Application.loadedLevelName);
		Assert.Equal(1, NewLoading.destino);
	}

	// usada is by trap: a trap placed from slot 1 marks trap 3 only; taken back, it is no longer used; back leaves with destino 6.
	[Fact]
	public void TrapPlacement_UsedByTrapNotSlot_TakenBackIsUnused()
	{
		var s = Scene();
		s.SendMessage("seleciona1");
		Tap(480, 320);
		s.SendMessage("teste");
		Assert.Equal(new[] { false, false, false, true, false, false, false }, MAINSCRIPT.TRAPS_USED);
		s.SendMessage("seleciona1");
		Assert.Same(s.botoes[1].transform, s.Traps[3].transform.parent);
		Assert.False(s.RESET[1].active);
		s.SendMessage("teste");
		Assert.DoesNotContain(true, MAINSCRIPT.TRAPS_USED);
		s.SendMessage("back");
		Host.Frame();
		Assert.Equal("LoadingEZ", Application.loadedLevelName);
		Assert.Equal(6, NewLoading.destino);
	}
}
