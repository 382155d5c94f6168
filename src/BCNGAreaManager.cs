/*
 * Reads the ngarea XML asset on every enable, clones named template children of this object into
 * place, then switches every child on. Each row under the scene0 root holds five elements: the
 * template name, then x, y, z and a uniform scale as integers in hundredths. BCGetObjects fills
 * parallel arrays from the rows, BCSetObjects clones and places them, and BCAllOfThem activates
 * the children. A second enable clones the whole set again.
 */
using System;
using System.Xml;
using UnityEngine;

public class BCNGAreaManager : MonoBehaviour
{
	private string[] etags;
	private Vector3[] obpos;
	private float[] oscales;

	private void OnEnable()
	{
		BCGetObjects();
	}

	private void BCGetObjects()
	{
		TextAsset textAsset = Resources.Load("ngarea", typeof(TextAsset)) as TextAsset;
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(textAsset.text);
		XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/scene0");
		int pos = 0;
		XmlNode xmlNode = xmlNodeList.Item(0);
		etags = new string[xmlNode.ChildNodes.Count];
		obpos = new Vector3[etags.Length];
		oscales = new float[etags.Length];
		foreach (XmlNode node in xmlNode)
		{
			try
			{
				etags[pos] = node.ChildNodes.Item(0).InnerText;
				// Values are hundredths: 250 becomes 2.5.
				obpos[pos].x = int.Parse(node.ChildNodes.Item(1).InnerText) / 100f;
				obpos[pos].y = int.Parse(node.ChildNodes.Item(2).InnerText) / 100f;
				obpos[pos].z = int.Parse(node.ChildNodes.Item(3).InnerText) / 100f;
				oscales[pos] = int.Parse(node.ChildNodes.Item(4).InnerText) / 100f;
				// pos advances only after a full row is read; a row that throws XmlException
				// leaves its slot to the next row.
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
			// Clones get a (Clone) suffix on their name, so Find keeps returning the original
			// template.
			Transform tmpl = base.transform.Find(etags[i]);
			// Created at the world origin, then moved under the template's parent so position and
			// rotation are set in local space.
			Transform clone = UnityEngine.Object.Instantiate(tmpl, new Vector3(0f, 0f, 0f), Quaternion.identity) as Transform;
			clone.parent = tmpl.parent;
			clone.localPosition = obpos[i];
			clone.localRotation = tmpl.localRotation;
			clone.localScale = new Vector3(oscales[i], oscales[i], oscales[i]);
			clone.gameObject.isStatic = true;
		}
		BCAllOfThem();
	}

	private void BCAllOfThem()
	{
		foreach (Transform child in base.transform)
		{
			child.gameObject.SetActive(value: true);
		}
	}
}
