// A plain stand-in for the Spine runtime's skeleton renderer: it keeps the animation's name and draws nothing.
namespace Spine.Unity
{
	public class SkeletonAnimation : UnityEngine.Component
	{
		public string AnimationName;
	}
}
