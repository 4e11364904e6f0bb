using UnityEngine;
using System.Collections;

/// <summary>
/// The world breaking apart, on the object tagged WorldShatterController.
/// </summary>
public class WorldShatterController : MonoBehaviour
{
	public IEnumerator ControlPopMiniMapVictory() {
		yield break;
	}
}
