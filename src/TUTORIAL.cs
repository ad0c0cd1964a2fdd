/*
 * Steps through five tutorial images, one per tap, then shows a loading screen and loads the menu
 * scene. A full-screen borderless button catches any tap and advances idx. Each page is drawn
 * centred using the first image's size.
 */
using UnityEngine;

public class TUTORIAL : MonoBehaviour {

	public Texture2D tuto1;
	public Texture2D tuto2;
	public Texture2D tuto3;
	public Texture2D tuto4;
	public Texture2D tuto5;
	
	public Texture2D loading;
	
	public Texture2D fundoAzul;
	private int idx;
	
	public GUISkin GUIMENU;
	private GUIStyle estilo;
	
	// Use this for initialization
	void Start () {
		idx = 1;
	}
	
	void OnGUI () {
		GUI.skin = GUIMENU;
		estilo = GUIMENU.GetStyle("SemBotao");
		// The tap is handled before drawing, so the frame of the tap already shows the next page.
		if(GUI.Button(new Rect(0,0,Screen.width,Screen.height),"",estilo))
		{
			idx ++;
		}
	switch(idx)
	{
		case 1:
		// Centring uses integer division. For example, a 1024-wide screen and a 512-wide image
		// give x = 512 - 256 = 256.
		GUI.DrawTexture(new Rect(Screen.width/2-tuto1.width/2,Screen.height/2-tuto1.height/2,tuto1.width,tuto1.height),tuto1);
		break;

	case 2:
		GUI.DrawTexture(new Rect(Screen.width/2-tuto1.width/2,Screen.height/2-tuto1.height/2,tuto1.width,tuto1.height),tuto2);
		break;

	case 3:
		GUI.DrawTexture(new Rect(Screen.width/2-tuto1.width/2,Screen.height/2-tuto1.height/2,tuto1.width,tuto1.height),tuto3);
		break;

	case 4:
		GUI.DrawTexture(new Rect(Screen.width/2-tuto1.width/2,Screen.height/2-tuto1.height/2,tuto1.width,tuto1.height),tuto4);
		break;

	case 5:
		GUI.DrawTexture(new Rect(Screen.width/2-tuto1.width/2,Screen.height/2-tuto1.height/2,tuto1.width,tuto1.height),tuto5);
		break;

		// Page 6 and any higher idx draw the blue background with the loading image centred on it,
		// then request the menu scene.
		case 6: // BACKGROUND PRA TELA DE LOAD
		default:
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fundoAzul);
			GUI.DrawTexture(new Rect(Screen.width/2-loading.width/2,Screen.height/2-loading.height/2,loading.width,loading.height),loading);
			if(Screen.width <500){
				Application.LoadLevel("Menu");
			} 
			else Application.LoadLevel("Menu");
			break;
			
	}

	}
}
