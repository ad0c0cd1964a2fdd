/*
 * A ball shop screen that follows the carousel page shown by manager2 and keeps the 3D previews in
 * step with it. It reads the CASH and Credit balances and per-ball counts from PlayerPrefs, and
 * writes them back when compra buys the selected ball. Update watches the current panel each
 * frame, switches the active preview through seleciona, and shows the arrows, lock overlays and
 * buy button. index is the shared state: seleciona updates it, and compra uses it to pick the
 * price, the currency and the PlayerPrefs key.
 */
using UnityEngine;

public class CompraBalls : MonoBehaviour
{
	public GameObject buy;

	public GameObject fbanner1;

	public GameObject fbanner2;

	public UIButton fundo;

	public UIButton fundo2;

	public UIPanelManager manager1;

	public UIPanelManager manager2;

	public GameObject left;

	public GameObject right;

	public GameObject[] aballs;

	public RotacionaEmTornoDeSi[] rballs;

	public UIButton[] quant;

	public AudioSource moeda;

	public int indice;

	public bool[] available;

	public GameObject[] Locker;

	private int index;

	private int pos;

	private int estado;

	private int sec;

	private void Start()
	{
		NewLoading.destino = 3;
		// Entry 0 is never buyable, entries 1–3 and 6 always are, and 4 and 5 open only when their
		// unlock flag is stored as 1; aballs therefore needs at least seven entries.
		this.available = new bool[this.aballs.Length];
		this.available[0] = false;
		this.available[1] = this.available[2] = this.available[3] = true;
		this.available[4] = (PlayerPrefs.GetInt("FallUnlocked") == 1);
		this.available[5] = (PlayerPrefs.GetInt("WinterUnlocked") == 1);
		this.available[6] = true;
		// Balances are shown zero-padded to five digits, so a CASH of 42 reads "00042".
		this.fundo.Text = this.cashText(PlayerPrefs.GetInt("CASH"));
		this.fundo2.Text = this.cashText(PlayerPrefs.GetInt("Credit"));
		this.left.active = false;
		for (int i = 0; i < this.aballs.Length; i++)
		{
			if (i != 0)
			{
				// Entry 0 gets no count label; entry 1 reads key "BALL02", so every key is the
				// entry index plus one.
				this.quant[i].Text = this.qText(PlayerPrefs.GetInt("BALL0" + (i + 1)));
			}
		}
		// Exactly seven rballs are set here, so that array needs at least seven entries.
		this.rballs[0].enabled = true;
		this.rballs[1].enabled = false;
		this.rballs[2].enabled = false;
		this.rballs[3].enabled = false;
		this.rballs[4].enabled = false;
		this.rballs[5].enabled = false;
		this.rballs[6].enabled = false;
		this.index = 0;
	}

	private string qText(int x)
	{
		string texto = string.Empty + x;
		// Pads to two characters, so 7 becomes "07" while 123 is left as is; a negative such as -5
		// is already two characters long and is not padded.
		while (texto.Length < 2)
		{
			texto = "0" + texto;
		}
		return texto;
	}

	private string cashText(int x)
	{
		string texto = string.Empty + x;
		while (texto.Length < 5)
		{
			texto = "0" + texto;
		}
		return texto;
	}

	private void compra()
	{
		// The entry at index 0 has no purchase, so nothing is charged or counted.
		if (this.index == 0)
		{
			return;
		}
		int saldo;
		// Entries 1–5 are paid from CASH and entry 6 from Credit; the same test picks the key the
		// new balance is saved under.
		if (this.index < 6)
		{
			saldo = PlayerPrefs.GetInt("CASH");
		}
		else
		{
			saldo = PlayerPrefs.GetInt("Credit");
		}
		int[] precos = new int[]
		{
			0,
			100,
			150,
			150,
			350,
			500,
			2
		};
		// Example: entry 4 costs 350, so a CASH of 400 drops to 50 and BALL05 goes up by one,
		// while a CASH of 300 brings in the "notenough" panel and nothing changes.
		if (saldo < precos[this.index])
		{
			this.manager1.BringIn("notenough");
			return;
		}
		int quantidade = PlayerPrefs.GetInt("BALL0" + (this.index + 1));
		PlayerPrefs.SetInt("BALL0" + (this.index + 1), quantidade + 1);
		Achievement.boughtBall(this.index + 1);
		saldo -= precos[this.index];
		// Labels are re-read from PlayerPrefs after saving, so the display matches what was
		// stored.
		this.quant[this.index].Text = this.qText(PlayerPrefs.GetInt("BALL0" + (this.index + 1)));
		this.moeda.Play();
		if (this.index < 6)
		{
			PlayerPrefs.SetInt("CASH", saldo);
		}
		else
		{
			PlayerPrefs.SetInt("Credit", saldo);
		}
		this.fundo.Text = this.cashText(PlayerPrefs.GetInt("CASH"));
		this.fundo2.Text = this.cashText(PlayerPrefs.GetInt("Credit"));
		GameAnalytics.TrackEvent("PlushStore", "Buy", "BALL0" + (this.index + 1), 1);
	}

	private void Update()
	{
		if (this.manager2.CurrentPanel)
		{
			int atual = this.manager2.CurrentPanel.index;
			if (this.index != atual)
			{
				this.seleciona(atual);
			}
			// The right arrow shows while the page is below indice, and the left one on every page
			// but the first.
			this.right.active = (atual < this.indice);
			this.left.active = (atual > 0);
			if (this.Locker[atual])
			{
				// A lock overlay, if the page has one, shows exactly when that entry is not
				// available.
				this.Locker[atual].SetActiveRecursively(!this.available[atual]);
			}
			// Buying is offered only for available entries and never while the panel is still
			// sliding.
			this.buy.SetActiveRecursively(this.available[atual] && !this.manager2.CurrentPanel.IsTransitioning);
		}
	}

	private void moveDir()
	{
		// moveDir and moveEsq both just turn the current preview to face 180 degrees about Y.
		this.aballs[this.index].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
	}

	private void moveEsq()
	{
		this.aballs[this.index].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
	}

	private void seleciona1()
	{
		// The numbered selectors are one-based and map onto zero-based indices.
		this.seleciona(0);
	}

	private void seleciona2()
	{
		this.seleciona(1);
	}

	private void seleciona3()
	{
		this.seleciona(2);
	}

	private void seleciona4()
	{
		this.seleciona(3);
	}

	private void seleciona5()
	{
		this.seleciona(4);
	}

	private void seleciona6()
	{
		this.seleciona(5);
	}

	private void seleciona7()
	{
		this.seleciona(6);
	}

	private void seleciona(int i)
	{
		// The old preview is switched off before index changes, because afterwards index no longer
		// points at it and its animation and rotation would keep running.
		if (this.aballs[this.index].animation != null)
		{
			this.aballs[this.index].animation.enabled = false;
		}
		this.rballs[this.index].enabled = false;
		this.index = i;
		if (this.aballs[i].animation != null)
		{
			this.aballs[i].animation.enabled = true;
		}
		this.rballs[i].enabled = true;
	}
}
