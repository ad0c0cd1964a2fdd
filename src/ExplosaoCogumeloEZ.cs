using UnityEngine;

public class ExplosaoCogumeloEZ : MonoBehaviour {

	public float tempo, tempo2;
	public AudioSource som;
	float vol,sfx;
	bool dispensou;
	
	public UIPanelBase p;
	
	void Start(){
		tempo=tempo2 = 0; 
		if(som)
			som.volume=MAINSCRIPT.SFX;
		if(som)
			som.Play();
		// Mutes music and effects during the blast and keeps the old values to restore them.
		vol=MAINSCRIPT.VOL;
		sfx=MAINSCRIPT.SFX;
		MAINSCRIPT.VOL=0;
		MAINSCRIPT.SFX=0;
		
		p=GameObject.Find("nuke").GetComponent<UIPanelBase>();
		p.BringIn();
		
		dispensou=false;
}
	
	void Update () {
		if(Time.timeScale<=0){
			if(som && som.isPlaying)
				som.Pause();
		}
		if(Time.timeScale>0){
			if(som && !som.isPlaying)
				som.Play();
		}
		// After 4 s the saved volumes are restored and the effect destroys itself, skipping the
		// ramp below, which has only reached half volume.
		if(tempo>4) {
			GUI.color=Color.clear;
			MAINSCRIPT.VOL=vol;
			MAINSCRIPT.SFX=sfx;
			Destroy(gameObject);
			return;
		}
		// The panel is dismissed once, at 2 s.
		if(tempo>=2)
			if(!dispensou){
				p.Dismiss();
				dispensou=true;
		}
					
		// Volumes fade back in over 8 s, e.g. at 2 s they are at a quarter.
		MAINSCRIPT.VOL=Mathf.Lerp(0, vol, tempo/8);
		MAINSCRIPT.SFX=Mathf.Lerp(0, sfx, tempo/8);
			tempo+=Time.deltaTime;
	}
}
