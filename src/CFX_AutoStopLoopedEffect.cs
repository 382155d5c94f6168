/*
 * Counts down effectDuration from each enable and, when it runs out, stops the particle system and
 * its children and disables any CFX_Demo_Translate on this object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;

    float d;

    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        // Once d drops to zero or below it is not decremented again, so the stop runs once per
        // enable.
        if (d > 0)
        {
            d -= Time.deltaTime;
            if (d <= 0)
            {
                particleSystem.Stop(true);
                var trans = gameObject.GetComponent<CFX_Demo_Translate>();
                if (trans != null)
                {
                    trans.enabled = false;
                }
            }
        }
    }
}
