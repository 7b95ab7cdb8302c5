/*
 * Plays the studio intro before each round. Reset needs Start to have cached the player sprite; it
 * restarts the music, the crowd loop and a mode-specific announcer line, and places the runner.
 * While Active, Update cycles the intro textures, drops the runner to the floor and runs it right.
 * It then fades the audio and the intro image and finally switches the SuperZombieManager on the
 * same object to GameState.Game.
 */
using UnityEngine;

namespace SuperZombie
{
	public class GameIntroManager : MonoBehaviour 
	{
		[SerializeField]
		UITexture IntroUITexture;
		
		[SerializeField]
		Texture2D[] IntroTextures;
	
		[SerializeField]
		Transform PlayerChar;
		
		bool mActive;
		
		float mLogoTimer;
		int mTextureCnt;
		
		UISprite mPlayerSpr;
		
		bool mDown;
		bool mFadeOff;
		
		SuperZombieManager mSZM;
		
		public bool Active
		{
			get { return mActive; }
			set { mActive = value; }
		}
		
		int mIntroAudioSource;
		int mIntroAudioSourceCrowd;
		
		void Awake() 
		{
			mActive = false;
			
			mSZM = GetComponent<SuperZombieManager>();
			
			mIntroAudioSource = -1;
			mIntroAudioSourceCrowd = -1;
		}
		
		void Start() 
		{
			SpriteAnim sa = PlayerChar.GetComponent<SpriteAnim>();
			sa.SetAnimationSet( AnimationSets.PlayerRunLoop );
			
			mPlayerSpr = PlayerChar.GetComponent<UISprite>();
		}
		
		public void Reset()
		{
			mLogoTimer = 0.05f;
			mTextureCnt = 0;

			PlayerChar.localPosition = new Vector3( -250, 259, 0 );
			mPlayerSpr.alpha = 0;
			
			mDown = true;
			mFadeOff = false;

			IntroUITexture.alpha = 1;
			
			mIntroAudioSource = AudioManager.instance.Play( AudioClips.MusicGameStudio, false );
			mIntroAudioSourceCrowd = AudioManager.instance.Play( AudioClips.StudioCrowd, false, 0.75f );
			
			AnnouncerClips announcer = AnnouncerClips.announcerStudioZombieZone;
			
			if( SuperZombieManager.instance.TypeOfGame == GameType.RunningMan )
			{
				announcer = AnnouncerClips.announcerStudioRunningMan;
			}
			else if( SuperZombieManager.instance.TypeOfGame == GameType.BabeMagnet )
			{
				announcer = AnnouncerClips.announcerStudioBabeMagnet;
			}
			else if( SuperZombieManager.instance.TypeOfGame == GameType.TotalCarnage )
			{
				announcer = AnnouncerClips.announcerStudioTotalCarnage;
			}
			
			SuperZombieManager.instance.TheAnnouncer.Play( announcer, true );
		}
		
		void Update () 
		{
			if( mActive )
			{
				mLogoTimer -= Time.deltaTime;
				if( mLogoTimer < 0 )
				{
					// Advances one frame every 0.05 seconds, wrapping to the first texture after
					// the last.
					mLogoTimer = 0.05f;
					
					if( ++mTextureCnt >= IntroTextures.Length )
					{
						mTextureCnt = 0;	
					}
					
					IntroUITexture.mainTexture = IntroTextures[mTextureCnt];
				}
				
				if( mPlayerSpr.alpha < 1 )
				{
					// Fades the runner in at 2 per second, so it is fully visible after half a
					// second.
					mPlayerSpr.alpha += 2 * Time.deltaTime;
				}
				
				Vector3 charPos = PlayerChar.localPosition;
				
				if( mDown )
				{
					// At 380 units per second the drop from 259 to -211 takes about 1.24 seconds,
					// and the run from -250 to 850 then takes about 2.9 seconds.
					charPos.y -= Time.deltaTime * 380;
					
					if( charPos.y <= -211 )
					{
						charPos.y = -211;
						
						mDown = false;
					}
				}
				else
				{
					charPos.x += Time.deltaTime * 380;

					// mFadeOff makes the audio fade start only once.
					if( charPos.x >= 850 && !mFadeOff )
	                {
	                	mFadeOff = true;
						AudioManager.instance.FadeAndEnd( mIntroAudioSource, 0.5f );
						AudioManager.instance.FadeAndEnd( mIntroAudioSourceCrowd, 0.5f );
	                }
				}
				
				PlayerChar.localPosition = charPos;
				
				if( mFadeOff )
				{
					IntroUITexture.alpha -= 2 * Time.deltaTime;
					
					if( IntroUITexture.alpha <= 0 )
					{
						// Image alpha falls 2 per second, so the switch comes about half a second
						// after the runner reaches x 850.
						mSZM.SetState( GameState.Game );
					}
				}
			}
		}
	}
}
