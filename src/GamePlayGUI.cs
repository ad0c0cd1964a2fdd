/*
 * Runs the HUD and the flow of a round. Start picks the saved cannon, turns the terrain and the
 * castle to the saved direction, and sets the ball buttons from saved stock. LateUpdate copies the
 * meter, health and score into the bars and texts, and sets the static fire flag. Update handles
 * pausing, shows one queued combo banner per frame, and ends the round when Gameplay.tempo or
 * Gameplay.vida reaches zero. Ending a round freezes Time.timeScale and starts a 3-second
 * real-time delay before the next scene loads, so end, wait and tempo must change together.
 */
using UnityEngine;
using System.Collections;

public class GamePlayGUI : MonoBehaviour {
	public UIProgressBar tiro = null;
	
	public UIProgressBar vida = null;
	
	public GameObject[] cannons;
	
	public GameObject[] bonus;
	
	/// <summary>
	/// Static queue of combo counts. Update takes only the first entry each frame, so a burst of
	/// entries shows one banner per frame. Entries are cast to int, so anything else stored here
	/// throws when it is read.
	/// </summary>
	public static ArrayList combo;
	
	/// <summary>
	/// Static counter that is reset to 0 whenever a combo of 2 or more is shown.
	/// </summary>
	public static int MatouQuantos = 0;
	
	/// <summary>
	/// Static fire request. It is set by F, joystick button 0 or shoot() only while the cannon is
	/// not loading, and it stays up while the trigger button is active.
	/// </summary>
	public static bool fire = false;
	
	public GameObject terreno = null;
	
	public GameObject meter = null;
	
	public Transform posicao;
	
	public UIRadioBtn[] radioballs;
	
	public UIStateToggleBtn[] toggleballs;
	
	public UIButton ursos = null;
	
	public UIButton gatilho = null;
	
	/// <summary>
	/// Starts at -1 so it differs from any score of 0 or more, which makes the first LateUpdate
	/// write the score text.
	/// </summary>
	private int pontos = -1;
	
	public UIButton teste;
	
	public UIPanelBase loading = null;
	
	public UIPanelManager manager = null;
	
	/// <summary>
	/// Set once the round is over by time or by health; it guards the one-time end steps in Update.
	/// </summary>
	public bool end = false;

	/// <summary>
	/// While true, Update loads the next scene once 3 real seconds have passed since tempo.
	/// </summary>
	public bool wait = false;
	
	/// <summary>
	/// Set when the boss message is shown; from then on Escape loads the loading scene instead of
	/// pausing.
	/// </summary>
	public bool bossmessage = false;
	
	private bool tapjoyActionReported = false;
	
	public bool train;
	
	public int bonusindex;
	
	/// <summary>
	/// Time.realtimeSinceStartup at the moment the round ended. Real time is needed because
	/// Time.timeScale is 0 by then.
	/// </summary>
	public float tempo;
	
	public int number;
	
	private float tiroValor = 0;
		
	private float vidaValor = 0;
	
	/// <summary>
	/// Shared by the Escape toggle and pause(); both set Time.timeScale from it.
	/// </summary>
	private bool isPaused = false;
	
