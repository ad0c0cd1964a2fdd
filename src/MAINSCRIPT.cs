using UnityEngine;

/// <summary>
/// Game state shared by all scenes: difficulty, season, direction, volumes, bonus keys, the traps
/// placed in EZTraps and the waves won in each season and direction.
/// </summary>
public class MAINSCRIPT {
	public static int NIVELDIF = 0;
	// Season 1 summer, 2 fall, 3 winter, 4 grave, 5 train; direction 1 to 4, 5 the last stage.
	public static int ESTACAO = 1;
	public static int DIRECAO = 1;
	public static float VOL = 1;
	public static float SFX = 1;
	public static string[] bonus = {"BONUS01", "BONUS02", "BONUS03"};
	
	public static bool[] TRAPS_USED = new bool[7];
	public static Vector3[] TRAPS_POSITION = new Vector3[7];
	public static Quaternion[] TRAPS_ROTATION = new Quaternion[7];
	
	// Waves won per season and direction; 2 means the direction is done.
	public static int WAVESSUMMER1, WAVESSUMMER2, WAVESSUMMER3, WAVESSUMMER4;
	public static int WAVESFALL1, WAVESFALL2, WAVESFALL3, WAVESFALL4;
	public static int WAVESWINTER1, WAVESWINTER2, WAVESWINTER3, WAVESWINTER4;
	public static int WAVESGRAVE1, WAVESGRAVE2, WAVESGRAVE3, WAVESGRAVE4;
	
	// Adds one, up to 2, to the wave of the current season and direction.
	public static void addwave(){
		switch(ESTACAO*10 + DIRECAO){
			case 11: soma(ref WAVESSUMMER1); break;
			case 12: soma(ref WAVESSUMMER2); break;
			case 13: soma(ref WAVESSUMMER3); break;
			case 14: soma(ref WAVESSUMMER4); break;
			case 21: soma(ref WAVESFALL1); break;
			case 22: soma(ref WAVESFALL2); break;
			case 23: soma(ref WAVESFALL3); break;
			case 24: soma(ref WAVESFALL4); break;
			case 31: soma(ref WAVESWINTER1); break;
			case 32: soma(ref WAVESWINTER2); break;
			case 33: soma(ref WAVESWINTER3); break;
			case 34: soma(ref WAVESWINTER4); break;
			case 41: soma(ref WAVESGRAVE1); break;
			case 42: soma(ref WAVESGRAVE2); break;
			case 43: soma(ref WAVESGRAVE3); break;
			case 44: soma(ref WAVESGRAVE4); break;
		}
	}
	
	static void soma(ref int wave){
		if(wave < 2)
			wave++;
	}
}
