/*
 * Builds a stretch of scene from an XML resource named after this object: each entry names a child
 * template, a position in hundredths and an int setting. The templates are cloned and then the
 * original children are destroyed. Every fourth frame Update reveals at most one hidden clone
 * within 2560 units of refpoint, and does nothing while refpoint is over 6144 away. A clone tagged
 * "isos" first becomes either a mission object or a random pickup, timed by the shared misstime
 * and by aocreatime. BCFroClear removes visible non-hill clones near refpoint.
 */
using UnityEngine;
using System.Xml;

public class HFeadObjs : MonoBehaviour {

	public Transform refpoint;
	private string[] tags;
	private Vector3[] poss;
	private int[] cds;

	/// <summary>
	/// 1 while refpoint is farther than 6144, which pauses all reveals.
	/// </summary>
	private int looker;

	private int cat;

	private int isMMode;
	/// <summary>
	/// Time since level load, rounded to whole seconds, after which the next random pickup may
	/// appear.
	/// </summary>
	private int aocreatime;

	void OnEnable () {
		// Runs first so the "isos" template's mission child is retextured before it is cloned.
		SetMissionImge();
		BCGetObjects();
	}
	//hangar>object.xml
	void BCGetObjects () {

		TextAsset ta = (TextAsset)Resources.Load ("hangar/" + transform.name, typeof(TextAsset));
		XmlDocument objDoc = new XmlDocument();
		objDoc.LoadXml(ta.text);

		XmlNodeList xnl = objDoc.SelectNodes ("/scene0");
		int xml_node_pos = 0;
		
		XmlNode nxx = xnl.Item(0);

		// Arrays are sized by all child nodes. A node that does not parse, such as a comment, is
		// skipped, and tags is then cut to the nodes read.
		tags = new string[nxx.ChildNodes.Count];
		poss = new Vector3[tags.Length];
		cds = new int[tags.Length];

		foreach (XmlNode nx in nxx) {

			try {
				tags[xml_node_pos] = nx.ChildNodes.Item(0).InnerText;
				// Positions are stored in hundredths; for example "250" becomes 2.5.
				poss[xml_node_pos].x = int.Parse(nx.ChildNodes.Item(1).InnerText) / 100F;
				poss[xml_node_pos].y = int.Parse(nx.ChildNodes.Item(2).InnerText) / 100F;
				poss[xml_node_pos].z = int.Parse(nx.ChildNodes.Item(3).InnerText) / 100F;
				cds[xml_node_pos] = int.Parse(nx.ChildNodes.Item(4).InnerText);
				xml_node_pos++;
			} catch (System.Exception) {
			}
		}
		// Only tags is shortened; poss and cds keep their length but are read only up to
		// tags.Length.
		System.Array.Resize(ref tags, xml_node_pos);

		BCSetObjects();
	}

	void BCSetObjects () {
		// The original names are recorded before cloning so that the last loop destroys only the
		// templates.
		string[] xc = new string[transform.childCount];
		int cctl = 0;
		foreach (Transform ct in transform) {
			xc[cctl] = ct.name;
			cctl++;
		}

		for (int i = 0; i < tags.Length; i++) {

			Transform x = transform.Find(tags[i]);
			Transform x1 = (Transform) Instantiate (x, new Vector3 (0, 0, 0), Quaternion.identity);
			x1.parent = x.parent;
			x1.localPosition = poss[i];
			x1.localRotation = x.localRotation;
			x1.localScale = new Vector3 (1, 1, 1);

			x1.gameObject.isStatic = true;

			if (tags[i].Equals("hill")) {
				x1.gameObject.SetActive(true);
				x1.SendMessage("BCSetHill", cds[i]);

			} else if (tags[i].Equals("car")) {

				x1.gameObject.SetActive(true);
				// The clone is activated so the message reaches it, then hidden until Update
				// reveals it.
				x1.SendMessage("HState", cds[i]);
				x1.gameObject.SetActive(false);
			} else if (tags[i].Equals("rmb") || tags[i].Equals("rmbx")) {
				x1.localScale = new Vector3(1, 1, cds[i]);
			}

		}

		for (int i = 0; i < xc.Length; i++) {
			Destroy(transform.Find(xc[i]).gameObject);
		}
		// Random.Range with ints excludes the maximum, so the first pickup waits 24 to 31 seconds.
		aocreatime = (int)Mathf.Round(Time.timeSinceLevelLoad) + Random.Range(24, 32);
		CalculateDis();
	}
	//Bounceplayerよりぴくっと近かったら見えるように
	private void CalculateDis () {
		// Only sets looker to 1; a segment that starts nearer keeps 0.
		int distock = (int)Vector3.Distance(transform.position, refpoint.position);

		//距離の問題
		if (Mathf.Abs(distock) > 6144) {
			looker = 1;
		}
	}