	// Use this for initialization
	void Start () {
		ControleBanners.SetVisible(false);
		MusicEterna.Destruir();
		
		end = false;
		// combo is static and outlives the scene, so it is cleared here and does not carry entries
		// from an earlier round.
		if (combo == null) {
			combo = new ArrayList();
		} else {
			combo.Clear();
		}

		// A stored 0, which is also the default for a missing key, means the first cannon. Only
		// the chosen one of the first three cannons stays active: CANNSEC 2 activates cannons[1]
		// and deactivates cannons[0] and cannons[2].
		int canhaoEscolhido = PlayerPrefs.GetInt("CANNSEC");
		if (canhaoEscolhido == 0)
			canhaoEscolhido = 1;
		for (int q=0; q<3; q++)
			cannons[q].SetActiveRecursively(q == (canhaoEscolhido-1));

		// terreno is non-static while it is rotated and is marked static again at the end of
		// Start.
		terreno.isStatic = false;
		
		GameObject castelo;
		
		castelo = GameObject.Find ("castelo(vida)");
		// terreno is reset to identity first, so its Rotate below is absolute, while castelo turns
		// by the same amount from its current rotation. Directions 1 and 5 leave both unturned,
		// and values outside 1 to 5 turn neither.
		terreno.transform.rotation = Quaternion.Euler (0, 0, 0);
		int direcao = MAINSCRIPT.DIRECAO;
		if (direcao==1 || direcao==5) {
			terreno.transform.Rotate(0f, 0f, 0f);
			castelo.transform.Rotate(0f, 0f, 0f);
		}
		if (direcao==4) {
			terreno.transform.Rotate(0f, 89f, 0f);
			castelo.transform.Rotate(0f, 89f, 0f);
		}
		if (direcao==3) {
			terreno.transform.Rotate(0f, 179f, 0f);
			castelo.transform.Rotate(0f, 179f, 0f);
		}
		if (direcao==2) {
			terreno.transform.Rotate(0f, 270f, 0f);
			castelo.transform.Rotate(0f, 270f, 0f);
		}
		
		// Index 0 is the default ball and is never hidden. Each other ball reads its stock from
		// the key BALL0 plus i+1, so i=1 reads BALL02. An empty stock hides the button and, if
		// that ball was selected, falls back to ball 0. The toggle shows state 1 when the stock is
		// empty and 0 otherwise, with the count padded to two digits.
		for (int i=0;i<radioballs.Length;i++) {
			
			if (i==0)
				continue;
			
			int estoque = PlayerPrefs.GetInt("BALL0"+(i+1));
			if (estoque==0) {
				
				if (Gameplay.bomba == i) {
					Gameplay.bomba = 0;
					radioballs[0].Value = true;
				}
				
				radioballs[i].gameObject.active = false;
			}

			toggleballs[i].SetToggleState(estoque != 0 ? 0 : 1);
			toggleballs[i].Text = formato (estoque, 2);
		}	
		
		terreno.isStatic = true;
		tapjoyActionReported = false;
	}
	
	/// <summary>
	/// Left-pads the decimal text of x with zeros up to n characters and never shortens it:
	/// formato(7, 2) gives 07, and formato(123, 2) gives 123.
	/// </summary>
	string formato (int x, int n) {
		string r = ""+x;
		while (r.Length < n) r = "0"+r;
		return r;	
	}
	
	void LateUpdate () {
		// The bar shows the meter height divided by 5, capped at 1: y = 2.5 gives 0.5, and y = 7
		// gives 1.
		if (tiroValor != meter.transform.position.y / 5.0f) {
			tiroValor = Mathf.Min(1.0f, meter.transform.position.y / 5.0f);
			tiro.Value = tiroValor;
		}
		
		// vidaValor holds the scaled value while Gameplay.vida is on a 0..100 scale, so the two differ
		// whenever health is above 0 and the bar is refreshed every frame.
		if (vidaValor != Gameplay.vida) {
			vidaValor = Gameplay.vida / 100.0f;
			vida.Value = vidaValor;
		}
		
		// The text is rewritten only when the score changes, padded to four digits, so 42 shows as
		// 0042.
		if (pontos != Gameplay.pontos) {
			pontos = Gameplay.pontos;
			ursos.Text = formato (pontos, 4);
		}
		
		if (!canhao.carregando && Input.GetKey (KeyCode.Joystick1Button0)) {
			fire = true;
		}
		
		// The trigger and joystick buttons keep fire true while held; fire drops only when neither F
		// nor those buttons are active.
		if (!canhao.carregando && Input.GetKey(KeyCode.F)) {
			fire = true;
		}
		else if (gatilho.controlState != UIButton.CONTROL_STATE.ACTIVE && !Input.GetKey (KeyCode.Joystick1Button0)) {
			fire = false;
		}
		
		// Reported at most once per round, only in season 1 and once the score reaches 10. The
		// flag is reset in Start and set here.
		if (MAINSCRIPT.ESTACAO == 1 && !tapjoyActionReported && Gameplay.pontos >= 10) {
			TapjoyManager.GetInstance().ActionComplete("YOUR_TAPJOY_ACTION_ID");
			tapjoyActionReported = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// With the boss message up, Escape leaves for the loading scene. Otherwise, while time
		// remains, it switches between paused and running: timeScale 1 becomes 0, with isPaused
		// true and the pause panel, and timeScale 0 becomes 1, with the empty panel. Banners are
		// visible only while paused.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (bossmessage) {
				loading.BringIn();
				
				Application.LoadLevel ("LoadingEZ");
			} else if (Gameplay.tempo > 0) {
				isPaused = Time.timeScale>0;
				Time.timeScale = 1.0f - Time.timeScale;
				
				ControleBanners.SetVisible(isPaused);
				
				if (isPaused) {		
					manager.BringIn("pause");
				} else {
					manager.BringIn("empty");
				}
			}
		}
		
