using UnityEngine;

namespace SuperZombie
{
	/// <summary>
	/// An award icon on an awards page: full alpha once earned, dimmed until then.
	/// </summary>
	public class Achievement : MonoBehaviour
	{
		const float NotDoneAlpha = 0.25f;

		public void MarkDone(bool done)
		{
			GetComponent<UIWidget>().alpha = done ? 1f : NotDoneAlpha;
		}
	}
}
