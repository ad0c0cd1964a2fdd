/*
 * Rolls a drop each time instanciar is called with a position and a type. The static entry finds
 * the scene's instance lazily, and the instance decides by MAINSCRIPT.NIVELDIF. About one call in
 * five picks one of six bonuses. The time bonus (5) is skipped while BonusTempo is active or
 * spawned, and the nuclear bonus (4) while BonusNuclear is spawned. On difficulties other than 0
 * and 4, another tenth of calls spawns minis of the given type.
 */
using UnityEngine;

public class InstanciarBonus : MonoBehaviour {
	private static InstanciarBonus instancia;
	
	public GameObject[] bonus;
	
	public GameObject[] minis;
	
	public static void instanciar(Vector3 posicao, int tipo) {
		if (instancia == null)
			instancia = (InstanciarBonus) FindObjectOfType(typeof (InstanciarBonus));
		
		instancia.instanciarl(posicao, tipo);
	}
	
	/// <summary>
	/// Counters that limit bonuses 4 and 5; this class only increases them and never resets them.
	/// </summary>
	private int timehard = 0;
	
	private int nuclearhard = 0;
	
	private void instanciarl(Vector3 posicao, int tipo) {
		// chance below 0.20 drops a random bonus; on difficulty 1 and above, 0.20 to 0.30 spawns
		// minis of the given type instead.
		float chance = Random.Range(0, 1.0f);
		// Difficulties 0 and 4 only drop bonuses and never spawn minis.
		switch (MAINSCRIPT.NIVELDIF) {
		case 0:
		case 4:
			if (chance < 0.20f) {
				int sorteio = Random.Range(0, 6);
				if (sorteio == 5) {
					if (BonusTempo.ativo || BonusTempo.spawned) {
						return;
					}
				}
				if(sorteio == 4 && BonusNuclear.spawned)
					return;
				
				GameObject.Instantiate(bonus[sorteio], posicao, Quaternion.Euler(0f, 0f, 0f));
			}
			break;
		case 1:

			if (chance < 0.20f) {
				int sorteio = Random.Range(0, 6);
				if (sorteio == 5) {
					if (BonusTempo.ativo || BonusTempo.spawned) {
						return;
					}
				}
				if(sorteio == 4 && BonusNuclear.spawned)
					return;

				// On this difficulty, bonus 4 and bonus 5 are each placed at most twice, since
				// counter values 0 and 1 pass. Other kinds are placed every time.
				if (timehard <= 1 && sorteio == 4) {
					GameObject.Instantiate(bonus[sorteio], posicao, Quaternion.Euler(0f, 0f, 0f));
					timehard++;
				}
				
				if (nuclearhard <= 1 && sorteio == 5) {
					GameObject.Instantiate(bonus[sorteio], posicao, Quaternion.Euler(0f, 0f, 0f));
					nuclearhard++;
				}
				
				if (sorteio != 4 && sorteio != 5) {
					GameObject.Instantiate(bonus[sorteio], posicao, Quaternion.Euler(0f, 0f, 0f));
				}
			} else if (chance < 0.30f) {

				// Spawns three minis, stopping early if the frame rate falls to Setup.FPS_MIN or
				// below. A tipo outside minis spawns none.
				for (int i=0; i<3 && performance.fps > Setup.FPS_MIN; i++) {
					if(tipo < minis.Length) {
						GameObject.Instantiate(minis[tipo], posicao, Quaternion.Euler(0f, 0f, 0f));
					}
				}
			}
			break;
		default:
			if (chance < 0.20f) {
				int sorteio = Random.Range(0, 6);
				if (sorteio == 5) {
					if (BonusTempo.ativo || BonusTempo.spawned) {
						return;
					}
				}
				
				if(sorteio == 4 && BonusNuclear.spawned)
					return;
				
				// Here bonuses 4 and 5 are each placed only once.
				if (timehard == 0 && sorteio == 4) {
					GameObject.Instantiate(bonus[sorteio], posicao, Quaternion.Euler(0f, 0f, 0f));
					timehard++;
				}
				
				if (nuclearhard == 0 && sorteio == 5) {
					GameObject.Instantiate(bonus[sorteio], posicao, Quaternion.Euler(0f, 0f, 0f));
					nuclearhard++;
				}
				

				if (sorteio != 4 && sorteio != 5) {
					GameObject.Instantiate(bonus[sorteio], posicao, Quaternion.Euler(0f, 0f, 0f));
				}
			} else if (chance < 0.30f) {
				// Twice the difficulty plus two, capped at 8: difficulty 2 gives 6, and 3 or above
				// gives 8.
				int quantos = 2 * MAINSCRIPT.NIVELDIF + 2;
				quantos = quantos <= 8 ? quantos : 8;
				for (int i=0; i<quantos && performance.fps > Setup.FPS_MIN; i++) {
					if(tipo < minis.Length) {
						GameObject.Instantiate(minis[tipo], posicao, Quaternion.Euler(0f, 0f, 0f));
					}
				}
			}
			break;
		}
	}
}
