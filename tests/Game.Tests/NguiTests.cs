using System;
using UnityEngine;
using Xunit;

// The project's NGUI-driven pieces under the player loop.
public class NguiTests : IDisposable
{
    public NguiTests()
    {
        PlayerLoopHost.Reset();
    }

    public void Dispose()
    {
        PlayerLoopHost.Reset();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoopHost.Frame(0.1f);
        }
    }

    [Fact]
    public void ATweenArrayPlaysItsStepsOneAfterAnother()
    {
        GameObject card = new GameObject("Card");
        Vector3 right = new Vector3(100, 0, 0);
        Vector3 up = new Vector3(100, 100, 0);
        TweenArray array = TweenArray.Begin(new GameObject("Timeline"), 2f,
            new TweenPositionData(card, 1f, right), new TweenPositionData(card, 1f, up));

        // 0.1 s a frame: for the first second the card only moves right.
        Frames(9);
        Assert.Equal(0f, card.transform.localPosition.y);
        Assert.InRange(card.transform.localPosition.x, 70f, 100f);

        // Then the second step takes it up, and both tweens stop at the end.
        Frames(20);
        Assert.True(Vector3.Distance(up, card.transform.localPosition) < 0.01f, card.transform.localPosition.ToString());
        Assert.False(array.enabled);
        Assert.False(card.GetComponent<TweenPosition>().enabled);
    }
}
