/*
 * Holds the state of an options popup whose entries are text meshes. Each heading keeps its object
 * and material. Each selectable entry keeps its object, transform, text mesh, an integer ID, a
 * width and height, and a material. Entries are grouped by setting: music and sound on/off, three
 * difficulty levels, graphics choices with default and apply entries, two control schemes and
 * twelve languages. Because the class is partial, these fields are state shared with every other
 * part of the same class, and each starts at its default value (null, zero or false) until
 * assigned.
 */
using UnityEngine;

public partial class OptionsPopupInterface {
	// Options popup
	private GameObject optionsPopupRoot; // Creating the popup option

	private const float STEP_DURATION = 0.4f; // The seconds it takes to move a step (count up video counter)
	/// <summary>
	/// A twitch at 0.08 seconds is one fifth of a 0.4-second step, so five twitches fit in the time
	/// of one step.
	/// </summary>
	private const float TWITCH_DURATION = 0.08f; // The seconds it takes to execute a twitch (count up video counter)
	/// <summary>
	/// At 60 frames per second, 0.05 seconds spans three frames, so a sideways hover move finishes
	/// almost at once.
	/// </summary>
	private const float MOVE_HOVER_DURATION = 0.05f; // The seconds it takes to hover a button by pressing a button sideways (joystick, directional pad)
	/// <summary>
	/// Computed once, when the class is first initialized, as two percent of the screen width in
	/// pixels: a 1920-pixel-wide screen gives 38.4. Being static readonly, it is shared by every
	/// instance and keeps that value if the resolution changes afterwards.
	/// </summary>
	private static readonly float HOVER_OFFSET_WIDTH = Screen.width * 0.02f;

	// Options popup
	private GameObject musicTitle;
	/// <summary>
	/// Headings keep only an object and a material. Each selectable entry below it also keeps a
	/// transform, text mesh, integer ID, width and height, and material, so a new entry needs that
	/// same set of declarations.
	/// </summary>
	private Material musicTitleMaterial;
	private GameObject musicOn;
	private Transform musicOnTransform;
	private TextMesh musicOnTextMesh;
	private int musicOnInstanceID;
	private float musicOnWidth, musicOnHeight;
	private Material musicOnMaterial;
	/// <summary>
	/// The off entry mirrors the on entry field for field, so a change to the shape of one should
	/// be made to both.
	/// </summary>
	private GameObject musicOff;
	private Transform musicOffTransform;
	private TextMesh musicOffTextMesh;
	private int musicOffInstanceID;
	private float musicOffWidth, musicOffHeight;
	private Material musicOffMaterial;

	// Options popup
	private GameObject soundTitle;
	/// <summary>
	/// Sound uses exactly the same heading plus on/off layout as music.
	/// </summary>
	private Material soundTitleMaterial;
	private GameObject soundOn;
	private Transform soundOnTransform;
	private TextMesh soundOnTextMesh;
	private int soundOnInstanceID;
	private float soundOnWidth, soundOnHeight;
	private Material soundOnMaterial;
	private GameObject soundOff;
	private Transform soundOffTransform;
	private TextMesh soundOffTextMesh;
	private int soundOffInstanceID;
	private float soundOffWidth, soundOffHeight;
	private Material soundOffMaterial;

	// Options popup
	private GameObject difficultyTitle;
	private Material difficultyTitleMaterial;
	/// <summary>
	/// Difficulty has three entries rather than an on/off pair, each with the full set of cached
	/// object, transform, text mesh, ID, size and material.
	/// </summary>
	private GameObject difficultyEasy;
	private Transform difficultyEasyTransform;
	private TextMesh difficultyEasyTextMesh;
	private int difficultyEasyInstanceID;
	private float difficultyEasyWidth, difficultyEasyHeight;
	private Material difficultyEasyMaterial;
	private GameObject difficultyNormal;
	private Transform difficultyNormalTransform;
	private TextMesh difficultyNormalTextMesh;
	private int difficultyNormalInstanceID;
	private float difficultyNormalWidth, difficultyNormalHeight;
	private Material difficultyNormalMaterial;
	private GameObject difficultyHard;
	private Transform difficultyHardTransform;
	private TextMesh difficultyHardTextMesh;
	private int difficultyHardInstanceID;
	private float difficultyHardWidth, difficultyHardHeight;
	private Material difficultyHardMaterial;

