/*
 * Lazily provides one ShaderManager and swaps the shader on every shared material of its own
 * Renderer between two built-in shaders looked up by name. typeString maps each Type to the name
 * given to Shader.Find, and currentMainMaterialShaderType records the last choice, starting at
 * VERTEX_LIT.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShaderManager : MonoBehaviour
{
	public enum Type { STANDARD, VERTEX_LIT }

	private static ShaderManager instance;

	public Dictionary<Type, string> typeString;
	private Type currentMainMaterialShaderType;

	public ShaderManager() {
		typeString = new Dictionary<Type, string> {
			{ Type.STANDARD, "Standard" },
			{ Type.VERTEX_LIT, "Mobile/VertexLit (Only Directional Lights)" }
		};
		currentMainMaterialShaderType = Type.VERTEX_LIT;
	}

	public static ShaderManager Instance {
		get {
			// An object already tagged ShaderManager is reused; otherwise the
			// Utility/ShaderManager prefab is loaded from Resources and given a fresh component.
			if (instance == null) {
				if (GameObject.FindGameObjectWithTag(TagList.SHADER_MANAGER) == null) {
					GameObject go = (GameObject)Instantiate(Resources.Load("Utility/ShaderManager"));
					go.name = TagList.SHADER_MANAGER;
					instance = go.AddComponent<ShaderManager>();
				} else {
					instance = GameObject.FindGameObjectWithTag(TagList.SHADER_MANAGER).GetComponent<ShaderManager>();
				}
			}
			return instance;
		}
	}
	
	public Type GetCurrentMainMaterialShaderType() {
        return currentMainMaterialShaderType;
    }

	public void ChangeMainMaterialShader(Type type) {
		Renderer renderer = GetComponent<Renderer>();
		Shader shader = Shader.Find(typeString[type]);
		currentMainMaterialShaderType = type;
		// sharedMaterials are the material assets themselves, so the new shader reaches every
		// renderer using them, not only this one.
		foreach (Material material in renderer.sharedMaterials) {
			material.shader = shader;
		}
	}
}
