/*
 * Runs the credit shop. It labels the credit packs, turns Credit into CASH, starts store purchases
 * through BillingFacade, and each frame reads BillingFacadeObject.status to award bought credits
 * or show an error panel. It also polls TapjoyManager for tap points, adds any rise in the total
 * to Credit, then asks to spend them. PlushCash and PlushCredit mirror the CASH and Credit prefs,
 * and atualizar writes both back and refreshes the labels. The lendo and gastando flags mark
 * outstanding read and spend requests that Update keeps polling.
 */
using UnityEngine;

public class CreditControl : MonoBehaviour {

    const float tapCredito = 1; //taps/credito
    const float creditoDolar = 100.0f; //creditos/dolar

    const float preco1 = 1.00f; //dolar
    const float preco2 = 2.00f; //dolar
    const float preco3 = 3.00f; //dolar

    const float dinheiro1 = 1f;
    const float dinheiro2 = 5f;
    const float dinheiro3 = 10f;
    const float dinheiro4 = 20f;

    private int TapPoints;

    private int PlushCash;
    private int PlushCredit;

    public SpriteText buycash1, buycash2, buycash3;
    public SpriteText pricecash1, pricecash2, pricecash3;

    public SpriteText buycredit1, buycredit2, buycredit3, buycredit4;
    public SpriteText credits1, credits2;

    public UIPanelManager manager;

    public UIButton fundo;

    public AudioSource moeda;

    /// <summary>
    /// lendo is set while a tap point read is outstanding and gastando while a spend is
    /// outstanding; with no network reachability each is set false and nothing is requested.
    /// </summary>
    private bool lendo, gastando;

    private bool carregouBanner;

    private float time, timeout;

	void Start () {

        PlushCash = PlayerPrefs.GetInt("CASH", 0);

        PlushCredit = PlayerPrefs.GetInt("Credit", 0);

        int tapp = PlayerPrefs.GetInt("TapPoint", 0);
        TapPoints = tapp;

        inicializaValores();

        getTapPoint();

        ControleBanners.SetVisible(false);

        carregouBanner = false;
	}

    public static string id1 = "com.galbelor.plush.100_plushcredit";
    public static string id2 = "com.galbelor.plush.500_plushcredit";
    public static string id3 = "com.galbelor.plush.1000_plushcredit";
    public static string id4 = "com.galbelor.plush.2000_plushcredit";

	/// <summary>
	/// Formats an amount with cents: 1.5 gives inteiro 1 and centavos 50, so "1.50"; cents below
	/// dinheiro3 (10) get a leading zero.
	/// </summary>
	string formatar1 (float f) {
		
		int inteiro = Mathf.FloorToInt(f);
		string ret = "" + inteiro;
		float centavos = (f - inteiro)*creditoDolar;
		if(centavos < dinheiro3) ret+=".0";
		else ret+=".";
		ret += "" + Mathf.CeilToInt(centavos);
		return ret;
	}

    /// <summary>
    /// Zero-pads to four characters, so 7 becomes "0007".
    /// </summary>
    string formatar2(float f)
    {
        string ret = f.ToString();
        while (ret.Length < 4) ret = "0" + ret;
        return ret;
    }

    string cashText(int x)
    {
        string ret = "" + x;
        while (ret.Length<5)
            ret = "0" + ret;
        return ret;
    }

	public void inicializaValores()
    {

        buycash1.Text = 6000 + "";
        buycash2.Text =  9000+ "";
        buycash3.Text =  40000+ "";

        // Credit costs of the three cash packs are 100 (from creditoDolar), 200 and 300, matching
        // convertCredit1 to convertCredit3.
        pricecash1.Text = "" + Mathf.FloorToInt(creditoDolar);
        pricecash2.Text = "" + Mathf.FloorToInt(200f);
        pricecash3.Text = "" + Mathf.FloorToInt(300f);

        buycredit1.Text = "" + creditoDolar;
        buycredit2.Text = "" + 500;
        buycredit3.Text = "" + 1000;
        buycredit4.Text = "" + 2000;

        // Both credit labels show the same four-digit value.
        credits2.Text = credits1.Text = formatar2(PlushCredit);
    }

