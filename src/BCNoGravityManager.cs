/*
 * Builds a no-gravity obstacle set from one of several XML layouts and keeps it switched on near
 * the midpoint. OnEnable and BCCreateSet choose a layout number, and BCGetObjects loads nogravity
 * plus that number, reading a template name and an x, y, z in hundredths from each row.
 * BCSetObjects then clones each template under its parent. Update activates any child within 3072
 * units of midpoint, and BCFroClear destroys the active ones.
 */
using System;
using System.Xml;
using UnityEngine;

public class BCNoGravityManager : MonoBehaviour
{
	public Transform midpoint;
	private int xsetid;
	private string[] etags;
	private Vector3[] obpos;

	private void OnEnable()
	{
		// Range(0, 4) gives 0 to 3; a tutype below 5 overrides it with layout 9.
		xsetid = UnityEngine.Random.Range(0, 4);
		int tut = PlayerPrefs.GetInt("tutype");
		if (tut < 5)
		{
			xsetid = 9;
		}
		BCGetObjects();
	}

	public void BCCreateSet()
	{
		// Unlike OnEnable, there is no tutype check here.
		xsetid = UnityEngine.Random.Range(0, 4);
		BCGetObjects();
	}

	private void BCGetObjects()
	{
		TextAsset textAsset = Resources.Load("nogravity" + xsetid, typeof(TextAsset)) as TextAsset;
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(textAsset.text);
		XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/scene0");
		int pos = 0;
		XmlNode xmlNode = xmlNodeList.Item(0);
		etags = new string[xmlNode.ChildNodes.Count];
		obpos = new Vector3[etags.Length];
		foreach (XmlNode node in xmlNode)
		{
			try
			{
				etags[pos] = node.ChildNodes.Item(0).InnerText;
				obpos[pos].x = int.Parse(node.ChildNodes.Item(1).InnerText) / 100f;
				obpos[pos].y = int.Parse(node.ChildNodes.Item(2).InnerText) / 100f;
				obpos[pos].z = int.Parse(node.ChildNodes.Item(3).InnerText) / 100f;
				pos++;
			}
			catch (XmlException)
			{
			}
		}
		BCSetObjects();
	}

	private void BCSetObjects()
	{
		for (int i = 0; i < etags.Length; i++)
		{
			// Clones carry a (Clone) suffix, so each Find returns the original template even after
			// earlier sets were built.
			Transform tmpl = base.transform.Find(etags[i]);
			Transform clone = UnityEngine.Object.Instantiate(tmpl, new Vector3(0f, 0f, 0f), Quaternion.identity) as Transform;
			clone.parent = tmpl.parent;
			clone.localPosition = obpos[i];
			clone.localRotation = tmpl.localRotation;
			// lquad and rquad clones are mirrored on x, and lquad on z as well; every other clone
			// gets unit scale whatever the template's scale.
			if (etags[i].Equals("lquad"))
			{
				clone.localScale = new Vector3(-1f, 1f, -1f);
			}
			else if (etags[i].Equals("rquad"))
			{
				clone.localScale = new Vector3(-1f, 1f, 1f);
			}
			else
			{
				clone.localScale = new Vector3(1f, 1f, 1f);
			}
		}
	}

	private void Update()
	{
		foreach (Transform child in base.transform)
		{
			int dist = (int)Vector3.Distance(child.position, midpoint.position);
			// Activation is one-way; children that move away stay active.
			if (Mathf.Abs(dist) < 3072 && !child.gameObject.activeSelf)
			{
				child.gameObject.SetActive(value: true);
			}
		}
	}

	public void BCPlayEffect()
	{
		base.audio.Play();
	}

	public void BCFroClear()
	{
		// Only active children go; inactive ones, such as far clones and templates not yet
		// switched on, remain. Destroy takes effect at the end of the frame, so the loop is not
		// disturbed.
		foreach (Transform child in base.transform)
		{
			if (child.gameObject.activeSelf)
			{
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
	}
}
