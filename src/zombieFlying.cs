/*
 * A flying bear that weaves side to side while it advances on +Z toward the castle, and dives
 * straight at it once close enough. Start sets a random flight phase and registers the bear in
 * Gameplay.ursos. FixedUpdate drives the flight with a sine of angulo, keeps a target height above
 * the ground layers by raycast, and runs the death countdown once morre is set. The public hit
 * methods (acertoume, ceifoume, envenenoume, final, nuke, invadiu) set morre and timetodie.
 * FixedUpdate then turns that into removal, and only a non-invading death spawns a bonus and
 * counts as a kill.
 */
using System;
using UnityEngine;

public class zombieFlying : zombie
{
	private void Start()
	{
		this.Castelo = GameObject.Find("castelo");
		this.clip.volume = MAINSCRIPT.SFX;
		this.zigzag = UnityEngine.Random.Range(3, 7);
		this.zig = Vector3.left;
		this.zag = this.zigzag / 2f;
		// Each bear counts itself in here, and every removal path below counts it back out.
		Gameplay.ursos++;
		this.invaded = false;
		this.speed = 30;
		UnityEngine.Object.Destroy(this.cabeca.rigidbody);
		if (this.tipo == 0)
		{
			this.animation["anda"].speed = UnityEngine.Random.Range(2.5f, 3.5f);
		}
		if (this.tipo == 1)
		{
			this.animation["anda"].speed = UnityEngine.Random.Range(2.5f, 3f);
		}
		if (this.tipo == 2)
		{
			this.animation["anda"].speed = UnityEngine.Random.Range(1.5f, 2f);
		}
		if (this.tipo == 3)
		{
			this.animation["anda"].speed = UnityEngine.Random.Range(2f, 2.5f);
		}
		if (this.tipo == 4)
		{
			this.animation["anda"].speed = UnityEngine.Random.Range(1.5f, 2f);
		}
		if (this.tipo == 5)
		{
			this.animation["anda"].speed = UnityEngine.Random.Range(2f, 2.5f);
		}
		// Flying bears pass through every object tagged "parede".
		foreach (GameObject parede in GameObject.FindGameObjectsWithTag("parede"))
		{
			Physics.IgnoreCollision(this.collider, parede.collider, true);
		}
		// Starting phase: InverseLerp maps x from -10..10 onto 0..1, and Asin turns that into
		// 0..90 degrees, plus a random quarter turn. Example: x = 0 gives 0.5, which is 30
		// degrees, and with two quarter turns added the phase is 210.
		this.angulo = Mathf.Asin(Mathf.InverseLerp(-10f, 10f, base.transform.position.x)) * Mathf.Rad2Deg + 90 * UnityEngine.Random.Range(0, 4);
	}

	private void OnCollisionEnter(Collision collision)
	{
		// Damage to Gameplay.vida scales with difficulty: 4, 7, and 10 for any level above 1.
		if (collision.gameObject.name == "castelo(vida)" && !this.morre)
		{
			switch (MAINSCRIPT.NIVELDIF)
			{
			case 0:
				Gameplay.vida -= 4;
				break;
			case 1:
				Gameplay.vida -= 7;
				break;
			default:
				Gameplay.vida -= 10;
				break;
			}
			this.invadiu();
		}
	}

