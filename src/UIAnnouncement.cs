/*
 * Splits a '|'-separated announcement string into '&'-separated NoticeInfo records and orders them
 * by index, highest first. It then fills a collapsible list with them and shows the first entry's
 * image. Clicking an item first collapses the item that is already open, then expands the new one
 * and switches the image. The selectedItem field is shared by _OnOpen and OnItemClicked and holds
 * the last opened item. Opening and closing the panel each send a mark point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


	/// <summary>
	/// One parsed announcement: title, body text, a sort key, a type that picks the badge, and a
	/// texture id that stays 0 when the fifth field is missing.
	/// </summary>
	public class NoticeInfo
	{
		public string title = string.Empty;
        public string info = string.Empty;
        public int index;
        public NoticeType type;
        public int textureID;
	}

	/// <summary>
	/// 公告
	/// </summary>
	public class UIAnnouncement : UIPanelCtrlBase
	{
        public UITextureCtrl textureImage;
		public UIScrollView infoScrollView;
		public UIPanel infoPanel;
		public UICollapsibleListCtrl listCtrl;
		private UIAnnouncementItem selectedItem;

		/// <summary>
		/// 打开面板时的回调函数。
		/// </summary>
		protected override void _OnOpen (params object[] obj)
		{	
			// 打开面板打点
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.OpenAnnouncement);

            // obj[0] must be a string, or the cast throws. For example, "A&B&3&1|C&D&5&0&12" gives
            // two notices: index 3 with no texture, and index 5 with texture 12.
            string strs = (string)obj[0];
            string[] notices = strs.Split('|');
			List<NoticeInfo> noticesData = new List<NoticeInfo>();

			for(int i = 0; i < notices.Length; i ++)
            {
                string[] singleNotice = notices[i].Split('&');
                // Entries with fewer than four fields are skipped without a message. A non-numeric
                // index, type or texture field makes int.Parse throw and stops the whole open.
                if(singleNotice.Length >= 4)
                {
                    NoticeInfo info = new NoticeInfo();
                    info.title = singleNotice[0];
                    info.info = singleNotice[1];
                    info.index = int.Parse(singleNotice[2]);
                    info.type = (NoticeType)int.Parse(singleNotice[3]);

                    if(singleNotice.Length >= 5)
                    {
                        info.textureID = int.Parse(singleNotice[4]);
                    }

                    noticesData.Add(info);
                }               
            }

			// When nothing parses, the list and the selection are left untouched.
			if(noticesData.Count == 0)
			{
				Debug.LogError("no notice");
				return;
			}

            // Bubble sort, highest index first: indices 3 and 5 end up as 5, 3. The strict < never
            // swaps equal indices, so those keep their input order.
            for(int i = 0; i < noticesData.Count; i ++)
            {
                for(int j = 0; j < noticesData.Count - 1 - i; j++)
                {
                    if(noticesData[j].index < noticesData[j +1].index)
                    {
                        NoticeInfo tep = noticesData[j + 1];
                        noticesData[j + 1] = noticesData[j];
                        noticesData[j] = tep;
                    }
                }
            }

            listCtrl.Set(noticesData.Count, noticesData);
			listCtrl.SetCallBackFunction(gameObject, "OnItemClicked");
			// The first list entry becomes the selection, so the first click can collapse it
			// before expanding another item.
			selectedItem = listCtrl.itemList[0] as UIAnnouncementItem;

            //显示第一条公告的图片
            if(selectedItem.noticeData != null && selectedItem.noticeData.textureID > 0)
            {
                textureImage.SetTexture(selectedItem.noticeData.textureID);
            }

			infoScrollView.ResetPosition();
		}

		/// <summary>
		/// 关闭面板时的回调函数
		/// </summary>
		protected override void _OnClose ()
		{
            // 关闭面板打点
			if (Main.GetInstance() != null)
			{
				Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.CloseAnnouncement);
			}
		}

		/// <summary>
		/// 派发按钮点击回调函数
		/// </summary>
		private void OnItemClicked(UIAnnouncementItem item)
		{
			// Stops the scroll view's spring motion before items change size.
			infoScrollView.DisableSpring();

			if (selectedItem != null)
			{
				if (selectedItem.myIndex != item.myIndex)
				{
					// If the old item is still expanded, the new item's expansion is passed to
					// HideClick as a callback, so it runs after the hide instead of at the same
					// time.
					if (!selectedItem.isCollapsed)
					{
						UIAnnouncementItem oldItem = selectedItem;
						CommonDefine.voidfunc clicks = delegate() {
							item.ClickTitleBar();
							// If the old item has scrolled out of view, the panel is reset to the
							// top and moved down by titleBarHeight*myIndex. For example, a height
							// of 60 and index 3 move it 180 units, which brings the new item's
							// title bar into view.
							if (!oldItem.widget.isVisible)
							{
								infoPanel.transform.localPosition = Vector3.zero;
								infoPanel.clipOffset = Vector2.zero;
								infoScrollView.MoveRelative(new Vector3(0, item.titleBarHeight * item.myIndex, 0));
							}
						};
						selectedItem.HideClick(clicks);
					}
					else
					{
						item.ClickTitleBar();
					}
				}
				else
				{
					// Clicking the item that is already selected toggles it through ClickTitleBar.
					item.ClickTitleBar();
				}
			}
			else
			{
				item.ClickTitleBar();
			}

            //显示对应图片
            if(item.noticeData != null && item.noticeData.textureID > 0)
            {
                textureImage.SetTexture(item.noticeData.textureID);
            }

			selectedItem = item;
		}

		/// <summary>
		/// 关闭面板按钮回调
		/// </summary>
		public void OnClickClose()
		{
			CloseClick();
		}
	}
