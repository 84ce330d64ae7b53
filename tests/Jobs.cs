using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
    public Jobs()
    {
        Host.Reset();
    }

    [Fact]
    public void WalkMovesZurganAndStopsAtTheRoomsEdge()
    {
        Moving zurgan = new GameObject("Zurgan").AddComponent<Moving>();
        zurgan.asa = new GameObject("Step").AddComponent<AudioSource>();
        Host.Press(KeyCode.D);
        Host.Frame(0.02f);
        Assert.Equal(0.1f, zurgan.transform.position.x, 4);
        Assert.Equal(-1, zurgan.transform.localScale.x);
        Assert.Equal(0.2f, zurgan.asa.volume);
        for (int n = 0; n < 100; n++)
        {
            Host.Frame(0.02f);
        }
        Assert.InRange(zurgan.transform.position.x, 7, 7.1f);
        Assert.Equal(0, zurgan.asa.volume);
    }
}
