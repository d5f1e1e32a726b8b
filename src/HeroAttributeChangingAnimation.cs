using UnityEngine;

/// <summary>
/// Counts the attack, hp, armor and magic resistance labels from their old values to the new ones,
/// showing each change beside its label, green when it rises and red when it falls.
/// </summary>
public class HeroAttributeChangingAnimation : MonoBehaviour
{
    // Attack, hp, armor, magic resistance, in the order Play takes them.
    public UILabel[] valueLabels;
    public UILabel[] deltaLabels;
    public float duration = 1f;

    private int[] fromValues = new int[4];
    private int[] deltas = new int[4];
    private float playTime = -1f;

    public void Play(int attack, int hp, int armor, int magicResistance, int deltaAttack, int deltaHp, int deltaArmor, int deltaMagicResistance)
    {
        fromValues = new int[] { attack, hp, armor, magicResistance };
        deltas = new int[] { deltaAttack, deltaHp, deltaArmor, deltaMagicResistance };
        for (int i = 0; i < 4; i++)
        {
            deltaLabels[i].gameObject.SetActive(deltas[i] != 0);
            deltaLabels[i].text = deltas[i] > 0 ? "[00ff00]+" + deltas[i] + "[-]" : "[ff0000]" + deltas[i] + "[-]";
        }
        playTime = 0f;
        ShowValues(0f);
    }

    public bool IsPlaying()
    {
        return playTime >= 0f;
    }

    // Ends at once with the new values shown.
    public void Stop()
    {
        if (IsPlaying())
        {
            playTime = -1f;
            ShowValues(1f);
        }
    }

    public void HideDeltaLabels()
    {
        foreach (UILabel label in deltaLabels)
        {
            label.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (!IsPlaying())
        {
            return;
        }
        playTime += Time.deltaTime;
        float t = Mathf.Clamp01(playTime / duration);
        ShowValues(t);
        if (t >= 1f)
        {
            playTime = -1f;
        }
    }

    void ShowValues(float t)
    {
        for (int i = 0; i < 4; i++)
        {
            valueLabels[i].text = (fromValues[i] + (int)(deltas[i] * t)).ToString();
        }
    }
}
