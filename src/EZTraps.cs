/*
 * Runs trap placement. Start puts each unlocked trap on the next button slot, records in ordem
 * which trap each slot holds, and sets up terrain, camera layer and the floor collider for
 * DIRECAO. Update moves the selected slot's trap to where a touch or mouse ray hits that floor.
 * Selecting a slot returns its trap to the button. teste copies every trap's used flag, position
 * and rotation into MAINSCRIPT before loading the next scene.
 */
using UnityEngine;

public class EZTraps : MonoBehaviour {
	
	public GameObject[] Traps, botoes, RESET, quad;
	public GameObject beartrap;	
	Camera cam;
	int posX,posY, seleciona;
	Collider area;
	bool[] usada;
	private int bsize;
	bool testa;

	/// <summary>
	/// Entry k is the Traps index on button k, or -1 for an empty slot. The tables below are
	/// indexed by trap, not by slot.
	/// </summary>
	int[] 			ordem = new int[]{-1,-1,-1,-1,-1,-1,-1};
	float[]			offset = new float[]{0.0f, 0.0f, 0.5f, 0.0f, 0.0f, 0.0f, 0.0f};
	float[] 		GUIoffsetY = new float[]{-14.6163f, -14.5036f, 0f, 0f, -11.55447f, 0f, 0f};
	Quaternion[]	rotacoes = new Quaternion[]{new Quaternion(0,1,0,0),		new Quaternion(0,0,0,1),		new Quaternion(0,1,0,0),		
				new Quaternion(-0.6f,0.7f,-0.1f,0.9f), new Quaternion(0,0.5f,0,1), new Quaternion(0.1f,-0.7f,0.3f,-0.6f),
				
				Quaternion.Euler(291.0901f, 0, 0)};
	/// <summary>
	/// A trap uses escalaGUI while it sits on its button and escala once it is on the floor.
	/// </summary>
	Vector3[] 		escalaGUI = new Vector3[]{	new Vector3(900f,900f,900f), 
												new Vector3(1200,1200,1200), 
												new Vector3(400,400,400), 
												new Vector3(1000f,1000f,1000f), 
												new Vector3(800,800,800), 
												new Vector3(600f,600f,600f), 
												new Vector3(30, 30, 30)};
	Vector3[] 		escala = new Vector3[]{	new Vector3(90,90,90), 
											new Vector3(120,120,120), 
											new Vector3(15,15,15), 
											new Vector3(80,80,80), 
											new Vector3(50,50,50), 
											new Vector3(40,40,40),
											new Vector3(1.5f,1.5f,1.5f)};
	
	
	
	void Start () {
		ControleBanners.SetVisible(false);
		NewLoading.destino = 1;
		int k=0;
		
		// With only TRAP01 and TRAP03 set to 1, ordem becomes {0,2,-1,...}. Trap 0 goes to
		// botoes[0] and trap 2 to botoes[1], and the next loop hides quad from index 2 on.
		for (int i=0; i<Traps.Length;i++){
			if(PlayerPrefs.GetInt("TRAP0"+(i+1))==1){
				ordem[k]=i;
				
				Traps[i].transform.parent = botoes[k].transform;
				Traps[i].transform.localPosition = new Vector3(0f, GUIoffsetY[i]);
				RESET[k++].active=false;
				
			} else{ Traps[i].SetActiveRecursively(false);}
		}
		for (int i=k;i<quad.Length;i++){
				quad[i].SetActiveRecursively(false);
			}
		seleciona=0;
		ControleMusicas.Estado = 0;
		GameObject chao = null;
		Camera.main.transform.position = new Vector3(0.753f, 48.12f, -70.55f);
		Camera.main.transform.Rotate(28.0f, 0,0);
		GameObject Terreno = GameObject.Find("Terreno");
		GameObject castelo = GameObject.Find("castelo(vida)");
		// Each direction turns the terrain and castle, adds one layer (11 to 14) to the camera
		// mask, and picks the floor whose collider becomes the placement area. Case 5 repeats case
		// 1.
		switch(MAINSCRIPT.DIRECAO){
			case 1 :Terreno.transform.Rotate(0,0,0);
				castelo.transform.Rotate(0,0,0);
				Camera.main.cullingMask |= 1<<11;
				chao=GameObject.Find("norte1");	
				break;
			case 2 : Terreno.transform.Rotate(0,270,0);
					castelo.transform.Rotate(0,270,0);
					Camera.main.cullingMask |= 1<<12;
					chao=GameObject.Find("leste1");
					break;
				case 3 : Terreno.transform.Rotate(0,179,0);
					castelo.transform.Rotate(0,179,0);
					Camera.main.cullingMask |= 1<<13;
					chao=GameObject.Find("sul1");	
					break;
					case 4 : Terreno.transform.Rotate(0,89,0);
						castelo.transform.Rotate(0,89,0);
						Camera.main.cullingMask |= 1<<14;
						chao=GameObject.Find("oeste1");	
						break;
					case 5 :Terreno.transform.Rotate(0,0,0);
						castelo.transform.Rotate(0,0,0);
						Camera.main.cullingMask |= 1<<11;
						chao=GameObject.Find("norte1");	
						break;
		}
			
		usada = new bool[Traps.Length];
		area = chao.collider;
	}
	
	
	
