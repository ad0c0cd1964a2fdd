/*
 * Drives a cannon shop screen. The current panel of manager2 picks which of three cannons rotates,
 * and whether the buy button, lock overlay and selection marker show; compra charges for the
 * cannon on that panel. Ownership lives in the PlayerPrefs flags CANNON02 and CANNON03, the
 * selected cannon in CANNSEC (1 to 3), and availability of the third cannon in FallUnlocked. Start
 * copies these into owned and available, which Update reads every frame. Update reassigns the
 * cannon components and button states each frame, so the enabled and active values set in Start or
 * the selecCan methods hold only until the next frame; the CANNSEC writes persist.
 */
using UnityEngine;

public class CompraCannons : MonoBehaviour {

    public RotacionaEmTornoDeSi c1, c2, c3;

    public GameObject plano;

    public GameObject buy;

    public GameObject fbanner1, fbanner2;

    public UIButton fundo, fundo2;

    public UIPanelManager manager, manager2;

    public UIStateToggleBtn  p2, p3;

    public AudioSource moeda;

    public GameObject left, right;

    public int indice;

    /// <summary>
    /// Indexed by panel, so 0 to 2 map to cannons 1 to 3; owned[0] is set true in Start because the
    /// first cannon has no ownership flag.
    /// </summary>
    public bool[] owned;
    public bool[] available;

    public GameObject[] lockers;

    private float time, timeout;

	void Start () {

        NewLoading.destino = 3;

        owned = new bool[3];
        available = new bool[3];
        owned[0] = true;

        // CANNSEC is 1-based; any other value, including 0 for an unset key, matches no case and
        // leaves the components and button as they were.
        switch (PlayerPrefs.GetInt("CANNSEC"))
        {
            case 1:
                  c1.enabled = true; c2.enabled = false; c3.enabled = false;
                  buy.active = false;
                break;

            case 2:
                  c2.enabled = true; c1.enabled = false; c3.enabled = false;
                  buy.active = (PlayerPrefs.GetInt("CANNON02") == 1)?false:true;
                break;

            case 3:
                  c3.enabled = true; c2.enabled = false; c1.enabled = false;
                  // The buy button shows for cannon 3 only when it is unowned and FallUnlocked is
                  // 1.
                  buy.active = (PlayerPrefs.GetInt("CANNON03") == 1 || PlayerPrefs.GetInt("FallUnlocked") != 1) ? false : true;
                break;
        }

        if (PlayerPrefs.GetInt("CANNON02") == 1) { p2.ToggleState(); owned[1] = true; }
        if (PlayerPrefs.GetInt("CANNON03") == 1) { p3.ToggleState(); owned[2] = true; }

        available[0] = available[1] = true;
        available[2] = PlayerPrefs.GetInt("FallUnlocked") == 1;

        fundo.Text = cashText(PlayerPrefs.GetInt("CASH"));
	}

    /// <summary>
    /// Left-pads with zeros to at least five digits, so 42 becomes "00042" and 123456 stays as is.
    /// </summary>
    string cashText(int x)
    {
        string ret = "" + x;
        while (ret.Length < 5)
            ret = "0" + ret;
        return ret;
    }
	
	void selecCan1()
    {
        print("entrou1");
        c1.enabled = true; c2.enabled = false; c3.enabled = false;
        PlayerPrefs.SetInt("CANNSEC", 1);
        buy.active = false;
        GameAnalytics.TrackEvent("PlushStore", "Select", "CANNON01", 0);
    }

    /// <summary>
    /// Cannon 2 is stored in CANNSEC only when owned; otherwise the buy button is shown and the
    /// saved choice is left unchanged.
    /// </summary>
    void selecCan2()
    {
        c2.enabled = true; c1.enabled = false; c3.enabled = false;
        if (PlayerPrefs.GetInt("CANNON02") == 1)
        {
            buy.active = false;
            PlayerPrefs.SetInt("CANNSEC", 2);
            GameAnalytics.TrackEvent("PlushStore", "Select", "CANNON02", 0);
            Achievement.boughtCannon(2);
        }
        else buy.active = true;
    }

