/*
 * Callback that receives each created animation clip together with its index.
 */
using UnityEngine;

namespace TriLib
{
	public delegate void AnimationClipCreatedHandle(uint animationClipIndex, AnimationClip animationClip);
}