	void Update () {
	
	// teste sets testa, so the next Update reads no input.
	if(testa){
		testa=false;
		return;
	}
	
		// The OS X editor reads the mouse, and every other platform reads touches.
		if(Application.platform != RuntimePlatform.OSXEditor){
			foreach (Touch toque in Input.touches){
			Vector2 mouse=toque.position;
		
			// A press in the bottom 20% of the screen inside the left 16% or the right 15.5% ends
			// the whole Update, other touches included. On a 1000x600 screen, (100,50) is dropped
			// this way.
			if(mouse.y<Screen.height*0.2)
				if(mouse.x<Screen.width*0.16f||mouse.x>Screen.width*0.845)
					return;
			
			// The ray starts 40 pixels above the touch (20 for the mouse), so the trap goes where
			// that higher point meets the floor.
			Ray raio = Camera.main.ScreenPointToRay(mouse+Vector2.up*40);
			RaycastHit hit;
			// A hit counts only when it lands on the floor collider chosen in Start and the
			// selected slot holds a trap.
			if (Physics.Raycast(raio, out hit) && ordem[seleciona]!=-1) {
				if (hit.collider == area){
					Vector3 pos = hit.point;
					Traps[ordem[seleciona]].transform.parent = null;
					Traps[ordem[seleciona]].transform.position= new Vector3(pos.x, pos.y+offset[ordem[seleciona]], pos.z);
					
					switch(MAINSCRIPT.DIRECAO){
						// LookAt aims at a fixed world point picked by DIRECAO, with the hit
						// normal as up.
						case 1:Traps[ordem[seleciona]].transform.LookAt(new Vector3(0,0,-1), hit.normal); 
							break;
						case 2 : Traps[ordem[seleciona]].transform.LookAt(new Vector3(1,0,0), hit.normal); 
							break;
						case 3 : Traps[ordem[seleciona]].transform.LookAt(new Vector3(0,0,1), hit.normal); 							
							break;
						case 4 : Traps[ordem[seleciona]].transform.LookAt(new Vector3(-1,0,0), hit.normal); 	
							break;
					case 5 :Traps[ordem[seleciona]].transform.LookAt(new Vector3(0,0,-1), hit.normal); 
						break;
					}
					Traps[ordem[seleciona]].transform.localScale=escala[ordem[seleciona]];
					usada[ordem[seleciona]]=true;
					// Trap index 5 also moves the separate beartrap object to the same point.
					if(ordem[seleciona]==5)
						beartrap.transform.position = new Vector3(pos.x, pos.y+offset[ordem[seleciona]], pos.z);
					RESET[seleciona].active=true;
				}
			}
			}
		}else{			
			if(Input.GetMouseButton(0)){
				Vector2 mouse=Input.mousePosition;
		
				if(mouse.y<Screen.height*0.2)
					if(mouse.x<Screen.width*0.16f||mouse.x>Screen.width*0.845)
						return;
			
				Ray raio = Camera.main.ScreenPointToRay(mouse + Vector2.up*20);
				RaycastHit hit;
				if (Physics.Raycast(raio, out hit) && ordem[seleciona]!=-1) {
					if (hit.collider == area){
						Vector3 pos = hit.point;
						Traps[ordem[seleciona]].transform.parent = null;
						Traps[ordem[seleciona]].transform.position= new Vector3(pos.x, pos.y+offset[ordem[seleciona]], pos.z);
						
						switch(MAINSCRIPT.DIRECAO){
							case 1 :Traps[ordem[seleciona]].transform.LookAt(new Vector3(0,0,-1), hit.normal); 
								break;
							case 2 : Traps[ordem[seleciona]].transform.LookAt(new Vector3(1,0,0), hit.normal); 
								break;
							case 3 : Traps[ordem[seleciona]].transform.LookAt(new Vector3(0,0,1), hit.normal); 							
								break;
							case 4 : Traps[ordem[seleciona]].transform.LookAt(new Vector3(-1,0,0), hit.normal); 	
								break;
						case 5 :Traps[ordem[seleciona]].transform.LookAt(new Vector3(0,0,-1), hit.normal); 
							break;
						}
						Traps[ordem[seleciona]].transform.localScale=escala[ordem[seleciona]];
						usada[ordem[seleciona]]=true;
						if(ordem[seleciona]==5)
							beartrap.transform.position = new Vector3(pos.x, pos.y+offset[ordem[seleciona]], pos.z);
						RESET[seleciona].active=true;
					}
				}
			}
		}
				
		
	}
	void seleciona0(){
		selecionaf(0);
	}
	void seleciona1(){
			selecionaf(1);
	}
	void seleciona2(){
		selecionaf(2);
	}
	void seleciona3(){
		selecionaf(3);
	}
	void seleciona4(){
		selecionaf(4);
	}
	void seleciona5(){
		selecionaf(5);
	}
	void seleciona6(){
		selecionaf(6);
	}
	/// <summary>
	/// Puts the slot's trap back on its button. The trap is marked unused, reparented, and given
	/// the GUI offset, rotation and scale for its trap index. For trap 5, beartrap goes back to the
	/// origin.
	/// </summary>
	void selecionaf(int i){
		seleciona = i;
		usada[ordem[i]]=false;
		Traps[ordem[seleciona]].transform.parent = botoes[seleciona].transform;
		Traps[ordem[seleciona]].transform.localPosition=new Vector3(0.0f, GUIoffsetY[ordem[i]], 0.0f);
		Traps[ordem[seleciona]].transform.rotation = rotacoes[ordem[seleciona]];
		Traps[ordem[seleciona]].transform.localScale = escalaGUI[ordem[seleciona]];
		if(ordem[seleciona]==5)
			beartrap.transform.position = Vector3.zero;	
		RESET[seleciona].active=false;
	}

/// <summary>
/// Copies by trap index, placed or not, so MAINSCRIPT's arrays need at least Traps.Length entries.
/// </summary>
void teste(){
		testa=true;
		print(Loading.to);
		for (int i=0; i<Traps.Length;i++){
			MAINSCRIPT.TRAPS_USED[i] = usada[i];
			MAINSCRIPT.TRAPS_POSITION[i] = Traps[i].transform.position;
			MAINSCRIPT.TRAPS_ROTATION[i] = Traps[i].transform.rotation;
		}
	
	NewLoading.destino = 1;
	Application.LoadLevel("LoadingEZ");
}

/// <summary>
/// Goes through the same loading scene as teste, but with destino 6.
/// </summary>
void back(){
	NewLoading.destino = 6;
	Application.LoadLevel("LoadingEZ");	
}
	
}
