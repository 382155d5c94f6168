/*
 * Drives a runner character's Animator and sound effects in response to messages from other game
 * objects, and forwards matching messages to the "body" child, the root's "hver" child, the root
 * itself and a "midpoint" object found two levels up. Shared state links the calls. animode is set
 * to 1 by BCSetFlyAnims(2) and reset by BCRunThenFly, and it chooses the flying or ground
 * animations. updowid, stored by BCGetUpDown, steers BCSetEnemyAnim and BCSetUpDown. verOnAir
 * blocks repeated hits until VerNanAir clears it. TakeAsfx must run before any method that plays a
 * clip.
 */
using UnityEngine;
using System.Collections;

public class BCCharacterAnims : MonoBehaviour 
{
	private AudioSource asound;
	/// <summary>
	/// Clips are read at indices 0 to 4, so the array from TakeAsfx needs at least five entries.
	/// </summary>
	private AudioClip[] asfx;
	private Transform midpoint;
	private Animator anim;
	private int downtype;
	private bool rejump;
	private bool redown;
	private int animode;
	private int charid;
	private int updowid;
	private bool verOnAir;
	private int flyanid;
	private int flySid;
	private float exspe;

	/// <summary>
	/// The parent's parent must have a "midpoint" child carrying an AudioSource, or every sound
	/// call fails.
	/// </summary>
	void Awake()
	{
		anim = GetComponent<Animator>();
		midpoint = transform.parent.parent.transform.Find("midpoint");
		asound = midpoint.GetComponent<AudioSource>();
	}
	public void TakeAsfx(AudioClip[] sfx)
	{
		asfx = sfx;
		charid = PlayerPrefs.GetInt("curcarId");
	}
	/// <summary>
	/// Polled every frame. When a replay flag is set, it waits until the Animator has left that
	/// state, plays it once more and clears the flag. rejump takes priority over redown.
	/// </summary>
	void Update()
	{
		if(rejump)
		{
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("jump"))
			{
				rejump = false;
				anim.Play("jump");
				transform.root.Find("hver").SendMessage("BCSetVertical", 2);
			}
		}
		else if(redown)
		{
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("down"))
			{
				redown = false;
				anim.Play("down");
			}
		}
		// flySid is set to 1 by BCSetFlyAnims(2). Setting it to -1 after the first "standed" frame
		// makes BCFlyToStandup go out once per stand-up.
		if(flySid == 1)
		{
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("standed"))
			{
				transform.root.SendMessage("BCFlyToStandup");
				flySid = -1;
			}
		}
	}
	public void RunAfterFall()
	{
		// Called through messages that may arrive before the Animator is cached, so it is fetched
		// here when missing.
		if(anim == null)
		{
			anim = GetComponent<Animator>();
		}
		if(animode == 1)
		{
			anim.Play("flying");
			// Clearing flyanid means a later BCSetFlyAnims(0) fires no return trigger.
			flyanid = 0;
		}
		else
		{
			anim.Play("run");
		}
		SendMessage("BCSetWeapon");
	}
	public void BCRunRun()
	{
		if(anim == null)
		{
			anim = GetComponent<Animator>();
		}
		// A stage id above 2 overrides flying mode. For example, stareaid 3 plays "diferent" even
		// when animode is 1.
		if(BCSceneManager.stareaid > 2)
		{
			anim.Play("diferent");
		}
		else if(animode == 1)
		{
			anim.Play("flying");
			flyanid = 0;
		}
		else
		{
			anim.Play("run");
		}
		SendMessage("BCSetWeapon");
		midpoint.SendMessage("BCSetCharCon");
	}
	public void BCReFlyAnim()
	{
		anim.Play("flying");
		flyanid = 0;
	}
	public void BCRunTrigger()
	{
		if(anim == null)
		{
			anim = GetComponent<Animator>();
		}
		anim.SetTrigger("RunRun");
	}

	/// <summary>
	/// The request is dropped during hit and lump states, so updowid can't change until that
	/// animation has finished.
	/// </summary>
	public void BCGetUpDown(int vid)
	{
		AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
		if(currentState.IsName("longhit") || currentState.IsName("shorthit") || currentState.IsName("lump"))
		{
			return;
		}
		updowid = vid;
		midpoint.SendMessage("BCisThere");
	}
	public void VerNanAir()
	{
		verOnAir = false;
	}
	public void BCSetSide(int hiid)
	{
		AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
		if(hiid == 1 && !currentState.IsName("jump"))
		{
			anim.Play("hillside");
		}
	}
	/// <summary>
	/// ide 1 moves toward "goside" and any other value moves toward "sidelft". Only run, sidelft
	/// and goside react, and a request for the state already playing is ignored.
	/// </summary>
	public void BCGoSide(int ide)
	{
		AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
		if(currentState.IsName("run"))
		{
			if(ide == 1)
			{
				anim.Play("goside");
			}
			else
			{
				anim.Play("sidelft");
			}
		}
		else if(currentState.IsName("sidelft"))
		{
			if(ide == 1)
			{
				anim.Play("goside");
			}
		}
		else if(currentState.IsName("goside") && ide != 1)
		{
			anim.Play("sidelft");
		}
	}

	public void BCWaitTheDoor()
	{
		anim.Play("select_screen");
	}
	public void BCRunThenFly()
	{
		anim.Play("flyfalling");
		transform.Find("body").SendMessage("BCSetFlyNormaly");
		animode = 0;
	}
	public void BCRunnerWakeUp()
	{
		anim.SetTrigger("RunWake");
	}
	public void BCGJump()
	{
		transform.Find("body").SendMessage("BCSetGjump");
		anim.Play("gjump");
		transform.root.Find("hver").SendMessage("BCSetGJump");
	}
	/// <summary>
	/// side 2 enters flying mode, and 1 and -1 steer right and left. Any other value returns to
	/// level flight using flyanid, the side from the previous call. For example, 1 followed by 0
	/// fires FlyRight and then ReFlyRight.
	/// </summary>
	public void BCSetFlyAnims(int side)
	{
		switch(side)
		{
		case 2:
			anim.SetTrigger("Standup");
			flySid = 1;
			animode = 1;
			transform.Find("body").SendMessage("BCSetFly");
			break;
		case 1:
			AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
			// From a "re" state the target pose is played directly. From flying or the opposite
			// side, a trigger lets the Animator blend.
			if(currentState.IsName("rerightfly") || currentState.IsName("releftfly"))
			{
				anim.Play("rightfly");
			}
			else if(currentState.IsName("flying") || currentState.IsName("leftfly"))
			{
				anim.SetTrigger("FlyRight");
			}
			break;
		case -1:
			currentState = anim.GetCurrentAnimatorStateInfo(0);
			if(currentState.IsName("rerightfly") || currentState.IsName("releftfly"))
			{
				anim.Play("leftfly");
			}
			else if(currentState.IsName("flying") || currentState.IsName("rightfly"))
			{
				anim.SetTrigger("FlyLeft");
			}
			break;
		default:
			switch(flyanid)
			{
			case 1:
				anim.SetTrigger("ReFlyRight");
				break;
			case -1:
				anim.SetTrigger("ReFlyLeft");
				break;
			}
			break;
		}
		// Stored after the switch, so the default branch always sees the previous side. After side
		// 2, flyanid is 2 and a following 0 fires nothing.
		flyanid = side;
	}



	public void BCNowHitEnemy()
	{
		midpoint.SendMessage("BCHitTheEnemy");
	}
	public void ThorShotSound()
	{
		SendMessage("BCEnableWeapons");
		asound.PlayOneShot(asfx[4]);
	}
	public void RedHeadSound()
	{
		asound.PlayOneShot(asfx[4]);
	}
	public void NinjaSwordFx()
	{
		asound.PlayOneShot(asfx[4]);
	}
	public void FilintaNowHitEnemy()
	{
		midpoint.SendMessage("BCHitTheEnemy");
		asound.PlayOneShot(asfx[4]);
	}
	public void BCSetEnemyAnim(int id)
	{
		// Runs before the id checks, so hver gets -21 even when the hit below returns early
		// because verOnAir is set.
		if(updowid == 2)
		{
			BCHVerDUp();
		}
		switch(id)
		{
		case 11:
			AnimatorStateInfo currentState;
			if(updowid == 2)
			{
				// verOnAir stays true until VerNanAir, so a second hit in the air is ignored.
				if(verOnAir)
				{
					return;
				}
				transform.root.Find("hver").SendMessage("BCSetShortHit");
				anim.Play("shorthit");
				transform.Find("body").SendMessage("BCAnimId", 112);
				asound.PlayOneShot(asfx[1]);
				verOnAir = true;
			}
			else 
			{
				currentState = anim.GetCurrentAnimatorStateInfo(0);
				// The sound plays only when entering "down". downtype and the body id are
				// refreshed on every call.
				if(!currentState.IsName("down"))
				{
					anim.Play("down");
					asound.PlayOneShot(asfx[3]);
				}
				downtype = 1;
				transform.Find("body").SendMessage("BCAnimId", -2);
			}
			break;
		case 21:
			if(updowid == 2)
			{
				if(verOnAir)
				{
					return;
				}
				if(charid == 6)
				{
					asound.PlayOneShot(asfx[4]);
				}
				anim.Play("longhit");
				transform.root.Find("hver").SendMessage("BCSetLongHit");
				transform.Find("body").SendMessage("BCAnimId", 121);
				verOnAir = true;
			}
			else 
			{
				currentState = anim.GetCurrentAnimatorStateInfo(0);
				// Unlike id 11, an existing "down" returns before the body is told BCAnimId -2.
				if(currentState.IsName("down"))
				{
					return;
				}
				anim.Play("down");
				asound.PlayOneShot(asfx[3]);
				downtype = 1;
				transform.Find("body").SendMessage("BCAnimId", -2);
			}
			break;
		case 12:
		case 22:
			if(updowid == 2)
			{
				currentState = anim.GetCurrentAnimatorStateInfo(0);
				// Already jumping, so a trigger restarts the jump through the Animator. Play is
				// used from any other state.
				if(currentState.IsName("jump"))
				{
					anim.SetTrigger("RunJump");
				}
				else
				{
					anim.Play("jump");
				}
				asound.PlayOneShot(asfx[2]);
				transform.root.Find("hver").SendMessage("BCSetVertical", 2);
				transform.Find("body").SendMessage("BCAnimId", 2);
			}
			else 
			{
				transform.Find("body").SendMessage("BCAnimId", -2);
				currentState = anim.GetCurrentAnimatorStateInfo(0);
				if(!currentState.IsName("down"))
				{
					anim.Play("down");
					asound.PlayOneShot(asfx[3]);
				}
				downtype = 1;
			}
			break;
		case 13:
			transform.Find("body").SendMessage("BCSetGjump");
			anim.Play("gjump");
			transform.root.Find("hver").SendMessage("BCSetGJump");
			asound.PlayOneShot(asfx[2]);
			break;
		case 14:
			transform.Find("body").SendMessage("BCSetGjump");
			anim.Play("juwit");
			transform.root.Find("hver").SendMessage("BCSetGJump");
			asound.PlayOneShot(asfx[2]);
			break;
		}
	}
	/// <summary>
	/// The branch follows updowid, not the argument. "crashed" blocks both moves, and values other
	/// than -2 and 2 do nothing.
	/// </summary>
	public void BCSetUpDown(int type)
	{
		switch(updowid)
		{
		case -2:
			AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
			if(currentState.IsName("crashed"))
			{
				return;
			}
			if(!currentState.IsName("down"))
			{
				anim.Play("down");
				asound.PlayOneShot(asfx[3]);
			}
			break;
		case 2:
			currentState = anim.GetCurrentAnimatorStateInfo(0);
			if(currentState.IsName("crashed"))
			{
				return;
			}
			if(!currentState.IsName("jump"))
			{
				anim.Play("jump");
				transform.root.Find("hver").SendMessage("BCSetVertical", 2);
				asound.PlayOneShot(asfx[2]);
			}
			break;
		}
	}
	public void BCCrashed()
	{
		// In flying mode the crash also tells the parent to switch gravity.
		if(animode == 1)
		{
			anim.Play("flycrash");
			asound.PlayOneShot(asfx[0]);
			transform.parent.SendMessage("SetGravityTutorail");
		}
		else
		{
			anim.Play("crashed");
			asound.PlayOneShot(asfx[0]);
		}
	}
	public void BCInLiquid()
	{
		anim.Play("noany");
	}
	public void BCElectric()
	{
		anim.Play("electric");
	}
	public void BCShowBoard()
	{
		transform.root.SendMessage("BCShowCanvas");
		transform.Find("body").SendMessage("BCClearBarier");
	}
	public void BCShowFinalUi()
	{
		transform.root.SendMessage("BCShowCanvas");
		transform.parent.parent.Find("cofgiy").SendMessage("BCClearForward");
	}
	public void BCAowCrashed()
	{
		transform.root.Find("hver").SendMessage("BCAowCrashed");
	}
	public void BCAnimFid()
	{
		transform.Find("body").SendMessage("BCDifAnim");
	}
	public void BCHVerDown()
	{
		transform.root.Find("hver").SendMessage("BCSetVertical", -2);
	}
	public void BCHVerDUp()
	{
		transform.root.Find("hver").SendMessage("BCSetVertical", -21);
	}
	public void SendPauseData()
	{
		transform.Find("body").SendMessage("SendPauseData");
	}
	/// <summary>
	/// Disabling the Animator freezes the pose until GameNoPaused enables it again.
	/// </summary>
	public void GamePaused()
	{
		anim.enabled = false;
	}
	public void GameNoPaused()
	{
		anim.enabled = true;
	}
	public void MissionCompleted()
	{
		transform.Find("body").SendMessage("MissionCompleted");
		StartCoroutine(Relax());
	}
	/// <summary>
	/// Steps the speed from 0.6 down to 0.1 over five 0.2 s waits, about 1 s, and only then sends
	/// Congrulations.
	/// </summary>
	IEnumerator Relax()
	{
		anim.speed = 0.6f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.5f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.3f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.2f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.1f;
		yield return new WaitForSeconds(0.2f);
		transform.Find("body").SendMessage("Congrulations");
	}
	public void BCFallLiquid()
	{
		transform.Find("body").SendMessage("BCFallLiquid");
	}
	public void EnterOfCabin()
	{
		anim.Play("wiff");
	}
	/// <summary>
	/// exspe holds the speed saved at the start of Slowedly, so this undoes that ramp.
	/// </summary>
	public void ExitOfCabin()
	{
		anim.speed = exspe;
		anim.Play("run");
		transform.root.SendMessage("BCCheckStatus");
	}
	/// <summary>
	/// Public iterator, so it only runs once a caller starts it as a coroutine. The speed read
	/// before forcing 1 is what ExitOfCabin restores.
	/// </summary>
	public IEnumerator Slowedly()
	{
		exspe = anim.speed;
		anim.speed = 1;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.9f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.8f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.7f;
	}
	public void TutorialCom()
	{
		transform.Find("body").SendMessage("MissionCompleted");
		StartCoroutine(Telax());
	}
	/// <summary>
	/// Same ramp as Relax, but it sends nothing when finished.
	/// </summary>
	IEnumerator Telax()
	{
		anim.speed = 0.6f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.5f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.3f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.2f;
		yield return new WaitForSeconds(0.2f);
		anim.speed = 0.1f;
	}
	public void TuSlower()
	{
		StartCoroutine(TFRelax());
	}
	/// <summary>
	/// Nine 0.05 s steps, about 0.45 s, take the speed from 0.9 to 0. The Animator then stays
	/// stopped until BCTurnHard sets 1.
	/// </summary>
	IEnumerator TFRelax()
	{
		anim.speed = 0.9f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0.8f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0.7f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0.6f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0.5f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0.4f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0.3f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0.2f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0.1f;
		yield return new WaitForSeconds(0.05f);
		anim.speed = 0f;
	}
	public void BCTurnHard()
	{
		anim.speed = 1f;
	}
	public void GooFlying()
	{
		BCRunRun();
		SendMessage("BCSetCRenderer");
		transform.parent.SendMessage("BCResetAll");
	}
	public void SetLumpAnim()
	{
		transform.Find("body").SendMessage("SetLumpCol");
		// While "lump" plays, BCGetUpDown ignores requests.
		anim.Play("lump");
		transform.root.Find("hver").SendMessage("BCSetLump");
		asound.PlayOneShot(asfx[2]);
	}
	public void SetLumpEnd()
	{
		transform.Find("body").SendMessage("LumpEnd");
	}
	public void SetAspirin()
	{
		// Multiplies rather than sets, so calls compound. With aspirin 1.5 and speed 1, one call
		// gives 1.5 and a second gives 2.25.
		anim.speed = BCTouchManager.aspirin * anim.speed; 
	}
	public void SetDifferentRun()
	{
		transform.root.SendMessage("AfterDiffRun");
	}
	
}
