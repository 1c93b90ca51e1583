/*
 * Contract for an anti-aliasing technique that receives its AntiAliasing owner on enable and then
 * gets per-camera hooks for pre-cull, post-render and image rendering.
 */
using UnityEngine;

namespace UnityStandardAssets.CinematicEffects
{
	public interface IAntiAliasing
	{
		void OnEnable(AntiAliasing owner);
		void OnDisable();
		void OnPreCull(Camera camera);
		void OnPostRender(Camera camera);
		void OnRenderImage(Camera camera, RenderTexture source, RenderTexture destination);
	}
}
