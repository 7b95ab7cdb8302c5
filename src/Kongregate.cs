/*
 * Asks the hosting page to initialise the Kongregate API if it exists and to call
 * OnKongregateAPILoaded back. It stores the user details passed back and submits stats only after
 * that callback has run.
 */
using UnityEngine;
 
public class Kongregate : MonoBehaviour {

	//----------Internal data
	
	bool mIsKongregate = false;

	string mUsername;
	int mUserId;
	string mGameAuthToken;
	
	public UILabel DebugLabel;
	
	// Use this for initialization
	void Start () 
	{
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI( 'Kongregate', 'OnKongregateAPILoaded');};");
	}
	
	void OnKongregateAPILoaded(string userInfoString)
	{        
		mIsKongregate = true;

		// Expects at least three "|"-separated items, with a numeric user id first.
		string[] items = userInfoString.Split("|"[0]);
		mUserId = int.Parse(items[0]);
		mUsername = items[1];
		mGameAuthToken = items[2];
		
		DebugLabel.text = mUsername;
	}

	public void SendScore(string id, long score) 
	{
        if (mIsKongregate) 
		{
			Application.ExternalCall("kongregate.stats.submit", id, score);
			
			DebugLabel.text = "SendStat: " + id;
        }
	}
}
