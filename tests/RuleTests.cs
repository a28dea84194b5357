/*
 * Each test builds a fresh run through App.Start and pushes one rule to its edge: time between
 * clicks, the last layer, a section marked n/a, a group toggle turned off, undoing solo, a
 * selection counter and an out-of-range colour.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the jobs rest on: double-click window, layers, details sections, pins, solo and back,
// the banner counter and the background colours.
public class RuleTests
{
    [Fact]
    public void TwoClicksFurtherApartThanTheTapWindowDoNotFrame()
    {
        // Clicks 8 frames apart stay two selections, while 4 frames apart make a double click that
        // solos the model, so the window lies between the two.
        App.Start().Open("Skull").Run("click Ske_MH3", "frames 8", "click Ske_MH3", "frames 10");
        Assert.True(App.Shown("Ske_M2") && !App.Shown("backButton"));
        App.Start().Open("Skull").Run("click Ske_MH3", "frames 4", "click Ske_MH3", "frames 10");
        Assert.True(!App.Shown("Ske_M2") && App.Shown("backButton"));
    }

    [Fact]
    public void MultiLayerModePeelsEveryLayerThenAddsThemBack()
    {
        // Two less-steps peel every layer in multi mode and the less button hides with nothing
        // left to peel; adding back restores the inner 104 first, then the outer 101.
        Host host = App.Start().Open("Head Muscles").Run("call musclesLayerLessButtonClicked", "call musclesLayerLessButtonClicked");
        Assert.False(App.Shown("Mus_M101") || App.Shown("Mus_M104") || App.Shown("musclesLayerLessButton"));
        host.Run("call musclesLayerMoreButtonClicked");
        Assert.True(App.Shown("Mus_M104") && !App.Shown("Mus_M101") && App.Shown("musclesLayerMoreButton"));
        host.Run("call musclesLayerMoreButtonClicked");
        Assert.True(App.Shown("Mus_M101") && App.Shown("Mus_M104") && !App.Shown("musclesLayerMoreButton"));
        // The layer steps leave unhide-all disabled.
        Assert.False(App.Obj("unhideAllButton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void SingleLayerModeShowsOneLayerAtATimeDownToTheLastAndBack()
    {
        // Single mode starts on the outer layer alone; one less-step shows only 104, disables the
        // outer handles' colliders and hides the less button at the last layer.
        Host host = App.Start().Open("Head Muscles").Run("call musclesLayersModeSwitch");
        Assert.True(App.Shown("Mus_M101") && App.Shown("Mus_M103") && !App.Shown("Mus_M104"));
        host.Run("call musclesLayerLessButtonClicked");
        Assert.True(App.Shown("Mus_M104") && !App.Shown("Mus_M101") && !App.Shown("musclesLayerLessButton"));
        Assert.False(App.Obj("Mus_MH101").GetComponent<Collider>().enabled);
        host.Run("call musclesLayerMoreButtonClicked");
        Assert.True(App.Shown("Mus_M101") && !App.Shown("Mus_M104") && !App.Shown("musclesLayerMoreButton"));
        host.Run("call musclesLayersModeSwitch");
        // Switching back to multi shows every layer again.
        Assert.True(App.Shown("Mus_M101") && App.Shown("Mus_M104"));
        Assert.Equal("Multi Layer", App.Text("musclesLayersModeButtonText"));
    }

    [Fact]
    public void NotApplicableHidesASectionAndTheExpandButtonFollowsTheSystem()
    {
        // Muscle 103's origin is n/a, so its origin panel hides while the other sections and the
        // expand button show; selecting a bone afterwards hides the expand button.
        Host host = App.Start().Open("Head Muscles").Run("click Mus_MH103", "frames 5");
        Assert.False(App.Shown("originPanel"));
        Assert.True(App.Shown("insertionPanel") && App.Shown("actionPanel") && App.Shown("expandDetailsButton"));
        host.Run("call showHideMusclesDetailsPanel");
        Assert.Equal("Less", App.Text("expandDetailsButtonText"));
        host.Run("call showHideMusclesDetailsPanel", "frames 20");
        Assert.Equal("More", App.Text("expandDetailsButtonText"));
        host.Run("click Ske_MH3", "frames 5");
        Assert.Equal("Temporal bone", App.Text("detailNameText"));
        Assert.False(App.Shown("expandDetailsButton"));
    }

    [Fact]
    public void PinsFollowTheirGroupToggle()
    {
        // Turning the bone pins toggle off hides the pins, disables their colliders and the pins
        // button; on again restores them with the Hide Pins label.
        Host host = App.Start().Open("Skull").Run("call showHidePinsClicked", "call showFilterGroups", "toggle \"Group Bones Pins Toggle\" off");
        Assert.False(App.Shown("PSke_A51") || App.Obj("PSke_51").GetComponent<Collider>().enabled);
        Assert.False(App.Obj("pinsButton").GetComponent<Button>().interactable);
        host.Run("toggle \"Group Bones Pins Toggle\" on");
        Assert.True(App.Shown("PSke_A51") && App.Obj("pinsButton").GetComponent<Button>().interactable);
        Assert.Equal("Hide Pins", App.Text("pinsButtonText"));
    }

    [Fact]
    public void BackFromSoloRestoresTheOthersTheButtonsAndThePeeledLayers()
    {
        // After a peel, soloing a bone hides the remaining layer and disables the filter, the
        // other colliders and the layer buttons; back restores those but keeps layer 101 peeled,
        // its collider still off.
        Host host = App.Start().Open("Head Muscles").Run("call musclesLayerLessButtonClicked", "click Ske_MH2 twice", "frames 10");
        Assert.True(App.Shown("Ske_M2") && !App.Shown("Ske_M3") && !App.Shown("Mus_M104") && !App.Shown("musclesLayerLessButton"));
        Assert.False(App.Obj("filterButton").GetComponent<Button>().interactable || App.Obj("Ske_MH3").GetComponent<Collider>().enabled);
        host.Run("call back", "frames 5");
        Assert.True(App.Shown("Ske_M3") && App.Shown("Mus_M104") && !App.Shown("Mus_M101") && App.Shown("musclesLayerLessButton"));
        Assert.True(App.Obj("filterButton").GetComponent<Button>().interactable && App.Obj("Ske_MH3").GetComponent<Collider>().enabled);
        Assert.False(App.Obj("Mus_MH101").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void TheBannerOpensOnTheFifthSelectionWhileUnpaid()
    {
        // Four selections ten frames apart, past the tap window, leave the banner shut; the fifth
        // opens it while unpaid.
        Host host = App.Start().Open("Skull").Run("click Ske_MH2", "frames 10", "click Ske_MH3", "frames 10", "click Ske_MH4", "frames 10", "click Ske_MH5", "frames 10");
        Assert.False(App.Shown("inAppCanvas"));
        host.Run("click Ske_MH2", "frames 2");
        Assert.True(App.Shown("inAppCanvas"));
    }

    [Fact]
    public void BackgroundColoursOneToThreeAndOneOutOfRange()
    {
        string prefs = App.NewPrefs();
        Host host = App.Start(prefs).Run("call chooseBackgroundColor 2");
        Assert.Equal(new Color(0, 0, 0), Camera.main.backgroundColor);
        host.Run("call chooseBackgroundColor 1");
        Assert.Equal(new Color(0.25f, 0.25f, 0.25f), Camera.main.backgroundColor);
        // Choice 4 is out of range and changes nothing, neither the camera nor the saved choice,
        // which still gives colour 1 after a restart.
        host.Run("call chooseBackgroundColor 4");
        Assert.Equal(new Color(0.25f, 0.25f, 0.25f), Camera.main.backgroundColor);
        App.Start(prefs);
        Assert.Equal(new Color(0.25f, 0.25f, 0.25f), Camera.main.backgroundColor);
    }
}
