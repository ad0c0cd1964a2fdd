/*
 * A walking bear used only in the "cenario trem" level from season 5 on. It follows a chain of
 * waypoints by their prev links, weaves sideways, and heads for the castle when it comes within 10
 * units. In any other case it removes its own component at Start. FixedUpdate picks the
 * destination, applies the BonusTempo slow-down through the slowed flag, moves the bear, and runs
 * the death countdown. getWayPoint draws a random start point from the static cache.
 */
using System;
using UnityEngine;

public class zombierail : zombie
{
	public GameObject destino;

	/// <summary>
	/// Shared by all instances, filled by tag on first use and again once a level load destroyed them.
	/// </summary>
	private static GameObject[] waypoints;

	public GameObject getWayPoint()
	{
		// Before season 5 the component removes itself and hands back no waypoint.
		if (MAINSCRIPT.ESTACAO < 5)
		{
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<zombierail>());
			return null;
		}
		// The cache is rebuilt when it was never filled, is empty, or its first entry no longer
		// exists (a destroyed Unity object compares as false).
		if (zombierail.waypoints == null || zombierail.waypoints.Length == 0 || !zombierail.waypoints[0])
		{
			zombierail.waypoints = GameObject.FindGameObjectsWithTag("waypoint");
		}
		if (zombierail.waypoints == null || zombierail.waypoints.Length == 0)
		{
			return null;
		}
		return zombierail.waypoints[UnityEngine.Random.Range(0, zombierail.waypoints.Length)];
	}

	private void Start()
	{
		// Outside the train level or before season 5, the bear is left with no rail behaviour at
		// all.
		if (MAINSCRIPT.ESTACAO < 5 || !Application.loadedLevelName.Equals("cenario trem"))
		{
			base.enabled = false;
			UnityEngine.Object.Destroy(base.gameObject.GetComponent<zombierail>());
			return;
		}
		this.Castelo = GameObject.Find("castelo");
		this.clip.volume = MAINSCRIPT.SFX;
		this.zigzag = UnityEngine.Random.Range(3, 7);
		this.zig = Vector3.left;
		this.zag = 0f;
		// A three-second death countdown is the default for deaths that do not set their own
		// timer.
		this.timetodie = 3f;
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
		// A destination assigned in the scene is kept; otherwise a random waypoint is drawn.
		if (!this.destino)
		{
			this.destino = this.getWayPoint();
		}
		this.rigidbody.mass = 10f;
	}

	private void OnCollisionEnter(Collision collision)
	{
		// Hitting the left or right wall sets the sideways direction and restarts the weave timer.
		if (collision.gameObject.name == "ParedeE")
		{
			this.zig = Vector3.left;
			this.zag = 0f;
		}
		if (collision.gameObject.name == "ParedeD")
		{
			this.zig = Vector3.right;
			this.zag = 0f;
		}
	}

	private void FixedUpdate()
	{
		// Bears that fall 20 units below the castle are removed and counted off.
		if (base.transform.position.y <= this.Castelo.transform.position.y - 20f)
		{
			Gameplay.ursos--;
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		// The slowed flag makes sure the halving and the doubling each happen once per slow
		// period, so the animation speed returns exactly to its value.
		if (BonusTempo.ativo && !this.slowed)
		{
			this.slowed = true;
			this.animation["anda"].speed = this.animation["anda"].speed * 0.5f;
		}
		if (!BonusTempo.ativo && this.slowed)
		{
			this.slowed = false;
			this.animation["anda"].speed = this.animation["anda"].speed * 2f;
		}
		// Within 10 units of the castle a living bear heads for it, and moving away or dying sends
		// it back to a random waypoint.
		if (Vector3.Distance(base.transform.position, this.Castelo.transform.position) < 10f && !this.morre)
		{
			this.destino = this.Castelo;
		}
		else if (this.destino == this.Castelo)
		{
			this.destino = this.getWayPoint();
		}
		else if (this.destino && Vector3.Distance(base.transform.position, this.destino.transform.position) < 3f && !this.morre)
		{
			// On reaching a waypoint, walks on to its prev link; at the end of the chain the bear
			// is removed and counted off Gameplay.ursos.
			this.destino = this.destino.GetComponent<nextWay>().prev;
			if (this.destino == null)
			{
				Gameplay.ursos--;
				UnityEngine.Object.Destroy(base.gameObject);
				return;
			}
		}
		// In this class an angry bear is treated as dying straight away.
		if (this.angry)
		{
			this.morre = true;
		}
		if (!this.morre)
		{
			// zig flips sideways every zigzag seconds, a random whole number from 3 to 6 picked in
			// Start.
			if (this.zag > this.zigzag)
			{
				this.zig *= -1f;
				this.zag = 0f;
			}
			else
			{
				this.zag += Time.fixedDeltaTime;
			}
			// While slowed every step is halved: sideways motion drops from 1/40 to 1/80 of a unit
			// per tick.
			float fator = (!this.slowed) ? 1f : 2f;
			if (this.destino)
			{
				base.transform.LookAt(this.destino.transform);
			}
			base.transform.Translate(this.zig / (40f * fator));
			if (!this.angry)
			{
				// With speed 30, forward steps per tick are 1/30, 1/15 and 1/10 from easiest to
				// hardest. Example: difficulty 1 while slowed gives 1/(15 × 2) = 1/30.
				switch (MAINSCRIPT.NIVELDIF)
				{
				case 0:
					base.transform.Translate(Vector3.forward / (this.speed * fator));
					break;
				case 1:
					base.transform.Translate(Vector3.forward / ((this.speed / 2) * fator));
					break;
				default:
					base.transform.Translate(Vector3.forward / ((this.speed / 3) * fator));
					break;
				}
			}
			else
			{
				switch (MAINSCRIPT.NIVELDIF)
				{
				case 0:
					base.transform.Translate(Vector3.forward / (15f * fator));
					break;
				case 1:
					base.transform.Translate(Vector3.forward / (10f * fator));
					break;
				case 4:
					base.transform.Translate(Vector3.forward / (5E-06f * fator));
					break;
				default:
					base.transform.Translate(Vector3.forward / (9f * fator));
					break;
				}
			}
		}
		if (this.morre)
		{
			this.timetodie -= Time.fixedDeltaTime;
			if (this.invaded)
			{
				// An invading bear turns its collider into a trigger so it stops pushing against
				// the geometry while it is pulled down toward (0, -3, 0).
				base.collider.isTrigger = true;
				base.transform.position = Vector3.Lerp(new Vector3(0f, -3f, 0f), base.transform.position, this.timetodie);
			}
			if (this.timetodie < 0f)
			{
				// Only a non-invading death with a non-negative tipo spawns a bonus and counts as
				// a kill. Every path ends by decrementing Gameplay.ursos.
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
}
