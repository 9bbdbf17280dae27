using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void AnAssetMadeFromTheEditorsMenuHoldsItsDefaults()
    {
        Assert.Equal("Slots Data Container/New Slots Data", typeof(DralaRelSlotsData).GetCustomAttribute<CreateAssetMenuAttribute>().menuName);
        DralaRelSlotsData data = ScriptableObject.CreateInstance<DralaRelSlotsData>();
        Assert.Equal(new[] { 8, 8, 8 }, new[] { data.allSlotsReelImages.Length, data.threeMatchPrizes.Length, data.twoMatchPrizes.Length });
        Assert.Equal(DralaRelSlotsData.fixedReelsNum, data.allSlotsReelImages.Length);
        Assert.Equal(0, data.holdNnudgeChanceRange);
        Assert.Equal((10f, 3f, 2f), (data.timeAllReelsSpin, data.timeLastTwoReelsSpin, data.timeLastReelSpin));
        Assert.Equal(Color.clear, data.masterFrameColor);
        Assert.Equal("£ ", data.currencyPrefix);
    }
}
