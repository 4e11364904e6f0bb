// Stand-in for the engine's image effects package (not the package): camera effects that keep
// whether they are on and draw nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Bloom : Behaviour { }

	public class CreaseShading : Behaviour { }

	public class ScreenSpaceAmbientOcclusion : Behaviour { }
}