	// Options popup
	private GameObject graphicsTitle;
	private Material graphicsTitleMaterial;
	/// <summary>
	/// Under the graphics heading, each setting has its own sub-heading with only an object and
	/// material: bloom, crease shading, shadow resolution and ambient occlusion.
	/// </summary>
	private GameObject graphicsBloomTitle;
	private Material graphicsBloomTitleMaterial;
	private GameObject graphicsBloomOn;
	private Transform graphicsBloomOnTransform;
	private TextMesh graphicsBloomOnTextMesh;
	private int graphicsBloomOnInstanceID;
	private float graphicsBloomOnWidth, graphicsBloomOnHeight;
	private Material graphicsBloomOnMaterial;
	private GameObject graphicsBloomOff;
	private Transform graphicsBloomOffTransform;
	private TextMesh graphicsBloomOffTextMesh;
	private int graphicsBloomOffInstanceID;
	private float graphicsBloomOffWidth, graphicsBloomOffHeight;
	private Material graphicsBloomOffMaterial;
	private GameObject graphicsCreaseShadingTitle;
	private Material graphicsCreaseShadingTitleMaterial;
	/// <summary>
	/// Crease shading follows the same on/off pattern as bloom.
	/// </summary>
	private GameObject graphicsCreaseShadingOn;
	private Transform graphicsCreaseShadingOnTransform;
	private TextMesh graphicsCreaseShadingOnTextMesh;
	private int graphicsCreaseShadingOnInstanceID;
	private float graphicsCreaseShadingOnWidth, graphicsCreaseShadingOnHeight;
	private Material graphicsCreaseShadingOnMaterial;
	private GameObject graphicsCreaseShadingOff;
	private Transform graphicsCreaseShadingOffTransform;
	private TextMesh graphicsCreaseShadingOffTextMesh;
	private int graphicsCreaseShadingOffInstanceID;
	private float graphicsCreaseShadingOffWidth, graphicsCreaseShadingOffHeight;
	private Material graphicsCreaseShadingOffMaterial;
	private GameObject graphicsShadowResolutionTitle;
	private Material graphicsShadowResolutionTitleMaterial;
	/// <summary>
	/// Shadow resolution offers three levels, high, medium and low, instead of on/off. Here the
	/// size line is declared before the ID, which changes nothing, since field order has no effect
	/// on these private fields.
	/// </summary>
	private GameObject graphicsShadowResolutionHigh;
	private Transform graphicsShadowResolutionHighTransform;
	private TextMesh graphicsShadowResolutionHighTextMesh;
	private float graphicsShadowResolutionHighWidth, graphicsShadowResolutionHighHeight;
	private int graphicsShadowResolutionHighInstanceID;
	private Material graphicsShadowResolutionHighMaterial;
	private GameObject graphicsShadowResolutionMedium;
	private Transform graphicsShadowResolutionMediumTransform;
	private TextMesh graphicsShadowResolutionMediumTextMesh;
	private float graphicsShadowResolutionMediumWidth, graphicsShadowResolutionMediumHeight;
	private int graphicsShadowResolutionMediumInstanceID;
	private Material graphicsShadowResolutionMediumMaterial;
	private GameObject graphicsShadowResolutionLow;
	private Transform graphicsShadowResolutionLowTransform;
	private TextMesh graphicsShadowResolutionLowTextMesh;
	private float graphicsShadowResolutionLowWidth, graphicsShadowResolutionLowHeight;
	private int graphicsShadowResolutionLowInstanceID;
	private Material graphicsShadowResolutionLowMaterial;
	private GameObject graphicsAmbientOcclusionTitle;
	private Material graphicsAmbientOcclusionTitleMaterial;
	/// <summary>
	/// Ambient occlusion returns to the on/off pair pattern.
	/// </summary>
	private GameObject graphicsAmbientOcclusionOn;
	private Transform graphicsAmbientOcclusionOnTransform;
	private TextMesh graphicsAmbientOcclusionOnTextMesh;
	private float graphicsAmbientOcclusionOnWidth, graphicsAmbientOcclusionOnHeight;
	private int graphicsAmbientOcclusionOnInstanceID;
	private Material graphicsAmbientOcclusionOnMaterial;
	private GameObject graphicsAmbientOcclusionOff;
	private Transform graphicsAmbientOcclusionOffTransform;
	private TextMesh graphicsAmbientOcclusionOffTextMesh;
	private float graphicsAmbientOcclusionOffWidth, graphicsAmbientOcclusionOffHeight;
	private int graphicsAmbientOcclusionOffInstanceID;
	private Material graphicsAmbientOcclusionOffMaterial;
	/// <summary>
	/// Default and apply are not part of any pair, yet they keep the same full set of fields as the
	/// option entries.
	/// </summary>
	private GameObject graphicsDefault;
	private Transform graphicsDefaultTransform;
	private TextMesh graphicsDefaultTextMesh;
	private float graphicsDefaultWidth, graphicsDefaultHeight;
	private int graphicsDefaultInstanceID;
	private Material graphicsDefaultMaterial;
	private GameObject graphicsApply;
	private Transform graphicsApplyTransform;
	private TextMesh graphicsApplyTextMesh;
	private float graphicsApplyWidth, graphicsApplyHeight;
	private int graphicsApplyInstanceID;
	private Material graphicsApplyMaterial;

	// Options popup
	private GameObject controlsTitle;
	private Material controlsTitleMaterial;
	/// <summary>
	/// Unlike every other selectable entry in this popup, the two controls entries declare no width
	/// or height fields, so no size is kept for them.
	/// </summary>
	private GameObject controlsDirectionalPad;
	private Transform controlsDirectionalPadTransform;
	private TextMesh controlsDirectionalPadTextMesh;
	private int controlsDirectionalPadInstanceID;
	private Material controlsDirectionalPadMaterial;
	private GameObject controlsJoystick;
	private Transform controlsJoystickTransform;
	private TextMesh controlsJoystickTextMesh;
	private int controlsJoystickInstanceID;
	private Material controlsJoystickMaterial;