		// Rechecks the selected ball's stock every frame, so when it runs out its button is hidden
		// and the selection falls back to ball 0. With bomba 0 nothing is checked, since ball 0 is
		// never hidden.
		if (Gameplay.bomba != 0) {
			int i = Gameplay.bomba;
			int estoque = PlayerPrefs.GetInt("BALL0"+(i+1));
			if (estoque==0) {
				
				if (Gameplay.bomba == i) {
					Gameplay.bomba = 0;
					radioballs[0].Value = true;
				}
				
				radioballs[i].gameObject.active = false;
			}
			
			toggleballs[i].SetToggleState(estoque != 0 ? 0 : 1);
			
			toggleballs[i].Text = formato (estoque, 2);
		}
		
		// Counts 2 to 5 show bonus[0] to bonus[3], and 6 or more show bonus[4]. Smaller counts are
		// removed without a banner. For example, an entry of 4 resets MatouQuantos and spawns
		// bonus[2] at posicao.
		if (combo != null && combo.Count > 0) {
			int menu = -1;
			switch ((int)combo[0]) {
			case 2:
				MatouQuantos = 0; menu = 0;
				break;
			case 3:
				MatouQuantos = 0; menu = 1;
				break;
			case 4:
				MatouQuantos = 0; menu = 2;
				break;
			case 5:
				MatouQuantos = 0; menu = 3;
				break;
			default:
				if ((int)combo[0] >= 6) {
					MatouQuantos = 0; menu = 4;
				}
				break;
			}
			if (menu >= 0) {
				GameObject combotxt= (GameObject)Instantiate(bonus[menu], posicao.position, posicao.rotation);
				// In train mode the banner is parented to posicao, so it moves with it.
				if(train)
					combotxt.transform.parent = posicao.transform;
			}
			combo.RemoveAt(0);
		}
		
