/*
 * Checks, for each banner handler, that the AdManager sequence show, hide, show creates the banner
 * once and then toggles it, by capturing the console, where the AdMob stub logs. Each case
 * deactivates its banner afterwards, because AdManager's Awake takes the first active
 * BannerAdHandlerMB, and a banner left active from the previous case would be found instead of the
 * new one.
 */
using System;
using System.IO;
using BundleFramework.Managers;
using UnityEngine;
using Xunit;

public class BannerTests
{
    [Theory]
    [InlineData(nameof(Prime31AdmobBannerImpl))]
    [InlineData(nameof(AdmobBannerADImpl))]
    public void BannerIsCreatedOnceThenHiddenAndShownAgain(string handler)
    {
        Scene.Start();
        GameObject banner = Program.BuildBanner(handler);
        AdManager ads = banner.GetComponent<AdManager>();
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            ads.ShowBanner();
            ads.HideBanner();
            ads.ShowBanner();
        }
        finally {
            Console.SetOut(console);
            banner.SetActive(false);
        }
        Assert.Equal(new[] {
            "AdMob: create BANNER banner admob-banner-id-placeholder at BottomCenter",
            "AdMob: hide banner",
            "AdMob: show banner"
        }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
