using UnityEngine;




public class ParkCollider : MonoBehaviour {
	
	bool hit;
	GameStartScript _gameStartScript;
	public GameObject _parkObject;
	public GameObject _truck;	
	
	
	void  Start ()
	{
		_gameStartScript=GameObject.Find("_GameStart").GetComponent<GameStartScript>();
		_truck.SetActive(false);
	}
	
	void LateUpdate () {
	
	
	
	}
	/// <summary>
	/// Each trigger records only its own wheel flag, and OnTriggerExit clears it. Parking counts as
	/// done only while all four wheel areas hold a wheel at once.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		switch(gameObject.name)
		{
		case("wl1"):GameConstant.wl1=true;
		break;
		case("wl2"):GameConstant.wl2=true;
		break;
		case("wl3"):GameConstant.wl3=true;
		break;
		case("wl4"):GameConstant.wl4=true;
		break;
		}
		
		if(GameConstant.wl1 && GameConstant.wl2 &&GameConstant.wl3 && GameConstant.wl4)
		{
			GameConstant._isParking=true;
			PlayerPrefs.SetInt("first",1);
			_gameStartScript.ActivateCar();
			// Deactivating this trigger stops OnTriggerStay from firing again, so ActivateCar and
			// the truck run once.
			gameObject.SetActive(false);
			_parkObject.SetActive(false);
			Invoke("ActivateTruck",1f);
		}
	}
	void OnTriggerExit(Collider col)
	{
		switch(gameObject.name)
		{
		case("wl1"):GameConstant.wl1=false;
		break;
		case("wl2"):GameConstant.wl2=false;
		break;
		case("wl3"):GameConstant.wl3=false;
		break;
		case("wl4"):GameConstant.wl4=false;
		break;
		}
	}
	void ActivateTruck()
	{
		_truck.SetActive(true);
	}
}
