// Stand-in for the Giftiz reward SDK: nothing is sent; it records and logs each completed mission.
using UnityEngine;

public static class GiftizBinding
{
	public static int missionsCompleted;

	public static void missionComplete()
	{
		missionsCompleted++;
		Debug.Log("Giftiz: mission complete");
	}
}
