/*
 * Builds an indoor stretch from XML layouts and wakes its pieces as they near midpoint.
 * BCCreateIDSet shuffles layout indices and clones templates for each layout, shifting each set
 * 280 units along x. It then drops children whose local z is below -3072. Every fourth frame,
 * Update activates at most one sleeping child near midpoint. It fills isos holders with a mission
 * item or a power-up once their due times pass, counted in whole seconds since level load.
 * BCFroClear removes active non-hill pieces near midpoint.
 */
using UnityEngine;
using System.Xml;

public class BCInDoorManager : MonoBehaviour
{
public BCInDoorManager()
{
}
    public Transform midpoint;
    
    private int xsetid;
    private int isMMode;
    private int aocreatime;
    
    private int [] rarray;
    
    private string [] etags;
    private Vector3 [] obpos;
    private int [] icnt;
    
    private int setcnt;
    
    private int cat;
    private int miscreatime;
    
    private int aootype;
    
    /// <summary>
    /// Order matters: the mission texture and tag go onto the isos template before cloning, so
    /// every clone carries them. The loop stops at Length-1, so five of the six shuffled layouts
    /// are built.
    /// </summary>
    public void BCCreateIDSet()
    {
        aootype = -1;
        BCRanArray();
        SetMissionImge();
        
        for ( int i = 0 ; i < (rarray.Length-1) ; i++ )
        {
            BCGetObjects ( rarray [i] );
        }
        
        BCClearNoInstance();
    }
    public void BCClearNoInstance()
    {
        foreach(Transform child in transform)
        {
            Vector3 tvec = child.localPosition;
            if ( tvec.z < -3072 )
                Destroy(child.gameObject);
        }
    }
    
