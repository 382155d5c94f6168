/*
 * Drives the main menu canvas: music volume, tutorial mode, the shop round trip and the back-key
 * exit dialog, mostly by playing named Animator states. The shop flow tracks its place in
 * messageId. A Pressed method sets 21, 41 or 43 and plays shop; WhichType sends the matching
 * purchase message and moves it to 22, 42 or 44; OffShop reads it to choose where to return.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class BCMCActivity : MonoBehaviour
{
public BCMCActivity()
{
}
    private int messageId;
    /// <summary>
    /// tav is the music volume after the player's setting; orjv is the clip's volume as found when
    /// Start runs.
    /// </summary>
    private	float tav;
    private float orjv;
    void Start()
    {
        // Tutorial types above 2 do not use the arrow guide, so it is removed.
        int tut = PlayerPrefs.GetInt("tutype");
        if ( tut > 2 )
        {
            Destroy(transform.Find("arrower").gameObject);
        }
        
        SetMfx();
    }
   
    private void SetMfx()
    {
        // The setting is cut to a whole percent: a setting of 0.5 with a clip volume of 0.8 gives
        // tav 0.4.
        int cvol = (int)(PlayerPrefs.GetFloat("muvol") * 100);
        orjv = audio.volume;
        tav = orjv * cvol / 100;
        audio.volume = tav;
        audio.Play();
    }
    
    public void SetAllDefaults()
    {
        transform.Find("downbar").SendMessage("SetDefaults");
        transform.Find("bupper").SendMessage("BCSetValues");
        BCMusicVol(7);
    }
    
    public void CheckTutorial()
    {
        int tatmode = PlayerPrefs.GetInt("tutype");
        if ( tatmode < 3 )
        {
            BCSetTurorilized(tatmode);
        }
    }
    
    /// <summary>
    /// Swaps in the tutorial controller. Type 2 starts at character select and writes a default
    /// character0 record, type 1 makes sure at least one spin token exists, and type 0 only swaps.
    /// </summary>
    private void BCSetTurorilized ( int tat )
    {
        Animator sm = gameObject.GetComponent<Animator>();
        sm.runtimeAnimatorController = Resources.Load("animators/maintuto") as RuntimeAnimatorController;
        if ( tat == 2 )
        {
            sm.Play("charsel");
            string savs = "EAGLE HEAD;0;1;1;0;0;0;1;";
            PlayerPrefs.SetString("character0" , savs);
        }
        else if ( tat == 1 )
        {
            int spn = PlayerPrefs.GetInt("spintoken");
            if ( spn < 1 )
            {
                PlayerPrefs.SetInt("spintoken" , 1);
            }
        }
    }
    
    public void BCSetNormalized()
    {
        Animator sm = gameObject.GetComponent<Animator>();
        sm.runtimeAnimatorController = Resources.Load("animators/MainCanvas") as RuntimeAnimatorController;
        Destroy(transform.Find("arrower").gameObject);
    }
    
    public void PressedMissionMode()
    {
    }
    
    public void PressedAddToken()
    {
        messageId = 21;
        GetComponent<Animator>().Play("shop");
    }
    /// <summary>
    /// messageId resets to 0 only in the 22, 42 and 44 cases. Any other value plays rehome and is
    /// left as it is, such as 21 if WhichType never ran.
    /// </summary>
    public void OffShop()
    {
        switch( messageId )
        {
          case 22:
              messageId=0;
              GetComponent<Animator>().Play("spin");
          break;
          
          case 42:
          case 44:
              messageId=0;
              GetComponent<Animator>().Play("recsel");
          break;
          
          default:
              GetComponent<Animator>().Play("rehome");
          break;
        }
    }
    
    public void WhichType()
    {
        switch ( messageId )
        {
          case 21:
              transform.Find("shop").SendMessage("AddToken");
              messageId = 22;
          break;
          
          case 41:
              transform.Find("shop").SendMessage("AddCard");
              messageId = 42;
          break;
          
          case 43:
              transform.Find("shop").SendMessage("BuyNeogen");
              messageId = 44;
          break;
          
          default:
              transform.Find("shop").SendMessage("SetStart");
          break;
        }
    }
    
    public void PressedAddCard()
    {
        messageId = 41;
        GetComponent<Animator>().Play("shop");
    }
    
    public void PressedAddNeo()
    {
        messageId = 43;
        GetComponent<Animator>().Play("shop");
    }
    
    public void TSetSpinScene()
    {
        transform.Find("arrower").gameObject.GetComponent<Animator>().Play("onspin");
    }
    
    public void TFusScene()
    {
        transform.Find("arrower").gameObject.GetComponent<Animator>().Play("ofusion");
    }
	
    /// <summary>
    /// Scales from tav: id 1 halves it and id 2 takes two thirds, so tav 0.6 gives 0.3 or 0.4. Any
    /// other id, such as the 7 from SetAllDefaults, restores full tav.
    /// </summary>
    public void BCMusicVol(int id)
    {
        switch ( id )
        {
         case 1:
             audio.volume = tav / 2;
        break;
            
        case 2:    
            audio.volume = tav - (tav / 3);
        break;
        
        default:
            audio.volume = tav;
        break;
        }
    }
    
    /// <summary>
    /// Only recomputes tav; the audible volume changes on the next BCMusicVol call.
    /// </summary>
    public void SetMfxsVols()
    {
        int cvol = (int)(PlayerPrefs.GetFloat("muvol") * 100);
        tav = orjv * cvol / 100;
    }
    
   public void BCButtonAnims()
   {
      transform.Find("buttons").Find("mmode").GetComponent<Animator>().enabled = false;
      transform.Find("buttons").Find("events").GetComponent<Animator>().enabled = false;
   }
   
   void Update()
   {
       if ( Input.GetKeyDown ( KeyCode.Backspace ) || Input.GetKeyDown ( KeyCode.Escape ) )
       {
           BCPressedBack();
       }
   }
   
   /// <summary>
   /// Back and Escape toggle the exit dialog. From mswaropen they return to bumove, from bumove
   /// they tag exitgame "1" and open it, and in any other state nothing happens.
   /// </summary>
   private void BCPressedBack()
   {
        AnimatorStateInfo asi = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        if ( asi.IsName("mswaropen") )
        {
            GetComponent<Animator>().Play("bumove");
        }

        else
        {
            if ( asi.IsName("bumove") )
            {
               transform.Find("exitgame").tag = "1";
               GetComponent<Animator>().Play("mswaropen");
            }
        }
   }
   
   /// <summary>
   /// Same toggle as BCPressedBack, but it tags exitgame "2".
   /// </summary>
   private void PressEventButNoEthernet()
   {
        AnimatorStateInfo asi = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        if ( asi.IsName("mswaropen") )
        {
            GetComponent<Animator>().Play("bumove");
        }

        else
        {
            if ( asi.IsName("bumove") )
            {
               transform.Find("exitgame").tag = "2";
               GetComponent<Animator>().Play("mswaropen");
            }
        }
   }
   /// <summary>
   /// The events Animator is re-enabled only when its object carries the tag "1".
   /// </summary>
   public void SetVibar()
   {
      transform.Find("buttons").Find("mmode").GetComponent<Animator>().enabled = true;
      if ( transform.Find("buttons").Find("events").tag.Equals("1") )
      {
         transform.Find("buttons").Find("events").GetComponent<Animator>().enabled = true;
      }
   }
}
