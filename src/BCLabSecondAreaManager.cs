/*
 * On Start, reads the labsecond/lsarea XML layout, clones a named template child for each entry,
 * and finally activates every child, templates included.
 */
using UnityEngine;
using System.Xml;

public class BCLabSecondAreaManager : MonoBehaviour
{
public BCLabSecondAreaManager()
{
}
    private string [] etags;
    private Vector3 [] obpos;
    private float [] oscales;
    
    void Start () 
    {
        BCGetObjects();
    }
    
    /// <summary>
    /// Each child of the scene0 root holds the template name, x, y, z and a uniform scale, all
    /// integers in hundredths, so a scale of 150 gives 1.5.
    /// </summary>
    void BCGetObjects ()
    {
        TextAsset ta = (TextAsset)Resources.Load("labsecond/lsarea" , typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
       
        doc.LoadXml ( ta.text );
       
        XmlNodeList nl = doc.SelectNodes("/scene0");
       
        int k = 0;
        XmlNode node = nl.Item(0);
        etags = new string [node.ChildNodes.Count];
        obpos = new Vector3 [etags.Length];
        oscales = new float [etags.Length];
        
        foreach(XmlNode n in node)
        {
            try
            {
                etags [k] = n.ChildNodes.Item(0).InnerText;
                obpos [k].x = int.Parse(n.ChildNodes.Item(1).InnerText) / 100f;
                obpos [k].y = int.Parse(n.ChildNodes.Item(2).InnerText) / 100f;
                obpos [k].z = int.Parse(n.ChildNodes.Item(3).InnerText) / 100f;
                oscales [k] = int.Parse(n.ChildNodes.Item(4).InnerText) / 100f;
                k++;
            }
            catch(XmlException ex)
            {
            }
        }
        BCSetObjects();
    }   

    /// <summary>
    /// Clones keep their template's parent and rotation and are flagged static once placed.
    /// </summary>
    private void BCSetObjects()
    {
        for ( int i = 0 ; i < etags.Length ; i++ )
        {
            Transform tmpl = transform.Find (etags[i]);
            Transform objs = (Transform)Instantiate(tmpl , new Vector3(0,0,0) , Quaternion.identity );
            objs.parent=tmpl.parent;
            objs.localPosition=obpos[i];
            objs.localRotation=tmpl.localRotation;
            objs.localScale=new Vector3(oscales[i],oscales[i],oscales[i]);
            objs.gameObject.isStatic = true;
        }
        // Runs after the loop, so the clones are included in the activation.
        BCAllOfThem();
    }
    
    private void BCAllOfThem()
    {
        foreach(Transform child in transform)
        {
            child.gameObject.SetActive(true);
        }
    }
}
