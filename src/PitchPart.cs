/*
 * Writes a yard number into both labels of a pitch piece, leaving them blank for zero or negative
 * values.
 */
using UnityEngine;
 
namespace SuperZombie
{
	public class PitchPart : MonoBehaviour 
	{
		[SerializeField] private UILabel TopText;
		[SerializeField] private UILabel BotText;
		
		public void SetText(int val)
		{
			if(val > 0)
			{
				TopText.text = val.ToString();
				BotText.text = val.ToString();
			}
			else
			{
				TopText.text = string.Empty;
				BotText.text = string.Empty;
			}
		}
	}
}
