/*
 * When enabled, sets the localized score caption and starts the Animator in the mode for the saved
 * mission: id 6 plays isomode, 0 plays distmode, and any other id plays missmode. With no saved
 * mission, missmode plays only when BCHomeArea.letstoevent is 1; otherwise the Animator keeps its
 * default state.
 */
using UnityEngine;

public class BCInGame : MonoBehaviour
{
public BCInGame()
{
}
    void OnEnable() 
    {
        SetLisan();
        // GetString returns an empty string for an unset key, which leads to the else branch.
        string erv = PlayerPrefs.GetString("curmission");
        if ( erv != string.Empty )
        {
            // The mission id is the third ';'-terminated field; a record with fewer such fields
            // leaves it null, and int.Parse then throws.
            string[] dat = StringArrayParse ( erv , 3 );
            int misid = int.Parse(dat[2]);
            switch(misid)
            {
              case 6:
                  gameObject.GetComponent<Animator>().Play("isomode");
              break;
              
              case 0:
                  gameObject.GetComponent<Animator>().Play("distmode");
              break;
              
              default:
                  gameObject.GetComponent<Animator>().Play("missmode");
              break;
            }
        }
        
        else
        {
            if ( BCHomeArea.letstoevent == 1 )
            {
                gameObject.GetComponent<Animator>().Play("missmode");
            }
        }
    }
    
    /// <summary>
    /// A field is stored only when its ';' arrives, so "p;q;6;" yields p, q, 6, and any text after
    /// the last ';' is discarded.
    /// </summary>
    private string [] StringArrayParse ( string data , int length )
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
    /// Picks the caption from the numeric lisanid preference; ids with no case, including the unset
    /// value 0, fall back to Score.
    /// </summary>
    private void SetLisan()
    {
        int lisan = PlayerPrefs.GetInt("lisanid");
        switch (lisan)
        {
         case 5:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Placar";
         break;
         
         case 4:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Puntuación";
         break;
         
         case 8:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Skor";
         break;
         
         case 3:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Punteggio";
         break;
         
         case 9:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Score";
         break;
         
         case 6:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "स्कोर";
         break;
         
         case 7:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Skor";
         break;
         
         case 2:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Score";
         break;
         
         case 10:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "أحرز هدفاً";
         break;
         
         case 1:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Ergebnis";
         break;
         
         default:
             transform.Find("score").Find("cap").GetComponent<UnityEngine.UI.Text>().text = "Score";
         break;
            
         
        }    
    }
}
