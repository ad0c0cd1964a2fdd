/*
 * Holds the round's shared state in static fields, resets it in Start and counts down the round
 * time in Update. GamePlayGUI reads these fields and ends the round when tempo or vida reaches 0.
 */
using UnityEngine;
	
public class Gameplay : MonoBehaviour {
	public static int bomba;
	public static int pontos = 1000;
	public static int vida = 1;
	public static int dinheiro, ursos;
	public static float tempo;
	public static int COMBOS = 1000;
	public float time;
	/// <summary>
	/// Highest ursos seen so far. Start does not reset it, so it carries over between rounds.
	/// </summary>
	public static int maximo = 0;
	
	public bool fast = false;
	
	private float timeMultiplier;
	// Use this for initialization
	void Start () {
		
		pontos = 0;
		vida =100;
		bomba = 0;
		ursos = 0;
		dinheiro = 0;
		COMBOS = 0;
		tempo = Setup.quarter0;
		Achievement.usedspecial = false;
		Achievement.nothard();
		EfeitosSonoros.getInstance();
		
		
		BonusTempo.ativo = false;
		BonusTempo.spawned = false;
		BonusNuclear.spawned = false;
		
		NewLoading.destino = 0; // volta para o mapa
		MAINSCRIPT.NIVELDIF = MAINSCRIPT.ESTACAO - 1; // seta dificuldade de acordo com o level
		
		fast = false;
		
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Ignore Raycast"), LayerMask.NameToLayer ("bordas"));
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("bordas"), LayerMask.NameToLayer ("bordas"));
		
		// Season 1 drains time twice as fast and season 2 one and a half times as fast, so 10 real
		// seconds in season 1 take 20 from tempo.
		timeMultiplier = 1.0f;
		if (MAINSCRIPT.ESTACAO == 1)
			timeMultiplier = 2.0f;
		if (MAINSCRIPT.ESTACAO == 2)
			timeMultiplier = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if (maximo < ursos) {
			maximo = ursos;
		}
		
		// With direction 5 or season 5, tempo stays at its start value. The fast mode drains 10
		// per second regardless of season, and tempo is clamped at 0.
		if (MAINSCRIPT.DIRECAO != 5 && MAINSCRIPT.ESTACAO != 5) {
			if (tempo > 0) {
				if (fast) {
					tempo -= Time.deltaTime*10;
				} else {
					tempo -= Time.deltaTime * timeMultiplier;
				}
			} else tempo = 0;
			
		}
		
		time = tempo;
	}
}
