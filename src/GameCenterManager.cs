/*
 * Singleton front for achievements and leaderboards; apart from DoScore every method body is
 * empty, so only score submission through the Kong field does anything.
 */
using UnityEngine;

namespace SuperZombie
{
	public class GameCenterManager : MonoBehaviour 
	{
		public static GameCenterManager instance;
		
		public UISprite GCspr;
		
		bool mAuthenticated = false;
		bool mAuthenticating = false;
		
		bool mAllow = false;
		
		public Kongregate Kong;
		
		public bool Allow
		{
			set { mAllow = value; }
		}
		
		public void Awake()
		{
			instance = this;
			
			mAuthenticated = false;
			mAuthenticating = false;
			mAllow = false;
		}
		
		void Start() 
		{
		}
		
		public void Authenticate()
		{
		}
		
		void ProcessAuthentication( bool success )
		{ 
		}

		void Update () 
		{
		}
		
		public void DoAchievement( string achievementId )
		{
		}
		
		public void DoScore( string leaderboardID, long score )
		{
			// Maps a leaderboard ID to a board name; any ID not listed falls back to "Zombie
			// Zone".
			string leader = "Zombie Zone";
			if( leaderboardID == "RMLeaderBoard" ) { leader = "Running Man"; }
			if( leaderboardID == "BMLeaderBoard" ) { leader = "Babe Magnet"; }
			if( leaderboardID == "TCLeaderBoard" ) { leader = "Total Carnage"; }

			Kong.SendScore( leader, score );
		}
		
		public void ShowGameCenter()
		{
		}
	}
}
