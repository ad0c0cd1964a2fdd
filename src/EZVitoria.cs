using UnityEngine;

public class EZVitoria : MonoBehaviour {
	
	public UIButton  ursos,combos,vida,dinheiro;
	int x,y,z,tot,totc;
	
	public AudioSource musica;
	public UIBtnLoadScene ls;
	/// <summary>
	/// Pads to four digits for the counters, e.g. 7 becomes "0007".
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
	/// <summary>
	/// Same as above but five digits for money, e.g. 250 becomes "00250".
	/// </summary>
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
	
	bool b,teste;
	void Start () {
		float xx = (Screen.width - AdWhirlBanner.GetInstance().GetMaxWidth(true)) / 2;
		ControleBanners.SetPos((int)xx, 0);
		ControleBanners.SetVisible(true);
		EZGameOver.contador=1;
		Time.timeScale=1f;
		xx=y=z=tot=0;
		totc=Gameplay.COMBOS+Gameplay.pontos;
		// Score loses the same fraction as life lost: combos+points 200 with vida 75 gives
		// discount 0.25, 200 - 50 = 150.
		float desconto=((100-Gameplay.vida)/100f);
		float pnt=totc*desconto;
		totc=totc-((int )pnt);
		Achievement.mandarLeaderboard(totc, Achievement.LevelScores);


		Achievement.totalscore+=totc;
		Achievement.mandarLeaderboard(Achievement.totalscore, Achievement.TotalScores);
		// From here on totc is the new cash total, not the score. The cash is saved at once,
		// before the count-up finishes.
		totc+=Gameplay.dinheiro+PlayerPrefs.GetInt("CASH");
		teste=true;
		musica.volume=MAINSCRIPT.VOL;
		tot=Gameplay.dinheiro+PlayerPrefs.GetInt("CASH");
		PlayerPrefs.SetInt("CASH",totc);
	}
	void Update () {
		Time.timeScale=1f;
		// A tap jumps the current counter straight to its final value. b stops a held touch from
		// skipping several counters.
		if(Input.touchCount>0 || Input.GetMouseButton(0)){
			if(b)
				return;
			b=true;
			if(x<Gameplay.pontos){
				x=Gameplay.pontos;
			}else if(y<Gameplay.COMBOS){
				y=Gameplay.COMBOS;
			}else if(z<100-Gameplay.vida){
				z=100-Gameplay.vida;
			}else if(tot<totc){
				tot=totc;
			}
		}else 
			b=false;
		
		// Counts up one unit per frame, finishing points, then combos, then damage, then money.
		if(teste){
				if(x<Gameplay.pontos){
					x++;	
				}else if(y<Gameplay.COMBOS){
						y++;	
					}else if(z<100-Gameplay.vida){
						z++;	
					}else if(tot<totc){
						tot++;	
					}
		}

		
		ursos.Text=texto(x);
		combos.Text=texto(y);
		vida.Text=textopercent(z);
		dinheiro.Text=texto2(tot);
	}
	
	public void checavit(){
		// Station 5 is the last one and goes to the win scene.
		if(MAINSCRIPT.ESTACAO==5)
			Application.LoadLevel("Win");	
		else{
		
			NewLoading.destino=6;
			Application.LoadLevel("LoadingEZ");
		}
	}
}
