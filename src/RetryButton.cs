/*
 * Restarts a run in place. ResetLevel clears buoys and track pieces, zeroes score and coins and
 * puts the camera back. ResetPlayer then resets the tagged player's ramp flag, position, velocity
 * and spawner, restores HP, restarts the weather and clears the dead flag. The banner ad is hidden
 * only outside the editor. ResetLevel is public so SelectButton can reuse the level cleanup.
 */
using UnityEngine;

public class RetryButton : MonoBehaviour
{    
    public MoveSmoothBetween deadCamera;

    void OnTouchUp()
    {
        ResetLevel();
        ResetPlayer();
        if (!Application.isEditor)
        {
            AdManager.HideBanner();
        }

        deadCamera.Hide();
    }

    void ResetPlayer()
    {
        GameObject player = GameObject.FindWithTag("Player");
        player.GetComponent<Floater>().onRamp = false;
        player.transform.position = Vector3.zero;
        player.GetComponent<Rigidbody>().velocity = Vector3.zero;
        player.GetComponent<WorldSpawner>().Reset();
        // Full HP is base health plus the equipped extra; for example, 3 + 2 gives 5.
        GameManager.instance.currentHP = GameManager.instance.health + GameManager.instance.healthExtra;
        GameManager.instance.wheather.StartWheather();
        // Clearing isdead lets UpdateDead bank coins again on the next death.
        GameManager.instance.isdead = false;
    }

    public void ResetLevel()
    {
        GameObject[] buoys = GameObject.FindGameObjectsWithTag("Buoy");
        for (int i = 0; i < buoys.Length; i++)
        {
            buoys[i].GetComponent<BuoyHandler>().CleanUp();
        }

        GameObject[] trackPieces = GameObject.FindGameObjectsWithTag("TrackPiece");
        for (int i = 0; i < trackPieces.Length; i++)
        {
            TrackManager.instance.PoolTrack(trackPieces[i]);
        }

        GameManager.instance.currentScore = 0;
        GameManager.instance.currentCoins = 0;
        GameObject.Find("Main Camera").transform.position = new Vector3(0f, 4.9f, -4f);
    }
}
