/*
 * Cuts a texture holding a width-by-height grid of frames into separate Texture2D frames and plays
 * them as a preview. Setting texture, width or height marks the data dirty and stops playback.
 * CanBuildFrames gates BuildFrames, which rebuilds frameList, mirrors it into newTexList and
 * resets timing. newTexList holds null in the slots of disabled frames (see SwitchFrame).
 * UpdatePreviewFrame steps frameIndex through the non-null slots, giving each one playDuration
 * divided by the enabled count.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class SequenceFrameDivide : MonoBehaviour 
{
	//工程内容
	private int _width = 1;
	private int _height = 1;
	private Texture2D _texture;
	public int frameWidth = 0;			//图片本身的宽，即原图的宽/帧数
	public int frameHeight = 0;

	//播放控制
	public float _playDuration = 2.0f;	//这一组动画播放时长，也是播放速度的依据
	public bool reverse = false;	//反向播放动画
	public bool refresh = false;	//外部的刷新命令
	public int frameIndex = 0;		//当前帧数的索引

	/// <summary>
	/// Number of non-null slots in newTexList; it sets the per-frame time.
	/// </summary>
	private int avaiableFrameCount;

	private float lastFrameTime;	//记录上一次播放时间
	private float frameTime;		//每一帧播放的时长
	[System.NonSerialized]
	public List<Texture2D> frameList = new List<Texture2D>();			//存储每一帧的图片

	/// <summary>
	/// isDirty means the frames must be rebuilt; canUpdate means built frames are ready to preview.
	/// </summary>
	public bool isDirty = false;
	public bool canUpdate = false;

	//存储编辑器显示的帧的列表，通过这个Mask来选择几帧播出，和frameList一起，组成一个新的列表，以可用的列表为基础正常播放即可
	public List<Texture2D> newTexList = new List<Texture2D>();

	public Texture2D texture
	{
		get
		{
			return _texture;
		}
		set
		{
			_texture = value;
			canUpdate = false;
			isDirty = true;
		}
	}
	public int width
	{
		get 
		{
			return _width;
		}
		set
		{
			_width = value;
			canUpdate = false;
			isDirty = true;
		}
	}

	/// <summary>
	///长图片上图片数 
	/// </summary>
	public int height
	{
		get
		{
			return _height;
		}
		set
		{
			_height = value;
			canUpdate = false;
			isDirty = true;
		}
	}

	/// <summary>
	/// 播放时长
	/// </summary>
	public float playDuration
	{
		get
		{
			return _playDuration;
		}
		set
		{
			_playDuration = value;
			UpdateFrameDuration();
		}
	}


	void OnDestroy()
	{
		ReleaseFrameList();
	}

	private void ReleaseFrameList () 
	{
		//释放内存
		//先销毁场景中的对象，再进行释放
		foreach(Texture2D t in frameList)
		{
			// The frame textures are created in code, so they are destroyed here explicitly.
			// newTexList only references the same objects, so clearing it is enough.
			DestroyImmediate(t);
		}
		
		frameList.Clear();
		newTexList.Clear();
		avaiableFrameCount = 0;
	}
	
	public bool CanBuildFrames()
	{
		if(width < 1 || width > 100)
		{
			return false;
		}
		if(height < 1 || height >100)
		{
			return false;
		}
		if(texture == null)
		{
			return false;
		}
		return isDirty;
	}

	/// <summary>
	/// 从原始的贴图，建立帧列表
	/// </summary>
	public void BuildFrames()
	{
		isDirty = false;
		//当贴图，高度或者宽度改变的时候，调用此方法

		//释放所有帧列表的内容。
		ReleaseFrameList();

		// Integer division drops leftover pixels; for example, a 256-pixel-wide texture with 3
		// columns gives 85-pixel frames.
		frameWidth = texture.width / width;
		frameHeight = texture.height / height;
		//生成每一帧的贴图
		
        for (int i = 0; i < height; ++i)
        {
            for (int j = 0; j < width; ++j)
            {
                //设置源图片上对应的点的坐标的像素。
                Color[] pixels = texture.GetPixels(j* texture.width / width, i * texture.height / height, frameWidth, frameHeight); 
                //设置临时图片绘制目标矩形：从X:0,宽dx,Y：0，高:dy的范围内读像素　　
                Texture2D temp = new Texture2D(frameWidth, frameHeight, TextureFormat.ARGB32, false);
                //将读到的像素写到临时图片上．　 
                temp.SetPixels(pixels);
                //写像素　　
                temp.Apply();
                frameList.Add(temp) ;
            }
        }

		RefreshNewList();
		UpdateFrameDuration();

		canUpdate = true;
	}

	/// <summary>
	///	反转frameList,复制出一个对应的newList
	/// </summary>
	public void ReverseFrames()
	{
		if(frameList.Count == 0)
		{
			return;
		}
		int index = 0;
			//参考一下VectorUtil.Reverse<T>
		for (int i = height - 2; i >= 0; i--) 		//第0行是底
		{
			for (int j = 0; j < width; j++) 		//第0列是左边
			{
				index = i * width + j;
				// Appends row i to the end and then removes it from its old place. With 3 rows r0,
				// r1, r2: i=1 gives r0, r2, r1; i=0 gives r2, r1, r0. Row order is reversed and
				// the order within each row is kept.
				frameList.Add(frameList[index]);
			}
			//删除一行
			frameList.RemoveRange(i * width, width);
		}

		RefreshNewList();
	}	

	public void RefreshNewList()
	{
		newTexList.Clear();
		newTexList.AddRange(frameList);		
		
		avaiableFrameCount = newTexList.Count;
	}

	public void SwitchFrame(int index)
	{
		// Toggles one slot: a null slot is restored from frameList, and a filled slot is nulled.
		// The index must be valid in both lists.
		if(newTexList[index] == null)
		{
			newTexList[index] = frameList[index];
			avaiableFrameCount++;
		}else{
			newTexList[index] = null;
			avaiableFrameCount--;
		}

		UpdateFrameDuration();
	}

	private void UpdateFrameDuration()
	{
		if(avaiableFrameCount != 0)
		{
			// For example, 2.0 seconds over 8 enabled frames gives 0.25 s per frame; with no
			// enabled frames it falls back to 1 to avoid dividing by zero.
			frameTime = _playDuration / avaiableFrameCount;
		}else{
			frameTime = 1;
		}
		lastFrameTime = Time.realtimeSinceStartup;
		frameIndex = 0;	//重置播放帧。
	}

	public bool UpdatePreviewFrame()
	{
		if(newTexList.Count == 0)
		{
			canUpdate = false;
			return false;
		}
		
		// Stays on the current frame while it is enabled and its time has not run out. Otherwise
		// it advances, wrapping around, at most Count steps to the next non-null slot, and returns
		// false if every slot is null.
		if (newTexList[frameIndex] != null && ((Time.realtimeSinceStartup - lastFrameTime) < frameTime))
		{
			return true;
		} else {
            lastFrameTime = Time.realtimeSinceStartup;
			
			for(int i = 0; i < newTexList.Count; i++ )
			{
				frameIndex++;
				if(frameIndex >= newTexList.Count)
				{
					frameIndex = 0;
				}

				if(newTexList[frameIndex] != null)
				{
					return true;
				}
			}

            return false;
		}
	}
}
