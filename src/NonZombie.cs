/*
 * A character whose score depends on the game type. Outside TotalCarnage it pays BonusForCollect
 * on contact with the player; in TotalCarnage only AddScore pays, giving BonusForKill.
 */
using UnityEngine;
 
namespace SuperZombie
{
	public class NonZombie : CharacterObject 
	{
		// Use this for initialization
		override public void Start () 
		{
			base.Start();
		}
		
		override public void Reset()
		{
			base.Reset();
		}
		
		// Update is called once per frame
		override public void Update () 
		{
			base.Update();
		}
		
		override public void CollisionWithPlayer()
		{
			base.CollisionWithPlayer();
			
			if(SuperZombieManager.instance.TypeOfGame != GameType.TotalCarnage)
			{
				AddScoreWithFloater(BonusForCollect, false);
			}
		}
		
		override public void AddScore()
		{
			if(SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage)
			{
				AddScoreWithFloater(BonusForKill, true);
			}
		}
	}
}
