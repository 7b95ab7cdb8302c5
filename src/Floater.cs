/*
 * A score label that rises at 128 units per second for two seconds and then disables itself.
 */
using UnityEngine;

namespace SuperZombie
{
	public class Floater : MonoBehaviour 
	{
		const float MaxLife = 2.0f;

		public UILabel Label;
	
		bool mActive;
		float mLife;
		
		void Start() 
		{
			// Skipped when SetUp ran first, because enabling the object in SetUp triggers Start,
			// which would otherwise hide it again.
			if( !mActive )
				Reset();
		}
		
		public void Reset()
		{
			mLife = 0;
			
			gameObject.SetActive( false );
		}
		
		public void SetUp( string text, Vector3 Pos )
		{
			mActive = true;
			
			Label.text = text;
			
			transform.localPosition = Pos;
			
			mLife = MaxLife;
			
			gameObject.SetActive( true );
			
			Label.alpha = 1;
		}
		
		void Update () 
		{
			if( mLife > 0 )
			{
				mLife -= Time.deltaTime;
				
				if( mLife < 0 )
				{
					Reset();
					
					return;
				}
			}
			
			Vector3 pos = transform.localPosition;
			pos.y += 128 * Time.deltaTime;
			
			transform.localPosition = pos;
			
			// Full opacity until the last second, then alpha follows the remaining life.
			Label.alpha = Mathf.Min( mLife, 1 );
		}
	}
}