	void Update () {

		cat++;
		if (cat % 4 == 0) {
			cat = 0;
			if (looker == 1) {
				int distock = (int)Vector3.Distance(transform.position, refpoint.position);

				//距離の問題
				if (Mathf.Abs(distock) < 6144) {
					//NEWオブジェクトを見えるようにする
					aocreatime = (int)Mathf.Round(Time.timeSinceLevelLoad) + Random.Range(16, 32);
					looker = 0;
				}

				return;
			}

			// Activates the first matching child and returns, so each check reveals at most one
			// object.
			foreach (Transform t in transform) {
				if (!t.gameObject.activeSelf) {
					int distock = (int)Vector3.Distance(t.position, refpoint.position);

					//距離の問題
					if (Mathf.Abs(distock) < 2560) {
						if (isMMode == 1) {
							if (t.tag.Equals("isos")) {

								// When the shared mission timer has passed, a mission object takes
								// priority over a random pickup.
								if (HFeadManager.misstime < Mathf.Round(Time.timeSinceLevelLoad)) {
									BCSetMissionOtherObject(t);
								} else if (aocreatime < Mathf.Round(Time.timeSinceLevelLoad)) {
									BCSetAObject(t);
								}
							}
						} else if (aocreatime < Mathf.Round(Time.timeSinceLevelLoad)) {
							if (t.tag.Equals("isos")) {
								//NEWオブジェクトを見えるようにする
								BCSetAObject(t);
							}
						}

						//見えるようにする
						t.gameObject.SetActive(true);
						return;
					}
				}
			}
		}
	}

	//Memo:タスクオブジェクト
	private void BCSetMissionOtherObject (Transform obj) {

		foreach (Transform ch in obj) {
			if (!ch.name.Equals("mo")) {
				Destroy(ch.gameObject);
			}
		}
		Transform ocb = obj.Find("mo");
		ocb.gameObject.SetActive(true);

		// Shared by all segments, so the next mission object anywhere waits at least 14 seconds.
		HFeadManager.misstime = (int)Mathf.Round(Time.timeSinceLevelLoad) + 14;
	}

