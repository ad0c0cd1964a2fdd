/*
 * Tracks the player's progress toward Game Center achievements, keeping each flag both in a static
 * field and in PlayerPrefs so it survives restarts. Gameplay code calls the static methods
 * (killedBear, killedBoss, boughtBall and the like), which set a flag, persist it and pass the
 * achievement id to addAchievement. addAchievement queues ids; Update reports the head of the
 * queue to Game Center and OnGUI shows a sliding banner for it, dropping it from the queue once
 * the banner has finished. Game Center callbacks, wired up in Start, record the player id, resend
 * ids kept in PlayerPrefs as pending, and clear those that Game Center reports completed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Achievement : MonoBehaviour {
	/// <summary>
	/// Status string written in several places but read only by the print in
	/// reportAchievementFailed.
	/// </summary>
	static string texto = "teste";
	public static int dead_bears;
	public static int totalscore;
	public static bool trap1;
	public static bool trap2;
	public static bool trap3;
	public static bool trap4;
	public static bool trap5;
	public static bool trap6;
	public static bool usedtrap;
	public static bool ball2;
	public static bool ball3;
	public static bool ball4;
	public static bool ball5;
	public static bool ball6;
	public static bool usedball;
	public static bool usedcannon;
	public static bool died;
	public static bool usedspecial;
	public static bool playednothard;
	public static bool k200;
	public static bool k500;
	public static bool k800;
	public static bool k1000;
	public static bool k2000;
	public static bool k5000;
	public static bool boxboss;
	public static bool towerboss;
	public static bool maskboss;
	public static bool killedsimple;
	public static bool buytraps;
	public static bool buyballs;
	public static bool buycannon2;
	public static bool buycannon3;
	public static bool unlockfall;
	public static bool unlockwinter;
	public static bool finishgame;
	public static bool finishhardd;
	public static bool finishperfect;
	public Texture2D fundo;
	public GUISkin GUIMENU;
	public GUISkin GUIMENUIPOD;
	public Texture2D icone;
	/// <summary>
	/// Game Center player identifier, null until authentication. Prefixed to an achievement id, it
	/// forms the PlayerPrefs key that marks that achievement as pending for this player; only the
	/// key's presence matters, not its value.
	/// </summary>
	static string id;
	/// <summary>
	/// tabela maps an achievement id to its display name and tabela2 maps it to an icon resource
	/// path; Start fills both from the parallel arrays below.
	/// </summary>
	public static Hashtable tabela;
	public static Hashtable tabela2;
	/// <summary>
	/// FIFO queue of achievement ids waiting to be reported and shown. Only the head, index 0, is
	/// ever handled, and it is removed by OnGUI when its banner ends or by reportAchievementFailed.
	/// </summary>
	public static List<string> achievementsList;
	/// <summary>
	/// True from the moment Update sends the queue head until that head is removed, so only one
	/// achievement is in flight at a time.
	/// </summary>
	public static bool processing;
	/// <summary>
	/// True while a banner is animating in OnGUI.
	/// </summary>
	public static bool done;
	/// <summary>
	/// Set by the second stage of Autenticado so Update stops calling it.
	/// </summary>
	public static bool autenticado;
	
	public static bool boxspecial;
	public static bool towerspecial;
	public static bool maskspecial;
	
	/// <summary>
	/// Seconds the current banner has been on screen, advanced only on Repaint events.
	/// </summary>
	private static float tempo;
	/// <summary>
	/// Achievements last returned by Game Center; while null, possuiachievement treats every id as
	/// not owned.
	/// </summary>
	private static List<GameCenterAchievement> achievements;

	
	public static string commumid = "com.galbelor.plushipad.achievement.";
	
	public static string matou200 = commumid + "kill200";
	public static string matou500 = commumid + "kill500";
	public static string matou800 = commumid + "kill800";
	public static string matou1000 = commumid + "kill1000";
	public static string matou2000 = commumid + "kill2000";
	public static string matou5000 = commumid + "kill5000";
	public static string matouBox = commumid + "killbox";
	public static string matouTower = commumid + "killtower";
	public static string matouMask = commumid + "killmask";
	public static string ComprouBalls = commumid + "buyallballs";
	public static string ComprouTraps = commumid + "buyalltraps";
	public static string MatouBossesSimple = commumid + "killbossessimple";
	public static string FinishTheGame = commumid + "finishgame";
	public static string FinishTheGameHardNoDeath = commumid + "finishgamehnd";
	public static string UnlockFall = commumid + "fall";
	public static string UnlockWinter = commumid + "winter";
	public static string TotalScores = "com.galbelor.plushipad.leaderboard.total"; 
	public static string LevelScores = "com.galbelor.plushipad.leaderboard.level";
	public static string comprouDual = commumid + "dual";
	public static string ComprouGattling = commumid + "galting";
	public static string PerfectVictory = commumid + "finishperfect";
	/// <summary>
	/// The three arrays are parallel: entry i of achievementids has the name at index i of
	/// achievementnames and the icon at index i of achievementicon, so they must keep the same
	/// length and order. Leaderboard ids are not part of this list.
	/// </summary>
	public static string[] achievementids = new string[] {
		commumid + "kill200",
		commumid + "kill500",
		commumid + "kill800",
		commumid + "kill1000",
		commumid + "kill2000",
		commumid + "kill5000",
		commumid + "killbox",
		commumid + "killtower",
		commumid + "killmask",
		commumid + "buyalltraps",
		commumid + "buyallballs",
		commumid + "killbossessimple",
		commumid + "finishgame",
		commumid + "finishgamehnd",
		commumid + "fall",
		commumid + "winter",
		commumid + "dual",
		commumid + "galting",
		commumid + "finishperfect",
	};
	
	public static string[] achievementnames = new string[] {
		"Plush 'em in the head",
		"Not so living dead",
		"Groovy",
		"Reaper",
		"Plushnator",
		"Plushtality",
		"Box of Scraps",
		"Tower Offense",
		"Unveiled Masquerade",
		"Dirty Trick",
		"Collect'em all",
		"Plush Specialist",
		"Sorry bears, your princess is still in our castle",
		"ZomBears? What ZomBears?",
		"Fall of the living dead",
		"Winter of the dead",
		"This is my BOOMstick",
		"Say hello to my little friend",
		"Master Plushslinger",
	};
	public static string[] achievementicon = new string[] {
		"icones/1",
		"icones/2",
		"icones/3",
		"icones/4",
		"icones/5",
		"icones/6",
		"icones/7",
		"icones/8",
		"icones/9",
		"icones/10",
		"icones/11",
		"icones/12",
		"icones/13",
		"icones/14",
		"icones/15",
		"icones/16",
		"icones/17",
		"icones/18",
		"icones/19"
	};
	
	/// <summary>
	/// Queues an id unless Game Center already lists it or a pending key exists for it. When signed
	/// in, it writes the pending key (if the player id is known) before queuing, so Autenticado can
	/// resend the id after a restart until achievementsLoaded sees it completed. When not signed
	/// in, the id is not queued.
	/// </summary>
	public static void addAchievement(string s){
		if (possuiachievement(s) || PlayerPrefs.HasKey(id + s))
					return;
		if (GameCenterBinding.isPlayerAuthenticated ()) {
			print ("entrou");
			if(id!=null)
				PlayerPrefs.SetInt(id+s,0);
			achievementsList.Add(s);
		} else {
			print ("nao entrou");
		}
	}
	/// <summary>
	/// Reloads every static flag from PlayerPrefs; with erase true it first zeroes the listed
	/// progress keys. Missing keys read as 0, so on a fresh install the flags are false and
	/// dead_bears is 0.
	/// </summary>
	public static void reset(bool erase) {
		if(erase){
			PlayerPrefs.SetInt ("MORREU", 0);
			PlayerPrefs.SetInt ("USOUCANNON",0);
			PlayerPrefs.SetInt ("USOUBALL",0);
			PlayerPrefs.SetInt ("USOUTRAP",0);
			PlayerPrefs.SetInt ("JogouNoFacil",0);
			PlayerPrefs.SetInt ("DeadBears", 0);
			PlayerPrefs.SetInt ("COMPROUTRAP01",0);
			PlayerPrefs.SetInt ("COMPROUTRAP02",0);
			PlayerPrefs.SetInt ("COMPROUTRAP03",0);
			PlayerPrefs.SetInt ("COMPROUTRAP04",0);
			PlayerPrefs.SetInt ("COMPROUTRAP05",0);
			PlayerPrefs.SetInt ("COMPROUTRAP06",0);
			PlayerPrefs.SetInt ("COMPROUBOLA02",0);
			PlayerPrefs.SetInt ("COMPROUBOLA03",0);
			PlayerPrefs.SetInt ("COMPROUBOLA04",0);
			PlayerPrefs.SetInt ("COMPROUBOLA05",0);
			PlayerPrefs.SetInt ("COMPROUBOLA06",0);
			PlayerPrefs.SetInt ("BoxSpecial",0);
			PlayerPrefs.SetInt ("towerspecial",0);
			PlayerPrefs.SetInt (TotalScores, 0);
		}
		died = (PlayerPrefs.GetInt ("MORREU") > 0);
		
		usedcannon = (PlayerPrefs.GetInt ("USOUCANNON") > 0);
		usedball = (PlayerPrefs.GetInt ("USOUBALL") > 0);
		usedtrap = (PlayerPrefs.GetInt ("USOUTRAP") > 0);
		playednothard = (PlayerPrefs.GetInt ("JogouNoFacil") > 0);
		dead_bears = PlayerPrefs.GetInt ("DeadBears");
		trap1 = (PlayerPrefs.GetInt ("COMPROUTRAP01") > 0);
		trap2 = (PlayerPrefs.GetInt ("COMPROUTRAP02") > 0);
		trap3 = (PlayerPrefs.GetInt ("COMPROUTRAP03") > 0);
		trap4 = (PlayerPrefs.GetInt ("COMPROUTRAP04") > 0);
		trap5 = (PlayerPrefs.GetInt ("COMPROUTRAP05") > 0);
		trap6 = (PlayerPrefs.GetInt ("COMPROUTRAP06") > 0);
		ball2 = (PlayerPrefs.GetInt ("COMPROUBOLA02") > 0);
		ball3 = (PlayerPrefs.GetInt ("COMPROUBOLA03") > 0);
		ball4 = (PlayerPrefs.GetInt ("COMPROUBOLA04") > 0);
		ball5 = (PlayerPrefs.GetInt ("COMPROUBOLA05") > 0);
		ball6 = (PlayerPrefs.GetInt ("COMPROUBOLA06") > 0);
		
		boxspecial = (PlayerPrefs.GetInt ("BoxSpecial") > 0);
		towerspecial = (PlayerPrefs.GetInt ("towerspecial") > 0);
		maskspecial = (PlayerPrefs.GetInt ("maskspecial") > 0);
		totalscore = PlayerPrefs.GetInt (TotalScores);
		
		
		// Thresholds are derived from the stored count, so a saved DeadBears of 650 gives k200 and
		// k500 true and k800 false, and killedBear will not queue the lower two again.
		k200 = (dead_bears >= 200);
		k500 = (dead_bears >= 500);
		k800 = (dead_bears >= 800);
		k1000 = (dead_bears >= 1000);
		k2000 = (dead_bears >= 2000);
		k5000 = (dead_bears >= 5000);
		
		boxboss =  (PlayerPrefs.GetInt (matouBox) > 0);
		towerboss =  (PlayerPrefs.GetInt (matouTower) > 0);
		maskboss = (PlayerPrefs.GetInt (matouMask) > 0);
		// killedsimple is true only when all three special flags are set.
		killedsimple = (boxspecial && towerspecial && maskspecial);
		
		
		// The bulk-purchase flags are recomputed from the individual items rather than read from
		// their own achievement keys.
		buytraps = (trap1 && trap2 && trap3 && trap4 && trap5 && trap6);
		buyballs = (ball2 && ball3 && ball4 && ball5 && ball6);
		
		buycannon2 = (PlayerPrefs.GetInt ("CANNON02") > 0);
		buycannon3 = (PlayerPrefs.GetInt ("CANNON03") > 0);
		unlockfall = (PlayerPrefs.GetInt ("FallUnlocked") > 0);
		unlockwinter = (PlayerPrefs.GetInt ("WinterUnlocked") > 0);
	}
	/// <summary>
	/// Records purchase of balls 2 to 6; other numbers and already-owned balls change nothing. Only
	/// the first call that finds all five owned while buyballs is false stores and queues the
	/// collection achievement.
	/// </summary>
	public static void boughtBall (int bola){
		if(!ball2 && bola ==2){
			PlayerPrefs.SetInt("COMPROUBOLA02",1);
			print("plush02");
			ball2 = true;
		}if(!ball3 && bola ==3){
			PlayerPrefs.SetInt("COMPROUBOLA03",1);
			print("plush03");
			
			ball3 = true;
		}if(!ball4 && bola ==4){
			PlayerPrefs.SetInt("COMPROUBOLA04",1);
			print("plush04");
			
			ball4 = true;
		}if(!ball5 && bola ==5){
			PlayerPrefs.SetInt("COMPROUBOLA05",1);
			print("plush05");
			
			ball5 = true;
		}if(!ball6 && bola ==6){
			PlayerPrefs.SetInt("COMPROUBOLA06",1);
			
			print("plush06");
			ball6 = true;
		}
		if(ball2 && ball3 && ball4 && ball5 && ball6 && !buyballs){
			
			PlayerPrefs.SetInt(ComprouBalls, 1);
			buyballs = true;
			print("FUNCIONOU BUY BALLS");
			addAchievement(ComprouBalls);
		}
		
	}
	/// <summary>
	/// Does nothing when no player is signed in.
	/// </summary>
	public static void mostrarAchievements(){
		if(GameCenterBinding.isPlayerAuthenticated()) {
			GameCenterBinding.showAchievements ();
	   }
	}
	public static void mostrarLeaderboards(){
		if(GameCenterBinding.isPlayerAuthenticated()) {
			GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
	   }
	}
	/// <summary>
	/// Sends the score without an authentication check and also stores it under the leaderboard id,
	/// which is the key reset reads totalscore from when catid is TotalScores.
	/// </summary>
	public static void mandarLeaderboard(int pontos, string catid){
		 	GameCenterBinding.reportScore (pontos, catid);
			PlayerPrefs.SetInt(catid, pontos);
		}
	/// <summary>
	/// Same pattern as boughtBall, for traps 1 to 6.
	/// </summary>
	public static void boughtTrap (int armadilha){
		if (!trap1 && armadilha == 1) {
			PlayerPrefs.SetInt("COMPROUTRAP01",1);
			trap1 = true;
			print("trap01");}
		if (!trap2 && armadilha == 2) {
			PlayerPrefs.SetInt("COMPROUTRAP02",1);
			trap2 = true;
			print("trap02");}
		if (!trap3 && armadilha == 3) {
			PlayerPrefs.SetInt("COMPROUTRAP03",1);
			trap3 = true;
			print("trap03");}
		if (!trap4 && armadilha == 4) {
			PlayerPrefs.SetInt("COMPROUTRAP04",1);
			trap4 = true;
			print("trap04");}
		if (!trap5 && armadilha == 5) {
			PlayerPrefs.SetInt("COMPROUTRAP05",1);
			trap5 = true;
			print("trap05");}
		if (!trap6 && armadilha == 6) {
			PlayerPrefs.SetInt("COMPROUTRAP06",1);
			trap6 = true;
			print("trap06");}
		if(trap1 && trap2 && trap3 && trap4 && trap5 && trap6 && !buytraps){
			
			PlayerPrefs.SetInt(ComprouTraps, 1);
			buytraps = true;
			print("FUNCIONOU BUY TRAPS");
			addAchievement(ComprouTraps);
		}
		
	}
	/// <summary>
	/// Cannons 2 and 3 each store and queue their own achievement while their flag is false; other
	/// numbers do nothing.
	/// </summary>
	public static void boughtCannon (int canhao) {
		if(canhao==2 && !buycannon2){
			PlayerPrefs.SetInt(comprouDual,1);
			buycannon2 = true;
			print("FUNCIONOU COMPROU DUAL");
			print("avalilable");
			addAchievement(comprouDual);
		}if(canhao==3 && !buycannon3){
			PlayerPrefs.SetInt(ComprouGattling,1);
			buycannon3 = true;
			addAchievement(ComprouGattling);
		}
	}
	
	/// <summary>
	/// Game Center callback with the player's achievements. Keeps the list for possuiachievement
	/// and deletes the pending key of each completed one, which ends its resend in Autenticado.
	/// </summary>
	void achievementsLoaded( List<GameCenterAchievement> conquistas ) {
		achievements = conquistas;
		foreach(GameCenterAchievement a in conquistas){
			Debug.Log(a);
			
			if(a.completed && PlayerPrefs.HasKey(id + a.identifier))
				PlayerPrefs.DeleteKey(id + a.identifier);
		}
	}
	
	/// <summary>
	/// Game Center failure callback, treating the queue head as the failed report. That id gets a
	/// pending key so Autenticado resends it later, then it is dequeued and processing is cleared
	/// so Update can move to the next id.
	/// </summary>
	void reportAchievementFailed( string error )
	{
		texto = achievementsList[0] + " failed";
		print(texto + ": " + error);
		PlayerPrefs.SetInt(id + achievementsList[0],0);
			achievementsList.RemoveAt(0);
			processing = false;
		
	}
	/// <summary>
	/// usedball is persisted, but usedspecial lives only in the static field, so it starts false on
	/// every launch and only a special used in the current run blocks the simple boss flags in
	/// killedBoss.
	/// </summary>
	public static void specialBall () {
		if(!usedball){
			usedball = true;
			PlayerPrefs.SetInt("USOUBALL",1);
			print("usou special");
		}
		usedspecial = true;
	}
	
	public static void specialCannon() {
		if (!usedcannon) {
			usedcannon = true;
			PlayerPrefs.SetInt ("USOUCANNON", 1);
			print ("usou canhao nao simples");
		}
	}
	
	public static void usouTrap(){
		if(!usedtrap){
			usedtrap = true;
			PlayerPrefs.SetInt("USOUTRAP",1);
			print("usou nao trap");
		}
	}
	/// <summary>
	/// Persistently records, once, a level played with MAINSCRIPT.NIVELDIF below 2; this flag
	/// blocks both end-of-game achievements in killedBoss.
	/// </summary>
	public static void nothard(){
		
		if(MAINSCRIPT.NIVELDIF < 2 && !playednothard){
			playednothard = true;
			PlayerPrefs.SetInt("JogouNoFacil",1);
		}
	}
	/// <summary>
	/// Persists the first death; died blocks the no-death achievement.
	/// </summary>
	public static void die(){
		if (!died){
			died =  true;
			
			PlayerPrefs.SetInt("MORREU",1);
			print("morreu");
		}		
	}
	/// <summary>
	/// estacao is the season number: 2 unlocks fall and 3 unlocks winter.
	/// </summary>
	public static void unlock (int estacao) {
		// Each season is reported to Game Center directly at 1 percent, its key moved from 1 to 2,
		// and then queued, where Update reports it again at 100 percent.
		if(estacao == 2 && !unlockfall){
			unlockfall = true;
			
			PlayerPrefs.SetInt(UnlockFall,1);
			print("FUNCIONOU unlock fall");
			GameCenterBinding.reportAchievement(UnlockFall, 1);
			PlayerPrefs.SetInt(UnlockFall,2);
			
			addAchievement(UnlockFall);
		}
		if(estacao == 3 && !unlockwinter){
			unlockwinter = true;
			
			PlayerPrefs.SetInt(UnlockWinter,1);
			print("FUNCIONOUunlock winter");
			GameCenterBinding.reportAchievement(UnlockWinter, 1);
			PlayerPrefs.SetInt(UnlockWinter,2);
			
			addAchievement(UnlockWinter);
		}
	}
	
	/// <summary>
	/// chefe selects the boss: 1 box, 2 tower, 3 mask. Beating the mask boss also finishes the game.
	/// </summary>
	public static void killedBoss(int chefe) {
		// Box and tower follow the same pattern as the seasons. A boss also counts as beaten
		// simply, setting its special flag, only if no special ball was used this run before the
		// kill.
		if(chefe == 1 && !boxboss){
			boxboss = true;
			
			PlayerPrefs.SetInt(matouBox,1);
			print("FUNCIONOU MATOU BOX");
			GameCenterBinding.reportAchievement(matouBox, 1);
			PlayerPrefs.SetInt(matouBox,2);
			
			addAchievement(matouBox);
			if(!boxspecial){ if(!usedspecial) {
				boxspecial = true; print("matou box so simples");
				PlayerPrefs.SetInt("BoxSpecial",1);
			}}
		}
		if(chefe == 2 && !towerboss){
			towerboss = true;
			
			PlayerPrefs.SetInt(matouTower,1);
			print("FUNCIONOU MATOU TOWER");
			GameCenterBinding.reportAchievement(matouTower, 1);
			PlayerPrefs.SetInt(matouTower,2);
			
			addAchievement(matouTower);
			if(!towerspecial ){if(!usedspecial){
				print("matou tower so simples"); towerspecial = true;
				PlayerPrefs.SetInt("towerspecial",1);
			}}
		}
		// The mask boss queues its own achievement and the finish-game one, without a direct 1
		// percent report.
		if(chefe == 3 && !maskboss) {
			maskboss = true;
			
			PlayerPrefs.SetInt(matouMask,1);
			print("FUNCIONOU MATOU MASK");
			addAchievement(matouMask);
			print("TERMINOU O JOGO");
			
			PlayerPrefs.SetInt(FinishTheGame,1);
			addAchievement(FinishTheGame);
			
			// Needs box and tower already beaten simply and no special this run. maskspecial is
			// set only here, so the killedsimple that reset derives matches this outcome.
			if (!usedspecial && boxspecial && towerspecial && !killedsimple) {
				killedsimple = true;
				
				PlayerPrefs.SetInt(MatouBossesSimple, 1);
				PlayerPrefs.SetInt("maskspecial",1);
				maskspecial = true;
				print ("MATA TODOS COM SIMPLES");
				addAchievement (MatouBossesSimple);
			}
			
			// Both end-game achievements require that no easier level was ever recorded. Beyond
			// that, no-death needs died false, while the perfect one needs no trap, special cannon
			// or special ball ever used and still allows deaths.
			if(!playednothard){
				if(!died) {
					
					PlayerPrefs.SetInt (FinishTheGameHardNoDeath, 1);
					
					print ("TERMINOU O JOGO SEM MORRER");
					addAchievement (FinishTheGameHardNoDeath);
				}
				if(!usedtrap && !usedcannon && !usedball ) {
					print("PERFECT VICTORY");
					PlayerPrefs.SetInt(PerfectVictory,1);
					addAchievement(PerfectVictory);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Adds one kill and persists the count on every call. The else-if chain handles only the first
	/// unreached threshold, so at most one achievement is queued per kill; counting from 0, kill
	/// 200 sets k200 and kill 500 sets k500.
	/// </summary>
	public static void killedBear () {
		dead_bears += 1;
		if(dead_bears >= 200 && !k200){
			k200 = true;
			
			PlayerPrefs.SetInt(matou200,1);
			print("MATOU200");
			addAchievement(matou200);
		}else if(dead_bears >= 500 && !k500){
			k500 = true;
			
			PlayerPrefs.SetInt(matou500,1);
			print("MATOU500");
			addAchievement(matou500);
		}else if(dead_bears >= 800 && !k800){
			k800 = true;
			
			PlayerPrefs.SetInt(matou800,1);
			print("MATOU800");
			addAchievement(matou800);
		}else if(dead_bears >= 1000 && !k1000){
			k1000 = true;
			
			PlayerPrefs.SetInt(matou1000,1);
			print("MATOU1000");
			addAchievement(matou1000);
		}else if(dead_bears >= 2000 && !k2000){
			k2000 = true;
			
			PlayerPrefs.SetInt(matou2000,1);
			print("MATOU2000");
			addAchievement(matou2000);
		}else if(dead_bears >= 5000 && !k5000){
			k5000 = true;
			
			PlayerPrefs.SetInt(matou5000,1);
			print("MATOU5000");
			addAchievement(matou5000);
		}
		PlayerPrefs.SetInt("DeadBears",dead_bears);
	}
	/// <summary>
	/// True only when signed in, the Game Center list has loaded and an entry has exactly this
	/// identifier; completion is not checked.
	/// </summary>
	public static bool possuiachievement(string s){
		if(!GameCenterBinding.isPlayerAuthenticated() || achievements == null)
			return false;
		foreach (GameCenterAchievement a in achievements){
			if(s.Equals(a.identifier))
				return true;
		}
			return false;
	}
	
	/// <summary>
	/// Draws the banner for the queue head; a non-empty queue starts it even before Update has sent
	/// the id. The banner slides down from above the screen, holds, slides back up, and then the
	/// head is dequeued and processing cleared, which lets Update send the next id.
	/// </summary>
	void OnGUI(){
		 if (achievementsList.Count > 0 && !done) {
			done = true;
			tempo = 0;
		}
		
		if (Screen.width < PlushConstantes.IPOD)
			GUI.skin = GUIMENUIPOD;
		else
			GUI.skin = GUIMENU;
		GUI.depth = -1;
		
	   if (done) {
			// Loaded once per banner from tabela2 and destroyed when the banner ends, so the next
			// banner loads its own icon.
			if (icone == null) {
				icone = (Texture2D)Resources.Load(tabela2[achievementsList [0]].ToString());
			}
			float altura;
			
			float largura = fundo.width;
			float icolar = icone.width;
			
			float alt = fundo.height;
			float icoalt = icone.height;
			float padding = 30;
			float paddingver = 20;
			// Banner height is fixed at 100 whatever the background texture's height; on screens
			// narrower than PlushConstantes.IPOD every size and padding is halved.
			alt = 100;
			if (Screen.width < PlushConstantes.IPOD) {
				largura /= 2;
				alt /= 2;
				icolar /= 2;
				icoalt /= 2;
				padding /= 2;
				paddingver /= 2;
			}
			// tempo*2 makes the slide-in take 0.5 s: tempo 0.25 gives Lerp(0, 100, 0.5) = 50,
			// putting the banner top at y = -50. Lerp clamps, so altura stays 100 until 5 s, falls
			// to 0 over 5 to 6 s, and after 6 s the banner is finished.
			if(tempo <= 1){
				altura = Mathf.Lerp(0, alt, tempo*2);
			}else if(tempo < 5) {
				altura = alt;
			}else if(tempo <= 6){
				altura = Mathf.Lerp(alt, 0, tempo-5);
			}else {
				altura = 0;
				done = false;
				texto = achievementsList [0];
				achievementsList.RemoveAt (0);
				processing = false;
				Destroy(icone);
				return;
			}
			if (altura > 0) {
			string conquista = tabela [achievementsList [0]].ToString ();
			
			GUI.DrawTexture (new Rect ((Screen.width - largura) / 2, -alt + altura, largura, alt), fundo);
			
			
			GUI.DrawTexture (new Rect ( padding + (Screen.width - largura) / 2, -alt + altura + paddingver, icolar, icoalt), icone);
			
			GUI.Label (new Rect ( padding + (Screen.width - largura) / 2 + icolar*1.2f, -alt + altura + paddingver*2, largura, alt/2), "Achievement Unlocked");
			GUI.Label (new Rect ( padding + (Screen.width - largura) / 2 + icolar*1.2f, -alt + altura + paddingver*3.5f, largura * 1.5f, alt), conquista);
			
			}
			
			// OnGUI runs several times per frame for layout and input events, so time is added
			// only on Repaint to count each frame once.
			if (Event.current.type == EventType.Repaint)
				tempo += Time.deltaTime;
		}
		texto = achievementsList.Count.ToString();
	}
	
	/// <summary>
	/// Runs in two calls. While id is null, the call only fetches the player id. The next call
	/// marks authentication done, resends at 100 percent every achievement that still has a pending
	/// key for this player, and requests the achievement list, whose reply arrives in
	/// achievementsLoaded.
	/// </summary>
	public static void Autenticado(){
		if(id==null){
			id = GameCenterBinding.playerIdentifier();
		}else{
			autenticado = true;
			foreach(string s in achievementids)
				if(PlayerPrefs.HasKey(id + s))
					GameCenterBinding.reportAchievement(s,100);
			GameCenterBinding.getAchievements();
		}
	}
	
	/// <summary>
	/// Calls Autenticado each frame until it sets autenticado, which takes two frames if the id was
	/// unknown. When the queue has an id and nothing is in flight, it sends the head at 100 percent
	/// and starts its banner; when signed out it only writes the pending key, and only if the id is
	/// known.
	/// </summary>
	void Update(){ if(!autenticado && GameCenterBinding.isPlayerAuthenticated()) { Autenticado(); } if(achievementsList != null && achievementsList.Count > 0 && !processing) {
			processing = true;
			done = true;
			
			tempo = 0;
			print ("entrou aqui");
			if (GameCenterBinding.isPlayerAuthenticated ()) {
				print ("enviando achievement " + achievementsList [0]);
				GameCenterBinding.reportAchievement (achievementsList [0], 100);	
			}else {
				if(id!=null)
					PlayerPrefs.SetInt(id+achievementsList[0],0);
			} 	}
	}
	/// <summary>
	/// Sign-in callback; setting id first makes Autenticado go straight to its second stage.
	/// </summary>
	void playerAuthenticated()
	{
		id = GameCenterBinding.playerIdentifier();
		texto = id;
		Autenticado();
	}
	
	/// <summary>
	/// Removes the handlers that Start subscribes.
	/// </summary>
	void OnDisable()
	{
		GameCenterManager.achievementsLoaded -= achievementsLoaded;
		GameCenterManager.playerAuthenticated -= playerAuthenticated;
	}
	
	/// <summary>
	/// Loads the saved flags, requests sign-in, builds the name and icon tables by index,
	/// subscribes to Game Center events and creates the queue. Hashtable.Add throws on a repeated
	/// key, so achievementids must stay unique. The object survives scene loads, so the queue and
	/// banner carry over.
	/// </summary>
	void Start(){
		reset(false);
		// if GameCenter is available, login the local player
		if( GameCenterBinding.isGameCenterAvailable() )
			GameCenterBinding.authenticateLocalPlayer();
		
		tabela = new Hashtable ();
		tabela2 = new Hashtable ();

		for (int i = 0; i < achievementids.Length; i++) {
			tabela.Add(achievementids[i], achievementnames[i]);
		}
		for (int i = 0; i < achievementids.Length; i++) {
			tabela2.Add(achievementids[i] , achievementicon[i]);
		}
		
		GameCenterManager.achievementsLoaded += achievementsLoaded;
		GameCenterManager.playerAuthenticated += playerAuthenticated;
		achievementsList = new List<string>();
		
		DontDestroyOnLoad (gameObject);
	}
}
