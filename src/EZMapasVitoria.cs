/*
 * Keeps this object only for the current ESTACAO. It enables just the direcoes entry for DIRECAO 1
 * to 4, and the first entry for DIRECAO 5.
 */
using UnityEngine;

public class EZMapasVitoria : MonoBehaviour {
	
	public int estacao;
	public GameObject[] direcoes;
	
	void Start () {
		if(estacao!=MAINSCRIPT.ESTACAO){
			gameObject.SetActiveRecursively(false);
		}else{
			for (int i=0;i<4;i++){
				if(i==MAINSCRIPT.DIRECAO-1)
					direcoes[i].active=true;
				else
					direcoes[i].active=false;	
			}
			if (MAINSCRIPT.DIRECAO==5)
				direcoes[0].active=true;	
		}
	}
}
