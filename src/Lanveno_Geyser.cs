/*
 * Raises and lowers a water object on a timed cycle. After g_WaitTime seconds, the water rises at
 * g_UpSpeed until its local Y reaches g_GeyserHeightUp, stays at the top for g_KeepTime seconds,
 * then falls at g_DownSpeed back to g_GeyserHeightDown. Update only drives the wait timer, while
 * StartGeyser owns the phase, the hold timer and the resets.
 */
using UnityEngine;

public class Lanveno_Geyser : MonoBehaviour {

    //吹き上げる前の水の位置
    public GameObject gWater;
    [Header("waterのscaleYの整数部分を加味して入れる")]
    public float g_GeyserHeightDown;
    public float g_GeyserHeightUp;

    //吹き上げるスピード
    public float g_UpSpeed = 4.0f;
    public float g_DownSpeed = 3.0f;
    //吹き上がっている間の継続時間
    [Header("timeは吹き上がる間隔, waitは吹き上がり状態の維持時間")]
    public float g_KeepTime;
    private float g_KeepCount;
    public float g_WaitTime;
    private float g_WaitCount;

    private Vector3 upDownHigh = new Vector3(0, 1, 0);

    /// <summary>
    /// True while rising; Start sets it so the first cycle goes up.
    /// </summary>
    private bool isUp;

	// Use this for initialization
	void Start () {

        g_KeepCount = 0;
        g_WaitCount = 0;

        isUp = true;
	}
	
	// Update is called once per frame
	void Update () {

        // This timer keeps counting through rise, hold and fall, and is cleared only when the
        // water is back at the bottom, so StartGeyser runs every frame for the whole cycle.
        g_WaitCount += 1 * Time.deltaTime;

        if(g_WaitCount > g_WaitTime)
        {
            StartGeyser();
        }
	}

    private void StartGeyser()
    {
        // Coming back down to the bottom starts a new cycle. Both timers reset, so the next rise
        // waits another g_WaitTime.
        if(!isUp && gWater.transform.localPosition.y <= g_GeyserHeightDown)
        {
            g_KeepCount = 0;
            g_WaitCount = 0;
            isUp = true;
        }

        // Reaching the top switches to the falling phase on the same frame, before any movement is
        // applied.
        if(gWater.transform.localPosition.y >= g_GeyserHeightUp)
        {
            isUp = false;
        }

        if (isUp)//上に行くとき
        {
            if(gWater.transform.localPosition.y > g_GeyserHeightUp)
            {
                gWater.transform.position = gWater.transform.position;
            }
            else
            {
                gWater.transform.position = gWater.transform.position + upDownHigh * g_UpSpeed * Time.deltaTime;
            }
        }
        else
        {
            // The hold timer advances only in the falling phase, so with g_KeepTime = 2 the water
            // stays at the top for 2 seconds before descending.
            g_KeepCount += 1 * Time.deltaTime;
            if (g_KeepCount > g_KeepTime)
            {
                if (gWater.transform.localPosition.y < g_GeyserHeightDown)
                {
                    gWater.transform.position = gWater.transform.position;
                }
                else
                {
                    gWater.transform.position = gWater.transform.position + (-upDownHigh) * g_DownSpeed * Time.deltaTime;
                }
            }
            else
            {
                gWater.transform.position = gWater.transform.position;
            }
            
        }
    }
}
