/*
 * Plays the title and credits scenes. The tests check how space presses and camera animation
 * messages step the Title parameter and show each graphic in turn, and how the credits speak twice
 * and then load the titles again.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class TitleTests
{
    [Fact]
    public void TitleSequenceStepsAndShowsEachGraphic()
    {
        Load("S0_Titles");
        string log = Run("space", "send TitleCamera Increment", "space", "send TitleCamera Increment",
            "send TitleCamera Increment", "send TitleCamera IncrementLast", "");

        Assert.Equal(6, Get<Animator>("TitleCamera").GetFloat("Title"));
        Assert.Equal(2, Count(log, "spawn auselect(Clone)"));
        Assert.True(log.IndexOf("show Title2") < log.IndexOf("show Title3"));
        Assert.True(log.IndexOf("show Title3") < log.IndexOf("show Title4"));
        Assert.Equal(new[] { false, false, false, true },
            new[] { "Title1", "Title2", "Title3", "Title4" }.Select(t => Host.Find(t).active));
        // Every message sent in the sequence finds a method to receive it.
        Assert.DoesNotContain("no receiver", log);
    }

    [Fact]
    public void SpaceWaitsForIncrementAndStopsAtFour()
    {
        Load("S0_Titles");
        Animator anim = Get<Animator>("TitleCamera");
        // The second space, with no Increment since the first, leaves Title at 1.
        Run("space", "", "space", "");
        Assert.Equal(1, anim.GetFloat("Title"));

        Run("send TitleCamera Increment", "space", "send TitleCamera Increment", "", "space", "");
        Assert.Equal(4, anim.GetFloat("Title"));
    }

    [Fact]
    public void CreditsSpeakTwiceAndReturnToTitles()
    {
        Load("S3_Credits");
        Assert.Equal(2, Count(Run("send Credits EndVO"), "spawn benendvo(Clone)"));

        Run("send Credits TheEnd");
        // TheEnd loads S0_Titles, and its TitleCamera is then found in the new scene.
        Assert.Equal("S0_Titles", Host.scene);
        Assert.NotNull(Host.Find("TitleCamera"));
    }
}