	private void FixedUpdate()
	{
		if (!this.morre)
		{
			float distancia = Vector3.Distance(base.gameObject.transform.position, this.Castelo.transform.position);
			if (distancia < this.distanciakamikaze)
			{
				// The dive aims at a point 2 units along +Z from the castle. The slerp factor
				// rotacionar2 grows by half a fixed step each tick, so the turn tightens the
				// longer the dive lasts.
				Quaternion rotacaoAlvo = Quaternion.LookRotation(this.Castelo.transform.position + Vector3.forward * 2f - base.transform.position);
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, rotacaoAlvo, this.rotacionar2);
				this.rotacionar2 += Time.fixedDeltaTime / 2f;
				this.speed = 5;
				// With speed fixed at 5 here, the bear moves a fifth of a unit per tick along its
				// own facing.
				base.transform.position += base.transform.forward / this.speed;
			}
			else
			{
				// The phase advances one degree per physics tick and wraps at 360, so a full sway
				// takes 360 ticks.
				this.angulo += 1f;
				if (this.angulo >= 360f)
				{
					this.angulo -= 360f;
				}
				float seno = Mathf.Sin(this.angulo * Mathf.Deg2Rad);
				// rotacionar ping-pongs between 0 and 1, reversing as it passes either end.
				if (this.rotacionar > 1f)
				{
					this.dir = -1f;
				}
				if (this.rotacionar < 0f)
				{
					this.dir = 1f;
				}
				this.descida = this.dir;
				this.rotacionar += this.dir * Time.smoothDeltaTime / 2f;
				Vector3 position = base.transform.position;
				// Sway width doubles once the bear is closer than distanciadedecida: x runs from
				// -10 to 10 there instead of -5 to 5. It follows the sine, so seno = 1 puts it at
				// the right edge.
				if (distancia < this.distanciadedecida)
				{
					base.transform.position = Vector3.Lerp(new Vector3(-10f, base.transform.position.y, base.transform.position.z), new Vector3(10f, base.transform.position.y, base.transform.position.z), 0.5f + seno / 2f);
				}
				else
				{
					base.transform.position = Vector3.Lerp(new Vector3(-5f, base.transform.position.y, base.transform.position.z), new Vector3(5f, base.transform.position.y, base.transform.position.z), 0.5f + seno / 2f);
				}
				// Banking follows the same sine, so the bear tilts in step with its sideways
				// motion.
				base.transform.rotation = Quaternion.Slerp(Quaternion.Euler(0f, 25f, -15f), Quaternion.Euler(0f, -25f, 15f), 0.5f + seno / 2f);
				RaycastHit hit;
				int norte = 1 << LayerMask.NameToLayer("norte");
				int sul = 1 << LayerMask.NameToLayer("sul");
				int leste = 1 << LayerMask.NameToLayer("leste");
				int oeste = 1 << LayerMask.NameToLayer("oeste");
				int bordas = 1 << LayerMask.NameToLayer("bordas");
				int camadas = norte | sul | leste | oeste | bordas;
				// The downward ray only sees the four ground layers and the edge layer, up to 100
				// units below.
				if (Physics.Raycast(base.transform.position, Vector3.down, out hit, 100f, camadas))
				{
					// Over an edge the bear stops holding height and falls freely under gravity
					// with no drag.
					if (LayerMask.LayerToName(hit.collider.gameObject.layer) == "bordas")
					{
						base.rigidbody.useGravity = true;
						base.rigidbody.drag = 0f;
					}
					else
					{
						// Target height runs from 5 near the castle to 7 at distanciadedecida and
						// above; falta is how far below that height the bear sits.
						float alturaAlvo = Mathf.Lerp(5f, 7f, distancia / this.distanciadedecida);
						// Example: at half of distanciadedecida the target is 6; with ground 5.5
						// below, falta is 0.5.
						float falta = alturaAlvo - hit.distance;
						position = base.transform.position;
						// caindo starts true, and the bear sinks one smoothed frame time per tick
						// while it is above the target height. Because the flag is updated before
						// the move, the bear still sinks once more on the tick it reaches the
						// target.
						if (this.caindo)
						{
							this.caindo = falta < 0f;
							base.transform.position = new Vector3(position.x, position.y - Time.smoothDeltaTime, position.z);
						}
						else
						{
							// Height is then nudged by between falta - 1.5 and falta as |seno|
							// goes from 0 to 1. In the example above, seno = 0 gives
							// SmoothStep(-1, 0.5, 0) = -1, so the bear dips by one unit.
							base.transform.position = new Vector3(position.x, position.y + Mathf.SmoothStep(falta - 1.5f, falta, Mathf.Abs(seno)), position.z);
						}
					}
				}
				else
				{
					print("nao bateu");
				}
				// Forward progress along world +Z is 1/speed per tick, on top of the sideways
				// sway.
				base.transform.position += Vector3.forward / this.speed;
			}
		}
		else
		{
			this.timetodie -= Time.fixedDeltaTime;
			if (this.invaded)
			{
				print(this.timetodie);
				// Lerping from (0, -3, 0) toward the current position by the shrinking timer pulls
				// an invading bear down and toward the origin, more strongly each tick.
				base.transform.position = Vector3.Lerp(new Vector3(0f, -3f, 0f), base.transform.position, this.timetodie);
			}
			if (this.timetodie < 0f)
			{
				// Bears that got through give no bonus and no kill credit. A negative tipo also
				// skips the bonus.
				if (!this.invaded && this.tipo >= 0)
				{
					InstanciarBonus.instanciar(base.transform.position, this.tipo);
				}
				if (!this.invaded)
				{
					Achievement.killedBear();
				}
				Gameplay.ursos--;
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	public bool acertoume()
	{
		// vida counts the hits absorbed before the bear turns angry. Example: with vida 2, the
		// first hit leaves 1, the second leaves 0 and turns it angry (red tint, 1.5x walk
		// animation), and only the third kills it and returns true.
		if (this.vida > 0)
		{
			this.vida--;
			if (!this.angry && this.vida == 0)
			{
				this.angry = true;
				this.cabeca.renderer.material.color = Color.Lerp(this.cabeca.renderer.material.color, new Color(1f, 0f, 0f, 1f), 0.8f);
				this.corpo.renderer.material.color = Color.Lerp(this.corpo.renderer.material.color, new Color(1f, 0f, 0f, 1f), 0.8f);
				this.animation["anda"].speed = this.animation["anda"].speed * 1.5f;
			}
		}
		else if (!this.morre)
		{
			if (this.tipo >= 0)
			{
				EfeitosSonoros.getInstance().Playsound(UnityEngine.Random.Range(0, 2));
			}
			this.morre = true;
			this.rigidbody.freezeRotation = false;
			this.rigidbody.useGravity = true;
			return true;
		}
		return false;
	}

	public bool ceifoume()
	{
		if (!this.morre)
		{
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				this.clip.PlayOneShot(this.morre1);
			}
			else
			{
				this.clip.PlayOneShot(this.morre2);
			}
			// The head's position and rotation are read after Destroy is called, which works
			// because Unity defers the actual destruction to the end of the frame.
			Transform transformCabeca = this.cabeca.transform;
			UnityEngine.Object.Destroy(this.cabeca);
			if (this.cabeca2)
			{
				UnityEngine.Object.Instantiate(this.cabeca2, transformCabeca.position, transformCabeca.rotation);
			}
			// A decapitated angry bear has its red body tint cleared back to white.
			if (this.angry)
			{
				this.corpo.renderer.material.color = new Color(1f, 1f, 1f, 1f);
			}
			this.morre = true;
			this.rigidbody.freezeRotation = false;
			this.rigidbody.useGravity = true;
			this.timetodie = 1f;
			return true;
		}
		return false;
	}

	public bool envenenoume()
	{
		if (!this.morre)
		{
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				this.clip.PlayOneShot(this.morre1);
			}
			else
			{
				this.clip.PlayOneShot(this.morre2);
			}
			// A poisoned bear is tinted 80% toward green. timetodie is left at whatever value it
			// already had.
			this.cabeca.renderer.material.color = Color.Lerp(this.cabeca.renderer.material.color, new Color(0f, 1f, 0f, 1f), 0.8f);
			this.corpo.renderer.material.color = Color.Lerp(this.corpo.renderer.material.color, new Color(0f, 1f, 0f, 1f), 0.8f);
			this.morre = true;
			this.rigidbody.freezeRotation = false;
			this.rigidbody.useGravity = true;
			return true;
		}
		return false;
	}

