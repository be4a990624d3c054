/*
 * Plays one named effect through the SoundManager singleton at Volume, either on enable (at once
 * or after Delay seconds) or when Play is called; ignoreAutoEvent turns the on-enable play off,
 * and nothing plays without a SoundManager instance.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {

    [SerializeField]
    bool ignoreAutoEvent;
   
    [SerializeField]
    string ClipName;

    [SerializeField]
    float Delay;

    [SerializeField, Range( 0, 1 )]
    float Volume = 1;

    void OnEnable( )
    {
        if ( ignoreAutoEvent == true )
        {
            return;
        }

        if ( Delay > 0 )
        {
            Invoke( "Play", Delay );
        }
        else
        {
            Play( );
        }
    }

    public void Play( )
    {
        if ( Singleton<SoundManager>.Instance != null )
        {
            Singleton<SoundManager>.Instance.PlayEffect( ClipName, false, Volume);
        }
    }
}