    /// <summary>
    /// Same as selecCan2, except an unowned cannon 3 shows the buy button only when available[2] is
    /// set.
    /// </summary>
    void selecCan3()
    {
        c3.enabled = true; c1.enabled = false; c2.enabled = false;
        if (PlayerPrefs.GetInt("CANNON03") == 1)
        {
            buy.active = false;
            PlayerPrefs.SetInt("CANNSEC", 3);
            GameAnalytics.TrackEvent("PlushStore", "Select", "CANNON03", 0);
            Achievement.boughtCannon(3);
        }
        else buy.active = available[2];
    }

    /// <summary>
    /// maq is the 1-based cannon number of the current panel, so panel 1 means cannon 2 at 5000
    /// CASH and panel 2 means cannon 3 at 200 Credit; on panel 2 with 150 Credit the notenough
    /// panel appears and nothing is saved.
    /// </summary>
    void compra()
    {

        int cash = PlayerPrefs.GetInt("CASH"), credit = PlayerPrefs.GetInt("Credit");
        int maq = manager2.CurrentPanel.index+1;

        if ((maq == 2 && cash < 5000) || (maq == 3 && credit < 200))
        {
            manager.BringIn("notenough");
            return;
        }

        // The flag is written before the switch, so each buy.active line below reads it back as 1
        // and hides the button; for maq 1 no case matches and the balances are saved unchanged.
        PlayerPrefs.SetInt("CANNON0" + maq, 1);

        switch (maq)
        {
            case 2:
                buy.active = (PlayerPrefs.GetInt("CANNON02") == 1) ? false : true;
                // Buying also makes this cannon the selected one.
                PlayerPrefs.SetInt("CANNSEC", 2);           
                cash -= 5000;

                p2.ToggleState();
                owned[1] = true;


                Achievement.boughtCannon(2);
                break;

            case 3:
                buy.active = (PlayerPrefs.GetInt("CANNON03") == 1) ? false : true;
                PlayerPrefs.SetInt("CANNSEC", 3);

                p3.ToggleState();
                p3.transform.GetChild(0).gameObject.active = false;
                owned[2] = true;

                credit -= 200;

                Achievement.boughtCannon(3);
                break;
        }



        moeda.Play();
        PlayerPrefs.SetInt("CASH", cash);
        PlayerPrefs.SetInt("Credit", credit);

        fundo.Text = cashText(PlayerPrefs.GetInt("CASH"));
        fundo2.Text = cashText(PlayerPrefs.GetInt("Credit"));

        GameAnalytics.TrackEvent("PlushStore", "Buy", "CANNON0" + maq, 1);
    }

    /// <summary>
    /// Rebuilds all view state from the current panel every frame; the buy button and selection
    /// marker stay hidden while the panel is transitioning.
    /// </summary>
    void Update()
    {
        int index = manager2.CurrentPanel.index;
        c1.enabled = index == 0;
        c2.enabled = index == 1;
        c3.enabled = index == 2;

        if (lockers[index])
        {
            lockers[index].SetActiveRecursively(!available[index]);
        }

        buy.active =!owned[index] && available[index] && !manager2.CurrentPanel.IsTransitioning;
        
        // indice is the last reachable panel index, and the right arrow hides on it.
        right.active = index < indice;
        left.active = index > 0;

        // CANNSEC is 1-based and index is 0-based, hence index + 1.
        plano.SetActiveRecursively(index + 1 == PlayerPrefs.GetInt("CANNSEC") && !manager2.CurrentPanel.IsTransitioning);

        p3.transform.GetChild(0).gameObject.active = !owned[2];
    }

    private void moveDir()
    {
    }

    private void moveEsq()
    {
    }
}
