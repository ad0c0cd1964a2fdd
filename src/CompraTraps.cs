/*
 * Runs a trap shop screen. The current panel of manager2 picks the trap shown, seleciona moves
 * animation and rotation from the previous trap to that one, and compra buys it for CASH.
 * Ownership is read from the PlayerPrefs flags TRAP01, TRAP02 and so on, and availability of
 * indexes 4, 5 and 6 comes from the FallUnlocked, WinterUnlocked and GraveUnlocked flags. The
 * atraps, rtraps, precos, renderers, materialpb and Locker arrays run in parallel by trap index.
 * Start writes available[0] through available[6], so atraps needs at least seven entries.
 */
using UnityEngine;

public class CompraTraps : MonoBehaviour
{

    public GameObject buy;

    public GameObject fbanner1, fbanner2;

    public UIButton fundo;

    public UIPanelManager manager1, manager2;

    public GameObject left, right;

    private bool[] owned;

    public GameObject[] atraps;

    public RotacionaEmTornoDeSi[] rtraps;

    public UIStateToggleBtn[] precos;

    public Renderer[] renderers;

    public Material[] materialpb;

    public AudioSource moeda;

    /// <summary>
    /// The trap whose animation and rotation are on; Update compares it with the panel index to
    /// spot a change.
    /// </summary>
    private int index = 0;

    public int indice;

    public bool[] available;

    public GameObject[] Locker;

    private int pos = 0;

    private int estado = 0;

    private int sec = 0;

    private float time, timeout;

    void Start()
    {

        NewLoading.destino = 3;

        fundo.Text = cashText(PlayerPrefs.GetInt("CASH"));

        available = new bool[atraps.Length];

        available[0] = true;
        available[1] = available[2] = available[3] = true;
        available[4] = PlayerPrefs.GetInt("FallUnlocked") == 1;
        available[5] = PlayerPrefs.GetInt("WinterUnlocked") == 1;
        available[6] = PlayerPrefs.GetInt("GraveUnlocked") == 1;

        left.active = false;

        owned = new bool[atraps.Length];

        // Only atraps 0, 1 and 5 have their Take 001 clip slowed to 0.4 and paused here; seleciona
        // turns it on when the trap is shown.
        atraps[0].animation["Take 001"].speed = 0.4f;
        atraps[1].animation["Take 001"].speed = 0.4f;
        atraps[5].animation["Take 001"].speed = 0.4f;

        atraps[0].animation["Take 001"].enabled = false;
        atraps[1].animation["Take 001"].enabled = false;
        atraps[5].animation["Take 001"].enabled = false;

        for (int i = 0; i < atraps.Length; i++)
        {
            // Flags are 1-based, so trap index 0 reads TRAP01.
            if (PlayerPrefs.GetInt("TRAP0" + (i + 1)) == 1)
            {
                print("tenho " + i);
                renderers[i].material = materialpb[i];
                precos[i].ToggleState();
                owned[i] = true;
            }
        }

        index = 0;
    }

    /// <summary>
    /// Zero-pads to two digits, so 7 becomes "07".
    /// </summary>
    string qText(int x)
    {
        string ret = "" + x;
        while (ret.Length < 2)
            ret = "0" + ret;
        return ret;
    }

    string cashText(int x)
    {
        string ret = "" + x;
        while (ret.Length < 5)
            ret = "0" + ret;
        return ret;
    }


    /// <summary>
    /// Owned traps return at once. Otherwise the price comes from prices by the same index: index 3
    /// costs 1200, so with 1000 CASH the notenough panel is shown.
    /// </summary>
    void compra()
    {

        print("entrou " + index + " " + owned[index]);
        if (owned[index]) return;
        print("entrou2");

        int cash = PlayerPrefs.GetInt("CASH");
        int[] prices = new int[]{600,600,800,1200,800,600,600};
        if (cash < prices[index])
        {
            manager1.BringIn("notenough");
            return;
        }
        // A bought trap stops animating and rotating, and its renderer takes the materialpb entry,
        // the same look Start gives owned traps.
        if (atraps[index].animation)
        {
            atraps[index].animation.enabled = false;
        }
        rtraps[index].enabled = false;

        PlayerPrefs.SetInt("TRAP0" + (index + 1), 1);
        Achievement.boughtTrap(index+1);
        renderers[index].material = materialpb[index];
        precos[index].ToggleState();
        owned[index] = true;

        cash -= prices[index];

        moeda.Play();
        PlayerPrefs.SetInt("CASH", cash);

        fundo.Text = cashText(PlayerPrefs.GetInt("CASH"));

        GameAnalytics.TrackEvent("PlushStore", "Buy", "TRAP0" + (index + 1), 1);
    }

    void Update()
    {
        if (manager2.CurrentPanel)
        {
            int newindex = manager2.CurrentPanel.index;

            // seleciona runs before the buy check below, so owned[index] already refers to the new
            // trap.
            if (index != newindex) seleciona(newindex);


            right.active = newindex < indice;
            left.active = newindex > 0;

            if (Locker[newindex])
            {
                Locker[newindex].SetActiveRecursively(!available[newindex]);
            }

            buy.SetActiveRecursively(!owned[index] && available[newindex] && !manager2.CurrentPanel.IsTransitioning);

        }
    }

    private void moveDir()
    {
    }

    private void moveEsq()
    {
    }

    void seleciona1() { seleciona(0); }
    void seleciona2() { seleciona(1); }
    void seleciona3() { seleciona(2); }
    void seleciona4() { seleciona(3); }
    void seleciona5() { seleciona(4); }
    void seleciona6() { seleciona(5); }
    void seleciona7() { seleciona(6); }

    void seleciona(int i)
    {
        // Stops the previous trap before index moves to the new one.
        if (atraps[index].animation!=null)
        {
            atraps[index].animation.enabled = false;
        }

        rtraps[index].enabled = false;

        index = i;

        // && binds tighter than ||, so indexes 0 and 1 enable the animation with no check, and
        // index 5 only when it has an animation.
        if (index==0 || index==1 || index==5 && atraps[index].animation != null)
        {
            atraps[index].animation.enabled = true;
        }

        rtraps[index].enabled = true;
    }

}
