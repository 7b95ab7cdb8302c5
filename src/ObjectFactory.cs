/*
 * Reuses a fixed pool of sprites in round-robin order, so once every slot has been used, the
 * oldest placed object is moved again.
 */
using UnityEngine;
 
namespace SuperZombie
{
	public class ObjectFactory : MonoBehaviour 
	{
		[SerializeField] private SpriteAnim[] ObjectList;
		
		[SerializeField] private float PivotOffsetX;
		[SerializeField] private float PivotOffsetY;
		
		private int mCount;
		
		// Use this for initialization
		void Start () 
		{
		}
		
		public void Reset()
		{
			mCount = 0;
			
			for(int cnt = 0; cnt < ObjectList.Length; cnt++)
			{
				ObjectList[cnt].gameObject.SetActive(false);
			}
		}
		
		public void SetObject(float x, float y, int z)
		{
			SpriteAnim obj = ObjectList[mCount];
			// The pivot offset is scaled by the sprite's own scale. With PivotOffsetX 20 and scale
			// 0.5, the sprite sits 10 units left of x.
			obj.Sprite.transform.localPosition = new Vector3(x - PivotOffsetX * obj.Sprite.transform.localScale.x, y - PivotOffsetY * obj.Sprite.transform.localScale.y, 0.0f);
			obj.Sprite.depth = z;
			obj.gameObject.SetActive(true);
			obj.Reset();
			
			if(++mCount >= ObjectList.Length)
			{
				mCount = 0;
			}
		}
	}
}
