/*
 * Stages the start of play: the main screen hides while the car and character appear, then after
 * 2.5 seconds the screen returns, the character hides and a one-second poll waits for _count to
 * equal 2 before the car's Rigidbody stops being kinematic.
 */
using UnityEngine;

public class GameStartScript : MonoBehaviour {
	
	public GameObject _char;
	public GameObject _mainScreenComponant;
	public GameObject _carObject;
	public static bool _isPress=false;
	public static int _count;
	void  Start ()
	{
		_count=0;
		ActivateCar();
	}
	internal void ActivateCar()
	{
		print("PLz ActivateCar ");
		_mainScreenComponant.SetActive(false);
		Invoke("StartGame",0f);
	}
	void StartGame()
	{
		_carObject.SetActive(true);
		_char.SetActive(true);
		Invoke("StartGamePlay",2.5f);
	
	}
	void StartGamePlay()
	{
		_mainScreenComponant.SetActive(true);
		_count=1;
		_char.SetActive(false);
		print("Deactivate the character Object  ::::");
		InvokeRepeating("ActivateGravity",1,1f);
	}
	void ActivateGravity()
	{
		// This class sets _count only to 0 and 1, so the poll repeats until something outside it
		// sets 2.
		if(_count==2)
		{
			print("ActivateGravity of car Object  ::::");
			_carObject.GetComponent<Rigidbody>().isKinematic=false;
			CancelInvoke("ActivateGravity");
		}
	}
	
	
	
}
