/*
 * Hands out floating text labels from a fixed pool in round-robin order, so once all are in use a
 * new one reuses the oldest.
 */
using UnityEngine;

namespace SuperZombie
{
	public class FloatManager : MonoBehaviour 
	{
		[SerializeField]
		Floater[] Floaters;
		
		int mIndex;
		
		void Start() 
		{
			Reset();
		}
		
		public void Reset()
		{
			mIndex = 0;
			
			foreach( Floater F in Floaters )
			{
				F.Reset();
			}
		}
		
		public void SetFloater( string text, Vector3 Pos )
		{
			Floaters[mIndex].SetUp( text, Pos );
			
			if( ++mIndex >= Floaters.Length )
			{
				mIndex = 0;
			}
		}
	}
}
