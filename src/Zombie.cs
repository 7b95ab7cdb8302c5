using UnityEngine;

namespace SuperZombie
{	
/// <summary>
/// Base for every zombie kind. Each subclass sets its own walk animation in Reset and picks its
/// death animation, sound and counters in the collision and Detonate overrides.
/// </summary>
public class Zombie : CharacterObject
{
	
	public Zombie():base()
	{
		
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Reset()
	{
		base.Reset();
	}

	// Update is called once per frame
	public override void Update()
	{
		base.Update();
	}// Update is called once per frame

	public override void CollisionWithPlayer()//characters can override - so players/zombies can collide
	{
		
		base.CollisionWithPlayer();
	}
	
	public override void CollisionWithBullet()
	{
		// Every bullet hit counts here before the subclass adds its own per-kind counter.
		AchievementManager.instance.ZombieKilledByMachineGun++;
	
		// Lawnmower zombies leave no blood splat; the splat sits 42 units above the hit point and
		// one depth layer in front of this sprite.
		if(CharacterType != CharType.LawnmowerZombie)
		{
			SuperZombieManager.instance.BloodFactory.SetObject(HitPosition.x,HitPosition.y+42f, mSpr.depth+1);
		}
	}
	
	public override void Detonate()
	{
		// Score is added before the base detonation so a detonator kill always pays BonusForKill.
		AddScoreWithFloater(BonusForKill,true);
		base.Detonate();
	}
	
	public override void AddScore()
	{
		AddScoreWithFloater(BonusForKill,true);
	}
}
}
