/*
 * Shows a 0–1 value on this object's UISprite along either axis. A Filled sprite uses fillAmount;
 * any other sprite is clipped through drawRegion.
 */
using UnityEngine;

public class UISimpleSlider : MonoBehaviour {
	
	protected UISprite mFG;
	protected float mValue = 1f;
	public bool isHorizontal = true;
	public bool isInverted = false;
	
	public UISprite Sprite { get { if (null == mFG) mFG = this.gameObject.GetComponent<UISprite>(); return mFG; } }
	
	public float Value {
		get { return mValue; }
		// ForceUpdate does nothing until the Sprite getter has cached mFG, so Sprite must be read
		// once before Value takes visible effect.
		set { mValue = value; ForceUpdate(); }
	}
	
	void ForceUpdate() {
		if (null != mFG) {
			UIBasicSprite bs = mFG;
			if (this.isHorizontal) {
				if (null != bs && bs.type == UIBasicSprite.Type.Filled) {
					// Only Horizontal or Vertical fills are switched to the slider's axis; other
					// fill directions keep theirs and only get fillAmount.
					if(bs.fillDirection == UIBasicSprite.FillDirection.Horizontal || bs.fillDirection == UIBasicSprite.FillDirection.Vertical) {
						bs.fillDirection = UIBasicSprite.FillDirection.Horizontal;
						bs.invert = this.isInverted;
					}
					bs.fillAmount = mValue;
				} else {
					// drawRegion is (left, bottom, right, top) in 0–1, so value 0.3 inverted gives
					// (0.7, 0, 1, 1), the right 30%.
					mFG.drawRegion = this.isInverted? new Vector4(1-mValue, 0, 1, 1) : new Vector4(0, 0, mValue, 1);
					mFG.enabled = true;
					if (mValue < 0.001f) {
						mValue = 0;
					}
				}
			} else {
				if (null != bs && bs.type == UIBasicSprite.Type.Filled) {					
					if(bs.fillDirection == UIBasicSprite.FillDirection.Horizontal || bs.fillDirection == UIBasicSprite.FillDirection.Vertical) {
						bs.fillDirection = UIBasicSprite.FillDirection.Vertical;
						bs.invert = this.isInverted;
					}
					bs.fillAmount = mValue;
				} else {
					mFG.drawRegion = this.isInverted?  new Vector4(0, 1-mValue, 1, 1) : new Vector4(0, 0, 1, mValue);
					mFG.enabled = true;
					if (mValue < 0.001f) {
						mValue = 0;
					}
				}
			}
		}
	}
}