    void OnApplicationPause(bool pause)
    {
        // On resume the tap point total is requested again.
        if (!pause)
        {
            getTapPoint();
        }
    }

    void getTapPoint()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            lendo = true;
            TapjoyManager.GetInstance().RequestGetTapPoints();
        }
        else
        {
            lendo = false;
        }
    }

    void spendTapPoint(int gasta)
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            gastando = true;
            TapjoyManager.GetInstance().RequestSpendTapPoints(gasta);
        }
        else
        {
            gastando = false;
        }
    }

    //adiciona apenas o que tem disponivel.
	public int checkGetPointsTotal(){
		// Returns 1 when a read response arrived with a changed total, or with an unchanged
		// positive one; -1 when the read failed; 0 otherwise. Bit 4 of the mask and
		// DidRequestFailed(4) refer to the read, and bit 8 to the spend.
		int getStatus = TapjoyManager.GetInstance().UpdateRequestedResponses();
        if ((getStatus & 4) != 0)
        {
            lendo = false;
            int newTotalTapPoints = TapjoyManager.GetInstance().GetTotalTapPoints();

            if (TapPoints != newTotalTapPoints)
            {

                // A lower or non-positive total is adopted as is. A higher one adds the difference
                // to Credit: a stored 10 and a server total of 25 add 15 Credit, store 25 and
                // request a spend of 25.
                if (newTotalTapPoints <= 0 || TapPoints > newTotalTapPoints)
                {
                    TapPoints = newTotalTapPoints;
                }
                else if (TapPoints < newTotalTapPoints)
                {
                    PlushCredit += newTotalTapPoints - TapPoints;
                    TapPoints = newTotalTapPoints;
                    PlayerPrefs.SetInt("Credit", PlushCredit);
                    spendTapPoint(TapPoints);
                }

                PlayerPrefs.SetInt("TapPoint", TapPoints);

                inicializaValores();

                spendTapPoint(TapPoints);

                return 1;
            }
            else
            {
                if (TapPoints > 0)
                {
                    TapPoints = newTotalTapPoints;
                    return 1;
                }
            }
        }
        else if (TapjoyManager.GetInstance().DidRequestFailed(4))
        {
            lendo = false;
            return -1;
        }
        return 0;
	}


    public int checkSpendPoints()
    {

        // Returns 0 while a read is pending; both checks call UpdateRequestedResponses, so the
        // read is handled first. On a spend response the remaining total is stored.
        if (lendo) return 0;

        int spendStatus = TapjoyManager.GetInstance().UpdateRequestedResponses();
        if ((spendStatus & 8) != 0)
        {
            TapPoints = TapjoyManager.GetInstance().GetTotalTapPoints();

            PlayerPrefs.SetInt("TapPoint", TapPoints);

            gastando = false;
            return 1;        
        }
        else if (TapjoyManager.GetInstance().DidRequestFailed(8))
        {
            gastando = false;
            return -1;
        }
        return 0;
    }


	void Update () {

        if (lendo) checkGetPointsTotal();
        if (gastando) checkSpendPoints();


        // A success maps purchaseID to a pack: id1 to id4 add 100, 500, 1000 and 2000 Credit,
        // which atualizar saves and shows, and status returns to IDLE. A success with a null
        // purchaseID becomes FALHA, which the next frame shows as the erro panel.
        if (BillingFacadeObject.status == BillingFacadeObject.Estado.SUCESSO)
        {
            manager.BringIn("empty");
            fundo.Text = cashText(PlayerPrefs.GetInt("CASH"));

            if (BillingFacadeObject.purchaseID != null)
            {
                if (BillingFacadeObject.purchaseID.Equals(id1))
                {
                    GameAnalytics.TrackEvent("In-App", "Purchased", id1, 1);
                    PlushCredit += Mathf.FloorToInt(creditoDolar);
                    BillingFacadeObject.status = BillingFacadeObject.Estado.IDLE;

                }
                else if (BillingFacadeObject.purchaseID.Equals(id2))
                {
                    GameAnalytics.TrackEvent("In-App", "Purchased", id2, 1);
                    PlushCredit += Mathf.FloorToInt(500f);
                    BillingFacadeObject.status = BillingFacadeObject.Estado.IDLE;

                }
                else if (BillingFacadeObject.purchaseID.Equals(id3))
                {
                    GameAnalytics.TrackEvent("In-App", "Purchased", id3, 1);
                    PlushCredit += Mathf.FloorToInt(1000f);
                    BillingFacadeObject.status = BillingFacadeObject.Estado.IDLE;

                }
                else if (BillingFacadeObject.purchaseID.Equals(id4))
                {
                    GameAnalytics.TrackEvent("In-App", "Purchased", id4, 1);
                    PlushCredit += Mathf.FloorToInt(2000f);
                    BillingFacadeObject.status = BillingFacadeObject.Estado.IDLE;


                }

                
                PlayerPrefs.SetInt("Credit", PlushCredit);

                moeda.Play();
                BillingFacadeObject.status = BillingFacadeObject.Estado.IDLE;
                atualizar();
            }
            else
            {
                BillingFacadeObject.status = BillingFacadeObject.Estado.FALHA;
            }
        }
        else if (BillingFacadeObject.status == BillingFacadeObject.Estado.FALHA ||
            BillingFacadeObject.status == BillingFacadeObject.Estado.CANCELADO)
        {
            manager.BringIn("erro");
            BillingFacadeObject.status = BillingFacadeObject.Estado.IDLE;
        }
        else if (BillingFacadeObject.status == BillingFacadeObject.Estado.PROCESSANDO)
        {
        }
        

        if (!carregouBanner)
        {
            // Places the banner once, centred horizontally: on a screen 480 wide with a max width
            // of 320, x is 80.
            float x = ((float)Screen.width - AdWhirlBanner.GetInstance().GetMaxWidth(true))/2;
            TapjoyManager.GetInstance().ShowBannerAd((int)x, 0);
            carregouBanner = true;
        }
	}


    void convertCredit1()
    {
        convertCredit(6000, Mathf.FloorToInt(creditoDolar));
    }

    void convertCredit2()
    {
        convertCredit(9000, Mathf.FloorToInt(200f));
    }

    void convertCredit3()
    {
        convertCredit(40000, Mathf.FloorToInt(300f));
    }

    void compraCredit1()
    {
        compraCredit(id1);
    }

    void compraCredit2()
    {
        compraCredit(id2);
    }

    void compraCredit3()
    {
        compraCredit(id3);
    }

    void compraCredit4()
    {
        compraCredit(id4);
    }

    void atualizar()
    {
        PlayerPrefs.SetInt("Credit", PlushCredit);
        PlayerPrefs.SetInt("CASH", PlushCash);

        credits1.Text =
        credits2.Text = formatar2(PlushCredit);
        fundo.Text = cashText(PlushCash);
    }

    /// <summary>
    /// Trades only when the balance covers the cost: 250 Credit with convertCredit2 leaves 50
    /// Credit and adds 9000 CASH.
    /// </summary>
    void convertCredit (int cash, int credit){
        print("entrou" + cash + " " + credit + " " + PlushCredit);
        if (PlushCredit >= credit)
        {
            GameAnalytics.TrackEvent("In-App", "Convert Credit to Cash", cash+"", 1);
            PlushCash = PlushCash + cash;
            PlushCredit = PlushCredit - credit;
            moeda.Play();
			atualizar();			
        }
        else
        {
            manager.BringIn("notenough");
        }
    }

    /// <summary>
    /// Sets the processing status before asking the store. In the editor, when buy returns true,
    /// the purchase completes at once by setting status to SUCESSO and setting
    /// BillingFacadeObject.id.
    /// </summary>
    void compraCredit(string valor)
    {
        BillingFacadeObject.status = BillingFacadeObject.Estado.PROCESSANDO;
        time = 0;
        timeout = 15;

        if (BillingFacade.getInstance().buy(valor))
        {
            BillingFacadeObject.status = BillingFacadeObject.Estado.PROCESSANDO;
            GameAnalytics.TrackEvent("In-App", "Click", valor, 1);
            
            if (Application.isEditor)
            {
                BillingFacadeObject.status = BillingFacadeObject.Estado.SUCESSO;
                BillingFacadeObject.id = valor;

                print("entrou");
            }
        }
    }
    void OnDestroy()
    {
        // Makes the banners visible again after Start hid them.
        ControleBanners.SetVisible(true);
    }

}