	// Options popup
	private GameObject languageTitle;
	private Material languageTitleMaterial;
	/// <summary>
	/// Twelve language entries follow, from English to traditional Chinese, each with the full set
	/// of object, transform, text mesh, ID, size and material.
	/// </summary>
	private GameObject languageEnglish;
	private Transform languageEnglishTransform;
	private TextMesh languageEnglishTextMesh;
	private int languageEnglishInstanceID;
	private float languageEnglishWidth, languageEnglishHeight;
	private Material languageEnglishMaterial;
	private GameObject languageGerman;
	private Transform languageGermanTransform;
	private TextMesh languageGermanTextMesh;
	private int languageGermanInstanceID;
	private float languageGermanWidth, languageGermanHeight;
	private Material languageGermanMaterial;
	private GameObject languageDutch;
	private Transform languageDutchTransform;
	private TextMesh languageDutchTextMesh;
	private int languageDutchInstanceID;
	private float languageDutchWidth, languageDutchHeight;
	private Material languageDutchMaterial;
	private GameObject languageFrench;
	private Transform languageFrenchTransform;
	private TextMesh languageFrenchTextMesh;
	private int languageFrenchInstanceID;
	private float languageFrenchWidth, languageFrenchHeight;
	private Material languageFrenchMaterial;
	private GameObject languageItalian;
	private Transform languageItalianTransform;
	private TextMesh languageItalianTextMesh;
	private int languageItalianInstanceID;
	private float languageItalianWidth, languageItalianHeight;
	private Material languageItalianMaterial;
	private GameObject languageSpanish;
	private Transform languageSpanishTransform;
	private TextMesh languageSpanishTextMesh;
	private int languageSpanishInstanceID;
	private float languageSpanishWidth, languageSpanishHeight;
	private Material languageSpanishMaterial;
	/// <summary>
	/// Brazilian Portuguese is its own entry, separate from Spanish.
	/// </summary>
	private GameObject languageBrazilianPortuguese;
	private Transform languageBrazilianPortugueseTransform;
	private TextMesh languageBrazilianPortugueseTextMesh;
	private int languageBrazilianPortugueseInstanceID;
	private float languageBrazilianPortugueseWidth, languageBrazilianPortugueseHeight;
	private Material languageBrazilianPortugueseMaterial;
	private GameObject languageRussian;
	private Transform languageRussianTransform;
	private TextMesh languageRussianTextMesh;
	private int languageRussianInstanceID;
	private float languageRussianWidth, languageRussianHeight;
	private Material languageRussianMaterial;
	private GameObject languageJapanese;
	private Transform languageJapaneseTransform;
	private TextMesh languageJapaneseTextMesh;
	private int languageJapaneseInstanceID;
	private float languageJapaneseWidth, languageJapaneseHeight;
	private Material languageJapaneseMaterial;
	private GameObject languageKorean;
	private Transform languageKoreanTransform;
	private TextMesh languageKoreanTextMesh;
	private int languageKoreanInstanceID;
	private float languageKoreanWidth, languageKoreanHeight;
	private Material languageKoreanMaterial;
	/// <summary>
	/// Simplified and traditional Chinese are separate entries, each with its own set of fields.
	/// </summary>
	private GameObject languageSimplifiedChinese;
	private Transform languageSimplifiedChineseTransform;
	private TextMesh languageSimplifiedChineseTextMesh;
	private int languageSimplifiedChineseInstanceID;
	private float languageSimplifiedChineseWidth, languageSimplifiedChineseHeight;
	private Material languageSimplifiedChineseMaterial;
	private GameObject languageTraditionalChinese;
	private Transform languageTraditionalChineseTransform;
	private TextMesh languageTraditionalChineseTextMesh;
	private int languageTraditionalChineseInstanceID;
	private float languageTraditionalChineseWidth, languageTraditionalChineseHeight;
	private Material languageTraditionalChineseMaterial;

	// Text buttons
	private float textButtonScale;
	/// <summary>
	/// Text buttons keep a normal scale and a pressed scale, both zero until assigned.
	/// </summary>
	private float textButtonPressedScale;

	// Control buttons
	private float controlsButtonScale;
	/// <summary>
	/// Controls buttons keep a scale pair separate from the text buttons, so the two kinds can be
	/// sized independently.
	/// </summary>
	private float controlsButtonPressedScale;
	/// <summary>
	/// One Color field shared across the class. Color is a struct, so each read gives a copy, and a
	/// value left in it stays until it is overwritten.
	/// </summary>
	private Color tempColor;
	/// <summary>
	/// Starts false, so the popup counts as not created until this is set.
	/// </summary>
	private bool isPopupCreated;
}
