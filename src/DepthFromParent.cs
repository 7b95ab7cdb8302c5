/*
 * Keeps this widget drawn DepthOffset layers above the UIWidget on its parent, reapplied every
 * frame; the parent must have one.
 */
using UnityEngine;

namespace SuperZombie
{
	public class DepthFromParent : MonoBehaviour 
	{
		UIWidget	mParentWidget;
		UIWidget	mWidget;
		
		[SerializeField]
		int DepthOffset = 1;
		
		void Start() 
		{
			mWidget = GetComponent<UIWidget>();
			mParentWidget = transform.parent.GetComponent<UIWidget>();
		}
		
		void Update() 
		{
			mWidget.depth = mParentWidget.depth + DepthOffset;
		}
	}
}
