/*
 * Keeps three player settings in one scene component: graphics quality, whether battle numbers
 * show, and whether push messages are on. Awake makes the component the static instance, and
 * LoadData reads the settings from PlayerPrefs. Each setter first pushes the value into the system
 * that uses it (particle quality, BattleTip, NotificationManager). Only then does it compare with
 * the stored field and save, so reapplying an unchanged value still refreshes that system without
 * writing PlayerPrefs.
 */
using UnityEngine;

public class GameSettingData : MonoBehaviour
{
    //游戏画质
    private GameGraphicsType gameGraphicsType;
    //显示战斗数字
    private ShowBattleNumberType showBattleNumberType = ShowBattleNumberType.SHOW;
    //是否接收Push消息
    private PushMessageStatus enablePushMessage = PushMessageStatus.ENABLE;


    public static GameSettingData instance = null;
    void Awake()
    {
        // The shared instance is whichever component last ran Awake; earlier instances are not
        // cleared.
        instance = this;
        LoadData();
    }

    //游戏画质
    public GameGraphicsType GetGameGraphicsType
    {
        get
        {
            return this.gameGraphicsType;
        }
    }
    public void SetGraphicsType(GameGraphicsType graphics)
    {
        // This runs before the equality check, so LoadData's call with the stored value still sets
        // the particle flag.
        ParticleQualityManager.lowQuality = graphics == GameGraphicsType.LOW;
        if (this.gameGraphicsType != graphics)
        {
            this.gameGraphicsType = graphics;
            SaveData();
        }
    }

    //显示战斗数字
    public ShowBattleNumberType GetShowBattleNumberType
    {
        get
        {
            return this.showBattleNumberType;
        }
    }

    public void SetBattleNumberType(ShowBattleNumberType battleNumberType)
    {
        BattleTip.showDamageType = (int)battleNumberType;
        if (this.showBattleNumberType != battleNumberType)
        {
            this.showBattleNumberType = battleNumberType;
            SaveData();
        }
    }

    //点击推送消息逻辑
    public void SetPushMesageType(PushMessageStatus type)
    {
        // Turning push messages off also cancels every pending notification at once.
        NotificationManager.GetInstance().EableNotification = type == PushMessageStatus.ENABLE ? true : false;
        if(!NotificationManager.GetInstance().EableNotification)
        {
            NotificationManager.GetInstance().CancelAllNotify();
        }
        
        if (this.enablePushMessage != type)
        {
            this.enablePushMessage = type;
            SaveData();
        }
    }

    //载入设置内容
    private void LoadData()
    {
        // LoadData assigns each field before calling its setter, so the setter sees no change and
        // skips SaveData. For example, a stored HIGH sets the field to HIGH, then
        // SetGraphicsType(HIGH) clears lowQuality and saves nothing. Missing keys default to LOW,
        // SHOW and ENABLE.
        gameGraphicsType = (GameGraphicsType)PlayerPrefs.GetInt("GameGraphicsType", (int)GameGraphicsType.LOW);
        SetGraphicsType(gameGraphicsType);

        showBattleNumberType = (ShowBattleNumberType)PlayerPrefs.GetInt("ShowBattleNumberType", (int)ShowBattleNumberType.SHOW);
        SetBattleNumberType(showBattleNumberType);

        // MyIcon is only read here; SaveData never writes this key.
        Main.myIcon = PlayerPrefs.GetInt("MyIcon", 0);

        enablePushMessage = (PushMessageStatus)PlayerPrefs.GetInt("PushMessageStatus", (int)PushMessageStatus.ENABLE);
        SetPushMesageType(enablePushMessage); 
    }

    private void SaveData()
    {
        // All three keys are written together, so changing one setting rewrites the other two with
        // their current values.
        PlayerPrefs.SetInt("GameGraphicsType", (int)gameGraphicsType);
        PlayerPrefs.SetInt("ShowBattleNumberType", (int)showBattleNumberType);
        PlayerPrefs.SetInt("PushMessageStatus", (int)enablePushMessage);
        PlayerPrefs.Save();
    }
}
