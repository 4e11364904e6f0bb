/*
 * Runs a language-selection screen. Awake sizes the camera and builds the language buttons through
 * LanguageSettingInterface, and after a one-second delay touches are accepted. While input is on,
 * each touch that begins on a collider is matched by instance ID against the buttons. A match
 * starts a coroutine that turns input off, plays a tap sound, waits for that button's animation,
 * stores the language on PlayerState and fades to the Cover scene. The isEnableInput flag is the
 * shared state that stops a second selection once one has begun.
 */
using System.Collections;
using UnityEngine;

public class LanguageSettingActionTrigger : MonoBehaviour
{
    const float WAIT_DURATION = 1f;

    LanguageSettingInterface languageSettingInterface;
    int currentLanguageInstanceID;

    Ray touchRay;
    RaycastHit touchHit;

    bool isEnableInput;

    public void Awake()
    {
        SceneSetup();
        // Half the screen height makes one world unit equal one pixel: on a 1920-pixel-tall screen
        // the size is 960, so the view spans 1920 units vertically. This runs before
        // CreateInterface builds the buttons.
        Camera.main.orthographicSize = Screen.height * 0.5f;
        languageSettingInterface = new LanguageSettingInterface();
        languageSettingInterface.CreateInterface();
    }

    // To prevent dark area is shown on translucent image in old phone
    void SceneSetup()
    {
        Camera.main.renderingPath = RenderingPath.VertexLit;
    }

    public void Start()
    {
        StartCoroutine(TriggerEvent());
    }

    public void OnApplicationPause(bool isPause)
    {
        // Unity passes false when the app resumes, and only then is the Android navigation UI
        // hidden again.
        if (!isPause)
        {
            ImmersiveModeAndroid.DisableNavUI();
        }
    }

    // ==================== Update ==================== //
    public void Update()
    {
        // Input stays off for the first second, until TriggerEvent finishes, and TouchLanguage
        // turns it off again as soon as a language is picked.
        if (isEnableInput)
        {
            HandleInput();
        }
    }
    // ==================== Handle input ==================== //
    void HandleInput()
    {
        foreach (Touch touch in Input.touches)
        {
            touchRay = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0f));
            if (touch.phase == TouchPhase.Began)
            {
                // Only colliders within 10 world units along the ray can be hit.
                if (Physics.Raycast(touchRay, out touchHit, 10f))
                {
                    // The hit is matched against the collider's instance ID, so each
                    // Get…InstanceID must return the ID of the button's collider. The branches are
                    // checked in order, and the first match wins.
                    if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetEnglishInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.ENGLISH));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetGermanInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.GERMAN));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetDutchInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.DUTCH));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetFrenchInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.FRENCH));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetItalianInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.ITALIAN));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetSpanishInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.SPANISH));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetBrazilianPortugueseInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.BRAZILIAN_PORTUGUESE));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetRussianInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.RUSSIAN));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetJapaneseInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.JAPANESE));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetKoreanInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.KOREAN));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetSimplifiedChineseInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.SIMPLIFIED_CHINESE));
                    }
                    else if (touchHit.collider.GetInstanceID() == languageSettingInterface.GetTraditionalChineseInstanceID())
                    {
                        StartCoroutine(TouchLanguage(Language.TRADITIONAL_CHINESE));
                    }
                    // The loop ends at the first began-touch that hits any collider, even one that
                    // matches no button. This allows at most one selection per frame, and later
                    // touches in that frame are ignored.
                    break;
                }
            }
        }
    }

    // ==================== Utility ==================== //
    IEnumerator TriggerEvent()
    {
        // WaitForSeconds uses scaled time, so a changed Time.timeScale stretches or shortens this
        // delay.
        yield return new WaitForSeconds(WAIT_DURATION);
        currentLanguageInstanceID = languageSettingInterface.GetEnglishInstanceID();
        isEnableInput = true;
    }

    IEnumerator TouchLanguage(Language language)
    {
        // StartCoroutine runs this body at once, up to the first yield, so input is already off
        // before HandleInput returns. Nothing in this class turns it back on, because the scene is
        // then replaced.
        isEnableInput = false;

        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

        switch (language)
        {
            case Language.ENGLISH:
                // Yielding on the nested coroutine holds back the save and the scene change until
                // that button's animation has finished.
                yield return StartCoroutine(languageSettingInterface.TwitchEnglish());
                break;
            case Language.GERMAN:
                yield return StartCoroutine(languageSettingInterface.TwitchGerman());
                break;
            case Language.DUTCH:
                yield return StartCoroutine(languageSettingInterface.TwitchDutch());
                break;
            case Language.FRENCH:
                yield return StartCoroutine(languageSettingInterface.TwitchFrench());
                break;
            case Language.ITALIAN:
                yield return StartCoroutine(languageSettingInterface.TwitchItalian());
                break;
            case Language.SPANISH:
                yield return StartCoroutine(languageSettingInterface.TwitchSpanish());
                break;
            case Language.BRAZILIAN_PORTUGUESE:
                yield return StartCoroutine(languageSettingInterface.TwitchBrazilianPortuguese());
                break;
            case Language.RUSSIAN:
                yield return StartCoroutine(languageSettingInterface.TwitchRussian());
                break;
            case Language.JAPANESE:
                yield return StartCoroutine(languageSettingInterface.TwitchJapanese());
                break;
            case Language.KOREAN:
                yield return StartCoroutine(languageSettingInterface.TwitchKorean());
                break;
            case Language.SIMPLIFIED_CHINESE:
                yield return StartCoroutine(languageSettingInterface.TwitchSimplifiedChinese());
                break;
            case Language.TRADITIONAL_CHINESE:
                yield return StartCoroutine(languageSettingInterface.TwitchTraditionalChinese());
                break;
        }

        // The choice is stored only after the animation, so the Cover scene reads the language the
        // player tapped.
        PlayerState.Instance.language = language;
        NextScene();
    }

    // ==================== Next ==================== //
    void NextScene()
    {
        // When the debug player state is on, the language is kept in memory only and is not saved.
        if (!GameState.Instance.isDebugPlayerState)
        {
            PlayerState.Instance.SaveLanguageData();
        }

        // The Transition singleton fades out to the scene named Cover. The timing values are
        // passed through as they stand.
        Transition.Instance.FadeLoad("Cover", 0.75f, 0.75f, 0f);
    }
}
