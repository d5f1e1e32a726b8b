/*
 * Drives one red dot from several red-point events at once. eventDic keeps a flag per event key,
 * and each handler updates only its own flag. The dot is then shown when any flag is true. Awake
 * seeds and subscribes SignInCanSign and CanStrengthRaise plus the panel-close handler, and
 * OnDestroy removes the same three. For example, SignInCanSign with 2 and CanStrengthRaise with 0
 * shows the dot; a later SignInCanSign with 0 leaves both flags false and hides it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FengBao_StaticData;

public class UIRedPointActivity : MonoBehaviour {

    public GameObject redPointImage;
    public String panelName = "";
    /// <summary>
    /// Maps an event key string to whether that event currently wants the dot. It starts with the
    /// two subscribed keys set to false.
    /// </summary>
    Dictionary<string, bool> eventDic;

    void Awake()
    {
        // Built and seeded before the subscriptions below, since every handler writes into it.
        eventDic = new Dictionary<string, bool>();
        eventDic.Add(EmRedPointType.SignInCanSign.ToString(), false);
        eventDic.Add(EmRedPointType.CanStrengthRaise.ToString(), false);

        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(EmRedPointType.SignInCanSign.ToString(), HandleSignInCanSign);
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(EmRedPointType.CanStrengthRaise.ToString(), HandleCanStrengthRaise);
        RedPointManager.panelCloseDelegate += OnPanelClose;
    }

    void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(EmRedPointType.SignInCanSign.ToString(), HandleSignInCanSign);
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(EmRedPointType.CanStrengthRaise.ToString(), HandleCanStrengthRaise);
        RedPointManager.panelCloseDelegate -= OnPanelClose;
    }

    void HandleSignInCanSign(params System.Object[] paras)
    {
        String key = EmRedPointType.SignInCanSign.ToString();
        // An empty payload clears only this key's flag. The dot can stay on if another key is
        // still true.
        if (paras == null || paras.Length == 0)
        {
            // Overwritten by the scan below, which decides the final state.
            redPointImage.SetActive(false);
            eventDic[key] = false;
            // Any true flag shows the dot and ends the scan. Only an all-false dictionary reaches
            // the hide below.
            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
        else
        {
            // The payload is a count: above 0 sets the flag, while 0 or below clears it.
            int num = (int)paras[0];
            if (num > 0)
            {
                eventDic[key] = true;
            }
            else
            {
                eventDic[key] = false;
            }

            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
    }

    /// <summary>
    /// Same pattern for MonthCardCanAward. Awake neither subscribes this handler nor seeds its key.
    /// Assigning through the indexer adds the key on the first call, so from then on it joins the
    /// scan.
    /// </summary>
    void HandleMonthCardCanAward(params System.Object[] paras)
    {
        String key = EmRedPointType.MonthCardCanAward.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[key] = false;
            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
        else
        {
            int num = (int)paras[0];
            if (num > 0)
            {
                eventDic[key] = true;
            }
            else
            {
                eventDic[key] = false;
            }

            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
    }

    void HandleGrowthFundCanAward(params System.Object[] paras)
    {
        String key = EmRedPointType.GrowthFundCanAward.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[key] = false;
            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
        else
        {
            // This handler takes a List<RedPointInfo> instead of a count. A non-empty list sets
            // the flag. A null payload, or an object of another type (for which the as cast yields
            // null), clears it.
            List<RedPointInfo> list = paras[0] as List<RedPointInfo>;
            if (list!=null&&list.Count>0)
            {
                eventDic[key] = true;
            }
            else
            {
                eventDic[key] = false;
            }

            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
    }

    /// <summary>
    /// The other key subscribed in Awake; it follows the same count rule as HandleSignInCanSign.
    /// </summary>
    void HandleCanStrengthRaise(params System.Object[] paras)
    {
        String key = EmRedPointType.CanStrengthRaise.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[key] = false;
            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
        else
        {
            int num = (int)paras[0];
            if (num > 0)
            {
                eventDic[key] = true;
            }
            else
            {
                eventDic[key] = false;
            }

            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
    }

    /// <summary>
    /// Same list rule as HandleGrowthFundCanAward, under the ShareRedPont key.
    /// </summary>
    void HandleShareRedpoint(params System.Object[] paras)
    {
        String key = EmRedPointType.ShareRedPont.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[key] = false;
            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
        else
        {
            List<RedPointInfo> list = paras[0] as List<RedPointInfo>;
            if (list != null && list.Count > 0)
            {
                eventDic[key] = true;
            }
            else
            {
                eventDic[key] = false;
            }

            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
    }

    /// <summary>
    /// Same list rule, under InviteActive. Like the two list handlers above, its key is added to
    /// eventDic on its first call.
    /// </summary>
    void HandleInviteActive(params System.Object[] paras)
    {
        String key = EmRedPointType.InviteActive.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[key] = false;
            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
        else
        {
            List<RedPointInfo> list = paras[0] as List<RedPointInfo>;
            if (list != null && list.Count > 0)
            {
                eventDic[key] = true;
            }
            else
            {
                eventDic[key] = false;
            }

            foreach (bool value in eventDic.Values)
            {
                if (value)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
        }
    }

    public void OnPanelClose(params object[] paras)
    {
        if (!String.IsNullOrEmpty(panelName))
        {
            // Only the first argument is read, as the name of the closed panel. A match hides the
            // dot without changing any flag, so the next event recomputes the state.
            string name = (string)paras[0];

            if (name == panelName)
            {
                redPointImage.gameObject.SetActive(false);
            }
        }
    }
}