    /// <summary>
    /// Makes rarray a random order of 0 to 5 by redrawing repeats. Range's int maximum is
    /// exclusive, and i-- with break makes the loop draw the same slot again, so draws 3, 3 retry
    /// slot 1.
    /// </summary>
    private void BCRanArray()
    {
        rarray = new int [6];
        for ( int i = 0 ; i < rarray.Length ; i ++ )
        {
            rarray [i] = -1;
        }
        
        for ( int i = 0 ; i < rarray.Length ; i ++ )
        {
            rarray [i] = Random.Range ( 0 , 6 );
            for ( int j = 0 ; j < i ; j ++ )
            {
                if ( rarray [i] == rarray [j] )
                {
                    i--;
                    break;
                }
            }
        }
    }
    
    
    /// <summary>
    /// Reads resource indoor/idobjs&lt;cou&gt;. Each child of the scene0 root holds five nodes in
    /// order: template name, x, y, z in hundredths, and a count. x also gets setcnt*280, so with
    /// setcnt 2 a stored 1500 lands at 560 + 15 = 575. setcnt grows with each call.
    /// </summary>
    void BCGetObjects ( int cou )
    {
        TextAsset ta = (TextAsset)Resources.Load("indoor/idobjs"+cou , typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
       
        doc.LoadXml ( ta.text );
       
        XmlNodeList nl = doc.SelectNodes("/scene0");
       
        int k = 0;
        XmlNode node = nl.Item(0);
        etags = new string [node.ChildNodes.Count];
        obpos = new Vector3 [etags.Length];
        icnt = new int [etags.Length];
        
        foreach(XmlNode n in node)
        {
            try
            {
                etags [k] = n.ChildNodes.Item(0).InnerText;
                obpos [k].x = setcnt * 280 + int.Parse(n.ChildNodes.Item(1).InnerText) / 100f;
                obpos [k].y = int.Parse(n.ChildNodes.Item(2).InnerText) / 100f;
                obpos [k].z = int.Parse(n.ChildNodes.Item(3).InnerText) / 100f;
                icnt [k] = int.Parse(n.ChildNodes.Item(4).InnerText);
                k++;
            }
            catch(XmlException ex)
            {
            }
        }
        setcnt++;
        
        BCSetObjects();
    }
    
    /// <summary>
    /// Each clone takes its template's parent and rotation, a unit scale and the parsed position.
    /// Only idhill clones are switched on here, and they get their count through BCSetHill. Other
    /// clones keep their template's active state and wait for Update.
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
            objs.localScale=new Vector3(1,1,1);
            
            if ( etags [i].Equals ( "idhill" ) )
            {
                objs.gameObject.SetActive(true);
                objs.SendMessage("BCSetHill" , icnt [i] );
            }
        }
        // The first power-up falls due 16 to 31 seconds from now, since Range's int maximum is
        // exclusive.
        aocreatime = (int)Mathf.Round ( Time.timeSinceLevelLoad ) + Random.Range ( 16 , 32 );
    }
    
    /// <summary>
    /// Reads the saved mission as ';'-terminated fields, and the third field picks a picture. Only
    /// ids 1 to 4 turn on mission mode; for example, "a;b;3;" loads misimage/3 and tags mo as
    /// laptop.
    /// </summary>
    private void SetMissionImge()
    {
        isMMode = 0;
        string miss = PlayerPrefs.GetString("curmission");
        if ( miss == null || miss.Equals(string.Empty))
            return;
        string[] pdat = BCDataParse ( miss , 3 );
        int imgid = int.Parse(pdat[2]);
        switch ( imgid )
        {
          case 1:
          case 2:
          case 3:
          case 4:
              Transform isos = transform.Find("isos");
              isos.Find("mo").Find("imge").transform.renderer.material.mainTexture = (Texture)Resources.Load("misimage/"+imgid , typeof(Texture));
              isos.Find("mo").tag = "laptop";
              isMMode = 1;
          break;
        }
        // Reached for any non-empty mission, so the first mission item falls due 16 seconds in.
        miscreatime = (int)Mathf.Round(Time.timeSinceLevelLoad) + 16;
    }
    
    /// <summary>
    /// Empties a holder down to its mo child and shows it; the next mission item falls due 6 to 9
    /// seconds later.
    /// </summary>
    private void BCSetMissionOtherObject ( Transform obj )
    {
        foreach(Transform child in obj)
        {
            if ( !child.name.Equals("mo"))
                Destroy(child.gameObject);
        }
        Transform nobj = obj.Find("mo");
        nobj.gameObject.SetActive( true );
        miscreatime = (int)Mathf.Round(Time.timeSinceLevelLoad) + Random.Range(6 , 10);
    }
    
    void Update()
    {
        cat++;
        if ( cat % 4 != 0 )
            return;
        cat=0;
        
        foreach(Transform child in transform)
        {
            if ( child.gameObject.activeSelf == false )
            {
                // Because of the return below, only the first inactive child within 2560 of
                // midpoint is handled per scan. Children not tagged isos are simply activated.
                int dist = (int)Vector3.Distance ( child.position , midpoint.position );
                if ( Mathf.Abs(dist) < 2560 )
                {
                    // A holder takes one kind: the mission item when it is due, else the power-up.
                    if ( isMMode == 1 && child.tag.Equals("isos") && miscreatime < Mathf.Round( Time.timeSinceLevelLoad ) )
                    {
                        BCSetMissionOtherObject(child);
                    }
                    else if ( aocreatime < Mathf.Round( Time.timeSinceLevelLoad ) && child.tag.Equals("isos") )
                    {
                        BCSetAObject(child);
                    }
                    child.gameObject.SetActive(true);
                    return;
                }
            }
        }
    }
    
    public void BCPlayEffect()
    {
        audio.Play();
    }
    
    public void BCFroClear()
    {
        foreach(Transform child in transform)
        {
            if ( !child.tag.Equals("hill") )
            {
                if ( child.gameObject.activeSelf == true )
                {
                    int dist = (int)Vector3.Distance ( child.position , midpoint.position );
                    if ( Mathf.Abs(dist) < 1280 )
                    {
                        Destroy(child.gameObject);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Splits on ';' and stores a field only when its ';' is seen, so "x;y;7;" gives x, y, 7. Text
    /// after the last ';' is lost, and more than length fields throws IndexOutOfRangeException.
    /// </summary>
    private string [] BCDataParse ( string data , int length )
    {
        string [] rstr = new string [length];
        int ctx = 0;
        string prss = string.Empty;
        for ( int j = 0 ; j < data.Length ; j++ )
        {
            if ( !data.Substring(j,1).Equals(";"))
                prss = prss + data.Substring (j,1);
            else
            {
                rstr [ctx] = prss;
                prss = string.Empty;
                ctx++;
            }
        }
        return rstr;
    }
    
    /// <summary>
    /// Keeps only the ao child and makes it one of three power-ups, never the kind last stored in
    /// BCTouchManager.objtyp. A repeat becomes 2 when the last kind was 0 or 1, and 0 when it was
    /// 2; for example, last 1 and roll 1 give 2.
    /// </summary>
    private void BCSetAObject ( Transform obj )
    {
        foreach(Transform child in obj)
        {
            if ( !child.name.Equals("ao"))
                Destroy(child.gameObject);
        }
        
        Transform nobj = obj.Find("ao");
        int ocs = Random.Range(0,3);
        int lks = PlayerPrefs.GetInt("hwmny");
        int aok = PlayerPrefs.GetInt("aokind");
        int tt = BCTouchManager.objtyp;
        if ( ocs == tt )
        {
            if ( tt < 2 )
            {
                ocs = 2;
            }
            else if ( tt > 0 )
            {
                ocs = 0;
            }
        }
        
        switch(ocs)
        {
         case 0:
              nobj.tag = "miso";
              nobj.Find("imge").transform.renderer.material.mainTexture  = (Texture)Resources.Load("misimage/"+nobj.tag , typeof(Texture));
         break;
         case 1:
              nobj.tag = "magn";
              nobj.Find("imge").transform.renderer.material.mainTexture  = (Texture)Resources.Load("misimage/"+nobj.tag , typeof(Texture));
         break;
         case 2:
              nobj.tag = "shid";
              nobj.Find("imge").transform.renderer.material.mainTexture  = (Texture)Resources.Load("misimage/"+nobj.tag , typeof(Texture));
         break;
         case 3:
              nobj.tag = "ogem";
              nobj.Find("imge").transform.renderer.material.mainTexture  = (Texture)Resources.Load("misimage/"+nobj.tag , typeof(Texture));
         break;
         case 4:
              nobj.tag = "spto";
              nobj.Find("imge").transform.renderer.material.mainTexture  = (Texture)Resources.Load("misimage/"+nobj.tag , typeof(Texture));
         break;
        }
        // Stores the pick for the next call's repeat check, counts placements in the aokind
        // preference, and makes the next power-up due 24 to 31 seconds later.
        BCTouchManager.objtyp = ocs;
        aok++;
        PlayerPrefs.SetInt("aokind", aok);
        nobj.gameObject.SetActive(true);
        aocreatime = (int)Mathf.Round(Time.timeSinceLevelLoad) + Random.Range(24 , 32);
    }
}
