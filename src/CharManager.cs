/*
 * Owns pools of characters grouped by type and hands out idle ones. Start gives every pooled
 * character the player and one collision-box sprite in list order. The query methods find a pool
 * by casting CharType to an index, so CharList must follow that enum's order. A character counts
 * as free when its Active flag is false, and Reset, SetCollisionChecks and Detonate fan out over
 * all pools.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SuperZombie
{
	public class CharManager : MonoBehaviour 
	{
		
		[System.Serializable]
		public class CharSet
		{
			public string Name;
			public List<CharacterObject> Prefabs;
		}
	
		[SerializeField]
		CharSet[] CharList;
		
		[SerializeField]
		Player PlayerObject;
		
		[SerializeField]
		UISprite[] CollisionBoxes;
		int mCollisionBoxCnt = 0;
	
		void Start () 
		{
			mCollisionBoxCnt = 0;

			for( int i = 0; i < CharList.Length; i++ )
			{
				foreach( CharacterObject CO in CharList[i].Prefabs )
				{	
					CO.SetPlayer( PlayerObject );
					
					// Boxes are handed out in sequence across all sets, so CollisionBoxes needs at
					// least as many entries as there are pooled characters in total.
					CO.mCollision = CollisionBoxes[ mCollisionBoxCnt++ ];
				}
			}
		}
		
		void Update () 
		{
		
		}
		
		public void Reset()
		{
			for( int i = 0; i < CharList.Length; i++ )
			{
				foreach( CharacterObject CO in CharList[i].Prefabs )
				{	
					CO.Deactivate();
				}
			}

			for( int i = 0; i < CollisionBoxes.Length; i++ )
			{
				// Parks every collision box at a fixed point far outside the ±960 screen range.
				CollisionBoxes[i].transform.localPosition = new Vector3( -1482, -996, 0 );
			}
		}

		public void SetCollisionChecks( bool on )
		{
			for( int i = 0; i < CharList.Length; i++ )
			{
				foreach( CharacterObject CO in CharList[i].Prefabs )
				{
					CO.CollisionChecks = on;
				}
			}
		}
	
		/// <summary>
		/// Returns the first inactive character in list order, or null when the whole pool is in
		/// use.
		/// </summary>
		public CharacterObject GetFree( CharType cType )
		{
			CharSet CS = CharList[(int)cType];

			foreach( CharacterObject CO in CS.Prefabs )
			{
				if( !CO.Active )
				{
					return CO;
				}
			}
			
			return null;
		}
		
		public bool HasFree( CharType cType )
		{
			CharSet CS = CharList[(int)cType];

			foreach( CharacterObject CO in CS.Prefabs )
			{
				if( !CO.Active )
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// True if any active character of the type is strictly closer than MinDistance in world
		/// space.
		/// </summary>
		public bool NearTo( CharType cType, Vector3 Pos, float MinDistance )
		{
			CharSet CS = CharList[(int)cType];

			foreach( CharacterObject CO in CS.Prefabs )
			{
				if( CO.Active )
				{
					if( Vector3.Distance( CO.Position, Pos ) < MinDistance )
					{
						return true;
					}
				}
			}
			
			return false;
		}
		
		public void KillOffInRange( CharType cType, Vector3 Pos, float MinDistance )
		{
			CharSet CS = CharList[(int)cType];

			foreach( CharacterObject CO in CS.Prefabs )
			{
				if( CO.Active )
				{
					if( Vector3.Distance( CO.Position, Pos ) < MinDistance )
					{
						CO.Deactivate();
						
						print( "KillOffInRange : " + cType );
					}
				}
			}
		}
		
		public bool AllFree( CharType cType )
		{
			CharSet CS = CharList[(int)cType];

			foreach( CharacterObject CO in CS.Prefabs )
			{
				if( CO.Active )
				{
					return false;
				}
			}
			
			return true;
		}
		
		public void Detonate()
		{
		   AudioManager.instance.Play( AudioClips.Detonator, false );
		   CameraShake.instance.Shake( 10, 0.25f );

			for( int i = 0; i < CharList.Length; i++ )
			{
				foreach( CharacterObject CO in CharList[i].Prefabs )
				{
					if( CO.Active )
					{ 
						CO.Detonate();
					}
				}
			}
		}
	}
}
