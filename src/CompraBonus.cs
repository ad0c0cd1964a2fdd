/*
 * A bonus shop screen with the same structure as the ball shop, covering three bonus items that
 * all cost Credit. Start fills the owned counts from the PlayerPrefs keys in MAINSCRIPT.bonus.
 * Update follows manager2's current page and calls seleciona to switch the spinning preview.
 * compra charges the selected item and saves it under the key chosen by index.
 */
using UnityEngine;

public class CompraBonus : MonoBehaviour
{
	public GameObject buy;

	public GameObject fbanner1;

	public GameObject fbanner2;

	public UIButton fundo;

	public UIPanelManager manager1;

	public UIPanelManager manager2;

	public GameObject left;

	public GameObject right;

	public GameObject[] abonus;

	public RotacionaEmTornoDeSi[] rbonus;

	public UIButton[] quant;

	public AudioSource moeda;

	public int indice;

	private int index;

	private int pos;

	private int estado;

	private int sec;

	private void Start()
	{
		NewLoading.destino = 3;
		// Only the Credit balance is shown, padded to five digits.
		this.fundo.Text = this.cashText(PlayerPrefs.GetInt("Credit"));
		this.left.active = false;
		for (int i = 0; i < this.abonus.Length; i++)
		{
			// MAINSCRIPT.bonus and quant must each have at least as many entries as abonus.
			this.quant[i].Text = this.qText(PlayerPrefs.GetInt(MAINSCRIPT.bonus[i]));
		}
		this.rbonus[0].enabled = true;
		this.rbonus[1].enabled = false;
		this.rbonus[2].enabled = false;
		this.index = 0;
	}

	private string qText(int x)
	{
		string texto = string.Empty + x;
		// Pads counts to two digits, so 3 shows as "03".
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
		// Every item costs 20 Credit. Example: a balance of 45 becomes 25 and that bonus count
		// goes up by one; a balance of 15 brings in "notenough".
		int saldo = PlayerPrefs.GetInt("Credit");
		int[] precos = new int[]
		{
			20,
			20,
			20
		};
		if (saldo < precos[this.index])
		{
			this.manager1.BringIn("notenough");
			return;
		}
		int quantidade = PlayerPrefs.GetInt(MAINSCRIPT.bonus[this.index]);
		PlayerPrefs.SetInt(MAINSCRIPT.bonus[this.index], quantidade + 1);
		saldo -= precos[this.index];
		// The label is re-read from PlayerPrefs after the increment, so it shows the stored value.
		this.quant[this.index].Text = this.qText(PlayerPrefs.GetInt(MAINSCRIPT.bonus[this.index]));
		this.moeda.Play();
		PlayerPrefs.SetInt("Credit", saldo);
		this.fundo.Text = this.cashText(PlayerPrefs.GetInt("Credit"));
		GameAnalytics.TrackEvent("PlushStore", "Buy", MAINSCRIPT.bonus[this.index], 1);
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
			this.right.active = (atual < this.indice);
			this.left.active = (atual > 0);
			// Unlike the ball shop there are no locks, so the buy button shows on every page once
			// the panel has stopped moving.
			this.buy.SetActiveRecursively(!this.manager2.CurrentPanel.IsTransitioning);
		}
	}

	private void moveDir()
	{
	}

	private void moveEsq()
	{
	}

	private void seleciona1()
	{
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

	private void seleciona(int i)
	{
		if (this.abonus[this.index].animation != null)
		{
			this.abonus[this.index].animation.enabled = false;
		}
		this.rbonus[this.index].enabled = false;
		// The preview being left is also turned back to face 180 degrees about Y, so it does not
		// stay frozen at whatever angle its spin stopped.
		this.abonus[this.index].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		this.index = i;
		if (this.abonus[i].animation != null)
		{
			this.abonus[i].animation.enabled = true;
		}
		this.rbonus[i].enabled = true;
	}
}
