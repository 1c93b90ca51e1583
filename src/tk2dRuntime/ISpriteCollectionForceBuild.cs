using UnityEngine;

namespace tk2dRuntime
{
	/// <summary>
	/// Interface for object requiring force building when sprite collection is built
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
		/// <summary>
		/// Returning true marks this object for ForceBuild when that collection is built.
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}
