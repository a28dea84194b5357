using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public partial class Camera_Script : MonoBehaviour
{
    /// <summary>
    /// Forwards unchanged, so the loading path also rewrites "lang2Pref", reapplies the font and
    /// resets the flags.
    /// </summary>
    public virtual void changeLanguageSecondaryLoading(string lang) { changeLanguageSecondary(lang); }

    /// <summary>
    /// Dims all eleven flag images to alpha 0.35 and their labels to 0.43. The ON booleans are not
    /// changed here.
    /// </summary>
    public virtual void turnOffSecondaryLanguageFlagButtons()
    {
        float a = 0.35f;
        // Color is a struct, so the copy must be assigned back to the component. Only alpha
        // changes; the existing RGB tint is kept.
        Color c = latinFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        latinFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = italianFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        italianFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = englishFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        englishFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = frenchFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        frenchFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = germanFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        germanFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = japaneseFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        japaneseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = koreanFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        koreanFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = chineseFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        chineseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = russianFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        russianFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = spanishFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        spanishFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        a = 0.35f;
        c = portugueseFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = a;
        portugueseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;

        // Labels use 0.43, not the 0.35 used for the flag images.
        a = 0.43f;
        c = latinFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        latinFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = italianFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        italianFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = englishFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        englishFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = frenchFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        frenchFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = germanFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        germanFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = japaneseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        japaneseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = koreanFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        koreanFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = chineseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        chineseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = russianFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        russianFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = spanishFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        spanishFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        a = 0.43f;
        c = portugueseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = a;
        portugueseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;

    }

    /// <summary>
    /// Saves the raw lang string under "lang2Pref" before any check, so an unrecognised value is
    /// stored as given while the rest of this method treats it as English. Matching below is exact
    /// and case-sensitive on English names such as "German".
    /// </summary>
    public virtual void changeLanguageSecondary(string lang)
    {
        PlayerPrefs.SetString("lang2Pref", lang);
        Font fontTemp = null;
        // Each inner if/else-if/else is complete, so the next outer else-if still binds to this
        // chain. An inner branch added without its own final else would capture the following
        // outer else-if.
        if (lang == "Latin")
            fontTemp = fontArial;
        else if (lang == "Italian")
            fontTemp = fontArial;
        else if (lang == "French")
            fontTemp = fontArial;
        else if (lang == "German")
            fontTemp = fontArial;
        else if (lang == "Japanese")
            if (osType == "ios")
                fontTemp = fontJapaneseIos;
            else if (osType == "android")
                fontTemp = fontJapaneseAndroid;
            else
                fontTemp = fontArial;
        else if (lang == "Korean")
            if (osType == "ios")
                fontTemp = fontKoreanIos;
            else if (osType == "android")
                fontTemp = fontKoreanAndroid;
            else
                fontTemp = fontArial;
        else if (lang == "Chinese" || lang == "ChineseSimplified")
            if (osType == "ios")
                fontTemp = fontChineseIos;
            else if (osType == "android")
                fontTemp = fontChineseAndroid;
            else
                fontTemp = fontArial;
        else if (lang == "Russian")
            fontTemp = fontArial;
        else if (lang == "Spanish")
            fontTemp = fontArial;
        else if (lang == "Portuguese")
            fontTemp = fontArial;
        else
            fontTemp = fontArial;


        // Only detailName2Text gets the new font.
        detailName2Text.GetComponent<Text>().font = fontTemp;


        // Dimming every flag first leaves at most one bright flag after the branch below.
        turnOffSecondaryLanguageFlagButtons();


        // The stored codes are "latin", "it", "fr", "de", "jp", "ko", "zh", "ru", "es", "pt" and
        // "en". The test against languageMain is a plain string equality, so both must use these
        // same spellings.
        if (lang == "Latin")
        {
            languageSecondary = "latin";
            // When the choice equals the main language, languageSecondary is still updated but
            // every flag stays dimmed and no ON flag is set.
            if (languageSecondary != languageMain)
            {
                // Highlighting sets both the image and its label to full alpha (1.0).
                latinFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = latinFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                latinFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = latinFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                latinFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Italian")
        {
            languageSecondary = "it";
            if (languageSecondary != languageMain)
            {
                italianFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = italianFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                italianFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = italianFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                italianFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "French")
        {
            languageSecondary = "fr";
            if (languageSecondary != languageMain)
            {
                frenchFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = frenchFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                frenchFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = frenchFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                frenchFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "German")
        {
            languageSecondary = "de";
            if (languageSecondary != languageMain)
            {
                germanFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = germanFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                germanFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = germanFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                germanFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Japanese")
        {
            // Japanese is stored as "jp", not "ja".
            languageSecondary = "jp";
            if (languageSecondary != languageMain)
            {
                japaneseFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = japaneseFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                japaneseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = japaneseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                japaneseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Korean")
        {
            languageSecondary = "ko";
            if (languageSecondary != languageMain)
            {
                koreanFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = koreanFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                koreanFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = koreanFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                koreanFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Chinese" || lang == "ChineseSimplified")
        {
            // Both Chinese names share the "zh" code, the same font and the same flag.
            languageSecondary = "zh";
            if (languageSecondary != languageMain)
            {
                chineseFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = chineseFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                chineseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = chineseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                chineseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Russian")
        {
            languageSecondary = "ru";
            if (languageSecondary != languageMain)
            {
                russianFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = russianFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                russianFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = russianFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                russianFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Spanish")
        {
            languageSecondary = "es";
            if (languageSecondary != languageMain)
            {
                spanishFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = spanishFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                spanishFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = spanishFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                spanishFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Portuguese")
        {
            languageSecondary = "pt";
            if (languageSecondary != languageMain)
            {
                portugueseFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = portugueseFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                portugueseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = portugueseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                portugueseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else
        {
            // Any unmatched lang, including "English" or an unknown string, becomes "en" and
            // lights the English flag.
            languageSecondary = "en";
            if (languageSecondary != languageMain)
            {
                englishFlagSecondaryLanguageButtonON = true;
                float a = 1.0f;
                Color c = englishFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = a;
                englishFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                a = 1.0f;
                c = englishFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = a;
                englishFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }

    }


    public virtual void linkVideoTutorial()
    {
        // Opens the page in the system browser through Application.OpenURL; the app itself does
        // not navigate.
        Application.OpenURL("http://www.atlas-vendor.example/video-tutorial.php#muscles-video");
    }


}
