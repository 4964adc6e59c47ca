// Stand-in for the AdMob plug-in's banner component: an ad service, not rebuilt; it only says what was asked.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public void showBanner() { Debug.Log("AdMob: a banner was asked for"); }
}
