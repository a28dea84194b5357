/*
 * Drives the whole program through a fresh Host for each App.Start, sending the commands a user or
 * a piped session would (press, click, tap, drag, wheel, calling a handler by name, advancing
 * frames), then reads object state, UI text, animator states and the host's printed output. Tests
 * that need a restart give the same prefs folder to two Start calls, so the second run sees only
 * what the first saved. Start resets the scripts' static fields and Engine.Objects is shared, so
 * these tests rely on running one at a time.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/jobs.md, through the start's scene and the program's own handlers.
public class JobTests
{
    [Fact]
    public void StartRestoresTheSavedChoicesAndListsRegionOne()
    {
        string prefs = App.NewPrefs();
        // This first run only saves choices: background 2, Italian main language, German second
        // language and a help press; the second Start on the same prefs must read them all back.
        App.Start(prefs).Run("call chooseBackgroundColor 2", "call changeLanguageMainLoading Italian", "call changeLanguageSecondaryLoading German", "call showHelp");
        Host host = App.Start(prefs);
        // Background choice 2 is black, as RuleTests also checks.
        Assert.Equal(new Color(0, 0, 0), Camera.main.backgroundColor);
        Assert.Equal("Regioni", App.Text("regionsTitleText"));
        Assert.Equal(1f, App.Obj("germanFlagSecondaryLanguageButton").GetComponent<Image>().color.a);
        // The region one list comes out in the saved main language, and the paid nerve scene keeps
        // its locked mark.
        Assert.Equal("scenes: Cranio, Muscoli della testa, Nervi cranici [locked]", host.Scenes().Trim());
        Assert.True(App.Obj("storeButton").activeSelf);
        host.Open("Cranio");
        // A null state means the help button plays no animation once a help press has been saved.
        Assert.Null(App.Obj("helpButton").GetComponent<Animator>().state);
    }

    [Fact]
    public void ChoosingARegionLightsItsButtonAndListsItsScenes()
    {
        // Region 3 is the upper limb: its button text turns white while the head button greys to
        // 0.51.
        Host host = App.Start().Run("call chooseRegion 3");
        Assert.Equal(new Color(1, 1, 1), App.Obj("regionUpperLimbButtonText").GetComponent<Text>().color);
        Assert.Equal(new Color(0.51f, 0.51f, 0.51f), App.Obj("regionHeadButtonText").GetComponent<Text>().color);
        Assert.Equal("scenes: Upper Limb Muscles, Upper Limb Veins [locked]", host.Scenes().Trim());
    }

    [Fact]
    public void OpeningAFreeSceneLoadsItsRegionAndAPaidOneOpensTheBanner()
    {
        // Pressing a locked scene opens the purchase canvas instead of loading it, so no object of
        // that name appears.
        Host host = App.Start().Run("press \"Cranial Nerves\"", "frames 5");
        Assert.True(App.Shown("inAppCanvas"));
        Assert.DoesNotContain(Engine.Objects, g => g.name == "Cranial Nerves");
        host.Run("call closeInAppBanner").Open("Head Muscles");
        // The loaded scene is put under ParentObj; with no layer peeled yet, only the layer-less
        // button shows.
        Assert.Equal("ParentObj", App.Obj("Head Muscles").transform.parent.name);
        Assert.True(App.Shown("menu3D") && App.Shown("Mus_M101") && !App.Shown("menuSystems"));
        Assert.True(App.Shown("musclesLayerLessButton") && !App.Shown("musclesLayerMoreButton"));
        Assert.True(Engine.Objects.Any(g => g.name == "Group Muscles Toggle") && Engine.Objects.Any(g => g.name == "Group Bones Toggle"));
        // A z above -20 shows the camera moved in to frame the loaded model.
        Assert.True(Camera.main.transform.position.z > -20);
        // Opening a scene from the systems menu must leave neither that menu nor the loading
        // canvas up.
        host.Run("call showMenuSystems").Open("Head Muscles");
        Assert.True(App.Shown("menu3D") && !App.Shown("menuSystems") && !App.Shown("loadingCanvas"));
    }

    [Fact]
    public void SelectingAMuscleShowsItsDetailsAndAClickOnNothingDeselects()
    {
        App.Start().Run("call changeLanguageSecondaryLoading Latin").Open("Head Muscles").Run("click Mus_MH102", "frames 5");
        Assert.Equal("Masseter", App.Text("detailNameText"));
        Assert.Equal("Musculus masseter", App.Text("detailName2Text"));
        Assert.Equal("Lateral surface of the ramus and angle of the mandible", App.Text("detailInsertionText"));
        // Clicking the handle Mus_MH102 tints the model Mus_M102 to translucent yellow; the second
        // run checks that deselecting returns it to white.
        Assert.Equal(new Color(1.0f, 0.9f, 0.1f, 0.4f), App.Obj("Mus_M102").GetComponent<Renderer>().material.color);
        Assert.True(App.Shown("expandDetailsButton"));
        // A click at screen point 5,5 hits no model and clears the selection.
        App.Start().Open("Head Muscles").Run("click Mus_MH102", "frames 5", "click 5 5", "frames 5");
        Assert.False(App.Shown("detailsPanel"));
        Assert.Equal(new Color(1, 1, 1), App.Obj("Mus_M102").GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void TappingAPinOnATouchScreenShowsItsName()
    {
        // On Android, Start uses 320 dpi instead of 96 and input comes as taps; pins are shown
        // first so that PSke_51 can be hit.
        App.Start(null, RuntimePlatform.Android).Open("Skull").Run("call showHidePinsClicked", "tap PSke_51", "frames 5");
        Assert.Equal("Mastoid process", App.Text("detailNameText"));
        // The selected pin's model stays white, unlike the yellow of a selected muscle.
        Assert.Equal(new Color(1, 1, 1), App.Obj("PSke_A51").GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void TheGalleryShowsTheCaptionOfTheSelection()
    {
        // The caption matches galleryPinReadDB for pin 51 here and galleryReadDB for model 4 in
        // the second run, as DataTests reads them.
        App.Start().Open("Skull").Run("call showHidePinsClicked", "click PSke_51", "frames 5", "call showGallery name");
        Assert.True(App.Shown("detailGalleryPanel") && !App.Shown("menu3D"));
        Assert.Equal("Mastoid process of the temporal bone", App.Text("detailGalleryImgLabel"));
        App.Start().Open("Skull").Run("click Ske_MH4", "frames 5", "call showGallery name");
        Assert.Equal("Lateral view of the mandible", App.Text("detailGalleryImgLabel"));
        App.Start().Open("Skull").Run("click Ske_MH4", "frames 5", "call showGallery name", "call closeGalleryImg");
        Assert.True(App.Shown("menu3D") && !App.Shown("galleryCanvas"));
    }

    [Fact]
    public void TheViewTurnsPansZoomsAndFramesWithMouseAndBack()
    {
        // A left drag of 200 pixels turns centerObj away from its starting rotation.
        Host host = App.Start().Open("Skull").Run("drag 900 500 1100 500");
        Assert.False(App.Obj("centerObj").transform.rotation == Quaternion.Euler(0, 0, 0));
        host = App.Start().Open("Skull");
        float x = App.Obj("Ske_M2").transform.position.x, z = Camera.main.transform.position.z;
        // A right-button drag pans instead, moving the model sideways; positions are compared to
        // two decimals.
        host.Run("drag 900 500 1100 500 right");
        Assert.NotEqual(x, App.Obj("Ske_M2").transform.position.x, 2);
        // A positive wheel step moves the camera forward, raising z.
        host.Run("wheel 0.5");
        Assert.True(Camera.main.transform.position.z > z);
        // A double click solos the clicked model, hiding the others and showing a back button that
        // undoes it.
        host.Run("click Ske_MH3 twice", "frames 10");
        Assert.True(App.Shown("Ske_M3") && !App.Shown("Ske_M2") && App.Shown("backButton"));
        host.Run("call back", "frames 5");
        Assert.True(App.Shown("Ske_M2") && !App.Shown("backButton"));
    }

    [Fact]
    public void TheViewTurnsZoomsAndFramesWithFingers()
    {
        Host host = App.Start(null, RuntimePlatform.Android).Open("Skull").Run("tap Ske_MH5 twice", "frames 10");
        Assert.True(App.Shown("Ske_M5") && !App.Shown("Ske_M4"));
        host.Run("call back", "frames 5", "swipe 900 500 1300 500");
        Assert.False(App.Obj("centerObj").transform.rotation == Quaternion.Euler(0, 0, 0));
        float z = Camera.main.transform.position.z;
        // A pinch zooms like the wheel, moving the camera forward.
        host.Run("pinch 960 540 200 600");
        Assert.True(Camera.main.transform.position.z > z);
    }

    [Fact]
    public void ViewsTurnTheModelAndACustomViewFramesItsBox()
    {
        // The lateral view turns centerObj to -90 degrees about y within the 30 frames, and its
        // button is disabled while that view is current.
        App.Start().Open("Skull").Run("call showLatView", "frames 30");
        Assert.True(App.Obj("centerObj").transform.rotation == Quaternion.Euler(0, -90, 0));
        Assert.False(App.Obj("povLatButton").GetComponent<Button>().interactable);
        Host host = App.Start().Open("Skull").Run("call showPovPanel");
        // Custom view buttons are filled from povReadDB in row order, id 7 then id 8.
        Assert.Equal("Temporomandibular joint", App.Text("povButton1Text"));
        Assert.Equal("Orbit", App.Text("povButton2Text"));
        host.Run("press povButton2", "frames 20");
        Bounds box = App.Obj("Pov_8").GetComponent<Renderer>().bounds;
        // The camera's x ends at the centre of Pov_8's renderer bounds, showing view 8 framed that
        // box.
        Assert.Equal((box.min.x + box.max.x) / 2, Camera.main.transform.position.x, 2);
        Assert.False(App.Obj("povButton2").GetComponent<Button>().interactable);
        Assert.True(App.Obj("povButton1").GetComponent<Button>().interactable);
    }

    [Fact]
    public void HideSelectedHidesTheModelAndUnhideAllBringsItBack()
    {
        // Hiding also disables the handle's collider, so a hidden model cannot be clicked, and
        // enables unhide-all.
        Host host = App.Start().Open("Skull").Run("click Ske_MH4", "frames 5", "call hideSelected");
        Assert.False(App.Shown("Ske_M4"));
        Assert.False(App.Obj("Ske_MH4").GetComponent<Collider>().enabled);
        Assert.True(App.Obj("unhideAllButton").GetComponent<Button>().interactable);
        host.Run("call unhideAllClicked");
        Assert.True(App.Shown("Ske_M4") && App.Obj("Ske_MH4").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void PinsShowAndHideWithTheirLabel()
    {
        Host host = App.Start().Open("Skull").Run("call showHidePinsClicked");
        Assert.True(App.Shown("PSke_A51") && App.Shown("PSke_A52"));
        Assert.Equal("Hide Pins", App.Text("pinsButtonText"));
        host.Run("call showHidePinsClicked");
        Assert.False(App.Shown("PSke_A51"));
        Assert.Equal("Show Pins", App.Text("pinsButtonText"));
    }

    [Fact]
    public void TheFilterHidesAGroupWithItsPinToggleAndLayerButtons()
    {
        Host host = App.Start().Open("Head Muscles").Run("call showFilterGroups");
        Assert.True(App.Shown("Group Muscles Toggle") && App.Shown("Group Muscles Pins Toggle"));
        // Turning the muscle group off hides its models, its pins toggle and the layer buttons,
        // while the bones stay shown.
        host.Run("toggle \"Group Muscles Toggle\" off");
        Assert.False(App.Shown("Mus_M101") || App.Shown("Group Muscles Pins Toggle") || App.Shown("musclesLayerLessButton"));
        Assert.True(App.Shown("Ske_M2"));
        float z = Camera.main.transform.position.z;
        // Centering then frames only the shown bones, a smaller box, so the camera comes closer.
        host.Run("call centerView", "frames 30");
        Assert.True(Camera.main.transform.position.z > z, "framed without the hidden muscles");
        host.Run("toggle \"Group Muscles Toggle\" on");
        Assert.True(App.Shown("Mus_M101") && App.Shown("Group Muscles Pins Toggle") && App.Shown("musclesLayersModeButton"));
        // The panel's children are destroyed by name after the fade; one frame lets Unity finish
        // the deferred destroy before childCount is read.
        host.Run("call hideFilterGroups", "call filterGroupsContainerPanel.destroyFilterGroups", "frames 1");
        Assert.Equal("FadeOutFilter", App.Obj("filterGroupsContainerPanel").GetComponent<Animator>().state);
        Assert.Equal(0, App.Obj("filterGroupsPanel").transform.childCount);
    }

    [Fact]
    public void MuscleLayersPeelOffAndComeBack()
    {
        // One less-step peels the outer layer: 101 to 103 hide, 104 stays, and the more button
        // appears.
        Host host = App.Start().Open("Head Muscles").Run("call musclesLayerLessButtonClicked");
        Assert.False(App.Shown("Mus_M101") || App.Shown("Mus_M102") || App.Shown("Mus_M103"));
        Assert.True(App.Shown("Mus_M104") && App.Shown("musclesLayerMoreButton"));
        host.Run("call musclesLayerMoreButtonClicked");
        Assert.True(App.Shown("Mus_M101") && App.Shown("Mus_M104") && !App.Shown("musclesLayerMoreButton"));
        host.Run("call musclesLayersModeSwitch");
        // The label names the mode now in force.
        Assert.Equal("Single Layer", App.Text("musclesLayersModeButtonText"));
    }

    [Fact]
    public void HelpHidesTheModelRemembersThePressAndOpensTheTutorial()
    {
        string prefs = App.NewPrefs();
        // Help hides centerObj and the models under it while its panel is up.
        Host host = App.Start(prefs).Open("Skull").Run("call showHelp");
        Assert.True(App.Shown("helpPanel") && !App.Shown("centerObj") && !App.Shown("Ske_M2"));
        host.Run("call closeHelp");
        Assert.True(!App.Shown("helpPanel") && App.Shown("centerObj") && App.Shown("Ske_M2"));
        host.Run("call linkVideoTutorial");
        Assert.Contains("url http://www.atlas-vendor.example/video-tutorial.php#muscles-video", host.Show());
        App.Start(prefs).Open("Skull");
        // The saved help press leaves the help button's animator without a state after a restart.
        Assert.Null(App.Obj("helpButton").GetComponent<Animator>().state);
    }

    [Fact]
    public void ShareOpensTheLinksAndALocalizedMail()
    {
        // The mail subject comes out URL-escaped and in Italian because the main language was
        // changed first.
        Host host = App.Start().Run("call changeLanguageMainLoading Italian", "call showShare", "call shareEmail", "call shareWebsiteOnFacebook", "call shareRateThisApp", "call closeShare");
        string shown = host.Show();
        Assert.Contains("url mailto:?subject=Dai%20un%27occhiata%20a%20Muscoli%20%7C%20Scheletro&body=", shown);
        Assert.Contains("url https://www.facebook.com/sharer/sharer.php?u=www.publisher.example", shown);
        Assert.Contains("url market://details?id=com.publisher.MuscularSystemLite", shown);
        Assert.Equal("FadeOut", App.Obj("sharePanel").GetComponent<Animator>().state);
    }

    [Fact]
    public void InfoShowsTheAppAndMailsSupportWithTheDevice()
    {
        Host host = App.Start().Run("call showInfo", "call supportEmail");
        Assert.True(App.Shown("infoPanel"));
        Assert.Equal("Muscle | Skeleton", App.Text("infoAppNameText"));
        // The support mail is the first output line starting with the support mailto, and must
        // carry the app name, version and device model, escaped as Uri.EscapeDataString does.
        string mail = host.Show().Split('\n').First(l => l.StartsWith("url mailto:support@publisher.example"));
        Assert.Contains("Muscle%20%7C%20Skeleton%20InApp", mail);
        Assert.Contains("Version%3A%201.4.3", mail);
        Assert.Contains(System.Uri.EscapeDataString(SystemInfo.deviceModel), mail);
    }

    [Fact]
    public void TheBackgroundColourIsKeptAfterARestart()
    {
        string prefs = App.NewPrefs();
        // Choice 3 is a light blue-grey that must survive the restart below.
        App.Start(prefs).Run("call showSettings", "call chooseBackgroundColor 3", "call closeSettings");
        App.Start(prefs);
        Assert.Equal(new Color(0.64f, 0.73f, 0.81f), Camera.main.backgroundColor);
    }

    [Fact]
    public void TheStoreShowsThePriceAndAnUnpaidPurchaseIsRefused()
    {
        Host host;
        // Internet answers through a local proxy only during this Start; 70 frames outlast the
        // 60-frame check, so the store gets its price before the proxy returns to the dead port.
        using (new Internet())
            host = App.Start().Run("call showStore", "call storeInApp", App.WaitOutTheConnectionCheck);
        Assert.Equal("$2.99", App.Text("inAppPriceText"));
        Assert.True(App.Shown("inAppUnlockAllButton"));
        // Start sets StandInStore.Pays to false, so buying fails with the error text and the paid
        // scene still opens the banner.
        host.Run("call BuyUnlockAll");
        Assert.Equal("Sorry, something gone wrong!\nPlease try again later", App.Text("inAppErrorText"));
        host.Run("call closeInAppBanner", "call closeStore", "press \"Cranial Nerves\"", "frames 5");
        Assert.True(App.Shown("inAppCanvas"));
    }

    [Fact]
    public void HidingTheInterfacePlaysThePanelsAnimationsAndHidesAPanel()
    {
        Host host = App.Start().Open("Skull").Run("call showHideInterface");
        Assert.Equal("LeftButtonsHide", App.Obj("leftBackgroundPanel").GetComponent<Animator>().state);
        host.Run("call showHideInterface");
        Assert.Equal("RightButtonsShow", App.Obj("rightBackgroundPanel").GetComponent<Animator>().state);
        host.Run("call showInfo", "call closeInfo", "call infoPanel.hideObject");
        Assert.False(App.Shown("infoPanel"));
    }

    [Fact]
    public void PauseFreezesTheView()
    {
        Host host = App.Start().Open("Skull").Run("pause", "drag 900 500 1100 500");
        Assert.True(App.Obj("centerObj").transform.rotation == Quaternion.Euler(0, 0, 0));
        host.Run("resume", "drag 900 500 1100 500");
        Assert.False(App.Obj("centerObj").transform.rotation == Quaternion.Euler(0, 0, 0));
    }

    [Fact]
    public void APipedSessionThroughTheBuiltStart()
    {
        // Runs the built Start.exe under mono as a separate process, feeding commands on standard
        // input and reading everything it prints.
        var run = new ProcessStartInfo("mono", "Start.exe --prefs " + App.NewPrefs())
        {
            WorkingDirectory = System.AppDomain.CurrentDomain.BaseDirectory,
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
        };
        // The child gets the dead proxy port, so its connection check fails as in-process runs do
        // by default.
        run.EnvironmentVariables["http_proxy"] = App.NoInternet;
        using (Process start = Process.Start(run))
        {
            start.StandardInput.Write("press Skull\nframes 10\nclick Ske_MH4\nframes 5\nshow\nquit\n");
            // Closing input after quit lets ReadToEnd return once the process exits.
            start.StandardInput.Close();
            string output = start.StandardOutput.ReadToEnd();
            start.WaitForExit();
            Assert.Contains("text detailNameText: Mandible", output);
            Assert.Contains("model Ske_M4 shown (1, 0.9, 0.5, 0.4)", output);
        }
    }
}
