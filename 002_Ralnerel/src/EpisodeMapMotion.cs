/*
 * Starts groups of MapMotion components. StartMotion runs every auto motion whose object is active
 * in the hierarchy, StartMotionRandom picks one move motion by an index from 0 to Length - 1, and
 * StartBallon runs all balloon motions. StartMove and StartAlpha forward a single motion and
 * ignore null.
 */
using UnityEngine;

public class EpisodeMapMotion : MonoBehaviour {

    public MapMotion[] autoMotionArray;
    public MapMotion[] moveMotion;
    public MapMotion[] ballonMotion;

    public void StartMotion()
    {
        for( int i = 0; i < autoMotionArray.Length; i++ )
        {
            // Inactive objects are skipped, so hidden decorations are not started.
            if( !autoMotionArray[i].gameObject.activeInHierarchy )
            {
                continue;
            }
            autoMotionArray[ i ].StartMotion();
        }
    }

    public void StartMove( MapMotion _motion )
    {
        if( _motion == null )
        {
            return;
        }
        _motion.StartMotion();
    }

    public void StartMotionRandom()
    {
        if( moveMotion == null )
        {
            return;
        }
        int index = Random.Range(0, moveMotion.Length );
        moveMotion[ index ].StartMotion();
    }

    public void StartBallon()
    {
        if( ballonMotion == null )
        {
            return;
        }

        for( int i = 0; i < ballonMotion.Length; i++ )
        {
            ballonMotion[ i ].StartMotion();
        }
    }

    public void StartAlpha( MapMotion _motion )
    {
        if( _motion == null )
        {
            return;
        }
        _motion.StartMotion();
    }
}
