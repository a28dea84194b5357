/*
 * Switches the app between its two display languages and updates their flag buttons.
 * changeLanguageMain turns a language name into a short code in languageMain and picks a font for
 * the platform. It then lights one main flag and rewrites the localized labels and cached strings,
 * using arrays that share one language order. changeLanguageSecondary sets languageSecondary and
 * the font of the second name line, and lights the chosen secondary flag only when its code
 * differs from languageMain. Both methods save the name they were given to PlayerPrefs, and both
 * dim their whole flag row before lighting one flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public partial class Camera_Script : MonoBehaviour
{
    /// <summary>
    /// Only forwards to changeLanguageSecondary, so it saves, sets fonts and lights flags exactly
    /// as that method does; behaviour changes belong there, not here.
    /// </summary>
    public virtual void changeLanguageSecondaryLoading(string lang) { changeLanguageSecondary(lang); }

    /// <summary>
    /// Dims all eleven secondary flags, Latin included, to alpha 0.35 and their captions to alpha
    /// 0.43, leaving the RGB values untouched. changeLanguageSecondary calls it before lighting a
    /// flag, and lit flags go back to alpha 1.0, so only alpha tells a lit flag from a dimmed one.
    /// </summary>
    public virtual void turnOffSecondaryLanguageFlagButtons()
    {
        // Unity's Color is a struct, so each colour is read into c, changed and assigned back;
        // setting c.a alone would not change the Image. Reusing c is fine because each read
        // overwrites it completely.
        Color c = latinFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        latinFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = italianFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        italianFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = englishFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        englishFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = frenchFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        frenchFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = germanFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        germanFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = japaneseFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        japaneseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = koreanFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        koreanFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = chineseFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        chineseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = russianFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        russianFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = spanishFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        spanishFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
        c = portugueseFlagSecondaryLanguageButton.GetComponent<Image>().color;
        c.a = 0.35f;
        portugueseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;

        // The captions use 0.43 rather than the flags' 0.35; both are reset to 1.0 when their
        // language is chosen.
        c = latinFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        latinFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = italianFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        italianFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = englishFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        englishFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = frenchFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        frenchFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = germanFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        germanFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = japaneseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        japaneseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = koreanFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        koreanFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = chineseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        chineseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = russianFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        russianFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = spanishFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        spanishFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
        c = portugueseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
        c.a = 0.43f;
        portugueseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;

    }

    /// <summary>
    /// The main-language twin of changeLanguageSecondary. Saves the raw lang string under
    /// "langPref"; the English language name gives the code in languageMain ("ChineseSimplified"
    /// counts as Chinese, any other name gives "en"), the font and the lit flag, and every
    /// localized label and string is filled. It reads no database, because Start calls it before
    /// the database is opened; lists built from the database take the language when next built.
    /// </summary>
    public virtual void changeLanguageMain(string lang)
    {
        // The raw name is stored, not the code, so an unknown name such as "Dutch" is saved
        // exactly as given even though the app displays English for it.
        PlayerPrefs.SetString("langPref", lang);
        // names and codes are parallel arrays, and the same index also picks the flag, the caption
        // and the entry of every text list below. Adding a language therefore means adding an
        // entry at the same position in all of them.
        string[] names = { "English", "Italian", "French", "German", "Japanese", "Korean", "Chinese", "Russian", "Spanish", "Portuguese" };
        string[] codes = { "en", "it", "fr", "de", "jp", "ko", "zh", "ru", "es", "pt" };
        // "ChineseSimplified" is folded into "Chinese" before the lookup: "ChineseSimplified"
        // becomes "Chinese", then index 6, then code "zh". IndexOf is an exact, case-sensitive
        // match, so "english" gives -1.
        int l = System.Array.IndexOf(names, lang == "ChineseSimplified" ? "Chinese" : lang);
        // Any name not in the list falls back to index 0, English, so no array below is ever read
        // at -1.
        if (l < 0)
            l = 0;
        // Japanese is stored as "jp", not "ja". Code that compares languageMain must use these
        // exact strings, and languageSecondary uses the same set plus "latin".
        languageMain = codes[l];
        // Same font choice as the secondary language: only Japanese, Korean and Chinese have a font
        // of their own for each platform.
        Font fontTemp = fontArial;
        // osType is compared with the exact lowercase strings "ios" and "android". Any other value
        // gives Arial, even for Japanese, Korean or Chinese.
        if (languageMain == "jp")
            fontTemp = osType == "ios" ? fontJapaneseIos : osType == "android" ? fontJapaneseAndroid : fontArial;
        else if (languageMain == "ko")
            fontTemp = osType == "ios" ? fontKoreanIos : osType == "android" ? fontKoreanAndroid : fontArial;
        else if (languageMain == "zh")
            fontTemp = osType == "ios" ? fontChineseIos : osType == "android" ? fontChineseAndroid : fontArial;

        // Dimming every flag first leaves exactly one bright main flag.
        turnOffMainLanguageFlagButtons();
        // These arrays follow the order of codes, not the order of the secondary row: index 0 is
        // English, 4 is Japanese and 9 is Portuguese.
        GameObject[] flags = { englishFlagMainLanguageButton, italianFlagMainLanguageButton, frenchFlagMainLanguageButton, germanFlagMainLanguageButton, japaneseFlagMainLanguageButton, koreanFlagMainLanguageButton, chineseFlagMainLanguageButton, russianFlagMainLanguageButton, spanishFlagMainLanguageButton, portugueseFlagMainLanguageButton };
        Text[] flagTexts = { englishFlagMainLanguageButtonText, italianFlagMainLanguageButtonText, frenchFlagMainLanguageButtonText, germanFlagMainLanguageButtonText, japaneseFlagMainLanguageButtonText, koreanFlagMainLanguageButtonText, chineseFlagMainLanguageButtonText, russianFlagMainLanguageButtonText, spanishFlagMainLanguageButtonText, portugueseFlagMainLanguageButtonText };
        // The same read-modify-write as in the dimming routine, but only the chosen flag and its
        // caption go back to full alpha.
        Color c = flags[l].GetComponent<Image>().color;
        c.a = 1.0f;
        flags[l].GetComponent<Image>().color = c;
        c = flagTexts[l].GetComponent<Text>().color;
        c.a = 1.0f;
        flagTexts[l].GetComponent<Text>().color = c;

        // Every list below holds one text per language, in the order of codes above.
        string appFullName = new[] { enAppFullName, itAppFullName, frAppFullName, deAppFullName, jpAppFullName, koAppFullName, zhAppFullName, ruAppFullName, esAppFullName, ptAppFullName }[l];
        // Texts used by more than one label are kept in named arrays; texts used once are written
        // inline at their label call.
        string[] systems = { "Systems", "Sistemi", "Systèmes", "Systeme", "系統", "계통", "系统", "Системы", "Sistemas", "Sistemas" };
        string[] filter = { "Filter", "Filtro", "Filtre", "Filter", "フィルター", "필터", "筛选", "Фильтр", "Filtro", "Filtro" };
        string[] index = { "Index", "Indice", "Index", "Index", "索引", "색인", "索引", "Указатель", "Índice", "Índice" };
        string[] quiz = { "Quiz", "Quiz", "Quiz", "Quiz", "クイズ", "퀴즈", "测验", "Тест", "Test", "Teste" };
        string[] language = { "Language", "Lingua", "Langue", "Sprache", "言語", "언어", "语言", "Язык", "Idioma", "Idioma" };
        string[] settings = { "Settings", "Impostazioni", "Réglages", "Einstellungen", "設定", "설정", "设置", "Настройки", "Ajustes", "Configurações" };
        string[] share = { "Share", "Condividi", "Partager", "Teilen", "共有", "공유", "分享", "Поделиться", "Compartir", "Compartilhar" };
        string[] info = { "Info", "Info", "Infos", "Info", "情報", "정보", "信息", "Инфо", "Info", "Info" };
        string[] store = { "Store", "Negozio", "Boutique", "Shop", "ストア", "스토어", "商店", "Магазин", "Tienda", "Loja" };
        string[] hide = { "Hide", "Nascondi", "Masquer", "Ausblenden", "隠す", "숨기기", "隐藏", "Скрыть", "Ocultar", "Ocultar" };
        string[] unhideAll = { "Unhide All", "Mostra tutto", "Tout afficher", "Alle einblenden", "すべて表示", "모두 보이기", "全部显示", "Показать все", "Mostrar todo", "Mostrar tudo" };
        string[] resetView = { "Reset View", "Centra vista", "Recentrer", "Ansicht zentrieren", "表示をリセット", "보기 초기화", "重置视图", "Сбросить вид", "Centrar vista", "Centralizar vista" };
        string[] views = { "Views", "Viste", "Vues", "Ansichten", "ビュー", "보기", "视图", "Виды", "Vistas", "Vistas" };
        string[] pins = { "Pins", "Pin", "Repères", "Pins", "ピン", "핀", "标记", "Метки", "Marcadores", "Marcadores" };
        string[] unlockAll = { "Unlock All Scenes", "Sblocca tutte le scene", "Débloquer toutes les scènes", "Alle Szenen freischalten", "全シーンのロック解除", "모든 장면 잠금 해제", "解锁所有场景", "Открыть все сцены", "Desbloquear todas las escenas", "Desbloquear todas as cenas" };
        string[] unlockAllDescription = { "Every region and system of the atlas", "Tutte le regioni e i sistemi dell'atlante", "Toutes les régions et tous les systèmes de l'atlas", "Alle Regionen und Systeme des Atlas", "アトラスのすべての部位と系統", "아틀라스의 모든 부위와 계통", "图谱的所有部位和系统", "Все области и системы атласа", "Todas las regiones y sistemas del atlas", "Todas as regiões e sistemas do atlas" };
        string[] gallery = { "Gallery", "Galleria", "Galerie", "Galerie", "ギャラリー", "갤러리", "图库", "Галерея", "Galería", "Galeria" };
        string[] layerMore = { "Add Layer", "Aggiungi strato", "Ajouter une couche", "Schicht hinzufügen", "層を追加", "층 추가", "添加层", "Добавить слой", "Añadir capa", "Adicionar camada" };
        string[] layerLess = { "Remove Layer", "Rimuovi strato", "Retirer une couche", "Schicht entfernen", "層を除去", "층 제거", "移除层", "Убрать слой", "Quitar capa", "Remover camada" };
        string[] layerMode = { "Layer Mode", "Modalità strati", "Mode couches", "Schichtmodus", "層モード", "층 모드", "层模式", "Режим слоёв", "Modo de capas", "Modo de camadas" };

        // These fields keep both captions of buttons that toggle, so code that flips pins, layer
        // mode or the details panel can swap the caption without knowing the language.
        pinsButtonTextShow = new[] { "Show Pins", "Mostra pin", "Afficher les repères", "Pins einblenden", "ピンを表示", "핀 보이기", "显示标记", "Показать метки", "Mostrar marcadores", "Mostrar marcadores" }[l];
        pinsButtonTextHide = new[] { "Hide Pins", "Nascondi pin", "Masquer les repères", "Pins ausblenden", "ピンを隠す", "핀 숨기기", "隐藏标记", "Скрыть метки", "Ocultar marcadores", "Ocultar marcadores" }[l];
        // The two layer-mode strings are picked below by testing musclesLayersMode against
        // "singleLayer".
        musclesLayersModeMultiString = new[] { "Multi Layer", "Multistrato", "Multicouche", "Mehrere Schichten", "複数層", "다중 층", "多层", "Несколько слоёв", "Multicapa", "Multicamada" }[l];
        musclesLayersModeSingleString = new[] { "Single Layer", "Strato singolo", "Couche unique", "Einzelne Schicht", "単一層", "단일 층", "单层", "Один слой", "Capa única", "Camada única" }[l];
        expandDetailsButtonOpenLocalText = new[] { "More", "Altro", "Plus", "Mehr", "詳細", "더 보기", "更多", "Подробнее", "Más", "Mais" }[l];
        expandDetailsButtonCloseLocalText = new[] { "Less", "Meno", "Moins", "Weniger", "閉じる", "접기", "收起", "Свернуть", "Menos", "Menos" }[l];
        // loadingText is only stored here; no label in this method shows it.
        loadingText = new[] { "Loading", "Caricamento", "Chargement", "Laden", "読み込み中", "불러오는 중", "加载中", "Загрузка", "Cargando", "Carregando" }[l];
        // The subject and body both end with the appFullName of the same language. The body also
        // ends with a fixed website address, identical in every language.
        shareEmailSubjectText = new[] { "Have a look at ", "Dai un'occhiata a ", "Découvre ", "Schau dir das an: ", "おすすめアプリ: ", "추천 앱: ", "推荐应用：", "Посмотри ", "Echa un vistazo a ", "Dê uma olhada em " }[l] + appFullName;
        shareEmailBodyText = new[] { "I am studying anatomy with ", "Sto studiando anatomia con ", "J'étudie l'anatomie avec ", "Ich lerne Anatomie mit ", "解剖学の勉強に使っています: ", "해부학 공부에 쓰고 있어요: ", "我在用它学习解剖学：", "Я изучаю анатомию с ", "Estoy estudiando anatomía con ", "Estou estudando anatomia com " }[l] + appFullName + " - www.publisher.example";

        // The labels take the new font with their text; the button labels that switch between two
        // states show the state they are in.
        System.Action<Text, string> label = (t, s) => { t.text = s; t.font = fontTemp; };
        // Each toggling caption reads the current state. pinsVisible true shows the Hide text.
        // musclesLayersMode equal to "singleLayer" shows Single Layer, and any other value shows
        // Multi Layer. An open details panel shows Less.
        label(pinsButtonText, pinsVisible ? pinsButtonTextHide : pinsButtonTextShow);
        label(musclesLayersModeButtonText, musclesLayersMode == "singleLayer" ? musclesLayersModeSingleString : musclesLayersModeMultiString);
        label(expandDetailsButtonText, musclesDetailsPanelIsOpen ? expandDetailsButtonCloseLocalText : expandDetailsButtonOpenLocalText);
        // detailNameText only gets the font here; its text is left as it is.
        detailNameText.font = fontTemp;
        label(regionsTitleText, new[] { "Regions", "Regioni", "Régions", "Regionen", "部位", "부위", "部位", "Области", "Regiones", "Regiões" }[l]);
        label(regionHeadButtonText, new[] { "Head", "Testa", "Tête", "Kopf", "頭部", "머리", "头部", "Голова", "Cabeza", "Cabeça" }[l]);
        label(regionTrunkButtonText, new[] { "Trunk", "Tronco", "Tronc", "Rumpf", "体幹", "몸통", "躯干", "Туловище", "Tronco", "Tronco" }[l]);
        label(regionUpperLimbButtonText, new[] { "Upper Limb", "Arto superiore", "Membre supérieur", "Obere Extremität", "上肢", "상지", "上肢", "Верхняя конечность", "Miembro superior", "Membro superior" }[l]);
        label(regionLowerLimbButtonText, new[] { "Lower Limb", "Arto inferiore", "Membre inférieur", "Untere Extremität", "下肢", "하지", "下肢", "Нижняя конечность", "Miembro inferior", "Membro inferior" }[l]);
        label(systemsButtonText, systems[l]);
        label(filterButtonText, filter[l]);
        label(indexButtonText, index[l]);
        label(quizButtonText, quiz[l]);
        label(languageButtonText, language[l]);
        label(hideInterfaceButtonHideText, hide[l]);
        // The hide-interface button has separate Hide and Show captions. Both are set, so
        // whichever one is showing is already in the new language.
        label(hideInterfaceButtonShowText, new[] { "Show", "Mostra", "Afficher", "Einblenden", "表示", "보이기", "显示", "Показать", "Mostrar", "Mostrar" }[l]);
        label(hideButtonText, hide[l]);
        label(backButtonText, new[] { "Back", "Indietro", "Retour", "Zurück", "戻る", "뒤로", "返回", "Назад", "Atrás", "Voltar" }[l]);
        label(unhideAllButtonText, unhideAll[l]);
        label(centerViewButtonText, resetView[l]);
        label(povButtonText, views[l]);
        // The Origin and Insertion titles, and the Innervation, Blood Supply and Action titles
        // after them, head the sections of the details panel.
        label(detailsOriginTitleText, new[] { "Origin", "Origine", "Origine", "Ursprung", "起始", "이는곳", "起点", "Начало", "Origen", "Origem" }[l]);
        label(detailsInsertionTitleText, new[] { "Insertion", "Inserzione", "Terminaison", "Ansatz", "停止", "닿는곳", "止点", "Прикрепление", "Inserción", "Inserção" }[l]);
        label(detailsInnervationTitleText, new[] { "Innervation", "Innervazione", "Innervation", "Innervation", "神経支配", "신경지배", "神经支配", "Иннервация", "Inervación", "Inervação" }[l]);
        label(detailsBloodSupplyTitleText, new[] { "Blood Supply", "Vascolarizzazione", "Vascularisation", "Blutversorgung", "血液供給", "혈액 공급", "血液供应", "Кровоснабжение", "Irrigación", "Irrigação" }[l]);
        label(detailsActionTitleText, new[] { "Action", "Azione", "Action", "Funktion", "作用", "작용", "作用", "Функция", "Acción", "Ação" }[l]);
        // One loop gives the six gallery buttons of the details panel the same word.
        foreach (Text galleryButtonText in new[] { detailsNameGalleryButtonText, detailsOriginGalleryButtonText, detailsInsertionGalleryButtonText, detailsInnervationGalleryButtonText, detailsBloodSupplyGalleryButtonText, detailsActionGalleryButtonText })
            label(galleryButtonText, gallery[l]);
        // The language panel title reuses the toolbar's language word.
        label(languageTitleText, language[l]);
        label(languageMainText, new[] { "Main Language", "Lingua principale", "Langue principale", "Hauptsprache", "メイン言語", "주 언어", "主要语言", "Основной язык", "Idioma principal", "Idioma principal" }[l]);
        label(languageSecondaryText, new[] { "Second Language", "Lingua secondaria", "Langue secondaire", "Zweitsprache", "第二言語", "보조 언어", "第二语言", "Второй язык", "Idioma secundario", "Idioma secundário" }[l]);
        label(languageNoteText, new[] { "Names are shown in both languages.", "I nomi sono mostrati in entrambe le lingue.", "Les noms sont affichés dans les deux langues.", "Namen werden in beiden Sprachen angezeigt.", "名称は両方の言語で表示されます。", "이름은 두 언어로 표시됩니다.", "名称以两种语言显示。", "Названия показываются на обоих языках.", "Los nombres se muestran en ambos idiomas.", "Os nomes são exibidos nos dois idiomas." }[l]);
        label(helpOneFingerText, new[] { "Rotate", "Ruota", "Tourner", "Drehen", "回転", "회전", "旋转", "Вращение", "Girar", "Girar" }[l]);
        label(helpTwoFingersMoveText, new[] { "Pan", "Sposta", "Déplacer", "Verschieben", "移動", "이동", "平移", "Перемещение", "Desplazar", "Mover" }[l]);
        label(helpTwoFingersZoomText, new[] { "Zoom", "Zoom", "Zoom", "Zoomen", "ズーム", "확대/축소", "缩放", "Масштаб", "Zoom", "Zoom" }[l]);
        label(helpSingleTapText, new[] { "Select", "Seleziona", "Sélectionner", "Auswählen", "選択", "선택", "选择", "Выбрать", "Seleccionar", "Selecionar" }[l]);
        label(helpDoubleTapModelText, new[] { "Isolate the model", "Isola il modello", "Isoler le modèle", "Modell isolieren", "モデルを単独表示", "모델만 보기", "单独显示模型", "Показать отдельно", "Aislar el modelo", "Isolar o modelo" }[l]);
        label(helpDoubleTapPinText, new[] { "Frame the pin", "Inquadra il pin", "Cadrer le repère", "Pin heranzoomen", "ピンに寄る", "핀 확대", "聚焦标记", "Приблизить метку", "Encuadrar el marcador", "Enquadrar o marcador" }[l]);
        // The help overlay repeats the toolbar names from the shared arrays, so editing systems,
        // filter, index, quiz or language changes both places.
        label(helpSystemsButtonText, systems[l]);
        label(helpFilterButtonText, filter[l]);
        label(helpIndexButtonText, index[l]);
        label(helpQuizButtonText, quiz[l]);
        label(helpLanguageButtonText, language[l]);
        label(helpSettingsButtonText, settings[l]);
        label(helpShareButtonText, share[l]);
        label(helpInfoButtonText, info[l]);
        label(helpStoreButtonText, store[l]);
        label(helpPinsButtonText, pins[l]);
        label(helpUnhideAllButtonText, unhideAll[l]);
        label(helpHideSelectedButtonText, new[] { "Hide Selected", "Nascondi selezione", "Masquer la sélection", "Auswahl ausblenden", "選択を隠す", "선택 숨기기", "隐藏所选", "Скрыть выбранное", "Ocultar selección", "Ocultar seleção" }[l]);
        label(helpLayerMoreButtonText, layerMore[l]);
        label(helpLayerModeButtonText, layerMode[l]);
        label(helpLayerLessButtonText, layerLess[l]);
        label(helpResetViewButtonText, resetView[l]);
        label(helpViewsButtonText, views[l]);
        // The share, info, settings and store titles reuse the same arrays as their help captions.
        label(shareTitleText, share[l]);
        label(shareEmailText, new[] { "Email", "Email", "E-mail", "E-Mail", "メール", "이메일", "电子邮件", "Эл. почта", "Correo", "E-mail" }[l]);
        label(shareRateText, new[] { "Rate this App", "Valuta l'app", "Noter l'app", "App bewerten", "アプリを評価", "앱 평가하기", "为应用评分", "Оценить приложение", "Valorar la app", "Avaliar o app" }[l]);
        label(infoTitleText, info[l]);
        // The info panel and the banner show the per-language appFullName, not a list kept in this
        // method.
        label(infoAppNameText, appFullName);
        // The version number is appended after the localized prefix, and every prefix ends with a
        // space to separate the two.
        label(infoText, new[] { "3D atlas of human anatomy, version ", "Atlante 3D di anatomia umana, versione ", "Atlas 3D d'anatomie humaine, version ", "3D-Atlas der Anatomie des Menschen, Version ", "人体解剖学3Dアトラス バージョン ", "인체 해부학 3D 아틀라스 버전 ", "人体解剖学3D图谱 版本 ", "3D-атлас анатомии человека, версия ", "Atlas 3D de anatomía humana, versión ", "Atlas 3D de anatomia humana, versão " }[l] + appVersionNumber);
        label(infoWebsiteText, new[] { "Website", "Sito web", "Site web", "Webseite", "ウェブサイト", "웹사이트", "网站", "Сайт", "Sitio web", "Site" }[l]);
        label(settingsTitleText, settings[l]);
        label(backgroundColorTitleText, new[] { "Background", "Sfondo", "Arrière-plan", "Hintergrund", "背景", "배경", "背景", "Фон", "Fondo", "Fundo" }[l]);
        label(storeTitleText, store[l]);
        label(storeInAppsTitleText, new[] { "In-App Purchases", "Acquisti in-app", "Achats intégrés", "In-App-Käufe", "アプリ内課金", "인앱 구매", "应用内购买", "Встроенные покупки", "Compras integradas", "Compras no app" }[l]);
        label(storeAppsTitleText, new[] { "Apps", "App", "Applications", "Apps", "アプリ", "앱", "应用", "Приложения", "Apps", "Apps" }[l]);
        // The in-app product reuses unlockAll and unlockAllDescription. The same pair fills the
        // in-app panel title and the full-version banner text.
        label(storeInApp1NameText, unlockAll[l]);
        label(storeInApp1DescriptionText, unlockAllDescription[l]);
        // The point-of-view buttons cover six directions plus All.
        label(povAntButtonText, new[] { "Anterior", "Anteriore", "Antérieure", "Anterior", "前面", "앞면", "前面", "Спереди", "Anterior", "Anterior" }[l]);
        label(povPosButtonText, new[] { "Posterior", "Posteriore", "Postérieure", "Posterior", "後面", "뒷면", "后面", "Сзади", "Posterior", "Posterior" }[l]);
        label(povLatButtonText, new[] { "Lateral", "Laterale", "Latérale", "Lateral", "外側", "가쪽", "外侧", "Сбоку", "Lateral", "Lateral" }[l]);
        label(povMedButtonText, new[] { "Medial", "Mediale", "Médiale", "Medial", "内側", "안쪽", "内侧", "Изнутри", "Medial", "Medial" }[l]);
        label(povSupButtonText, new[] { "Superior", "Superiore", "Supérieure", "Superior", "上面", "위", "上面", "Сверху", "Superior", "Superior" }[l]);
        label(povInfButtonText, new[] { "Inferior", "Inferiore", "Inférieure", "Inferior", "下面", "아래", "下面", "Снизу", "Inferior", "Inferior" }[l]);
        label(povButtonAllText, new[] { "All", "Tutte", "Toutes", "Alle", "すべて", "전체", "全部", "Все", "Todas", "Todas" }[l]);
        label(filterGroupsTitleText, filter[l]);
        label(filterGroupsModelsTitleText, new[] { "Models", "Modelli", "Modèles", "Modelle", "モデル", "모델", "模型", "Модели", "Modelos", "Modelos" }[l]);
        label(filterGroupsPinsTitleText, pins[l]);
        label(inAppTitleText, unlockAll[l]);
        label(inAppDescriptionText, new[] { "This scene is part of the full atlas. Unlock every scene with one purchase.", "Questa scena fa parte dell'atlante completo. Sblocca tutte le scene con un solo acquisto.", "Cette scène fait partie de l'atlas complet. Débloquez toutes les scènes en un seul achat.", "Diese Szene gehört zum vollständigen Atlas. Schalte alle Szenen mit einem Kauf frei.", "このシーンは完全版アトラスの一部です。一度の購入ですべてのシーンを解除できます。", "이 장면은 전체 아틀라스의 일부입니다. 한 번의 구매로 모든 장면을 잠금 해제하세요.", "此场景属于完整图谱。一次购买即可解锁所有场景。", "Эта сцена входит в полный атлас. Откройте все сцены одной покупкой.", "Esta escena forma parte del atlas completo. Desbloquea todas las escenas con una sola compra.", "Esta cena faz parte do atlas completo. Desbloqueie todas as cenas com uma única compra." }[l]);
        label(inAppRestoreButtonText, new[] { "Restore Purchases", "Ripristina acquisti", "Restaurer les achats", "Käufe wiederherstellen", "購入を復元", "구매 복원", "恢复购买", "Восстановить покупки", "Restaurar compras", "Restaurar compras" }[l]);
        // This label is reached through GetComponent<Text>(), unlike the others, which are Text
        // fields already.
        label(inAppNoInternetText.GetComponent<Text>(), new[] { "No internet connection", "Nessuna connessione a internet", "Pas de connexion internet", "Keine Internetverbindung", "インターネットに接続されていません", "인터넷에 연결되어 있지 않습니다", "无网络连接", "Нет подключения к интернету", "Sin conexión a internet", "Sem conexão com a internet" }[l]);
        // The banner reuses appFullName and unlockAllDescription, so it changes along with the
        // info panel and the store entry.
        label(bannerMuscularSystemFullTitleText, appFullName);
        label(bannerMuscularSystemFullVersionText, new[] { "Full Version", "Versione completa", "Version complète", "Vollversion", "完全版", "정식 버전", "完整版", "Полная версия", "Versión completa", "Versão completa" }[l]);
        label(bannerMuscularSystemFullFeaturesText, unlockAllDescription[l]);
    }

    /// <summary>
    /// Sets the second language. Unlike changeLanguageMain, it also accepts "Latin" and maps any
    /// unknown name to English. It changes only the font of detailName2Text, languageSecondary and
    /// the secondary flag row; no label text is changed. The raw name is saved under "lang2Pref".
    /// </summary>
    public virtual void changeLanguageSecondary(string lang)
    {
        // The name is saved before any check, so a name matching the main language is still saved
        // even when no flag lights.
        PlayerPrefs.SetString("lang2Pref", lang);
        // The null start is always replaced, because every branch, including the final else,
        // assigns a font. Only Japanese, Korean and Chinese (with ChineseSimplified) choose their
        // font by osType.
        Font fontTemp = null;
        // Latin, Italian, French, German, Russian, Spanish and Portuguese all get Arial, as does
        // any unknown name.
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


        // Only the second-language name line takes the new font here; its text is left as it is.
        detailName2Text.GetComponent<Text>().font = fontTemp;


        // All eleven flags are dimmed first; the chain below lights at most one.
        turnOffSecondaryLanguageFlagButtons();


        // Each branch sets languageSecondary, then lights its flag and sets its ON boolean only
        // when the code differs from languageMain. With main "it" and lang "Italian", every
        // secondary flag stays dimmed and no ON boolean is set, yet languageSecondary still
        // becomes "it".
        if (lang == "Latin")
        {
            // "latin" is not among the codes changeLanguageMain assigns, so once that method has
            // set languageMain, this check passes and the Latin flag lights.
            languageSecondary = "latin";
            // The check reads languageMain as it is at this moment, so its result depends on
            // whether changeLanguageMain has already run for the current choice.
            if (languageSecondary != languageMain)
            {
                // This method only ever sets the ON booleans to true, never back to false.
                latinFlagSecondaryLanguageButtonON = true;
                Color c = latinFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                latinFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = latinFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                latinFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Italian")
        {
            // Each branch repeats the Latin pattern with its own code, flag and ON boolean.
            languageSecondary = "it";
            if (languageSecondary != languageMain)
            {
                italianFlagSecondaryLanguageButtonON = true;
                Color c = italianFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                italianFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = italianFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                italianFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "French")
        {
            languageSecondary = "fr";
            if (languageSecondary != languageMain)
            {
                frenchFlagSecondaryLanguageButtonON = true;
                Color c = frenchFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                frenchFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = frenchFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                frenchFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "German")
        {
            languageSecondary = "de";
            if (languageSecondary != languageMain)
            {
                germanFlagSecondaryLanguageButtonON = true;
                Color c = germanFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                germanFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = germanFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                germanFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Japanese")
        {
            // "jp", like the main-language code, so a Japanese main and secondary match and the
            // flag stays dimmed.
            languageSecondary = "jp";
            if (languageSecondary != languageMain)
            {
                japaneseFlagSecondaryLanguageButtonON = true;
                Color c = japaneseFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                japaneseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = japaneseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                japaneseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Korean")
        {
            languageSecondary = "ko";
            if (languageSecondary != languageMain)
            {
                koreanFlagSecondaryLanguageButtonON = true;
                Color c = koreanFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                koreanFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = koreanFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                koreanFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Chinese" || lang == "ChineseSimplified")
        {
            // Chinese and ChineseSimplified share the code "zh" and one flag, just as in
            // changeLanguageMain.
            languageSecondary = "zh";
            if (languageSecondary != languageMain)
            {
                chineseFlagSecondaryLanguageButtonON = true;
                Color c = chineseFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                chineseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = chineseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                chineseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Russian")
        {
            // Russian is checked against languageMain in the same way as the branches above.
            languageSecondary = "ru";
            if (languageSecondary != languageMain)
            {
                russianFlagSecondaryLanguageButtonON = true;
                Color c = russianFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                russianFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = russianFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                russianFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Spanish")
        {
            languageSecondary = "es";
            if (languageSecondary != languageMain)
            {
                spanishFlagSecondaryLanguageButtonON = true;
                Color c = spanishFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                spanishFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = spanishFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                spanishFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else if (lang == "Portuguese")
        {
            // Portuguese is the last named branch; every name that matches none of them falls to
            // the else below.
            languageSecondary = "pt";
            if (languageSecondary != languageMain)
            {
                portugueseFlagSecondaryLanguageButtonON = true;
                Color c = portugueseFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                portugueseFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = portugueseFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                portugueseFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }
        else
        {
            // Any name that matched nothing, "English" included, lands here, so a misspelt name
            // selects English. Its flag lights unless English is also the main language.
            languageSecondary = "en";
            if (languageSecondary != languageMain)
            {
                // The English flag is the fallback: it lights for "English" and for every
                // unmatched name.
                englishFlagSecondaryLanguageButtonON = true;
                Color c = englishFlagSecondaryLanguageButton.GetComponent<Image>().color;
                c.a = 1.0f;
                englishFlagSecondaryLanguageButton.GetComponent<Image>().color = c;
                c = englishFlagSecondaryLanguageButtonText.GetComponent<Text>().color;
                c.a = 1.0f;
                englishFlagSecondaryLanguageButtonText.GetComponent<Text>().color = c;
            }
        }

    }


    /// <summary>
    /// Opens a fixed tutorial page through Application.OpenURL, which passes the address to the
    /// platform; nothing is checked or awaited.
    /// </summary>
    public virtual void linkVideoTutorial()
    {
        Application.OpenURL("http://www.atlas-vendor.example/video-tutorial.php#muscles-video");
    }


}
