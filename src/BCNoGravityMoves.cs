/*
 * Steers the object that carries the runner during zero gravity, from the W/A/S/D keys or device
 * tilt. Public calls set touchmood, and Update acts on it: -1 counts down and then opens steering,
 * and 3 eases the object toward targets set by HorizontalMoves and VerticalMoves. Mode 9 runs the
 * tutorial checks, and 1 recentres and lifts the object before handing over to the camera.
 * BCSetZeroGravity must run first, since it finds the runner that later messages go to.
 */
using System;
using UnityEngine;

public class BCNoGravityMoves : MonoBehaviour
{
	private float crxpos;
	private float crypos;
	private Transform runner;
	private float hordistance;
	private float verdistance;
	private float lastdisx;
	private float lastdisy;
	private int touchid;
	/// <summary>
	/// Mode read by Update: -1 countdown or idle, 1 rise and lock, 3 steering, 9 tutorial.
	/// </summary>
	private int touchmood;
	/// <summary>
	/// Frames left before steering opens after BCSetZeroGravity.
	/// </summary>
	private int sdtime;
	/// <summary>
	/// Last fly animation sent, kept so the same one is not sent twice.
	/// </summary>
	private int sendedAnimId;
	/// <summary>
	/// Tutorial step: 1 waits for a sideways move, 2 for a vertical one, 0 for none.
	/// </summary>
	private int tutotate;
	/// <summary>
	/// Accelerometer baseline; tilt is measured from the reading taken at the last SetAccParameters
	/// call.
	/// </summary>
	private float _horAcc = 0f;
	private float _verAcc = 0f;
	private float totac;

	public void BCSetZeroGravity()
	{
		runner = base.transform.Find("runner");
		runner.SendMessage("BCSetFlyAnims", 2);
		sdtime = 32;
		touchmood = -1;
	}

	public void SetGravityTutorail()
	{
		touchmood = 9;
	}

	public void CheckedGraZoTu()
	{
		tutotate = 1;
		hordistance = 0f;
		verdistance = 0f;
		SetAccParameters();
	}

	public void CheckedGraZoVer()
	{
		tutotate = 2;
		hordistance = 0f;
		verdistance = 0f;
		SetAccParameters();
	}

	public void BCOpenMove()
	{
		sendedAnimId = 0;
		touchmood = 3;
		hordistance = 0f;
		verdistance = 0f;
		SetAccParameters();
	}

	public void BCResetAll()
	{
		sendedAnimId = 0;
		touchmood = 3;
		hordistance = 0f;
		verdistance = 0f;
		runner.SendMessage("BCReFlyAnim");
		SetAccParameters();
	}

	public void BCUpperAndLock()
	{
		touchmood = 1;
		// Sends the neutral animation only if another one was playing.
		if (sendedAnimId != 0)
		{
			sendedAnimId = 0;
			runner.SendMessage("BCSetFlyAnims", sendedAnimId);
		}
		hordistance = 0f;
		verdistance = 0f;
	}

	private void SetAccParameters()
	{
		_horAcc = Input.acceleration.x;
		_verAcc = Input.acceleration.y;
	}

