/*
 * Probes ahead of this object with forward raycasts to choose how the runner reacts to tagged
 * obstacles. BCSetCharCon reads the selected character first, sets the long and short probe
 * lengths and hands the runner its sound clips. BCisThere then runs the probe chain TheGbh3,
 * TheRed, TheLump, which returns a negative code. That code either answers at once with an up/down
 * or animation message, or arms a watch mode in connid. Update then casts each frame until the
 * armed target comes within its trigger distance, sends one animation message and drops back to
 * idle. BCHitTheEnemy and BCSlideTheEnemy are coroutines that retag the enemy they strike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BCMidpoint : MonoBehaviour
{
	public Transform runmanager;
	/// <summary>
	/// Watch mode read by Update: 0 is idle, 1 waits for a gbh, redcop or ero target, and 4 waits
	/// for a lump.
	/// </summary>
	private int connid;
	/// <summary>
	/// Selected character from the PlayerPrefs key curcarId; -1 means it has not been read yet.
	/// </summary>
	private int charId = -1;
	/// <summary>
	/// Animation id and trigger distance for the redcop watch, both filled by BCSetCharDistance.
	/// </summary>
	private int animId = -1;
	private int charDis = 128;
	/// <summary>
	/// Long and short probe lengths set by BCSetCharCon; they stay -1 until it has run, so it must
	/// be called before BCisThere.
	/// </summary>
	private int longCont = -1;
	private int shortCont = -1;
	/// <summary>
	/// Scratch origin shared by the offset probes.
	/// </summary>
	private Vector3 hv3;

	public AudioClip[] sefx;

	private void Update()
	{
		if (connid == 1)
		{
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
			RaycastHit hit;
			if (Physics.Raycast(transform.position, fwd, out hit, 384f))
			{
				if ((hit.transform.tag).Equals("gbh"))
				{
					// The distance is truncated to int first, so a hit at 159.9 counts as 159 and
					// triggers.
					int dist = (int)Vector3.Distance(transform.position, hit.point);
					if (Mathf.Abs(dist) < 160f)
					{
						runmanager.Find("runner").SendMessage("BCSetEnemyAnim", 13);
						// Back to idle so the message is sent only once per arming.
						connid = 0;
					}
				}
				else if ((hit.transform.tag).Equals("redcop"))
				{
					int dist = (int)Vector3.Distance(transform.position, hit.point);
					if (Mathf.Abs(dist) < charDis)
					{
						runmanager.Find("runner").SendMessage("BCSetEnemyAnim", animId);
						connid = 0;
					}
				}
				else if ((hit.transform.tag).Equals("ero"))
				{
					int dist = (int)Vector3.Distance(transform.position, hit.point);
					if (Mathf.Abs(dist) < 256f)
					{
						runmanager.Find("runner").SendMessage("BCSetEnemyAnim", 14);
						connid = 0;
					}
				}
			}
		}
		else if (connid == 4)
		{
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
			RaycastHit hit2;
			if (Physics.Raycast(transform.position, fwd, out hit2, 512f))
			{
				if ((hit2.transform.tag).Equals("lump"))
				{
					int dist = (int)Vector3.Distance(transform.position, hit2.point);
					if (Mathf.Abs(dist) < 240f)
					{
						runmanager.Find("runner").SendMessage("SetLumpAnim");
						connid = 0;
					}
				}
			}
		}
	}

	public void BCisThere()
	{
		// Codes from the chain: -13 gbh, -11 redcop on the short probe, -21 redcop on the long
		// probe, -41 lump, -1 nothing found, -1001 already answered inside TheRed.
		int code = TheGbh3();
		if (code == -1001)
		{
			return;
		}
		if (code > 0)
		{
			runmanager.Find("runner").SendMessage("BCSetEnemyAnim", code);
			Camera.main.SendMessage("BCEnemyHit");
		}
		else if (code == -13 || code == -11 || code == -21 || code == -14)
		{
			// Arms the watch in Update; BCSetCharDistance picks the animation and distance used
			// when a redcop is met.
			connid = 1;
			BCSetCharDistance(code);
		}
		else if (code == -41)
		{
			connid = 4;
		}
		else
		{
			// Nothing tagged ahead: a 32-unit probe that hits any collider tells the runner 1,
			// otherwise -1.
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
			if (Physics.Raycast(transform.position, fwd, 32f))
			{
				runmanager.Find("runner").SendMessage("BCSetUpDown", 1);
			}
			else
			{
				runmanager.Find("runner").SendMessage("BCSetUpDown", -1);
			}
		}
	}

	public IEnumerator BCHitTheEnemy()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		if (Physics.Raycast(transform.position, fwd, out hit, 1024f) && (hit.transform.tag).Equals("redcop"))
		{
			// Retagging stops later redcop checks, here and in Update, from matching the same
			// enemy again.
			hit.transform.tag = "hitit";
			hit.transform.parent.SendMessage("BCDoHit");
			runmanager.Find("runner").Find("body").SendMessage("RedHid");
		}
		// The half-second wait runs whether or not anything was hit.
		yield return new WaitForSeconds(0.5f);
		yield break;
	}

	public IEnumerator BCSlideTheEnemy()
	{
		// The probe runs only after a 0.2 s delay, so it sees where the enemy is at that moment.
		yield return new WaitForSeconds(0.2f);
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		if (Physics.Raycast(transform.position, fwd, out hit, 128f) && (hit.transform.tag).Equals("enemy"))
		{
			hit.transform.tag = "hitit";
			hit.transform.parent.SendMessage("BCDoHit");
		}
		yield break;
	}

	private int TheGbh3()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		hv3 = transform.position;
		// The origin is shifted 16 units along world x, not along the facing direction.
		hv3 += new Vector3(16f, 0f, 0f);
		RaycastHit hit;
		if (Physics.Raycast(hv3, fwd, out hit, longCont) && (hit.transform.tag).Equals("gbh"))
		{
			return -13;
		}
		return TheRed();
	}

	private int TheRed()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		hv3 = transform.position;
		hv3 += new Vector3(0f, 24f, 0f);
		RaycastHit raycastHit;
		// The long probe runs only when the short one hits nothing; a short hit on anything but a
		// redcop falls through to TheLump. With shortCont 144, a redcop 100 away gives -11 and one
		// 300 away gives -21.
		if (Physics.Raycast(hv3, fwd, out raycastHit, shortCont))
		{
			if ((raycastHit.transform.tag).Equals("redcop"))
			{
				return -11;
			}
		}
		else if (Physics.Raycast(hv3, fwd, out raycastHit, longCont) && (raycastHit.transform.tag).Equals("redcop"))
		{
			// For these characters the far-redcop animation 21 is sent at once, and -1001 tells
			// BCisThere to do nothing more.
			if (charId == 1 || charId == 3 || charId == 4 || charId == 5)
			{
				runmanager.Find("runner").SendMessage("BCSetEnemyAnim", 21);
				return -1001;
			}
			return -21;
		}
		return TheLump();
	}

	private int TheLump()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		hv3 = transform.position;
		hv3 += new Vector3(16f, 0f, 0f);
		RaycastHit hit;
		if (Physics.Raycast(hv3, fwd, out hit, longCont))
		{
			if ((hit.transform.tag).Equals("lump"))
			{
				return -41;
			}
		}
		return -1;
	}

	private int TheEro()
	{
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		hv3 = transform.position;
		hv3 += new Vector3(16f, 0f, 0f);
		RaycastHit hit;
		if (Physics.Raycast(hv3, fwd, out hit, longCont))
		{
			if ((hit.transform.tag).Equals("ero"))
			{
				return -14;
			}
		}
		return -1;
	}

	private void BCSetCharDistance(int type)
	{
		// Same lazy read as in BCSetCharCon; whichever runs first caches charId.
		if (charId == -1)
		{
			charId = PlayerPrefs.GetInt("curcarId");
		}
		switch (type)
		{
		// Every code other than -11 lands here; for example, code -21 with charId 2 gives
		// animation 21 and a 200-unit trigger.
		default:
			animId = 21;
			switch (charId)
			{
			case 1:
			case 2:
			case 4:
			case 5:
				charDis = 200;
				break;
			default:
				charDis = 192;
				break;
			}
			break;
		case -11:
			animId = 11;
			switch (charId)
			{
			case 1:
				charDis = 100;
				break;
			case 2:
				charDis = 96;
				break;
			case 3:
				charDis = 96;
				break;
			case 4:
				charDis = 100;
				break;
			case 5:
				charDis = 100;
				break;
			default:
				charDis = 80;
				break;
			}
			break;
		}
	}

	public void BCSetCharCon()
	{
		if (charId == -1)
		{
			charId = PlayerPrefs.GetInt("curcarId");
		}
		switch (charId)
		{
		case 1:
			longCont = 768;
			shortCont = 144;
			// Only slots 1 and 4 of sefx are replaced, so the array must hold at least five
			// entries; the other slots keep what they had.
			sefx[1] = (Resources.Load("sound/punch", typeof(AudioClip)) as AudioClip);
			sefx[4] = (Resources.Load("sound/gunshot", typeof(AudioClip)) as AudioClip);
			break;
		case 2:
			longCont = 512;
			shortCont = 156;
			sefx[1] = (Resources.Load("sound/npunch", typeof(AudioClip)) as AudioClip);
			sefx[4] = (Resources.Load("sound/nshot", typeof(AudioClip)) as AudioClip);
			break;
		case 3:
			longCont = 768;
			shortCont = 144;
			sefx[1] = (Resources.Load("sound/punch", typeof(AudioClip)) as AudioClip);
			sefx[4] = (Resources.Load("sound/gunshot", typeof(AudioClip)) as AudioClip);
			break;
		case 4:
			longCont = 768;
			shortCont = 92;
			sefx[1] = (Resources.Load("sound/fpunch", typeof(AudioClip)) as AudioClip);
			sefx[4] = (Resources.Load("sound/fshot", typeof(AudioClip)) as AudioClip);
			break;
		case 5:
			longCont = 768;
			shortCont = 144;
			sefx[1] = (Resources.Load("sound/punch", typeof(AudioClip)) as AudioClip);
			sefx[4] = (Resources.Load("sound/gunshot", typeof(AudioClip)) as AudioClip);
			break;
		case 6:
			longCont = 512;
			shortCont = 144;
			sefx[1] = (Resources.Load("sound/punch", typeof(AudioClip)) as AudioClip);
			sefx[4] = (Resources.Load("sound/hshot", typeof(AudioClip)) as AudioClip);
			break;
		default:
			longCont = 512;
			shortCont = 144;
			sefx[1] = (Resources.Load("sound/punch", typeof(AudioClip)) as AudioClip);
			sefx[4] = (Resources.Load("sound/rshot", typeof(AudioClip)) as AudioClip);
			break;
		}
		// A stored sfxvol of 0.75 gives svol 75 and a volume of 60 * 75 / 10000 = 0.45, so full
		// volume maps to 0.6.
		int svol = (int)(PlayerPrefs.GetFloat("sfxvol") * 100f);
		base.audio.volume = 60 * svol / 10000f;
		// The whole clip array goes to the runner once both slots are filled.
		runmanager.Find("runner").SendMessage("TakeAsfx", sefx);
	}
}
