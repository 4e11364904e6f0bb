/// <summary>
/// Holds the tag strings passed to GameObject.FindGameObjectWithTag, such as the second player's
/// camera and the shader manager, and to similar lookups. Each value has to match a tag defined in
/// the Unity project exactly, since tags are compared as plain strings.
/// </summary>
public class TagList
{
	public const string HERO = "Hero";
	public const string HERO_OTHER = "HeroOther";
	
	public const string CAMERA_HERO_OTHER = "CameraHeroOther";
	public const string CAMERA_BACKGROUND = "CameraBackground";
	public const string CAMERA_BACKGROUND_OTHER = "CameraBackgroundOther";
	public const string CAMERA_INTERFACE = "CameraInterface";
	
	public const string STAGE_DECORATION = "StageDecoration";
	public const string WORLD_SHATTER_CONTROLLER = "WorldShatterController";
	public const string GLOBAL_LIGHT = "GlobalLight";
	
	public const string SHADER_MANAGER = "ShaderManager";
	
	public const string METAL_BLOCK = "MetalBlock";
	public const string WOOD_BLOCK = "WoodBlock";
	public const string GARLIC_BLOCK = "GarlicBlock";
	
	public const string ALMIGHTREE = "Almightree";
	public const string ALMIGHTREE_SEEDLING = "AlmightreeSeedling";
	public const string SUNROSE = "Sunrose";
	public const string COCONACANNON = "Coconacannon";
	public const string VAMPIRETHORN = "Vampirethorn";
}
