// The start: does for the atlas what Unity does for it. It builds the main scene from the public
// fields of Camera_Script and InApp_Script, registers a placeholder region scene for each scene of
// the database, runs the stand-in engine's player loop and turns the commands it reads, one a line,
// into handler calls, button presses, toggles, mouse and touch input, frames and `show` reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene through Obj, which records every object it makes in Named; region objects
/// that BuildRegion makes later are not put in Named, so Find, Point and Show look through
/// Engine.Objects to reach them.
/// </summary>
public class Host
{
    /// <summary>
    /// One entry a name: Obj reuses an existing entry rather than making a second object of the
    /// same name, so two fields with one name share one object.
    /// </summary>
    public readonly Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();
    public Camera_Script Main;
    public InApp_Script InApp;

    // What the code asks of the objects behind the fields, besides the fields' own types.
    static readonly string[][] Needs = {
        new[] { "Animator", "backButton helpPanel inAppWaitingRawImage infoPanel languagePanel povPanel settingsPanel sharePanel centerViewButton helpButton hideButton hideInterfaceButton povButton unhideAllButton musclesLayerLessButton musclesLayerMoreButton musclesLayersModeButton pinsButton leftBackgroundPanel rightBackgroundPanel filterGroupsContainerPanel loadingImage" },
        new[] { "Button", "centerViewButton helpButton hideButton hideInterfaceButton povButton unhideAllButton musclesLayerLessButton musclesLayerMoreButton musclesLayersModeButton pinsButton filterButton infoButton languageButton settingsButton shareButton storeButton systemsButton povAntButton povPosButton povLatButton povMedButton povSupButton povInfButton povButtonAll povButton1 povButton2 povButton3 povButton4 povButton5 hideButtonText pinsButtonText unhideAllButtonText sceneButton" },
        new[] { "Image", "musclesLayerLessButton musclesLayerMoreButton musclesLayersModeButton leftBackgroundPanel rightBackgroundPanel povAntButton povPosButton povLatButton povMedButton povSupButton povInfButton povButtonAll povButton1 povButton2 povButton3 povButton4 povButton5 backgroundColor1Button backgroundColor2Button backgroundColor3Button expandDetailsButton regionHeadButton regionTrunkButton regionUpperLimbButton regionLowerLimbButton sceneButton *LanguageButton" },
        new[] { "Text", "detailName2Text loadingSceneText inAppErrorText inAppErrorInAppDisabledText inAppNoInternetText" },
        new[] { "RawImage", "detailGalleryImg" },
        new[] { "ScrollRect", "menuSystemsScrollRect" },
        new[] { "Scrollbar", "menuSystemsScrollbar" },
    };

