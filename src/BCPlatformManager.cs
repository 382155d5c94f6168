/*
 * In Awake, reads the herodata XML asset and clones named template children of this object to the
 * listed positions, which are given here in whole units, not hundredths. Update then keeps every
 * child within 768 units of midpoint switched on.
 */
using System;
using System.Xml;
using UnityEngine;

public class BCPlatformManager : MonoBehaviour
{
	public Transform midpoint;
	private string[] etags;
	private Vector3[] obpos;

	private void Awake()
	{
		BCGetObjects();
	}

	private void BCGetObjects()
	{
		TextAsset textAsset = Resources.Load("herodata", typeof(TextAsset)) as TextAsset;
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
				// Whole units: 250 stays 250.
				obpos[pos].x = int.Parse(node.ChildNodes.Item(1).InnerText);
				obpos[pos].y = int.Parse(node.ChildNodes.Item(2).InnerText);
				obpos[pos].z = int.Parse(node.ChildNodes.Item(3).InnerText);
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
			Transform tmpl = base.transform.Find(etags[i]);
			Transform clone = UnityEngine.Object.Instantiate(tmpl, new Vector3(0f, 0f, 0f), Quaternion.identity) as Transform;
			clone.parent = tmpl.parent;
			clone.localPosition = obpos[i];
			clone.localRotation = tmpl.localRotation;
		}
		// Clones carry a (Clone) suffix, so these Finds get the original armed and shiled
		// children, and the copies placed above remain.
		UnityEngine.Object.Destroy(base.transform.Find("armed").gameObject);
		UnityEngine.Object.Destroy(base.transform.Find("shiled").gameObject);
	}

	private void Update()
	{
		foreach (Transform child in base.transform)
		{
			int dist = (int)Vector3.Distance(child.position, midpoint.position);
			// There is no activeSelf check, so SetActive is called on every nearby child each
			// frame; children that end up far away are not turned off.
			if (Mathf.Abs(dist) < 768)
			{
				child.gameObject.SetActive(value: true);
			}
		}
	}

	public void BCPlayEffect()
	{
		base.audio.Play();
	}
}