	//Memo:ランダムオブジェクト
	private void BCSetAObject (Transform obj) {

		foreach (Transform ch in obj) {
			if (!ch.name.Equals("ao")) {
				Destroy(ch.gameObject);
			}
		}
		Transform ocb = obj.Find("ao");

		int rems = Random.Range(0, 5);

		int hmny = PlayerPrefs.GetInt("hwmny");
		int kind = PlayerPrefs.GetInt("aokind");
		//memo TouchManager.objtype

		int objtyp = BCTouchManager.objtyp;

		// When hwmny % 5 is 2 or 4 and aokind is still 0, kind 3 or 4 is forced. Otherwise one of
		// kinds 0 to 2 is drawn, avoiding a repeat of the previous kind.
		if (hmny % 5 == 2) {
			if (kind == 0) {
				rems = 3;

			} else {
				rems = Random.Range(0, 3);

				// A repeat is replaced: a previous kind of 0 or 1 becomes 2, and a previous kind
				// of 2 becomes 0. For example, a previous kind of 1 and a roll of 1 give 2.
				if (rems == objtyp) {
					if (objtyp < 2) {
						rems = 2;
					} else if (objtyp > 0) {
						rems = 0;
					}
				}
			}

		} else if (hmny % 5 == 4) {
			if (kind == 0) {
				rems = 4;
			} else {
				rems = Random.Range(0, 3);

				if (rems == objtyp) {
					if (objtyp < 2) {
						rems = 2;
					} else if (objtyp > 0) {
						rems = 0;
					}
				}
			}
		} else {
			rems = Random.Range(0, 3);

			if (rems == objtyp) {
				if (objtyp < 2) {
					rems = 2;
				} else if (objtyp > 0) {
					rems = 0;
				}
			}
		}

		objtyp = rems;

		switch (objtyp) {
		case 0:
			ocb.tag = "miso";
			ocb.Find("imge").transform.renderer.material.mainTexture = (Texture)Resources.Load("misimage/" + ocb.tag, typeof(Texture));
			break;
		case 1:
			ocb.tag = "magn";
			ocb.Find("imge").transform.renderer.material.mainTexture = (Texture)Resources.Load("misimage/" + ocb.tag, typeof(Texture));
			break;
		case 2:
			ocb.tag = "shid";
			ocb.Find("imge").transform.renderer.material.mainTexture = (Texture)Resources.Load("misimage/" + ocb.tag, typeof(Texture));
			break;
		case 3:
			ocb.tag = "ogem";
			ocb.Find("imge").transform.renderer.material.mainTexture = (Texture)Resources.Load("misimage/" + ocb.tag, typeof(Texture));
			break;
		case 4:
			ocb.tag = "spto";
			ocb.Find("imge").transform.renderer.material.mainTexture = (Texture)Resources.Load("misimage/" + ocb.tag, typeof(Texture));
			break;
		}

		BCTouchManager.objtyp = objtyp;
		// aokind is saved and grows with every pickup, so the forced kinds 3 and 4 are only chosen
		// while it is still 0.
		kind++;
		PlayerPrefs.SetInt("aokind", kind);

		ocb.gameObject.SetActive(true);

		aocreatime = (int)Mathf.Round(Time.timeSinceLevelLoad) + Random.Range(24, 32);
	}

	//Memo:mission受けているかチェック
	private void SetMissionImge () {

		isMMode = 0;
		string curmis = PlayerPrefs.GetString("curmission");
		if (curmis == null || curmis.Equals(string.Empty)) {
			return;
		}

		string[] curp = BCDataParse(curmis, 3);
		// Only mission ids 1 to 4 switch on mission mode and give "mo" the texture "misimage/<id>"
		// and the tag "laptop".
		int msid = int.Parse(curp[2]);
		switch (msid) {
		case 1:
		case 2:
		case 3:
		case 4:

			Transform isos = transform.Find("isos");
			isos.Find("mo").Find("imge").transform.renderer.material.mainTexture = (Texture)Resources.Load("misimage/" + msid, typeof(Texture));
			isos.Find("mo").tag = "laptop";
			isMMode = 1;
			break;
		}
	}

	public void BCFroClear () {
		foreach (Transform t in transform) {
			// Hills are never removed, and hidden objects stay for Update to reveal later.
			if (! t.tag.Equals("hill")) {
				//見える時
				if (t.gameObject.activeSelf) {
					int distock = (int)Vector3.Distance(t.position, refpoint.position);
					
					//距離の問題
					if (Mathf.Abs(distock) < 1280) {

						Destroy(t.gameObject);
					}
				}
			}
		}
	}

	private string[] BCDataParse (string data, int length) {

		string[] dump = new string[length];
		int count = 0;
		string extract = string.Empty;

		for (int t = 0; t < data.Length; t++) {
			string lot = data.Substring(t, 1);
			if (!lot.Equals(";")) {
				extract = extract + lot;
			} else {
				dump[count] = extract;
				extract = string.Empty;
				count += 1;
			}
		}
		
		return dump;
	}
}