    // Where the scene holds each object: under the first parent whose list names it (a * matches
    // any text). A field `xText` goes under the object of field `x` before these are looked at.
    static readonly string[][] Layout = {
        new[] { "Prefabs", "filterGroupRowPanel filterGroupToggle filterGroupPinsToggle filterGroupPinsImage scenePanel sceneButton sceneLockImage" },
        new[] { "menuSystemsCanvas", "menuSystems" },
        new[] { "menuSystems", "regionsTitleText region*Button menuSystemsScrollRect menuSystemsScrollbar buttonCloseMenuSystems" },
        new[] { "menuSystemsScrollRect", "systemsPanel" },
        new[] { "menu3D", "leftBackgroundPanel rightBackgroundPanel hideInterfaceButton detailsPanel povPanel filterGroupsContainerPanel" },
        new[] { "leftBackgroundPanel", "systemsButton filterButton indexButton quizButton languageButton shareButton infoButton settingsButton storeButton helpButton" },
        new[] { "rightBackgroundPanel", "pinsButton hideButton backButton unhideAllButton musclesLayersModeButton musclesLayerLessButton musclesLayerMoreButton centerViewButton povButton" },
        new[] { "detailsPanel", "namePanel detailsContainerPanel expandDetailsButton" },
        new[] { "namePanel", "detailNameText detailName2Text detailsNameGalleryButton" },
        new[] { "detailsContainerPanel", "musclesDetailsPanel" },
        new[] { "musclesDetailsPanel", "originPanel insertionPanel innervationPanel bloodySupplyPanel actionPanel" },
        new[] { "originPanel", "*Origin*" }, new[] { "insertionPanel", "*Insertion*" }, new[] { "innervationPanel", "*Innervation*" },
        new[] { "bloodySupplyPanel", "*BloodSupply*" }, new[] { "actionPanel", "*Action*" },
        new[] { "filterGroupsContainerPanel", "filterGroupsScrollPanel filterGroupsTitleText filterGroupsModelsTitleText filterGroupsPinsTitleText filterGroupsCloseButton" },
        new[] { "filterGroupsScrollPanel", "filterGroupsPanel" },
        new[] { "POV Row 2 Panel", "povButtonAll povButton1 povButton2 povButton3 povButton4 povButton5" },
        new[] { "povPanel", "pov*" },
        new[] { "languagePanel", "language* *LanguageButton" },
        new[] { "helpPanel", "help*" }, new[] { "sharePanel", "share*" }, new[] { "infoPanel", "info*" },
        new[] { "settingsPanel", "settingsTitleText backgroundColor*" },
        new[] { "storePanel", "storeTitleText storeInAppsContentPanel storeAppsContentPanel" },
        new[] { "storeInAppsContentPanel", "storeInAppsTitleText storeInAppsPanel" },
        new[] { "storeInAppsPanel", "storeInApp1Panel" },
        new[] { "storeInApp1Panel", "storeInApp1NameText storeInApp1DescriptionText" },
        new[] { "storeAppsContentPanel", "storeAppsTitleText storeAppsPanel storeApp1Panel" },
        new[] { "storeApp1Panel", "storeApp1NameText" },
        new[] { "inAppCanvas", "inAppPanel" },
        new[] { "inAppPanel", "inAppTitleText inAppDescriptionText inAppPriceText inAppUnlockAllButton inAppRestoreButton inAppNoInternetText inAppWaitingRawImage inAppErrorText inAppErrorInAppDisabledText banner*" },
        new[] { "loadingCanvas", "loadingImage loadingSceneText" },
        new[] { "galleryCanvas", "detailGalleryPanel" },
        new[] { "detailGalleryPanel", "detailGalleryImg detailGalleryImgLabel" },
        new[] { "loadingLanguagePanel", "loadingLanguageImage" },
        new[] { "centerObj", "ParentObj" },
    };

    /// <summary>
    /// Switched off once parenting is done, so their children are inactive in the hierarchy as
    /// well; each name must already be in Named by then, or Named[name] throws
    /// KeyNotFoundException.
    /// </summary>
    const string Closed = "Prefabs helpPanel sharePanel infoPanel settingsPanel storePanel languagePanel povPanel filterGroupsContainerPanel inAppCanvas detailsPanel detailGalleryPanel backButton loadingLanguagePanel inAppWaitingRawImage inAppNoInternetText inAppErrorText inAppErrorInAppDisabledText storeApp1Panel";

    // The panels that fade out without switching themselves off: an animation event at the end of
    // the fade calls HideGameObject.hideObject, which a user runs here with `call <panel>.hideObject`.
    const string Fading = "sharePanel infoPanel settingsPanel languagePanel povPanel filterGroupsContainerPanel";

    // Group id → table suffix, name prefix of its boxes and the group object's name.
    static readonly Dictionary<int, string[]> Groups = new Dictionary<int, string[]> {
        { 1, new[] { "bones", "Ske", "Bones" } }, { 2, new[] { "muscles", "Mus", "Muscles" } },
        { 6, new[] { "nerves", "Ner", "Nerves" } }, { 4, new[] { "veins", "Vei", "Veins" } }, { 5, new[] { "arteries", "Art", "Arteries" } },
    };

    /// <summary>
    /// Each space-separated pattern is escaped, its escaped star turned into .*, and anchored at
    /// both ends, so "region*Button" matches "regionHeadButton" but not "regionHeadButtonText"; the
    /// name matches the list if any one pattern does.
    /// </summary>
    static bool Matches(string name, string list)
    {
        return list.Split(' ').Any(p => Regex.IsMatch(name, "^" + Regex.Escape(p).Replace("\\*", ".*") + "$"));
    }

    /// <summary>
    /// Gets or makes the object of that name, then adds the component through the parameterless
    /// generic AddComponent found by reflection; a type that is not a Component, or one the object
    /// already has, adds nothing.
    /// </summary>
    GameObject Obj(string name, Type type = null)
    {
        GameObject g;
        if (!Named.TryGetValue(name, out g))
            Named[name] = g = new GameObject(name);
        if (type != null && typeof(Component).IsAssignableFrom(type) && g.GetComponent(type) == null)
            typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(type).Invoke(g, null);
        return g;
    }

