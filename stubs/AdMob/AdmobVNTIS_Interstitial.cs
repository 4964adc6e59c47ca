// Stand-in for the AdMob plug-in's interstitial component: the type only.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
}
