/*
 * Scrolls the pitch by keeping a running offset and laying repeating pitch pieces around it. Other
 * objects read Offset to position themselves and can set TargetSpeed, which Speed eases toward
 * each frame. Pieces that leave on the left jump ahead carrying the next yard number. The end zone
 * scrolls away after the start, and scorch marks come from a round-robin pool.
 */
using UnityEngine;
 
namespace SuperZombie
{
	public class PitchManager : MonoBehaviour 
	{
		public static PitchManager instance;
	
		[SerializeField] private PitchPart[] Pitch;
		
		[SerializeField] private UISprite EndZone;
		
		[SerializeField] private Scorch[] ScorchMarks;
		
		public float DefaultSpeed = 200.0f;
		
		private float mSpeed;
		private float mTargetSpeed;
		
		private float mPosition;
		
		private float[] mOffsets;
		
		private int mParts;
		
		private bool mActive;
		
		private double mDeltaPosition;
		
		private bool mEndZoneActive;
		
		private SuperZombieManager mZombieManager;
		
		private int mNextYardMarker;
		private int mNextYardMarkerBig;
		
		private int mScorchCount;
		
		// Properties
		public float Speed
		{	
			get { return mSpeed; }
			set { mSpeed = value; }
		}
		
		public float TargetSpeed
		{	
			get { return mTargetSpeed; }
			set { mTargetSpeed = value; }
		}
		
		public float Offset
		{	
			get { return mPosition; }
		}
		
		public bool Active
		{	
			get { return mActive; }
			set { mActive = value; }
		}

		void Awake()
		{
			// Set on wake so other classes can reach the pitch through PitchManager.instance.
			instance = this;
			mActive = false;
			mZombieManager = GetComponent<SuperZombieManager>();
		}
		
		// Use this for initialization
		void Start () 
		{
			mParts = Pitch.Length;
			// Reset writes into this array, so it must be allocated before the Reset call below.
			mOffsets = new float[mParts];
		
			for(int cnt = 0; cnt < mParts; cnt++)
			{
				mOffsets[cnt] = Pitch[cnt].transform.localPosition.x;
			}

			Reset();
		}
		
		public void Reset()
		{
			mSpeed = DefaultSpeed;
			mTargetSpeed = DefaultSpeed;
			
			mPosition = 0.0f;
			
			mEndZoneActive = true;
			EndZone.transform.localPosition = new Vector3(-450.0f, 0.0f, 0.0f);
			EndZone.gameObject.SetActive(true);
			
			// Pieces start 200 units apart from -600: the first at -600, the second at -400, and
			// so on. Labels start at -20 and rise by 10, and PitchPart blanks anything not above
			// zero.
			float pieceOffset = -200.0f * 3.0f;
			
			for(int cnt = 0; cnt < mParts; cnt++)
			{
				mOffsets[cnt] = pieceOffset;
				Pitch[cnt].transform.localPosition = new Vector3(pieceOffset, 0.0f, 0.0f);
				pieceOffset += 200.0f;
				
				Pitch[cnt].SetText((cnt - 2) * 10);
			}
			
			mDeltaPosition = 20.0f;
			mNextYardMarker = 50;
			mNextYardMarkerBig = 0;
			
			foreach(Scorch scorch in ScorchMarks)
			{
				scorch.Reset();	
			}
			
			mScorchCount = 0;
		}
		
		public void ForceStop()
		{
			mSpeed = 0.0f;
			mTargetSpeed = 0.0f;
		}

		public void AddScorchMark(float x, float y)
		{
			Scorch scorch = ScorchMarks[mScorchCount];
			scorch.Activate(x, y, mPosition);
			
			if(++mScorchCount >= ScorchMarks.Length)
			{
				mScorchCount = 0;
			}
		}
	
		// Update is called once per frame
		void Update () 
		{
			if(mActive)
			{
				// Lerp with Time.deltaTime closes a fraction of the gap each frame, so speed
				// approaches the target gradually instead of jumping.
				mSpeed = Mathf.Lerp(mSpeed, mTargetSpeed, Time.deltaTime);

				float dist = Time.deltaTime * mSpeed;
				
				mPosition += dist;
				
				for(int cnt = 0; cnt < mParts; cnt++)
				{
					Vector3 pos = Pitch[cnt].transform.localPosition;
					pos.x = mOffsets[cnt] - mPosition;
					
					if(pos.x < -800.0f)
					{
						// Moving a piece 1600 units, eight 200-unit slots, puts it ahead of the
						// others. Markers run 60, 70, 80, 90; at 100 the big counter advances and
						// prints 100, then counting restarts at 10.
						mOffsets[cnt] += 1600.0f;
						pos.x = mOffsets[cnt] - mPosition;
						
						mNextYardMarker += 10;
						
						if(mNextYardMarker == 100)
						{
							mNextYardMarkerBig += 100;
							mNextYardMarker = 0;
							
							Pitch[cnt].SetText(mNextYardMarkerBig);
						}
						else
						{
							Pitch[cnt].SetText(mNextYardMarker);
						}
					}
					
					Pitch[cnt].transform.localPosition = pos;
				}
				
				if(mEndZoneActive)
				{
					Vector3 EndPos = EndZone.transform.localPosition;
					EndPos.x = -450.0f - mPosition;
					EndZone.transform.localPosition = EndPos;
				
					// The end zone follows the scroll from -450 and stays hidden once the offset
					// passes 500, until Reset shows it again.
					if(mPosition > 500.0f)
					{
						mEndZoneActive = false;
						EndZone.gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