    /// <summary>
    /// The engine is reset and given its folder, platform and screen before any object exists, so
    /// the scripts are made into that state; the one frame at the end runs before the first
    /// command.
    /// </summary>
    public Host(string prefsFolder, RuntimePlatform platform, int width, int height, float dpi)
    {
        Engine.Reset();
        Engine.PrefsFolder = prefsFolder;
        Engine.Platform = platform;
        Engine.SetScreen(width, height, dpi);
        BuildMainScene();
        RegisterRegionScenes();
        Engine.Frame();
    }

    /// <summary>
    /// Order matters: objects first, then their components, sizes and links, then parents, then
    /// deactivation, and the fields are filled last so each takes the component from the finished
    /// object.
    /// </summary>
    void BuildMainScene()
    {
        Main = Obj("Camera_Script", typeof(Camera_Script)).GetComponent<Camera_Script>();
        InApp = Obj("InApp_Script", typeof(InApp_Script)).GetComponent<InApp_Script>();
        // Public instance fields of either script whose type is GameObject or a Component; fields
        // of other types get no object.
        var fields = typeof(Camera_Script).GetFields().Concat(typeof(InApp_Script).GetFields())
            .Where(f => !f.IsStatic && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))).ToList();
        foreach (FieldInfo f in fields)
            Obj(f.Name, f.FieldType == typeof(GameObject) ? null : f.FieldType);
        // Names come from a copy of the keys, so only objects already made for fields can match;
        // the type is looked up in the Stubs assembly under UnityEngine and then UnityEngine.UI,
        // and if neither resolves Obj gets null and adds nothing.
        foreach (string[] need in Needs)
            foreach (string name in Named.Keys.ToList().Where(n => Matches(n, need[1])))
                Obj(name, Type.GetType("UnityEngine." + need[0] + ", Stubs") ?? Type.GetType("UnityEngine.UI." + need[0] + ", Stubs"));
        // These need a RectTransform because Size reads one by GetComponent and would fail on a
        // null.
        foreach (string name in "detailsPanel detailsContainerPanel namePanel systemsPanel filterGroupsContainerPanel expandDetailsButton".Split(' '))
            Obj(name, typeof(RectTransform));
        Size("namePanel", 500, 150);
        Size("detailsContainerPanel", 500, 600);
        Size("systemsPanel", 1000, 400);
        Size("filterGroupsContainerPanel", 400, 600);
        Size("expandDetailsButton", 60, 60);
        // Both objects have these components only if their fields exist and Needs named them.
        Named["menuSystemsScrollRect"].GetComponent<ScrollRect>().horizontalScrollbar = Named["menuSystemsScrollbar"].GetComponent<Scrollbar>();

        GameObject camera = Obj("Main Camera", typeof(Camera));
        // The tag lets Camera.main find this camera, which Point and Show read.
        camera.tag = "MainCamera";
        Obj("centerObj", typeof(ObjRotation_Script));
        Obj("ParentObj");
        Obj("RelativeCenterObj");
        Obj("DummyCenterObj");
        // Set here because "POV Row 2 Panel" starts with capitals and so does not match "pov*";
        // the layout loop finds no parent for it and leaves this one. Its buttons, such as
        // povButton1, match its own Layout entry before povPanel's.
        Obj("POV Row 2 Panel").transform.SetParent(Named["povPanel"].transform, false);
        // Each fading panel gets a HideGameObject aimed at itself, so `call sharePanel.hideObject`
        // finds it among the panel's behaviours.
        foreach (string name in Fading.Split(' '))
            Obj(name, typeof(HideGameObject)).GetComponent<HideGameObject>().@object = Named[name];
        Obj("filterGroupsContainerPanel", typeof(DestroyFilterGroups)).GetComponent<DestroyFilterGroups>().@object = Named["filterGroupsPanel"];

        // The loop runs over a copy because Obj(parent) can add parents such as Prefabs or menu3D
        // to Named while it runs; parents added this way are not in the copy and stay at the root.
        foreach (var pair in Named.ToList())
        {
            string name = pair.Key;
            // A Text field goes under the field named without "Text" when one exists, e.g.
            // hideButtonText under hideButton; otherwise the first Layout entry that matches wins,
            // and l[0] != name keeps povPanel from matching its own "pov*". Because the first
            // match wins, povButton lands under rightBackgroundPanel, not povPanel.
            string parent = name.EndsWith("Text") && Named.ContainsKey(name.Substring(0, name.Length - 4)) ? name.Substring(0, name.Length - 4)
                : Layout.Where(l => l[0] != name && Matches(name, l[1])).Select(l => l[0]).FirstOrDefault();
            if (parent != null)
                pair.Value.transform.SetParent(Obj(parent).transform, false);
        }
        foreach (string name in Closed.Split(' '))
            Named[name].SetActive(false);

        // The owner follows the field's declaring type; a component field gets the component that
        // Obj added to the object of the same name.
        foreach (FieldInfo f in fields)
        {
            object owner = f.DeclaringType == typeof(Camera_Script) ? (object)Main : InApp;
            GameObject g = Named[f.Name];
            f.SetValue(owner, f.FieldType == typeof(GameObject) ? (object)g : g.GetComponent(f.FieldType));
        }
    }

    void Size(string name, float width, float height)
    {
        Named[name].GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
    }

    /// <summary>
    /// Opens a new connection on each call; the caller owns it and must dispose of it.
    /// </summary>
    static SqliteConnection Database()
    {
        var connection = new SqliteConnection("URI=file:" + Application.streamingAssetsPath + "/MuscularSystem.sqlite");
        connection.Open();
        return connection;
    }

    static List<object[]> Rows(string sql, int key = 0)
    {
        using (SqliteConnection connection = Database())
        using (SqliteCommand command = new SqliteCommand(sql, connection))
        {
            command.Parameters.AddWithValue("@key", key);
            var rows = new List<object[]>();
            using (SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            return rows;
        }
    }

    void RegisterRegionScenes()
    {
        foreach (object[] scene in Rows("SELECT id, name, group_id, region_id FROM scenes"))
        {
            object[] s = scene;
            // Only a builder is registered; the region's objects are made when the engine asks for
            // the scene by name.
            Engine.RegisterScene((string)s[1], () => BuildRegion(Convert.ToInt32(s[0]), (string)s[1], Convert.ToInt32(s[2]), Convert.ToInt32(s[3])));
        }
    }

    // A placeholder region: a root named as the scene, a group object for each system it shows and
    // blank boxes named and tagged as the code expects, laid out in rows so that a click picks one.
    void BuildRegion(int sceneId, string name, int groupId, int regionId)
    {
        var root = new GameObject(name);
        float y = -2;
        // Bones always come first; a group-1 scene shows only bones, and any other shows bones
        // then its own group, e.g. group 2 gives { 1, 2 }. An id that is not a key of Groups
        // throws KeyNotFoundException.
        foreach (int g in groupId == 1 ? new[] { 1 } : new[] { 1, groupId })
        {
            string[] group = Groups[g];
            List<object[]> models = Rows("SELECT id FROM models_" + group[0] + " WHERE region_id = @key ORDER BY id", regionId);
            List<object[]> pins = Rows("SELECT id FROM pins_" + group[0] + " WHERE region_id = @key ORDER BY id", regionId);
            // A system with no rows gets no object and takes no row of space, so the next system
            // goes in its place.
            if (models.Count + pins.Count == 0)
                continue;
            var groupObject = new GameObject(group[2]);
            groupObject.transform.SetParent(root.transform, false);
            for (int i = 0; i < models.Count; i++)
            {
                // Centres the row on x = 0 with spacing 2: three models sit at -2, 0 and 2, and
                // boxes of size 1.6 leave gaps of 0.4.
                var at = new Vector3(2 * i - models.Count + 1, y, 0);
                Box(groupObject, group[1] + "_M" + models[i][0], "models_" + group[0] + "_visible", at, 1.6f);
                // The visible and hidden boxes share a place, and only the hidden one gets a
                // Collider, so a click picks it.
                Box(groupObject, group[1] + "_MH" + models[i][0], "models_" + group[0] + "_hidden", at, 1.6f).AddComponent<Collider>();
            }
            for (int i = 0; i < pins.Count; i++)
            {
                // Pins sit one row up and one unit right of the models' centring, e.g. two pins at
                // x = 0 and 2, at z = -1.
                var at = new Vector3(2 * i - pins.Count + 2, y + 1, -1);
                Box(groupObject, "P" + group[1] + "_A" + pins[i][0], "pins_" + group[0], at, 0.2f);
                // Only the disc, 0.3 further along -z, gets the Collider and Animator; the anchor
                // box beside it has neither.
                GameObject disc = Box(groupObject, "P" + group[1] + "_" + pins[i][0], "pins_" + group[0] + "_disc", at + new Vector3(0, 0, -0.3f), 0.5f);
                disc.AddComponent<Collider>();
                disc.AddComponent<Animator>();
            }
            y += 3;
        }
        // Each view box hangs directly under the root, at x = id % 3 - 1, so ids 4, 5 and 6 go to
        // 0, 1 and -1.
        foreach (object[] pov in Rows("SELECT id FROM pov WHERE scene_id = @key ORDER BY id", sceneId))
            Box(root, "Pov_" + pov[0], "Untagged", new Vector3(Convert.ToInt32(pov[0]) % 3 - 1, 0, 0), 1.5f);
    }

    static GameObject Box(GameObject parent, string name, string tag, Vector3 at, float size)
    {
        // The position is set after parenting, so it is in world space, and every box gets a
        // Renderer, whose material colour Show reads.
        var box = new GameObject(name);
        box.tag = tag;
        box.transform.SetParent(parent.transform, false);
        box.transform.position = at;
        box.transform.localScale = new Vector3(size, size, size);
        box.AddComponent<Renderer>();
        return box;
    }

    // ---- commands ----

    static bool Touching { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }

    // A press on the interface: on a touch screen it is a finger lifted over the interface.
    void Ui(Action act)
    {
        // While the action runs, the pointer counts as over the interface and one finished touch
        // lies at the screen centre. A second frame with no touches then clears both. Other
        // platforms get only the action and one frame.
        if (Touching)
        {
            Engine.PointerOverUI = true;
            Engine.Touches = new[] { new Touch(0, new Vector2(Screen.width / 2, Screen.height / 2), Vector2.zero, TouchPhase.Ended) };
        }
        act();
        Engine.Frame();
        if (Touching)
        {
            Engine.Touches = new Touch[0];
            Engine.Frame();
            Engine.PointerOverUI = false;
        }
    }

    GameObject Find(string name)
    {
        // Only active objects are found: first by exact name, then by the label of any Text under
        // an object that has a Button, so `press Bones` reaches a row button labelled Bones.
        return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy)
            ?? Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.GetComponent<Button>() != null
                && g.GetComponentsInChildren(typeof(Text)).Any(t => ((Text)t).text == name))
            ?? throw new ArgumentException("no active object or button named " + name);
    }

    void Call(string target, string[] args)
    {
        int dot = target.LastIndexOf('.');
        // Without a dot, Camera_Script is tried before InApp_Script. With one, the last dot splits
        // the object from the method, so "a.b.hide" looks up object "a.b" and tries every
        // behaviour on it and its children.
        IEnumerable<MonoBehaviour> owners = dot < 0 ? new MonoBehaviour[] { Main, InApp }
            : Find(target.Substring(0, dot)).GetComponentsInChildren(typeof(MonoBehaviour)).Cast<MonoBehaviour>();
        string method = target.Substring(dot + 1);
        foreach (MonoBehaviour owner in owners)
        {
            // The first public method with that name and argument count wins; each word is
            // converted to the parameter's type in the invariant culture, so "1.5" becomes a
            // float.
            MethodInfo m = owner.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null)
                continue;
            object[] values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            Ui(() =>
            {
                // The call runs inside Ui, in the frame with the touch set, and an IEnumerator it
                // returns is run as a coroutine on the same behaviour.
                var routine = m.Invoke(owner, values) as IEnumerator;
                if (routine != null)
                    owner.StartCoroutine(routine);
            });
            return;
        }
        // Also thrown when the named object exists but none of its behaviours has a matching
        // method.
        throw new ArgumentException("no handler " + target + " with " + args.Length + " arguments");
    }

    // A screen point: "x y" or the centre of a named object as the main camera sees it.
    Vector2 Point(string[] a, ref int i)
    {
        // A number takes two words as x and y; anything else is one object name, found active or
        // not, and First throws if there is none. i moves past what was read, so callers take the
        // next words after it.
        float x;
        if (float.TryParse(a[i], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
        {
            i += 2;
            return new Vector2(x, float.Parse(a[i - 1], CultureInfo.InvariantCulture));
        }
        string name = a[i++];
        Transform cam = Camera.main.transform;
        Vector3 d = Engine.Objects.First(g => g.name == name).transform.position - cam.position;
        // Dot products with the camera's rotated axes give the offset in camera space; f is the
        // focal length in pixels. On a 1080-high screen with a 60 degree field, f = 540 / tan 30 ≈
        // 935, so an object 1 right at depth 10 lands at x ≈ 960 + 93.5.
        Func<Vector3, float> along = axis => { Vector3 v = cam.rotation * axis; return d.x * v.x + d.y * v.y + d.z * v.z; };
        float depth = along(new Vector3(0, 0, 1)), f = Screen.height / 2f / Mathf.Tan(Camera.main.fieldOfView / 2 * Mathf.Deg2Rad);
        return new Vector2(Screen.width / 2f + along(Vector3.right) / depth * f, Screen.height / 2f + along(Vector3.up) / depth * f);
    }

    /// <summary>
    /// Ctrl is held from the press to the release. There is a press frame, then one frame a step
    /// with Mouse X and Y set to a tenth of the pixel step, then a release frame. A 100-pixel drag
    /// in 10 steps gives axes of 1. With 0 steps, as for a click, there are only the press and
    /// release frames.
    /// </summary>
    void Mouse(Vector3 from, Vector3 to, int button, bool ctrl, int steps)
    {
        Engine.SetKey(KeyCode.LeftControl, ctrl);
        Engine.MousePosition = from;
        Engine.SetMouseButton(button, true);
        Engine.Frame();
        for (int s = 1; s <= steps; s++)
        {
            Vector3 step = (to - from) * (1f / steps);
            Engine.MousePosition = from + step * s;
            Engine.SetAxis("Mouse X", step.x * 0.1f);
            Engine.SetAxis("Mouse Y", step.y * 0.1f);
            Engine.Frame();
        }
        Engine.SetMouseButton(button, false);
        Engine.Frame();
        Engine.SetKey(KeyCode.LeftControl, false);
    }

    // Fingers moving from their first points to their last in `steps` frames, then lifted.
    void Fingers(Vector2[] from, Vector2[] to, int steps)
    {
        // Finger f sits at its start plus s/steps of the way, with a delta of one step. The s == 0
        // test keeps a tap, where steps is 0, from dividing 0 by 0 when it ends. Finger ids are
        // the indexes.
        Func<TouchPhase, int, Touch[]> at = (phase, s) => from.Select((p, f) => new Touch(f, p + (to[f] - p) * (s == 0 ? 0 : s / (float)steps),
            s == 0 ? Vector2.zero : (to[f] - p) * (1f / steps), phase)).ToArray();
        Engine.Touches = at(TouchPhase.Began, 0);
        Engine.Frame();
        for (int s = 1; s <= steps; s++)
        {
            Engine.Touches = at(TouchPhase.Moved, s);
            Engine.Frame();
        }
        Engine.Touches = at(TouchPhase.Ended, steps);
        Engine.Frame();
        Engine.Touches = new Touch[0];
        Engine.Frame();
    }

    static string[] Words(string line)
    {
        // A double-quoted phrase is one word without its quotes: `toggle "Group Bones Toggle" on`
        // gives toggle, Group Bones Toggle and on.
        return Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
    }

    public const string Usage = @"commands, one a line:
  call [object.]handler [args...]    a handler as a button calls it (Camera_Script's or InApp_Script's, or a behaviour's on an object)
  press <object or button label>     press a button that the code built (scene rows, view buttons)
  toggle <object> on|off             set a toggle that the code built (""Group Bones Toggle"", ""Group Bones Pins Toggle"")
  click <x y | object> [right] [ctrl] [twice]
  drag <x y | object> <x y | object> [right] [ctrl] [steps]
  wheel <amount>                     mouse wheel (positive zooms in)
  key <KeyCode> down|up
  tap <x y | object> [twice]         one finger (touch platforms)
  swipe <x y | object> <x y | object> [steps]
  pinch <x y | object> <from distance> <to distance> [steps]
  pan2 <x y | object> <x y | object> [steps]   two fingers moving together
  frames <n>  |  pause  |  resume  |  show  |  quit";

    public string Do(string line)
    {
        string[] a = Words(line);
        // Empty lines and lines starting with # do nothing and print nothing.
        if (a.Length == 0 || a[0].StartsWith("#"))
            return "";
        int i = 1;
        // The lambda reads i as Point has left it, so flags are found only after the points: for
        // "click 100 200 right", i is 3 and right is found.
        Func<string, bool> has = w => a.Skip(i).Contains(w);
        // The first positive integer after the points, else d. For "drag 0 0 100 100 5" it is 5;
        // for "drag 0 0 100 100" the coordinates were read already, so it is 10.
        Func<int, int> steps = d => { int n = a.Skip(i).Select(w => int.TryParse(w, out int k) ? k : 0).FirstOrDefault(k => k > 0); return n > 0 ? n : d; };
        switch (a[0])
        {
            case "call": Call(a[1], a.Skip(2).ToArray()); break;
            // Looks on the found object and its active children; with no Button there, b is null
            // and the call fails inside Ui.
            case "press": { Button b = Find(a[1]).GetComponentInChildren(typeof(Button), false) as Button; Ui(() => b.onClick.Invoke()); break; }
            // Any third word but "on" turns the toggle off.
            case "toggle": { Toggle t = (Toggle)Find(a[1]).GetComponent(typeof(Toggle)); Ui(() => t.isOn = a[2] == "on"); break; }
            case "click":
                {
                    Vector2 p = Point(a, ref i);
                    // twice gives two full press and release pairs, four frames in all.
                    for (int n = has("twice") ? 2 : 1; n > 0; n--)
                        Mouse(p, p, has("right") ? 1 : 0, has("ctrl"), 0);
                    break;
                }
            case "drag": { Vector2 p = Point(a, ref i), q = Point(a, ref i); Mouse(p, q, has("right") ? 1 : 0, has("ctrl"), steps(10)); break; }
            case "wheel": Engine.SetAxis("Mouse ScrollWheel", float.Parse(a[1], CultureInfo.InvariantCulture)); Engine.Frame(); break;
            // The key name must match a KeyCode exactly; "down" presses it and any other word
            // releases it.
            case "key": Engine.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1]), a[2] == "down"); Engine.Frame(); break;
            case "tap":
                {
                    Vector2 p = Point(a, ref i);
                    for (int n = has("twice") ? 2 : 1; n > 0; n--)
                        Fingers(new[] { p }, new[] { p }, 0);
                    break;
                }
            case "swipe": { Vector2 p = Point(a, ref i), q = Point(a, ref i); Fingers(new[] { p }, new[] { q }, steps(10)); break; }
            case "pinch":
                {
                    Vector2 c = Point(a, ref i);
                    // Distances are whole finger spreads, halved into offsets along x: centre
                    // (500, 500) from 200 to 100 moves the fingers from 400 and 600 to 450 and
                    // 550.
                    float d1 = float.Parse(a[i++], CultureInfo.InvariantCulture) / 2, d2 = float.Parse(a[i++], CultureInfo.InvariantCulture) / 2;
                    Fingers(new[] { c - new Vector2(d1, 0), c + new Vector2(d1, 0) }, new[] { c - new Vector2(d2, 0), c + new Vector2(d2, 0) }, steps(10));
                    break;
                }
            case "pan2":
                {
                    // The two fingers stay 200 pixels apart on x and both move by q - p.
                    Vector2 p = Point(a, ref i), q = Point(a, ref i), w = new Vector2(100, 0);
                    Fingers(new[] { p - w, p + w }, new[] { q - w, q + w }, steps(10));
                    break;
                }
            case "frames": Engine.Frames(int.Parse(a[1])); break;
            // A frame follows, so the pause or resume has taken effect before the next command.
            case "pause": Engine.Pause(true); Engine.Frame(); break;
            case "resume": Engine.Pause(false); Engine.Frame(); break;
            case "show": return Show();
            // The message carries Usage, so a wrong command shows the list.
            default: throw new ArgumentException("unknown command " + a[0] + "\n" + Usage);
        }
        return "";
    }

    /// <summary>
    /// Up to two decimals, invariant culture; Show also uses it to print a quaternion as (x, y, z,
    /// w).
    /// </summary>
    static string Colour(Color c)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
    }

    static string Vec(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
    }

    // What a user would see now, and what happened since the last show.
    public string Show()
    {
        var o = new StringBuilder();
        // One snapshot of active objects serves every line below.
        List<GameObject> live = Engine.Objects.Where(g => g.activeInHierarchy).ToList();
        // Panels are names ending in Panel or Canvas, plus exactly menu3D and menuSystems.
        o.AppendLine("panels: " + string.Join(", ", live.Where(g => Regex.IsMatch(g.name, "Panel$|Canvas$|^menu(3D|Systems)$")).Select(g => g.name)));
        // A row shows the first Text under it, inactive ones included, and is marked locked when
        // it has more than one child.
        o.AppendLine("scenes: " + string.Join(", ", live.Where(g => g.name.StartsWith("Scene Panel ")).Select(g =>
            ((Text)g.GetComponentInChildren(typeof(Text), true)).text + (g.transform.childCount > 1 ? " [locked]" : ""))));
        foreach (GameObject g in live)
        {
            var text = g.GetComponent<Text>();
            // Only enabled texts with content are shown, and newlines become \n, so each keeps one
            // line.
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                o.AppendLine("text " + g.name + ": " + text.text.Replace("\n", "\\n"));
        }
        o.AppendLine("buttons off: " + string.Join(", ", live.Where(g => g.GetComponent<Button>() != null && !g.GetComponent<Button>().interactable).Select(g => g.name)));
        o.AppendLine("toggles: " + string.Join(", ", live.Where(g => g.GetComponent<Toggle>() != null).Select(g =>
            g.name + (g.GetComponent<Toggle>().isOn ? " on" : " off") + (g.GetComponent<Toggle>().interactable ? "" : " disabled"))));
        // A language button counts as lit only at full alpha; each has an Image because Needs
        // gives every *LanguageButton one.
        o.AppendLine("lit flags: " + string.Join(", ", live.Where(g => g.name.EndsWith("LanguageButton") && g.GetComponent<Image>().color.a == 1).Select(g => g.name)));
        o.AppendLine("animations: " + string.Join(", ", live.Where(g => g.GetComponent<Animator>() != null && g.GetComponent<Animator>().state != null).Select(g => g.name + " " + g.GetComponent<Animator>().state)));
        o.AppendLine("camera: " + Vec(Camera.main.transform.position) + " background " + Colour(Camera.main.backgroundColor));
        // The rotation is printed through Colour as x, y, z, w.
        Quaternion r = Named["centerObj"].transform.rotation;
        o.AppendLine("centerObj: " + Vec(Named["centerObj"].transform.position) + " rotation " + Colour(new Color(r.x, r.y, r.z, r.w)));
        // All boxes, active or not: the visible models and the pin anchors, but not the hidden
        // models or the discs.
        foreach (GameObject g in Engine.Objects.Where(g => g.tag.EndsWith("_visible") || g.tag.StartsWith("pins_") && !g.tag.EndsWith("_disc")))
            o.AppendLine("model " + g.name + (g.activeInHierarchy ? " shown " : " hidden ") + Colour(g.GetComponent<Renderer>().material.color));
        foreach (string url in Engine.OpenedUrls)
            o.AppendLine("url " + url);
        foreach (string line in Engine.Log)
            o.AppendLine("log " + line);
        foreach (Exception e in Engine.Errors)
            o.AppendLine("error " + e);
        // Cleared after reading, so the next show reports only what came after this one.
        Engine.OpenedUrls.Clear();
        Engine.Log.Clear();
        Engine.Errors.Clear();
        return o.ToString();
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = AppDomain.CurrentDomain.BaseDirectory + "prefs";
        var platform = RuntimePlatform.LinuxPlayer;
        int width = 1920, height = 1080;
        float dpi = 96;
        // Options are read in pairs and unknown names are ignored; "--platform Android" or
        // "IPhonePlayer" turns on touch input.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs") prefs = args[i + 1];
            else if (args[i] == "--platform") platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
            else if (args[i] == "--screen") { string[] s = args[i + 1].Split('x'); width = int.Parse(s[0]); height = int.Parse(s[1]); }
            else if (args[i] == "--dpi") dpi = float.Parse(args[i + 1], CultureInfo.InvariantCulture);
        }
        if (args.Length % 2 == 1)
        {
            Console.WriteLine("options: --platform <RuntimePlatform, e.g. Android> --screen <width>x<height> --dpi <dpi> --prefs <folder>\n" + Host.Usage);
            return;
        }
        var host = new Host(prefs, platform, width, height, dpi);
        string line;
        // "quit" is handled only here; Do has no case for it and would reject it.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Console.Write(host.Do(line));
            }
            catch (Exception e)
            {
                // A handler's own exception comes through reflection wrapped, so the inner message
                // is printed, and the loop goes on to the next line.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }
}
