/*
 * Passes set creation (on enable) and clearing requests to the child named "objects" by
 * SendMessage.
 */
using UnityEngine;

public class BCIDHead : MonoBehaviour
{
public BCIDHead()
{
}
    void OnEnable () 
    {
        BCCreateAO();
    }
    public void BCCreateAO()
    {
        transform.Find("objects").SendMessage("BCCreateIDSet");
    }
    
    /// <summary>
    /// The barr argument is not used.
    /// </summary>
    public void ClearForward ( Transform barr )
    {
        transform.Find("objects").SendMessage("BCFroClear");
    }
    
    private void BCClearTbrks()
    {
    }
}
