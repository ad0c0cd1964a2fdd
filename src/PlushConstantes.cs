/*
 * Shared string and integer constants: names kept in iPod, 4G and iPad variants, trap and wave
 * names, loading and store names, and in-app purchase identifiers with their cash amounts.
 */
using UnityEngine;

public class PlushConstantes : MonoBehaviour {

	
	/// <summary>
	/// The iPod and 4G sets hold equal values except the about and game-over entries, so choosing
	/// by device only changes those two.
	/// </summary>
	public const string MENU_IPOD = "Menu";
	public const string TUTO_IPOD = "Tuto";
	public const string OPTIONS_IPOD = "options";
	public const string ABOUT_IPOD = "About_iPod";
	public const string LEVELSELECT_IPOD = "LevelSelect";
	public const string PLUSHCANNONS_IPOD = "PlushCannons";
	public const string PLUSHBALLS_IPOD = "PlushBalls";
	public const string PLUSHTRAPS_IPOD = "PlushTraps";
	public const string GAMEOVER_IPOD = "GameOver";
	public const string WIN_IPOD = "Win";
	
	public const string MENU_4G = "Menu";
	public const string TUTO_4G = "Tuto";
	public const string OPTIONS_4G = "options";
	public const string ABOUT_4G = "About_4g";
	public const string LEVELSELECT_4G = "LevelSelect";
	public const string PLUSHCANNONS_4G = "PlushCannons";
	public const string PLUSHBALLS_4G = "PlushBalls";
	public const string PLUSHTRAPS_4G = "PlushTraps";
	public const string GAMEOVER_4G = "Game Over";
	public const string WIN_4G = "Win";
	
	public const string PLUSHBALLS_IPAD = "PlushBalls_IPad";
	public const string PLUSHTRAPS_IPAD = "PlushTraps_IPad";
	
	/// <summary>
	/// Numbering puts winter at 02 and fall at 03, and only the 4G set has a grave trap entry.
	/// </summary>
	public const string SUMMER_TRAP_IPOD = "Cena01_Trap_Ipod";
	public const string FALL_TRAP_IPOD = "Cena03_Trap_Ipod";
	public const string WINTER_TRAP_IPOD = "Cena02_Trap_Ipod";
	
	public const string SUMMER_TRAP_4G = "Cena01_Trap_4g";
	public const string FALL_TRAP_4G = "Cena03_Trap_4g";
	public const string WINTER_TRAP_4G = "Cena02_Trap_4g";
	public const string GRAVE_TRAP_4G = "Cena04_Trap_4g";
	
	/// <summary>
	/// Wave names are the same in both device sets.
	/// </summary>
	public const string SUMMER_WAVE_IPOD = "CenaSummer";
	public const string FALL_WAVE_IPOD = "CenaFall";
	public const string WINTER_WAVE_IPOD = "CenaWinter";
	public const string GRAVE_WAVE_IPOD = "CenaGrave";
	public const string TRAIN_WAVE_IPOD = "cenario trem";
	
	public const string SUMMER_WAVE_4G = "CenaSummer";
	public const string FALL_WAVE_4G = "CenaFall";
	public const string WINTER_WAVE_4G = "CenaWinter";
	public const string GRAVE_WAVE_4G = "CenaGrave";
	public const string TRAIN_WAVE_4G = "cenario trem";
	
	public const string TELA_VITORIA_4G = "VitoriaEZ";
	public const string TELA_VITORIA_IPOD = "VitoriaEZ";
	
	/// <summary>
	/// Equal to the literal that the Retorna scripts pass to Application.LoadLevel.
	/// </summary>
	public const string LOADING = "LoadingEZ";
	public const string STORE = "Lojas";
	
	public const int IPOD = 960;
	public const int IPAD = 1024;
	
    /// <summary>
    /// Store product identifiers; StoreManager's constructor adds all three to its item list.
    /// </summary>
    public const string PLUSH_CASH_6000 = "com.galbelor.plushipad.6000_plushcash";
    public const string PLUSH_CASH_9000 = "com.galbelor.plushipad.9000_plushcash";
    public const string PLUSH_CASH_40000 = "com.galbelor.plushipad.40000_plushcash";

    /// <summary>
    /// Each amount matches the number inside the identifier of the same name above.
    /// </summary>
    public const int PURCHASING_6000_PLUSH_CASH = 6000;
    public const int PURCHASING_9000_PLUSH_CASH = 9000;
    public const int PURCHASING_40000_PLUSH_CASH = 40000;
}
