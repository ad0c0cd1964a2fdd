/*
 * Awards a daily login bonus. The first Update compares today with the day and month saved by the
 * last run and keeps a streak in bonus, from 1 to 5. It then adds the matching amount to the CASH
 * pref and shows it, hiding the markers for later days. The streak and the last date live in the
 * DailyBonus, DailyBonus_Mostrou_dia and DailyBonus_Mostrou_mes prefs. Okbotao hides the Dayly
 * panel and saves today's date with the current streak.
 */
using UnityEngine;

public class DailyBonus : MonoBehaviour {

	private int diaAtual;
    private int diaAnterior;
    private int mesAnterior;
    private int bonus;
	public GameObject Dia1;
	public GameObject Dia2;
	public GameObject Dia3;
	public GameObject Dia4;
	public GameObject Dia5;
	public GameObject Dayly;
	public int bonusDia1;
	public int bonusDia2;
	public int bonusDia3;
	public int bonusDia4;
	public int bonusMaxDias;
	public SpriteText MoedaGanha;
	public SpriteText MoedaTotal;
	private bool executar = true;

	private string cashText(int x)
	{
		string ret = "" + x;
		while (ret.Length<5)
			ret = "0" + ret;
		return ret;
	}

	void Okbotao () {
		Dayly.SetActiveRecursively(false);
		diaAnterior = System.DateTime.Now.Day;
		mesAnterior = System.DateTime.Now.Month;
		PlayerPrefs.SetInt("DailyBonus_Mostrou_dia", diaAnterior);
		PlayerPrefs.SetInt("DailyBonus_Mostrou_mes", mesAnterior);
        PlayerPrefs.SetInt("DailyBonus", bonus);
	}

	void Update () {

        if (executar)
        {
            if (PlayerPrefs.HasKey("DailyBonus"))
            {
                diaAnterior = PlayerPrefs.GetInt("DailyBonus_Mostrou_dia");
                mesAnterior = PlayerPrefs.GetInt("DailyBonus_Mostrou_mes");
                bonus = PlayerPrefs.GetInt("DailyBonus");
            }
            else
            {
                diaAnterior = System.DateTime.Now.Day;
                mesAnterior = System.DateTime.Now.Month;
            }

            //verifica se a data eh o mesmo
            diaAtual = System.DateTime.Now.Day;
            // dif is the day gap within one month, or -1 across months. The checks below set it to
            // 1 when the 1st follows a month's last day: a saved 30 April and today 1 May give 1,
            // but a saved 30 May and today 1 June stay -1.
            int dif = (System.DateTime.Now.Month == mesAnterior) ? (diaAtual-diaAnterior) : -1;

            //mes novo
            if (diaAtual == 1 && diaAnterior == 31)
                dif = 1;
            else

                if (diaAtual == 1 && diaAnterior == 30)
                {
                    if (mesAnterior == 4 || mesAnterior == 6 || mesAnterior == 9 || mesAnterior == 11)
                    {
                        dif = 1;

                    }
                }
            

            if (diaAtual == 1 && diaAnterior == 28)
                if (mesAnterior == 2)
                {
                    dif = 1;
                }

            if (diaAtual == 1 && diaAnterior == 29)
                if (mesAnterior == 2)
                {
                    dif = 1;
                }


            // Only a gap of exactly one day grows the streak, capped at 5; with no saved key,
            // diaAnterior is today, so the first run gets 0 and no bonus.
            if (dif == 1)
            {
                
                if (bonus >= 0 && bonus < 5)
                {
                    bonus++;
                }

            }
            else
            {			
                    // On the same day the panel closes with the streak kept, and any other gap
                    // resets it to 0; executar stays true on these paths, so later frames repeat
                    // this check.
                    if (dif == 0)
                    {
                        Okbotao();
                        return;
                    }

                    bonus = 0;
                    Okbotao();
                return;
            }

			// Each streak day hides the markers for later days and adds its own amount: day 2
			// hides Dia3 to Dia5 and adds bonusDia2.
			if(bonus == 1)
			{
				Dia2.SetActiveRecursively(false);
				Dia3.SetActiveRecursively(false);
				Dia4.SetActiveRecursively(false);
				Dia5.SetActiveRecursively(false);
				
				MoedaGanha.Text = cashText(bonusDia1);
				int totalmoedas = PlayerPrefs.GetInt("CASH");
				totalmoedas += bonusDia1;
				PlayerPrefs.SetInt("CASH",totalmoedas);
				MoedaTotal.Text = cashText(totalmoedas);
			}
			if(bonus == 2)
			{
				Dia3.SetActiveRecursively(false);
				Dia4.SetActiveRecursively(false);
				Dia5.SetActiveRecursively(false);
				
				MoedaGanha.Text = cashText(bonusDia2);
				int totalmoedas = PlayerPrefs.GetInt("CASH");
				totalmoedas += bonusDia2;
				PlayerPrefs.SetInt("CASH",totalmoedas);
				MoedaTotal.Text = cashText(totalmoedas);
			}
			if(bonus == 3)
			{
				Dia4.SetActiveRecursively(false);
				Dia5.SetActiveRecursively(false);
				
				MoedaGanha.Text = cashText(bonusDia3);
				int totalmoedas = PlayerPrefs.GetInt("CASH");
				totalmoedas += bonusDia3;
				PlayerPrefs.SetInt("CASH",totalmoedas);
				MoedaTotal.Text = cashText(totalmoedas);
			}
			if(bonus == 4)
			{	
				Dia5.SetActiveRecursively(false);
				
				MoedaGanha.Text = cashText(bonusDia4);
				int totalmoedas = PlayerPrefs.GetInt("CASH");
				totalmoedas += bonusDia4;
				PlayerPrefs.SetInt("CASH",totalmoedas);
				MoedaTotal.Text = cashText(totalmoedas);
			}
			if(bonus == 5)
			{				
				MoedaGanha.Text = cashText(bonusMaxDias);
				int totalmoedas = PlayerPrefs.GetInt("CASH");
				totalmoedas += bonusMaxDias;
				PlayerPrefs.SetInt("CASH",totalmoedas);
				MoedaTotal.Text = cashText(totalmoedas);
			}
            // Saving the date and streak and clearing executar make the award run once for this
            // component.
            PlayerPrefs.SetInt("DailyBonus_Mostrou_dia", diaAtual);
            PlayerPrefs.SetInt("DailyBonus_Mostrou_mes", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("DailyBonus", bonus);
            executar = false;
        
        }
	}
}