	private void Update()
	{
		// Keys feed the same targets as tilt in every mode, but only modes 3 and 9 act on them.
		if (Input.GetKey(KeyCode.D))
		{
			HorizontalMoves(16f);
		}
		else if (Input.GetKey(KeyCode.A))
		{
			HorizontalMoves(-16f);
		}
		if (Input.GetKey(KeyCode.S))
		{
			VerticalMoves(-10f);
		}
		else if (Input.GetKey(KeyCode.W))
		{
			VerticalMoves(10f);
		}
		// 32 frames after BCSetZeroGravity, a vertical target of 72 (18 * 4) is set and steering
		// opens. When mode 1 ends, sdtime is already 0, so the object idles until BCOpenMove or
		// BCResetAll.
		if (touchmood == -1 && sdtime > 0)
		{
			sdtime--;
			if (sdtime == 0)
			{
				SetVerMiddle(18f);
				touchmood = 3;
			}
		}
		if (touchmood == 3)
		{
			// Scaled tilt: a change of 0.1 in x gives 9.6, past the dead zone of 4, so
			// HorizontalMoves sets a target of 38.4.
			float htilt = (Input.acceleration.x - _horAcc) * 96f;
			float vtilt = (Input.acceleration.y - _verAcc) * 96f;
			if (Mathf.Abs(htilt) > 4f)
			{
				HorizontalMoves(htilt);
			}
			if (Mathf.Abs(vtilt) > 4f)
			{
				VerticalMoves(vtilt);
			}
			// A clear sideways tilt, over 8 and at least twice the vertical, picks fly animation
			// -1 for a positive tilt and 1 for a negative one; a clear vertical tilt returns it to
			// 0.
			if (Mathf.Abs(htilt) > 8f && Mathf.Abs(htilt) >= Mathf.Abs(vtilt) * 2f)
			{
				int anim = 1;
				if (htilt > 0f)
				{
					anim = -1;
				}
				if (sendedAnimId != anim)
				{
					sendedAnimId = anim;
					runner.SendMessage("BCSetFlyAnims", sendedAnimId);
				}
			}
			else if (Mathf.Abs(vtilt) > 8f && Mathf.Abs(vtilt) >= Mathf.Abs(htilt) * 2f && sendedAnimId != 0)
			{
				sendedAnimId = 0;
				runner.SendMessage("BCSetFlyAnims", sendedAnimId);
			}
			if (Mathf.Abs(hordistance) > 4f)
			{
				// Each frame covers 1/36 of what is left, so a 64 target starts with a 1.78 step.
				// x stays within ±40: a step toward a bound already reached is skipped, while the
				// remainder still shrinks.
				float hstep = hordistance / 36f;
				hordistance -= hstep;
				if (hordistance > 0f)
				{
					if (base.transform.localPosition.x < 40f)
					{
						base.transform.localPosition += new Vector3(hstep, 0f, 0f);
					}
				}
				else if (base.transform.localPosition.x > -40f)
				{
					base.transform.localPosition += new Vector3(hstep, 0f, 0f);
				}
				// A step under 0.5 means the remainder is below 18, so the fly animation goes back
				// to neutral.
				if (Mathf.Abs(hstep) < 0.5f)
				{
					sendedAnimId = 0;
					if (runner.gameObject.activeSelf)
					{
						runner.SendMessage("BCSetFlyAnims", sendedAnimId);
					}
				}
				if (Mathf.Abs(hordistance) < 4f)
				{
					hordistance = 0f;
				}
			}
			if (Mathf.Abs(verdistance) > 4f)
			{
				// Vertical moves stop as soon as a step falls under 0.5, so a 40 target travels
				// about 22 units; y is kept between -16 and 96.
				float vstep = verdistance / 36f;
				verdistance -= vstep;
				if (verdistance > 0f)
				{
					if (base.transform.localPosition.y < 96f)
					{
						base.transform.localPosition += new Vector3(0f, vstep, 0f);
					}
				}
				else if (base.transform.localPosition.y > -16f)
				{
					base.transform.localPosition += new Vector3(0f, vstep, 0f);
				}
				if (Mathf.Abs(vstep) < 0.5f)
				{
					verdistance = 0f;
				}
			}
		}
		else if (touchmood == 9)
		{
			// In the tutorial the runner holds still; the move its current step asks for ends the
			// step.
			float htilt = (Input.acceleration.x - _horAcc) * 96f;
			float vtilt = (Input.acceleration.y - _verAcc) * 96f;
			// Each step is reported to the root once and then cleared, so the next step has to be
			// set by CheckedGraZoTu or CheckedGraZoVer.
			if (tutotate == 1 && (Mathf.Abs(hordistance) > 4f || Mathf.Abs(htilt) > 4f))
			{
				tutotate = 0;
				hordistance = 0f;
				base.transform.root.SendMessage("GravitutyHok");
			}
			else if (tutotate == 2 && (Mathf.Abs(verdistance) > 4f || Mathf.Abs(vtilt) > 4f))
			{
				tutotate = 0;
				verdistance = 0f;
				base.transform.root.SendMessage("GravitutyVok");
			}
		}
		else if (touchmood == 1)
		{
			// Eases x toward 0 by 1/24 of the gap each frame and snaps it once within 2 units,
			// which also zeroes z.
			float xgap = 0f - base.transform.localPosition.x;
			if (Mathf.Abs(xgap) > 1f)
			{
				float xstep = xgap / 24f;
				base.transform.localPosition += new Vector3(xstep, 0f, 0f);
				if (Mathf.Abs(base.transform.localPosition.x) <= 2f)
				{
					base.transform.localPosition = new Vector3(0f, base.transform.localPosition.y, 0f);
				}
			}
			// y eases toward 104 the same way but never quite reaches it, so the hand-off fires at
			// 100; from y = 0 the first step is 4.33.
			float ygap = 104f - base.transform.localPosition.y;
			if (Mathf.Abs(base.transform.localPosition.y) < 104f)
			{
				float ystep = ygap / 24f;
				base.transform.localPosition += new Vector3(0f, ystep, 0f);
				if (Mathf.Abs(base.transform.localPosition.y) >= 100f)
				{
					base.transform.root.SendMessage("BCChangeCamera");
					touchmood = -1;
				}
			}
		}
	}

