/*
 * Shows the name of the player's current power-up in a clipped panel. The panel fades in, its
 * visible width slides away as the power-up runs out, and it fades out once cleared. SetPowerUp
 * sets the text, measures it to size the clip region and turns the object on. Update then drives
 * alpha and the clip offset each frame. After ClearPowerUp, the fade runs down to zero and the
 * object disables itself.
 */
using UnityEngine;

namespace SuperZombie
{
	public class PowerUpHUD : MonoBehaviour {
		[SerializeField]
		UIPanel Panel;
		[SerializeField]
		UILabel OuterText;
		[SerializeField]
		UILabel InnerText;
		[SerializeField]
		Player ThePlayer;
		 
		PowerUpType mPowerUp;
		float mOffsetMax;
		bool mActive;
		float mStartTime;
		Vector2 mClipOffset;

		void Start()
		{
			Reset();
		}
		public void Reset()
		{
			Panel.alpha = 0;
			mActive = false;
			gameObject.SetActive(false);
		}
		public void Update()
		{
			if (mActive)
			{
				if (Panel.alpha < 1f)
					Panel.alpha += Time.deltaTime * 2f;
				// MeatShield progress comes from shields left out of 5: with 3 left, the offset is
				// -mOffsetMax * 0.4. Other types use remaining time: with a start of 10 and
				// PowerUpTime 4, the offset is -mOffsetMax * 0.6.
				if (mPowerUp == PowerUpType.MeatShield)
					mClipOffset.x = -mOffsetMax * ((5f - ThePlayer.ShieldCount) / 5f);
				else
					mClipOffset.x =  -mOffsetMax * ((mStartTime - ThePlayer.PowerUpTime) / mStartTime);
				Panel.clipOffset = mClipOffset;
			}
			else
			{
				if (Panel.alpha > 0f)
					Panel.alpha -= Time.deltaTime * 2f;
				else
					gameObject.SetActive(false);
			}
			
			InnerText.alpha = Panel.alpha;
		}
		public void ClearPowerUp()
		{
			mActive = false;
		}

		public void SetPowerUp(PowerUpType pUp, float startTime)
		{
			// Detonator shows no bar, so the HUD state is left as it was.
			if (pUp == PowerUpType.Detonator)
				return;
			mClipOffset = Vector2.zero;
			mStartTime = startTime;
			mActive = true;
			mPowerUp = pUp;
			if (pUp == PowerUpType.Charge)
				OuterText.text = InnerText.text = Localization.Get("Charge");
			else if (pUp == PowerUpType.ChainSaw)
				OuterText.text = InnerText.text = Localization.Get("Chainsaw");
			else if (pUp == PowerUpType.Pheromone)
				OuterText.text = InnerText.text = Localization.Get("Pheromone");
			else if (pUp == PowerUpType.MachineGun)
				OuterText.text = InnerText.text = Localization.Get("MachineGun");
			else if (pUp == PowerUpType.MeatShield)
				OuterText.text = InnerText.text = Localization.Get("MeatShield");
			Panel.clipOffset = Vector2.zero;
			Vector4 baseClip = Panel.baseClipRegion;
			NGUIText.dynamicFont = OuterText.trueTypeFont;
			NGUIText.fontSize = OuterText.fontSize;
			NGUIText.fontStyle = OuterText.fontStyle;
			// The clip width is the label's printed width plus 10. It is measured with NGUIText
			// set to the outer label's font, size and style. The same width is the full slide
			// distance used in Update.
			mOffsetMax = baseClip.z = NGUIText.CalculatePrintedSize(OuterText.text).x + 10;
			Panel.baseClipRegion = baseClip;
			InnerText.alpha = Panel.alpha = 0f;
			gameObject.SetActive(true);
		}

	}
}
