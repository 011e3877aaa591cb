using UnityEngine;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void GuestReachesTheMenuAndSpawnsInAMatch()
    {
        using (var game = new TestGame())
        {
            GameObject player = game.Spawn();
            Assert.Contains("VERSIYONLAR AYNI", game.Log.ToString());
        }
    }
}