	/// <summary>
	/// Sets the horizontal target to four times the input, with its size clamped to 16..64. Key D's
	/// 16 gives 64, a tilt of 2 gives 16, and an input of 0 gives -16.
	/// </summary>
	public void HorizontalMoves(float distax)
	{
		hordistance = distax * 4f;
		int num = 1;
		if (Mathf.Abs(hordistance) > 64f)
		{
			if (hordistance > 0f)
			{
				hordistance = 64f;
				num = 1;
			}
			else
			{
				hordistance = -64f;
				num = -1;
			}
		}
		else if (Mathf.Abs(hordistance) < 16f)
		{
			if (hordistance > 0f)
			{
				hordistance = 16f;
			}
			else
			{
				hordistance = -16f;
			}
		}
		if (hordistance > 0f)
		{
			num = 1;
		}
		else
		{
			num = -1;
		}
	}

	public void VerticalMoves(float distay)
	{
		// Same clamp as HorizontalMoves: W's 10 gives 40 and S's -10 gives -40.
		verdistance = distay * 4f;
		if (Mathf.Abs(verdistance) > 64f)
		{
			if (verdistance > 0f)
			{
				verdistance = 64f;
			}
			else
			{
				verdistance = -64f;
			}
		}
		else if (Mathf.Abs(verdistance) < 16f)
		{
			if (verdistance > 0f)
			{
				verdistance = 16f;
			}
			else
			{
				verdistance = -16f;
			}
		}
	}

	public void SetVerMiddle(float distay)
	{
		// Like VerticalMoves but with an upper limit of 80.
		verdistance = distay * 4f;
		if (Mathf.Abs(verdistance) > 80f)
		{
			if (verdistance > 0f)
			{
				verdistance = 80f;
			}
			else
			{
				verdistance = -80f;
			}
		}
		else if (Mathf.Abs(verdistance) < 16f)
		{
			if (verdistance > 0f)
			{
				verdistance = 16f;
			}
			else
			{
				verdistance = -16f;
			}
		}
	}

	public void BCZGravityEnded()
	{
		// Puts the object back at its local origin before this component removes itself.
		base.transform.localPosition = new Vector3(0f, 0f, 0f);
		UnityEngine.Object.Destroy(base.gameObject.GetComponent("BCNoGravityMoves"));
	}
}
