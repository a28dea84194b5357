/*
 * Checks the main and second language choices: labels, flags, the lists built after a change,
 * detail names, and what is saved for an unknown name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void TheMainLanguageChangesTheLabelsTheFlagAndTheListsBuiltNext()
    {
        // Labels change at once, but the scene list already built stays English until a region is
        // chosen again.
        Host host = App.Start().Run("call showLanguage", "call changeLanguageMainLoading Italian", "call closeLanguage");
        Assert.Equal("Regioni", App.Text("regionsTitleText"));
        Assert.Equal("Mostra pin", App.Text("pinsButtonText"));
        Assert.Equal("Muscoli | Scheletro", App.Text("infoAppNameText"));
        Assert.Equal(1f, App.Obj("italianFlagMainLanguageButton").GetComponent<Image>().color.a);
        Assert.Equal(0.35f, App.Obj("englishFlagMainLanguageButton").GetComponent<Image>().color.a);
        Assert.Equal("scenes: Skull, Head Muscles, Cranial Nerves [locked]", host.Scenes().Trim());
        host.Run("call chooseRegion 1");
        Assert.Equal("scenes: Cranio, Muscoli della testa, Nervi cranici [locked]", host.Scenes().Trim());
        host.Open("Cranio").Run("click Ske_MH4", "frames 5");
        Assert.Equal("Mandibola", App.Text("detailNameText"));
    }

    [Fact]
    public void AnUnknownLanguageNameGivesEnglish()
    {
        string prefs = App.NewPrefs();
        App.Start(prefs).Run("call changeLanguageMainLoading Japanese", "call changeLanguageMainLoading Klingon");
        Assert.Equal("Regions", App.Text("regionsTitleText"));
        Assert.Equal(1f, App.Obj("englishFlagMainLanguageButton").GetComponent<Image>().color.a);
        // Japanese was picked first, so its flag dimmed to 0.35 shows the unknown name replaced
        // that choice rather than being ignored, while the raw name still goes into langPref.
        Assert.Equal(0.35f, App.Obj("japaneseFlagMainLanguageButton").GetComponent<Image>().color.a);
        Assert.Equal("Klingon", PlayerPrefs.GetString("langPref"));
        // The saved unknown name still gives English after a restart.
        App.Start(prefs).Run("call chooseRegion 1");
        Assert.Equal("Regions", App.Text("regionsTitleText"));
    }

    [Fact]
    public void ASecondLanguageEqualToTheMainOneHidesTheSecondName()
    {
        App.Start().Run("call changeLanguageMainLoading German", "call changeLanguageSecondaryLoading German").Open("Skull").Run("click Ske_MH4", "frames 5");
        Assert.Equal("Unterkiefer", App.Text("detailNameText"));
        // When both languages match, the second name line hides; a different second language such
        // as Latin fills it.
        Assert.False(App.Shown("detailName2Text"));
        App.Start().Run("call changeLanguageMainLoading German", "call changeLanguageSecondaryLoading Latin").Open("Skull").Run("click Ske_MH4", "frames 5");
        Assert.Equal("Mandibula", App.Text("detailName2Text"));
    }
}
