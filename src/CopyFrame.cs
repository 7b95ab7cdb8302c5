/*
 * Mirrors this sprite's frame onto a second sprite every frame by swapping the last character of
 * the name for "b", so run01a becomes run01b. It also copies the atlas when it differs, and the
 * name must be non-empty.
 */
using UnityEngine;

namespace SuperZombie
{
	public class CopyFrame : MonoBehaviour 
	{
		public UISprite		CopyToSprite;
		
		UISprite	mSprite;
		
		void Start() 
		{
			mSprite = GetComponent<UISprite>();
		}
		
		void Update()
		{
			string SpriteName = mSprite.spriteName;
			
			CopyToSprite.spriteName = SpriteName.Substring( 0, SpriteName.Length - 1 ) + "b";
			
			if( mSprite.atlas != CopyToSprite.atlas )
			{
				CopyToSprite.atlas = mSprite.atlas;
			
				CopyToSprite.SetDirty();
			}
		}
	}
}
