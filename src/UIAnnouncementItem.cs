/*
 * Shows one NoticeInfo inside the collapsible announcement list. SetData takes the entry at this
 * item's index from the list passed as user data. SetItemData writes the title and body, reports
 * the body label's height as contentHeight, and shows a badge for HOT or NEW notices.
 */
using System.Collections.Generic;
using UnityEngine;

	/// <summary>
	/// 公告子项脚本
	/// </summary>
    public class UIAnnouncementItem : UICollapsibleListItemCtrlBase
    {
        /// <summary>
        /// 标题
        /// </summary>
        public UILabel titleLabel;
        
        /// <summary>
        /// 内容
        /// </summary>
        public UILabel contentLabel;

        /// <summary>
        /// 预留给活动类型公告
        /// </summary>
        public UISprite sprStats;
        
        /// <summary>
        /// 预留给活动类型公告
        /// </summary>
        public UILabel lblStats;

        /// <summary>
        /// Read by UIAnnouncement to pick the texture when this item opens or is clicked.
        /// </summary>
        public NoticeInfo noticeData;

        /// <summary>
        /// UIAnnouncement checks its visibility to decide whether to scroll back to the clicked
        /// item.
        /// </summary>
        public UIWidget widget;
      
        /// <summary>
        /// 设置数据
        /// </summary>
        public override void SetData(int itemIndex, object userData)
        {
            // A null user data leaves the item as it was. Otherwise userData must be a
            // List<NoticeInfo> with itemIndex inside its range.
            if (userData == null)
            {
                return;
            }

            List<NoticeInfo> tempList = (List<NoticeInfo>)userData;

            noticeData = tempList[itemIndex];

            SetItemData(noticeData);
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="info">公告数据</param>
        public void SetItemData(NoticeInfo info)
        {
            noticeData = info;
            titleLabel.text = info.title;
            contentLabel.text = info.info;

            // Read after the body text is set, so contentHeight matches the new text.
            contentHeight = contentLabel.height;

            // Only NORMAL, HOT and NEW change the badge. Any other type leaves sprStats in
            // whatever state the item had before.
            switch (info.type) 
            {
                case NoticeType.NORMAL:
                    sprStats.gameObject.SetActive(false);
                    break;
                case NoticeType.HOT:
                    sprStats.gameObject.SetActive(true);
                    lblStats.text = StormLocalization.Get("最火");
                    break;
                case NoticeType.NEW:
                    sprStats.gameObject.SetActive(true);
                    lblStats.text = StormLocalization.Get("最新");
                    break;
                default:
                    break;
            }
        }

        public void Select(bool s)
        {
            
        }
    }