		if (Gameplay.tempo <= 0) {
			// Runs once per round. Direction 5 unlocks the next area for the current season and
			// goes straight to the win panel. Otherwise, if the season's key BOSS0 plus ESTACAO is
			// still 0, the boss message appears only when all four wave values of that season
			// equal 2. Every other case shows the win panel.
			if (!end) {
				tempo = Time.realtimeSinceStartup;
				
				Time.timeScale = 0;
				MAINSCRIPT.addwave();
				bool boss = false;
				if (MAINSCRIPT.DIRECAO == 5) {
					// desbloquear
					if (MAINSCRIPT.ESTACAO == 1) {
						PlayerPrefs.SetInt("FallUnlocked", 1);
						Achievement.unlock(2);
					}
					if (MAINSCRIPT.ESTACAO == 2) {
						PlayerPrefs.SetInt("WinterUnlocked", 1);
						Achievement.unlock(3);
					}
					if (MAINSCRIPT.ESTACAO == 3) {
						PlayerPrefs.SetInt("GraveUnlocked", 1);
						Achievement.unlock(4);
					}
					if (MAINSCRIPT.ESTACAO == 4) {
						PlayerPrefs.SetInt("TrainUnlocked", 1);
						Achievement.unlock(5);
					}
					manager.BringIn("win");
					wait = true;
				} else if (PlayerPrefs.GetInt("BOSS0"+MAINSCRIPT.ESTACAO) == 0) {
					switch (MAINSCRIPT.ESTACAO) {
					case 1:
						boss = MAINSCRIPT.WAVESSUMMER1 == 2 &&
						MAINSCRIPT.WAVESSUMMER2 == 2 &&
						MAINSCRIPT.WAVESSUMMER3 == 2 &&
						MAINSCRIPT.WAVESSUMMER4 == 2;
						break;
					case 2:
						boss = MAINSCRIPT.WAVESFALL1 == 2 &&
						MAINSCRIPT.WAVESFALL2 == 2 &&
						MAINSCRIPT.WAVESFALL3 == 2 &&
						MAINSCRIPT.WAVESFALL4 == 2;
						break;
					case 3:
						boss = MAINSCRIPT.WAVESWINTER1 == 2 &&
						MAINSCRIPT.WAVESWINTER2 == 2 &&
						MAINSCRIPT.WAVESWINTER3 == 2 &&
						MAINSCRIPT.WAVESWINTER4 == 2;
						break;
					case 4:
						boss = MAINSCRIPT.WAVESGRAVE1 == 2 &&
						MAINSCRIPT.WAVESGRAVE2 == 2 &&
						MAINSCRIPT.WAVESGRAVE3 == 2 &&
						MAINSCRIPT.WAVESGRAVE4 == 2;
						break;
					}
					if (boss) {
						Time.timeScale = 0;
						tempo = Time.realtimeSinceStartup;
						manager.BringIn("mensagem");
						bossmessage = true;
					} else {
						manager.BringIn("win");
						wait = true;
					}
				} else {
					print("entei aqui entao ");
					manager.BringIn("win");
					wait = true;
				}
			}
			
			// Set on every frame once time is up, the boss-message branch included, so every
			// time-out ends in the delayed load of LoadingEZ below.
			wait = true;
			end = true;
		}
		// If time and health run out in the same frame, the time block has already set end, so the
		// death steps here are skipped.
		if (Gameplay.vida <= 0) {
			if (!end) {
				
				loading.BringIn();
				
				Time.timeScale = 0;
				tempo = Time.realtimeSinceStartup;				
				Achievement.die();
			}
			wait = true;
			end = true;
		}
		
		// Time.realtimeSinceStartup keeps advancing while timeScale is 0, so this waits 3 real
		// seconds after tempo was stored.
		if (wait && Time.realtimeSinceStartup - tempo > 3) {
			if (Gameplay.tempo <= 0) {
				Application.LoadLevel ("LoadingEZ");
			}
			if (Gameplay.vida <= 0) {
				Application.LoadLevel ("Game Over");
			}
		}
	}
	
	/// <summary>
	/// Requests a shot the same way the F key does; it is ignored while the cannon is loading.
	/// </summary>
	void shoot() {
		if (!canhao.carregando)
			fire=true;
	}
	
	/// <summary>
	/// bala1 to bala7 select balls 0 to 6, and bonus1 to bonus3 select 7 to 9, all through
	/// Gameplay.bomba.
	/// </summary>
	void bala1() {
		Gameplay.bomba = 0;
	}

	void bala2() {
		Gameplay.bomba = 1;
	}
	
	void bala3() {
		Gameplay.bomba = 2;
	}
	
	void bala4() {
		Gameplay.bomba = 3;
	}
	
	void bala5() {
		Gameplay.bomba = 4;
	}

	void bala6() {
		Gameplay.bomba = 5;
	}
	
	void bala7() {
		Gameplay.bomba = 6;
	}
	
	void bonus1() {
		Gameplay.bomba = 7;
	}
	
	void bonus2() {
		Gameplay.bomba = 8;
	}

	void bonus3() {
		Gameplay.bomba = 9;
	}
	
	/// <summary>
	/// Flips isPaused and sets timeScale to 0 when paused and 1 otherwise. Banners show only while
	/// paused, and no panel is switched here.
	/// </summary>
	public void pause() {
		isPaused = !isPaused;
		Time.timeScale = isPaused ? 0 : 1;
		ControleBanners.SetVisible(isPaused);
	}
}
