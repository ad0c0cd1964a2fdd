/*
 * Shows the victory tally. Start computes the score, sends it to both leaderboards and saves the
 * new CASH total. Update then raises four shown values one per frame, in order: points, combos,
 * damage percent, money. checavit picks the next scene.
 */
using UnityEngine;

public class EZVitoria : MonoBehaviour {
	
	public UIButton  ursos,combos,vida,dinheiro;
	int pontosMostrados,combosMostrados,danoMostrado,dinheiroMostrado,totc;
	
	public AudioSource musica;
	public UIBtnLoadScene ls;
	/// <summary>
	/// Pads to four digits, so 7 becomes "0007". texto2 pads to five digits and textopercent to
	/// two.
	/// </summary>
	string texto(float x){
		if(x<10)
			return("000"+x);
		if(x<100)
			return("00"+x);
		if(x<1000)
			return("0"+x);	
		return(string.Empty + x);
	}	
	string texto2(float x){
		if(x<10)
			return("0000"+x);
		if(x<100)
			return("000"+x);
		if(x<1000)
			return("00"+x);
		if(x<10000)
			return("0"+x);	
		return(string.Empty + x);
	}
	string textopercent(float x){
		if(x<10)
			return("0"+x+"%");
		return(x+"%");
	}
	
	bool segurando,contando;
	void Start () {
		float posX = (Screen.width - AdWhirlBanner.GetInstance().GetMaxWidth(true)) / 2;
		ControleBanners.SetPos((int)posX, 0);
		ControleBanners.SetVisible(true);
		EZGameOver.contador=1;
		Time.timeScale=1f;
		posX=combosMostrados=danoMostrado=dinheiroMostrado=0;
		totc=Gameplay.COMBOS+Gameplay.pontos;
		// The score shrinks by the share of life lost. With pontos 300, COMBOS 100 and vida 75,
		// the 400 loses 25% and becomes 300.
		float desconto=((100-Gameplay.vida)/100f);
		float perda=totc*desconto;
		totc-=(int)perda;
		Achievement.mandarLeaderboard(totc, Achievement.LevelScores);


		Achievement.totalscore+=totc;
		Achievement.mandarLeaderboard(Achievement.totalscore, Achievement.TotalScores);
		// From here totc is the new cash total. Because dinheiroMostrado starts at the old total,
		// the money counter climbs by exactly the score.
		totc+=Gameplay.dinheiro+PlayerPrefs.GetInt("CASH");
		contando=true;
		musica.volume=MAINSCRIPT.VOL;
		dinheiroMostrado=Gameplay.dinheiro+PlayerPrefs.GetInt("CASH");
		PlayerPrefs.SetInt("CASH",totc);
	}
	void Update () {
		Time.timeScale=1f;
		// A tap jumps the current counter straight to its final value. segurando stops a held touch from
		// skipping several counters.
		if(Input.touchCount>0 || Input.GetMouseButton(0)){
			if(segurando)
				return;
			segurando=true;
			if(pontosMostrados<Gameplay.pontos){
				pontosMostrados=Gameplay.pontos;
			}else if(combosMostrados<Gameplay.COMBOS){
				combosMostrados=Gameplay.COMBOS;
			}else if(danoMostrado<100-Gameplay.vida){
				danoMostrado=100-Gameplay.vida;
			}else if(dinheiroMostrado<totc){
				dinheiroMostrado=totc;
			}
		}else 
			segurando=false;
		
		if(contando){
				if(pontosMostrados<Gameplay.pontos){
					pontosMostrados++;	
				}else if(combosMostrados<Gameplay.COMBOS){
						combosMostrados++;	
					}else if(danoMostrado<100-Gameplay.vida){
						danoMostrado++;	
					}else if(dinheiroMostrado<totc){
						dinheiroMostrado++;	
					}
		}

		
		ursos.Text=texto(pontosMostrados);
		combos.Text=texto(combosMostrados);
		vida.Text=textopercent(danoMostrado);
		dinheiro.Text=texto2(dinheiroMostrado);
	}
	
	public void checavit(){
		// ESTACAO 5 loads the Win scene. Any other value goes through LoadingEZ with destino 6.
		if(MAINSCRIPT.ESTACAO==5)
			Application.LoadLevel("Win");	
		else{
		
			NewLoading.destino=6;
			Application.LoadLevel("LoadingEZ");
		}
	}
}
