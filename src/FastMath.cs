using System;

/// <summary>
/// Table lookups for the trigonometry of the battle positioning, in degrees: sine and cosine at a
/// tenth of a degree, arcsine and arccosine at a thousandth of the ratio. Init builds the tables.
/// </summary>
public class FastMath
{
    private const int STEPS_PER_DEGREE = 10;
    private const int STEPS_PER_UNIT = 1000;

    private static float[] sinTable;
    private static float[] asinTable;

    public static void Init()
    {
        sinTable = new float[360 * STEPS_PER_DEGREE];
        for (int i = 0; i < sinTable.Length; i++)
        {
            sinTable[i] = (float)Math.Sin(i * Math.PI / (180 * STEPS_PER_DEGREE));
        }
        asinTable = new float[2 * STEPS_PER_UNIT + 1];
        for (int i = 0; i < asinTable.Length; i++)
        {
            asinTable[i] = (float)(Math.Asin((double)(i - STEPS_PER_UNIT) / STEPS_PER_UNIT) * 180 / Math.PI);
        }
    }

    public static float fsin(float degree)
    {
        int index = (int)Math.Round(degree * STEPS_PER_DEGREE) % sinTable.Length;
        if (index < 0)
        {
            index += sinTable.Length;
        }
        return sinTable[index];
    }

    public static float fcos(float degree)
    {
        return fsin(degree + 90f);
    }

    public static float fasin(float value)
    {
        return asinTable[(int)Math.Round(Math.Clamp(value, -1f, 1f) * STEPS_PER_UNIT) + STEPS_PER_UNIT];
    }

    public static float facos(float value)
    {
        return 90f - fasin(value);
    }
}