	public bool final()
	{
		if (!this.morre)
		{
			this.morre = true;
			// A short 0.3 second countdown before removal.
			this.timetodie = 0.3f;
			this.rigidbody.useGravity = true;
			return true;
		}
		return false;
	}

	public bool nuke()
	{
		if (!this.morre)
		{
			this.morre = true;
			// A zero timer means the next FixedUpdate subtracts a step, goes negative and removes
			// the bear.
			this.timetodie = 0f;
			this.rigidbody.useGravity = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unlike the other hit methods this does not check morre, so it also turns an already-dying
	/// bear into an invader with no reward.
	/// </summary>
	public bool invadiu()
	{
		print("invadiu");
		this.morre = true;
		this.invaded = true;
		this.timetodie = 1f;
		return true;
	}

	public float testezag;

	public float testezigzag;

	public float testedistancia;

	public float rotacionar;

	public float rotacionar2;

	/// <summary>
	/// Distance to the castle below which the sway widens and the target height starts dropping
	/// from 7 toward 5.
	/// </summary>
	public float distanciadedecida;

	/// <summary>
	/// Distance to the castle below which the bear stops weaving and dives.
	/// </summary>
	public float distanciakamikaze;

	private float angulo;

	public float descida = 1f;

	private float dir = 1f;

	private bool caindo = true;
}
