/*
 * Draws an integer as a row of digit sprites from an atlas, with one child object per digit.
 * ShowNum reuses the existing children and clears their atlases. SetCharacters then splits the
 * number into digits and gives each filled child a sprite name and size, and SetCharacterPosition
 * places the children that received an atlas. Children are filled lowest digit first, so child 0
 * holds the units digit and higher digits are placed further left. In debug mode Update redraws
 * whenever showNumValue changes, which together with ExecuteInEditMode allows previewing in the
 * editor.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class ImageNumCtrl : MonoBehaviour
{
	/// <summary>
	/// Rebuilt from the current children on each ShowNum call; SetCharacter appends new children
	/// here when the number has more digits than there are children.
	/// </summary>
	public ArrayList gameObjectList = new ArrayList ();

	public enum ImageNumAnchor {
		Center,
		Left,
		Right,
	};

	//在图完以后 设置左对齐 右对齐还是居中对齐
	public ImageNumAnchor anchor = ImageNumAnchor.Center;

	// 图集
	public UIAtlas atlas;

	[HideInInspector]
	public int characterCount;

	[HideInInspector]
	public float characterWitdh;

	[HideInInspector]
	public int lastNumber;

	//如果tipsWidth为0 直接依据父节点枚举出
	public float tipsWidth;

	public Vector3 offset;

	/// <summary>
	/// Last value drawn, compared with showNumValue by Update in debug mode.
	/// </summary>
	private int lastTimeNum = 0;

	/// <summary>
	/// 图片数字的前置文字图片 字符串形式的数字
	/// </summary>
	public string textPreContent = string.Empty;

	// 调试
	public bool debug = false;
	public int showNumValue = 0;


	//////////////////////////
	//数字从0开始还是1开始 只有0个999那么图片的数量是3个
	//o 从0开始代表最低的图片是点亮的6，0个6 从1开始 那么图片是7个 只有1个6那么需要点亮的是6
	public bool zeroStart = false;
	//设置图片缩放 以及图片的层级 
	public bool SetSpriteScale = false;

	public int SpriteWidth = 0;
	public int SpriteHeight = 0;

	public bool SetSpriteDepth = false;
	public int SpriteDepth = 0;

	//动态设置预制他缺少的组件sprite 间隔的象素>0
	public bool SetInterval;
	public int IntervalWidth;

	//从左向右坐标计算
	public UIWidget.Pivot spritePivot = UIWidget.Pivot.Center;


	void Update()
	{
		if(debug == true)
		{
			if(lastTimeNum != showNumValue)
			{
				ShowNum(showNumValue);
			}
		}
	}

	public void ShowNum(int number)
	{
		// Casting to UnityEngine.Object uses Unity's equality, which also treats a destroyed
		// object as null.
		if ((UnityEngine.Object)null == (UnityEngine.Object)this.transform) {
			return;
		}

		showNumValue = number;

		int childCount = this.transform.childCount;

		gameObjectList.Clear ();

		for (int i = 0; i < childCount; i++)
		{
			GameObject mGameObject = this.transform.GetChild(i).gameObject;

			if (mGameObject != null) 
			{
				UISprite mSpirte = mGameObject.GetComponent<UISprite>();

				// Every child is switched on and stripped of its atlas; children that SetCharacter
				// does not fill keep a null atlas and are not repositioned.
				mGameObject.SetActive(true);

				if ((UnityEngine.Object)null != (UnityEngine.Object)mSpirte) {
					mSpirte.atlas = null;
				}
			}

			gameObjectList.Add(mGameObject);
		}

		// lastNumber is consumed by SetCharacters and ends at 0.
		lastNumber = number;

		SetCharacters ();

		SetCharacterPosition ();

		offset.x = 0;
		offset.y = 0;
		offset.z = 0;

		lastTimeNum = showNumValue;
	}

	public void ShowNum(long number)
	{
		ShowNum((int)number);
	}

	private void SetCharacterPosition()
	{
		float position = 0;
		// position adds each sprite's width, or IntervalWidth when SetInterval is on, before the
		// sprite is placed. Example with three 20-pixel digits and tipsWidth 60, units digit
		// first: Right gives x values of -20, -40 and -60, Left gives 40, 20 and 0, and Center
		// gives 20, 0 and -20.
		foreach(GameObject mGameObject  in gameObjectList)
		{
			UISprite mSpirte = mGameObject.GetComponent<UISprite>();
			
			if((UnityEngine.Object)null == (UnityEngine.Object)mSpirte)
			{
				// The first child without a UISprite stops positioning for all later children.
				return;
			}
			
			mSpirte.pivot = spritePivot;
			
			if((UnityEngine.Object)null == (UnityEngine.Object)mSpirte.atlas)
			{
				continue;
			}
			
			Vector3 mPosition = new Vector3(0,0,-1);
			
			if(SetInterval)
			{
				position += IntervalWidth;
			}
			else
			{
				position +=  mSpirte.width;
			}
			
			switch(anchor)
			{
			case ImageNumAnchor.Center:
				mPosition.x = tipsWidth / 2 - position + mSpirte.width / 2;
				break;
				
			case ImageNumAnchor.Left:
				mPosition.x = tipsWidth - position;
				break;
				
			case ImageNumAnchor.Right:
				mPosition.x = -position;
				break;
			default:
				break;
			}
			
			
			mGameObject.transform.localPosition = mPosition;
		}
	}

	/// <summary>
	/// Example: 305 sets child 0 to 5, child 1 to 0 and child 2 to 3. The loop also continues past
	/// inner and trailing zeros because it tests lastNumber / 10 as well as the remainder. For 0,
	/// child 0 gets digit 0 before the loop, which then does not run, so characterCount stays 0.
	/// </summary>
	private void SetCharacters()
	{
		int i = 0;

		//除数 每次除10 直到除数是0退出 被除数为0时直接添加一个值0
		tipsWidth = 0;
		characterCount = 0;
		characterWitdh = SpriteWidth;

		if (lastNumber == 0) {
			SetCharacter(0, 0);
		}

		while(lastNumber % 10 > 0 || lastNumber / 10 > 0)
		{
			int remainder = lastNumber % 10;
			SetCharacter(i, remainder);

			lastNumber = lastNumber / 10;
			i ++ ;
			characterCount ++ ;
		}
	}

	private void SetCharacter(int index, int number)
	{
		if(index >= gameObjectList.Count)
		{
			// A new child gets a UISprite, this object's layer and a z of -20;
			// SetCharacterPosition later overwrites the position.
			GameObject TempGameObject = new GameObject();
			
			TempGameObject.transform.parent = this.transform;
			TempGameObject.layer = this.gameObject.layer;
			
			TempGameObject.AddComponent<UISprite>();
			
			TempGameObject.transform.localPosition = new Vector3(0,0,-20);
			TempGameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
			
			gameObjectList.Add(TempGameObject);
		}

		GameObject mGameObject = gameObjectList[index] as GameObject;
		UISprite mSprite = mGameObject.GetComponent<UISprite>();
		
		if((UnityEngine.Object)null == (UnityEngine.Object)mSprite) 
		{
			return;
		}

		mGameObject.name = number.ToString();

		mSprite.atlas = atlas;

		if(number > -1 && number < 10)
		{
			string strNum = string.Empty;
			// With zeroStart, the sprite name is textPreContent plus the digit. Otherwise, with a
			// prefix, it is the prefix plus the digit + 1, and for digit 9 the prefix's last
			// character is dropped before 10 is appended, so prefix ab gives a10. With no prefix,
			// the name is the digit alone.
			if(zeroStart)
			{
				strNum = textPreContent + number.ToString();
			}
			else
			{
				if(!string.IsNullOrEmpty(textPreContent))
				{
					if(number == 9)
					{
						strNum = textPreContent.Substring(0, textPreContent.Length - 1) + (number + 1).ToString();
					}
					else
					{
						strNum = textPreContent + (number + 1).ToString();
					}
				}
				else
				{
					strNum = number.ToString();
				}

			}
			
			mSprite.spriteName = strNum;

			Vector3 mPosition;

			// Sizes come either from SpriteWidth and SpriteHeight or from the atlas sprite's own
			// size; either way the width is added to tipsWidth, which the Left and Center anchors
			// use.
			if(SetSpriteScale)
			{
				mGameObject.transform.localScale = Vector3.one;
				mGameObject.GetComponent<UISprite>().width = SpriteWidth;
				mGameObject.GetComponent<UISprite>().height = SpriteHeight;

				tipsWidth += SpriteWidth;
			}
			else
			{
				// The sprite is looked up by the name built above, so each generated name needs a
				// matching sprite in the atlas.
				UISpriteData spriteData = atlas.GetSprite(strNum);

				mPosition = new Vector3( spriteData.width, spriteData.height, 1);

				mGameObject.transform.localScale = Vector3.one;

				mGameObject.GetComponent<UISprite>().width = (int)mPosition.x;
				mGameObject.GetComponent<UISprite>().height = (int)mPosition.y;

				tipsWidth += mPosition.x;

				characterWitdh = SpriteWidth;
				characterWitdh = spriteData.width;
			}

			if(SetSpriteDepth)
			{
				mSprite.depth = SpriteDepth;
			}
		}
	}
}
